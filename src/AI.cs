using UnityEngine;


/// <summary>
/// Walks the Points array in order, kept on the terrain surface, and destroys itself after reaching
/// the last point. Points must hold at least one element, or OnEnable throws on Points[0].
/// </summary>
public class AI : MonoBehaviour
    {
        private float next;
        private Transform targetobj;
        public float stop;
        public Transform myTransform;
        public float moveSpeed = 3.0f;
        public int rotationSpeed = 120;
        public GameObject[] Points;
        public GameObject currentPoint;
        int index;
        public int tempIndex;
        public float ValueForAttack;

        void OnEnable()
        {
            myTransform = gameObject.transform;          //get the transform of the gameObject this script is attached to.
            index = 0;
            currentPoint = Points[index];
            targetobj = currentPoint.transform;
            gameObject.GetComponent<Animator>().SetBool("run", true);
       
        }

        void Update()
        {
      
            if (Points[0] != null)               //check if there is anything in the 0 index of the array, if there is, proceed.
        {
                
              Vector3 p = transform.position;
              // SampleHeight is relative to the terrain's origin, so the terrain's world y is
              // added to get a world height.
              p.y = Terrain.activeTerrain.SampleHeight(transform.position) + Terrain.activeTerrain.transform.position.y;
              transform.position = p;
                float distanceToPoint = Vector3.Distance(myTransform.position, targetobj.position);   //I used this in order to get the distance between the points.
                // stop is the arrival radius. At exactly stop this branch wins, so the else branch
                // only runs when closer.
                if (distanceToPoint >= stop)
                {
                    // Slerp clamps t to 1. At 120 and 60 fps, t is about 2, so the turn is
                    // effectively instant each frame.
                    myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(targetobj.position - myTransform.position), rotationSpeed * Time.deltaTime);
                    myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(targetobj.position - myTransform.position), rotationSpeed * Time.deltaTime);       //below is the movement strait forward.
                    myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
                    
                }
                else if (distanceToPoint <= stop)
                {
                    // Advances to the next point until the last one. Reaching the last point
                    // destroys the walker.
                    if (index < Points.Length - 1)
                    {
                        index++;
                        tempIndex = index;
                        currentPoint = Points[index];
                        targetobj = currentPoint.transform;                                  //make the enemy go to the next point in the array.
                        myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(targetobj.position - myTransform.position), rotationSpeed * Time.deltaTime);       //makes the enemy rotate so it's always looking at the point he is going to.

                    }

                    else
                    {
                        // index and tempIndex are reset before Destroy, so anything reading
                        // tempIndex this frame sees 0.
                        index = 0;                                 //if its the last index in the array the destroy the game object and reset the index.
                        tempIndex = index;
                        Destroy(gameObject);

                    }

                }
        }

    }
}
