/*
 * Makes an object react to hits. A Punch or HKick trigger plays its particles, turns mat black and
 * pushes the rigidbody up and along the player's forward. A Missile collision only blackens it and
 * pushes it up. Three seconds after a hit, Destroy deactivates the object and puts back the colour
 * saved in Start.
 */
using UnityEngine;

public class ForceImpact : MonoBehaviour
{
    
    private ParticleSystem par;
    private Rigidbody rigi;
    public float force = 100;
    public  float UpForce = 100;
    

    public Transform target;


    public GameObject mat;

    public HulkAnimationStates hulkstates;


    private Animator hulkAnim;
    public PlayerScript player;
    public GameObject character;

    private Color carColor;


    void Start()
    {
        // The Player-tagged object must exist when Start runs, since its forward direction is used
        // for every punch.
        character = GameObject.FindGameObjectWithTag("Player");
        
        rigi = GetComponent<Rigidbody>();
        par = GetComponent<ParticleSystem>();
        carColor = mat.GetComponent<Renderer>().material.color;
        
    }

    void Update()
    {
        
    }

    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag == "Punch")
        {
            
            par.Play();
            mat.GetComponent<Renderer>().material.color = Color.black;
            
            rigi.AddForce(Vector3.up * UpForce);
            rigi.AddForce(character.transform.forward * force);


            Invoke("Destroy", 3);
        }
        else if (col.gameObject.tag == "HKick")
        {
            
            par.Play();
            mat.GetComponent<Renderer>().material.color = Color.black;
            rigi.AddForce(Vector3.up * UpForce);
            rigi.AddForce(character.transform.forward * force);
            Invoke("Destroy", 3);
        }
    }

   void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.tag == "Missile")
        {

            mat.GetComponent<Renderer>().material.color = Color.black;
            rigi.AddForce(Vector3.up * UpForce);
            Invoke("Destroy", 3);
        }
    }

    /// <summary>
    /// Each hit schedules its own call, so several hits within 3 s call this several times.
    /// </summary>
    void Destroy()
    {
        gameObject.SetActive(false);
        mat.GetComponent<Renderer>().material.color = carColor;
    }
}
