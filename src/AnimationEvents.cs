/*
 * Turns the Collider on the Punch or Kick object on and off through four public methods, so a hit
 * from either can only register between an On call and its matching Off call.
 */
using UnityEngine;

public class AnimationEvents : MonoBehaviour {
    public GameObject Punch;
    public GameObject Kick;
    public Rigidbody rigi;

    // Use this for initialization
    void Start () {
        rigi = gameObject.GetComponentInParent<Rigidbody>();
    }

   


    // Update is called once per frame
    void Update () {
		
	}
    public void CollisionOn()
    {
        // Fails if Punch has no Collider, since GetComponent then returns null.
        Punch.GetComponent<Collider>().enabled = true;
    }
    public void CollisionOff()
    {
        Punch.GetComponent<Collider>().enabled = false;
    }
    public void CollisionOnK()
    {
        Kick.GetComponent<Collider>().enabled = true;
    }
    public void CollisionOffK()
    {
        Kick.GetComponent<Collider>().enabled = false;
    }
}
