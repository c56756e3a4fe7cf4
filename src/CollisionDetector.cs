/*
 * Starts a level's opening sequence when the player stays inside this object's trigger: the first
 * time per level it shows a caution through the game manager and plays a player animation, and
 * after 4 seconds it hides the caution, shows the mobile controls and enables any EnemyAI or
 * AnimalEnemyAI on this object, whose OnEnable then starts their waypoint chase.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CollisionDetector : MonoBehaviour
{
    GuiController gameManager;

    private void Start()
    {
        gameManager = GameObject.Find("GameManager").GetComponent<GuiController>();
    }

    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {

            // Disabling the sphere collider stops further trigger callbacks from it.
            transform.GetComponent<SphereCollider>().enabled = false;
            // levelChecker, indexed by the saved SelectLevel value, marks the levels whose caution
            // has already played.
            if (!gameManager.levelChecker[PlayerPrefs.GetInt("SelectLevel")])
            {
                gameManager.levelChecker[PlayerPrefs.GetInt("SelectLevel")] = true;
                gameManager.CautionStart();
                if (PlayerPrefs.GetInt("SelectLevel") == 2 || PlayerPrefs.GetInt("SelectLevel") == 3 || PlayerPrefs.GetInt("SelectLevel") == 8)
                {
                    col.transform.GetComponent<Animator>().SetBool("Kick", true);
                    StartCoroutine(waitToAnimationStop(col.gameObject));
                }
                else
                {
                    col.transform.GetComponent<Animator>().SetBool("Close", true);
                    StartCoroutine(waitToAnimationStop(col.gameObject));
                }
            }
            Invoke("AI_Action", 4f);
        }
    }

    IEnumerator waitToAnimationStop(GameObject player)
    {
        // After 1.5 seconds both animation bools are cleared, whichever one was set.
        yield return new WaitForSeconds(1.5f);
        player.transform.GetComponent<Animator>().SetBool("Close", false);
        player.transform.GetComponent<Animator>().SetBool("Kick", false);
    }

    void AI_Action()
    {
        gameManager.CautionPanel.SetActive(false);
        gameManager.MobileContoller.GetComponent<Canvas>().enabled = true;
        if (transform.GetComponent<EnemyAI>())
        {
            transform.GetComponent<EnemyAI>().enabled = true;
        }
        if (transform.GetComponent<AnimalEnemyAI>())
        {
            transform.GetComponent<AnimalEnemyAI>().enabled = true;
        }
    }

}
