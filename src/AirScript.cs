using UnityEngine;

public class AirScript : MonoBehaviour {

    Rigidbody rigi;
    public float speed = 100;
	// Use this for initialization
	void Start () {
        rigi = GetComponent<Rigidbody>();
    }
	
	// Update is called once per frame
	void Update () {
        
    // Force is along world forward, not the plane's heading, and is added every frame.
    rigi.AddForce(Vector3.forward * speed);
    }
}
