/*
 * Makes an ally follow the followPoint object until GuiController.missionComplete is set.
 * findTarget refreshes the follow point and the Player-tagged object every 0.1 s. LateUpdate
 * turns, moves and animates the ally toward the point, choosing its gait from the player's current
 * animation.
 */
using UnityEngine;

public class dogAI1 : MonoBehaviour {
	
	public Transform target;
	public Transform enemy;
	public Transform enemyface;
	public int moveSpeed = 3;
	public int rotationSpeed = 3;
	public float range = 10;
	public float range2 = 10;
	public float stop;
	
	public Transform myTransform; // current transform data
	public Transform dog;
	
	public object lastPos;
	
	void Awake (){
		myTransform = transform; // cache transform data for easy access/preformance
	}
	void Start (){
		// Every 0.1 s; the followPoint and Player tagged objects must exist or .transform throws.
		InvokeRepeating("findTarget", 0, 0.1f );
	}
	
	void findTarget(){
		target = GameObject.FindWithTag("followPoint").transform;
		dog = GameObject.FindWithTag("Player").transform;
		if (GameObject.FindGameObjectsWithTag("Enemy").Length > 0) enemyface = GameObject.FindWithTag("Enemy").transform;
	}

	void LateUpdate () {
		// The ally moves until the mission is complete.
		if(!GuiController.missionComplete){
			if (target){
				var d = Vector3.Distance(myTransform.position, target.position);
				// Inside the band from range to range2 the ally only turns, even when it is
				// farther than stop. With both at their default of 10, only a distance of exactly
				// 10 falls in it.
				if ((d <= range2) && (d >= range)){
					myTransform.rotation = Quaternion.Slerp(myTransform.rotation, 
				 						Quaternion.LookRotation(target.position - myTransform.position), 
				 						rotationSpeed * Time.deltaTime);
				 }else if (d > stop){
				 	// The ally walks at 4 while the Player-tagged object plays its walk clip and
				 	// otherwise runs at 10. The catch-up rule below can still raise either speed
				 	// to 18.
				 	if (dog.GetComponent<Animation>().IsPlaying("walk")){
				 		moveSpeed = 4;
				 		GetComponent<Animation> ().CrossFade ("Walk");
				 	}else {
				 		moveSpeed = 10;
				 		GetComponent<Animation> ().CrossFade ("Run");
					}
					myTransform.rotation = Quaternion.Slerp(myTransform.rotation, 
				 						Quaternion.LookRotation(target.position - myTransform.position), 
				 						rotationSpeed * Time.deltaTime);
					// More than 5 units behind, the ally catches up at 18.
					if(d > 5) moveSpeed = 18;
					myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
				}else if (d <= stop){
					// Standby plays only when the ally has not moved since the previous frame,
					// which needs lastPos to have been stored once.
					if (lastPos is Vector3 && myTransform.position == (Vector3)lastPos){
						GetComponent<Animation> ().CrossFade ("Standby");
					}
				lastPos = myTransform.position;
				myTransform.rotation = Quaternion.Slerp(myTransform.rotation, 
				 						Quaternion.LookRotation(target.position - myTransform.position), 
				 						rotationSpeed * Time.deltaTime);
				}
		}	
		}
		
	}
}
