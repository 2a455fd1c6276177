/*
 * Spins the four wheels 100 degrees about their local x axis every frame while the Rigidbody moves
 * faster than 0.5, whatever the actual speed or direction.
 */
using UnityEngine;

public class CarWheelsRotate : MonoBehaviour
{
    public float speed;
    public Transform wheel1;
    public Transform wheel2;
    public Transform wheel3;
    public Transform wheel4;

    // Use this for initialization
  
 
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        speed = gameObject.GetComponent<Rigidbody>().velocity.magnitude;


        if (speed > 0.5)
        {
            // Not scaled by deltaTime, so the spin rate follows the frame rate.
            wheel1.Rotate(100, 0, 0);
            wheel2.Rotate(100, 0, 0);
            wheel3.Rotate(100, 0, 0);
            wheel4.Rotate(100, 0, 0);

        }

    }
}
