/*
 * Drives a companion dog that either trails a follow point or chases and attacks an enemy. A
 * repeating search refreshes its targets, and LateUpdate picks a mode from attackMode and
 * enemyDistance, then moves, turns and animates the dog and toggles its audio. The distance
 * measured at the end of each frame decides the next frame's mode.
 */
using UnityEngine;

public class dogAI : MonoBehaviour {
	
	public GameObject pausePanel;
	public Transform pointInstantiate;
	public Transform target;
	public Transform enemy;
	public float moveSpeed = 3;
	public float rotationSpeed = 3;
	public float range = 10;
	public float range2 = 10;
	public float stop;
	
	public Transform myTransform; // current transform data
	public Transform player;
	
	public object lastPos;
	public bool attackMode;
	public float enemyDistance;

	void Awake (){
		myTransform = transform; // cache transform data for easy access/preformance
	}
	void Start (){
		// Runs findTarget at once and then every 0.3 s, so a newly spawned enemy can go unseen for
		// up to that long.
		InvokeRepeating("findTarget", 0, 0.3f );
	}
	void OnEnable(){
		pointInstantiate = GameObject.Find("Instatiate_Point").transform;
		this.transform.position = pointInstantiate.position;
	}
	
	void findTarget(){
		target = GameObject.FindWithTag("followPoint").transform;
		player = GameObject.Find("Player_").transform;
		if (enemy == null) {
			// Above 20, so in attack mode the dog follows the follow point until an enemy is found
			// and its distance measured.
			enemyDistance = 21;
			if (GameObject.FindGameObjectsWithTag("Enemy").Length > 0) enemy = GameObject.FindWithTag("Enemy").transform;
		}
	}

	void LateUpdate () {
		// Follow mode needs attackMode and an enemy more than 20 units away. With attackMode false
		// the else branch runs, so the dog chases any held enemy whatever its distance.
		if ((attackMode == true) && (enemyDistance > 20)){
			if (target){
				var d = Vector3.Distance(myTransform.position, target.position);
				moveSpeed = 3.5f;
			if (d > stop){
				GetComponent<Animation> ().CrossFade ("run");
				myTransform.rotation = Quaternion.Slerp(myTransform.rotation, 
				 						Quaternion.LookRotation(target.position - myTransform.position), 
				 						rotationSpeed * Time.deltaTime);
				myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
			}else if (d <= stop){
				// lastPos is null until first set, so idle starts no earlier than the second frame
				// within stop, once the position equals the previous frame's.
				if (lastPos is Vector3 && myTransform.position == (Vector3)lastPos){
					GetComponent<Animation> ().CrossFade ("idle1");
				}
				lastPos = myTransform.position;
				myTransform.rotation = Quaternion.Slerp(myTransform.rotation, 
				 						Quaternion.LookRotation(target.position - myTransform.position), 
				 						rotationSpeed * Time.deltaTime);
			}
			
			gameObject.GetComponent<AudioSource> ().enabled = false;
			}
			
		}
		else {
			if (enemy != null){
				stop = 1;
				var attack = false;
				if (enemy){
					var e = Vector3.Distance(myTransform.position, enemy.position);
					if ((e > 1) && !attack){
						GetComponent<Animation> ().CrossFade ("run");
						myTransform.rotation = Quaternion.Slerp(myTransform.rotation, 
				 								Quaternion.LookRotation(enemy.position - myTransform.position), 
				 								rotationSpeed * Time.deltaTime);
						// This step still uses the speed from before the assignment below. From
						// the next frame on it moves 10 × 0.4244 = 4.244 units per second.
						myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime * 0.4244f;
						moveSpeed = 10;
						
						gameObject.GetComponent<AudioSource> ().enabled = false;
					}else if ((e > 0) && (e < 1)){
						attack = true;
						 
						if (enemy){
							myTransform.rotation = Quaternion.Slerp(myTransform.rotation, 
				 							Quaternion.LookRotation(enemy.position - myTransform.position), 
				 							rotationSpeed * Time.deltaTime);
							GetComponent<Animation> ().CrossFade ("Attack");
							if (!pausePanel.activeSelf){
								gameObject.GetComponent<AudioSource> ().enabled = true;
							}else {
								gameObject.GetComponent<AudioSource> ().enabled = false;
							}
			}
					}
					
		}
		}
		}
	
		// Measured after moving, this value chooses next frame's mode. While no enemy is held, it
		// stays at the 21 set by findTarget.
		if (enemy != null){
			enemyDistance = Vector3.Distance(myTransform.position, enemy.position);
		}
	
}
}
