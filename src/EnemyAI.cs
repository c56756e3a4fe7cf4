/*
 * Chases an enemy through the target waypoints with a NavMeshAgent, driving an Animator run flag
 * and halting the agent, not time, while the game is paused.
 */
using UnityEngine;
using UnityEngine.AI;


public class EnemyAI : MonoBehaviour
{
    public Animator anim;
    private NavMeshAgent agent;
    public Transform[] target;
    private int indexes;
    private GameObject hitTarget;
    float rotation = 3;

    private void OnEnable()
    {
        indexes = 0;
        agent = GetComponent<NavMeshAgent>();
        anim.SetBool("run", true);

        InvokeRepeating("UpdatePosition", 0, 0.2f);
    }

    private void UpdatePosition()
    {
        if (agent && agent.isActiveAndEnabled)
        {
            EnemiesBehaviour();
        }
    }

    void EnemiesBehaviour()
    {
        // Distance is measured in a straight line, not along the path; within 1 unit the index
        // advances, stopping at the last waypoint.
        var distanceToPoint = (target[indexes].position - transform.position).magnitude;
        agent.SetDestination(target[indexes].transform.position);
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target[indexes].transform.position - transform.position), rotation * Time.deltaTime);
        if (distanceToPoint < 1f)
        {
            if (indexes < target.Length - 1)
                indexes++;
        }

        // The stop flag follows the shared pause state, read again on each tick.
        if (GuiController.pause)
        {
            agent.isStopped = true;

        }
        else
        {
            agent.isStopped = false;
        }
    }
}
