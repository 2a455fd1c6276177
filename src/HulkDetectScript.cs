/*
 * Trigger zone for a hulk enemy. While the player stays inside and the enemy lives, it turns on
 * NavMeshAgent and NavFollow, sets Run and faces the player. Once closer than distancemin, it
 * turns both off, stops running and sets the Punch trigger. Its components come from this object
 * or its parents.
 */
using UnityEngine;

public class HulkDetectScript : MonoBehaviour
{
    public Animator anim;
    public UnityEngine.AI.NavMeshAgent nav;
    public NavFollow navFollow;
    public Transform enemy;
    public GameObject player;

    public float distance;

    public HulkEnemyScript enemyScript;

    public float random;
    public float distancemin = 1f;
    // Start is called before the first frame update

    void Start()
    {
        anim = GetComponentInParent<Animator>();
        nav = GetComponentInParent<UnityEngine.AI.NavMeshAgent>();
        navFollow = GetComponentInParent<NavFollow>();
        enemyScript = GetComponentInParent<HulkEnemyScript>();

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
            navFollow.enabled = true;
            nav.enabled = true;
           
           
            enemy.LookAt(player.transform.position);
            
            
            
            if (distance < distancemin && !enemyScript.death)
            {
                
                anim.SetBool("Run", false);
                navFollow.enabled = false;
                nav.enabled = false;
                
                enemy.LookAt(player.transform.position);
                // Integer Random.Range excludes the maximum, so this gives 0, 1 or 2;
                // HulkEnemyScript.Update overwrites random with player.random every frame.
                enemyScript.random = Random.Range(0, 3);
                
                
                
                // OnTriggerStay runs every physics step, so the trigger is set again on each step
                // while in range.
                anim.SetTrigger("Punch");
            }
        }
        
        
         
    }

    
    void punch()
    {
        anim.SetTrigger("Punch");
    }
}
