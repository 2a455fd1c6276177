/*
 * Knocks a civilian over when it is struck by an HPunch or HKick trigger, or when it collides with
 * an object tagged PlayerCol. It sets the Fall animator flag and pushes the Rigidbody along the
 * Player's forward direction. Two seconds later it deactivates the object.
 */
using UnityEngine;

public class CivilianForceImpact : MonoBehaviour {

    Rigidbody rigi;
    public GameObject target;
    Animator hulkAnim; 
    public PlayerScript player;

    public GameObject character;
    public Animator anim;
    public float force = 100;
    // Use this for initialization
    void Start () {
        target = GameObject.FindGameObjectWithTag("Player");
        rigi = GetComponent<Rigidbody>();



       

    }

    // Update is called once per frame
    void Update () {
       
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "HPunch")
        {
            anim.SetBool("Fall", true);

            // The push follows the player's facing, not the contact direction.
            rigi.AddForce(target.transform.forward * force);
            // Invoke finds falsee by name, so renaming that method silently stops the
            // deactivation.
            Invoke("falsee", 2f);
        }
        else if (col.gameObject.tag == "HKick")
        {
            anim.SetBool("Fall", true);

            rigi.AddForce(target.transform.forward * force);
            Invoke("falsee", 2f);
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "PlayerCol")
        {
            anim.SetBool("Fall", true);

            rigi.AddForce(target.transform.forward * force);
            Invoke("falsee", 2f);
        }
    }
    void falsee()
    {
        gameObject.SetActive(false);
    }

}
