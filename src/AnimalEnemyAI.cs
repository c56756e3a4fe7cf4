/*
 * Drives an enemy along its target waypoints with a NavMeshAgent, re-steering every 0.2 seconds,
 * and sets the global time scale from the pause flag on each tick.
 */
using UnityEngine;
using UnityEngine.AI;


public class AnimalEnemyAI : MonoBehaviour
{
    public Animation anim;
    private NavMeshAgent agent;
    public Transform[] target;
    private int indexes;
    private GameObject hitTarget;
    float rotation = 3;

    private void OnEnable()
    {
        indexes = 0;
        agent = GetComponent<NavMeshAgent>();
        anim.Play("run");

        // Polls every 0.2 seconds from now on, and each enable restarts the route at the first
        // waypoint.
        InvokeRepeating("UpdatePosition", 0, 0.2f);
    }

    private void UpdatePosition()
    {
        if (agent)
        {
            EnemiesBehaviour();
        }

        if (GuiController.pause)
        {
            Time.timeScale = 0;
            
        }
        else
        {
            Time.timeScale = 1;
        }
        Debug.Log(Time.timeScale);
    }

    void EnemiesBehaviour()
    {
        var distanceToPoint = (target[indexes].position - transform.position).magnitude;
        agent.SetDestination(target[indexes].transform.position);
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target[indexes].transform.position - transform.position), rotation * Time.deltaTime);
        // Within 1 unit it moves on to the next waypoint; at the last one the index stays, so the
        // agent keeps heading there.
        if (distanceToPoint < 1f)
        {
            if (indexes < target.Length - 1)
                indexes++;
        }
        Debug.Log(indexes);
    }
}
