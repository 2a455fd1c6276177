/*
 * Drives a shooting enemy while the player stays inside this trigger and enemyScript is not dead.
 * It measures the distance to the player, sets Run, faces the player and moves toward captain.
 * Once closer than distancemin, it stops running and sets Shoot. Update finds the Player-tagged
 * object again every frame.
 */
using UnityEngine;

public class EnemyShoot : MonoBehaviour
{
    public Animator anim;
    public UnityEngine.AI.NavMeshAgent nav;
    public NavFollow navFollow;
    public Transform enemy;
    public GameObject player;

    public float distance;

    public EnemyScript enemyScript;

    public float random;
    public float distancemin = 1f;
    public float speed = 10f;

    public GunShoot gunShoot;
    public GameObject playerCam;
    public GameObject mainCam;

    public GameObject captain;
    public CharacterController cc;
    // Start is called before the first frame update

    void Start()
    {
        nav = GetComponentInParent<UnityEngine.AI.NavMeshAgent>();
        navFollow = GetComponentInParent<NavFollow>();

    }
    private void Update()
    {
        player = GameObject.FindGameObjectWithTag("Player");
    }

    private void OnTriggerStay(Collider other)
    {
        
        
        if (other.gameObject.tag == "Player" && !enemyScript.death)
        {

            
            distance = Vector3.Distance(enemy.position, player.transform.position);
            anim.SetBool("Run",true);
            
           
            Move();
            enemy.LookAt(player.transform.position);
            
            
            
            // At exactly distancemin neither branch acts: with distancemin 1 and distance 1, Move
            // skips, Shoot is not set and Run stays true.
            if (distance < distancemin && !enemyScript.death)
            {
                
                anim.SetBool("Run", false);
                
                
                enemy.LookAt(player.transform.position);

                anim.SetBool("Shoot", true);
            }
        }
        
        
         
    }

    public void Move()
    {
        // The enemy moves only while grounded. The step is speed times frame time, 10 units per
        // second by default, and MoveTowards never carries it past captain.
        if (distance > distancemin && cc.isGrounded)
        {
            anim.SetBool("Shoot", false);
            float step = speed * Time.deltaTime;
            enemy.position = Vector3.MoveTowards(enemy.position, captain.transform.position, step);
        }
    }

    void punch()
    {
        anim.SetTrigger("Punch");
    }
}
