/*
 * Holds a hulk enemy's health. Any Punch, Kick, HPunch or HKick trigger plays GotHit and takes
 * playerHit through enemyDie. At zero health, navigation stops, the body is pushed along target's
 * forward, Death is set and Surrender is hidden. Update copies player.random and
 * human.currentState every frame from the scripts that Start finds on the character and
 * humanCharacter animators.
 */
using UnityEngine;

public class HulkEnemyScript : MonoBehaviour
{
    public float forceImpact = 100;
    private Rigidbody rigi;


    private Animator anim;
    public Transform target;
    public EnemyAnimationStates currentState;

    public Collider child;

    public HulkAnimationStates hulkstates;
    public HumanAnimationStates humanStates;

   
    private Animator hulkAnim;
    public PlayerScript player;
    public GameObject character;

    private Animator humanAnim;
    public HumanScript human;
    public GameObject humanCharacter;

    public GameObject Punch;

    public GameObject kick;

    public  bool death;

    public GameObject Surrender;


    public bool walk = true;
    public float enemySpeed = 50f;
    public float distancemin = 0.4f;




  

    public float distance;

    public float random;



       //HEALTH
      
      private bool die;

    public float EnemyHealth;
    float startingHealth = 200f;

    public float playerHit = 10f;
    void Awake()
    {
        // Health starts at 200, so at playerHit 10 the twentieth hit brings it to 0 and kills.
        EnemyHealth = startingHealth;
    }

    void Start()
    {
        anim = GetComponent<Animator>();
        rigi = GetComponent<Rigidbody>();
       
        // character and humanCharacter must each carry an Animator and the matching script;
        // otherwise these lookups give null and Update throws.
        hulkAnim = character.GetComponent<Animator>();
        player = hulkAnim.gameObject.GetComponent<PlayerScript>();
        humanAnim = humanCharacter.GetComponent<Animator>();
        human = humanAnim.gameObject.GetComponent<HumanScript>();
    }

    void Update()
    {
        random = player.random;
        humanStates = human.currentState;
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Punch" && !death)
        {
            anim.Play("GotHit");
            enemyDie(playerHit);

        }

        if(col.gameObject.tag == "Kick" && !death)
        {
            anim.Play("GotHit");
             enemyDie(playerHit);
        }

        if(col.gameObject.tag == "HPunch" && !death)
        {
            anim.Play("GotHit");
             enemyDie(playerHit);
        }

        if (col.gameObject.tag == "HKick" && !death)
        {
            anim.Play("GotHit");
            enemyDie(playerHit);
        }
    }

  
  
    /// <summary>
    /// Turn the Punch collider on and off, so it can register hits only between the two calls.
    /// </summary>
    public void EnemyAttack()
    {
        Punch.GetComponent<Collider>().enabled = true;
    }
    public void EnemyAttackOff()
    {
        Punch.GetComponent<Collider>().enabled = false;
    }

    public void enemyDie(float amount)
    {

        EnemyHealth -= amount;

        // Callers check death first, so the death steps run once.
        if (EnemyHealth <= 0)
        {
            // NavMeshAgent and NavFollow are disabled before the push, so neither keeps steering
            // the dead body.
            GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
            GetComponent<NavFollow>().enabled = false;
            rigi.AddForce(target.transform.forward * forceImpact);
            anim.SetBool("Death", true);
            death = true;
            GetComponent<bl_MiniMapItem>().DestroyItem(die);
            Surrender.SetActive(false);
        }
        

    }

    
    void disable()
    {
        
        gameObject.SetActive(false);
    }




}
