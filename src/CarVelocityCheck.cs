using UnityEngine;
using UnityEngine.SceneManagement;

public class CarVelocityCheck : MonoBehaviour
{
    public float Speed;
    public GameObject[] wayPoint;
    public float minDist;
    public float dist;
    public float sds;
    public GameObject nearestWaypoint;
    public float timer;
    public  float maximumDistance = 1000f;

    // Use this for initialization
    void Start()
    {
        wayPoint = GameObject.FindGameObjectsWithTag("WayPoint");
    }

    // Update is called once per frame
    void Update()
    {
        Speed = gameObject.GetComponent<Rigidbody>().velocity.magnitude;

        // At exactly 1 the timer neither grows nor resets.
        if (Speed < 1)
        {
            timer += Time.deltaTime;
        }
        if (Speed > 1)
        {
            timer = 0;
        }
        speedy();


    }
    void speedy()
    {
        // After more than 3 s below speed 1 the car faces the nearest waypoint within the limit
        // and jumps to it.
        if (timer > 3)
        {
            nearestWaypoint = null;
            foreach (GameObject tempObj in wayPoint)
            {
                dist = Vector3.Distance(transform.position, tempObj.transform.position);
                if (dist < maximumDistance)
                {
                    maximumDistance = dist;
                    nearestWaypoint = tempObj;


                }
            }
            if (nearestWaypoint != null)
            {
                transform.LookAt(nearestWaypoint.transform);
                transform.position = nearestWaypoint.transform.position;
            }
        }
        // Reset every frame, so past the first frame only waypoints nearer than 100 units count.
        maximumDistance = 100;
    }
}
