/*
 * Tracks one enemy's health and death and fires its bullets. Punch and Kick triggers kill at once
 * and shove the rigidbody. HPunch and HKick only subtract playerHit through enemyDie, and a
 * Missile collision kills without any push. Once the death flag is set, every hit path is blocked,
 * so the death steps run only once. Shoot spawns a bullet prefab and lights gunLight, and
 * DisableEffects switches the light off again.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyScript : MonoBehaviour
{
    public float forceImpact = 100;
    public Rigidbody rigi;


    public Animator anim;
    public Transform target;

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

    private Vector3 hit;



  

    public float distance;

    public float random;



       //HEALTH
      
      private bool die;

    public float EnemyHealth;
    float startingHealth = 200f;

    public float playerHit = 10f;


    //SHOOT
    public GameObject Camerax;
    public GameObject MainCam;
    public GameObject playerCam;

    public  int damagePerShot = 1;

    float timer;
    public float range = 100f;
    Ray shootRay;
    RaycastHit shootHit;
    int shootableMask;
    public LineRenderer gunLine;
    public Light gunLight;
    public ParticleSystem gunParticles;
    AudioSource gunAudio;
    float effectsDisplayTime = 0.2f;
    public Transform shootingPoint;

    public GameObject bullet;
    public GameObject bulletShooter;

    public float shootSpeed;

    public GameObject Cube;

    void Awake()
    {
        // Set in Awake so health is full, at 200, before any hit can arrive.
        EnemyHealth = startingHealth;
    }


    

    



    void Start()
    {
        // Takes the first Animator on this object or its children, so the animator may sit on a
        // child model.
        anim = GetComponentInChildren<Animator>();
        rigi = GetComponent<Rigidbody>();
    }



    void Update()
    {
    }

    void OnCollisionEnter(Collision collision)
    {
        // A Missile collision kills outright like Punch, but gives no knockback and no camera
        // swap.
        if(collision.gameObject.tag == "Missile" && !death)
        {
            Debug.Log("Bullet");
            anim.SetBool("Death", true);
            death = true;
            GetComponent<bl_MiniMapItem>().DestroyItem(die);
            Surrender.SetActive(false);

        }
    }

    void OnTriggerEnter(Collider col)
    {
         

        // Punch and Kick kill outright; the death check keeps a second hit from running the death
        // steps again.
        if (col.gameObject.tag == "Punch" && !death)
        {
            // The push goes up and along the direction character faces, so the body is lifted and
            // knocked that way.
            rigi.AddForce(Vector3.up * forceImpact);
            rigi.AddForce(character.transform.forward * forceImpact);
            anim.SetBool("Death",true);
            death = true;
            GetComponent<bl_MiniMapItem>().DestroyItem(die);
            Surrender.SetActive(false);
            // disable runs after 2 seconds of scaled time, so it waits while timeScale is 0.
            Invoke("disable", 2);

        }

        if(col.gameObject.tag == "Kick" && !death)
        {
            rigi.AddForce(character.transform.forward * forceImpact);
            anim.SetBool("Death", true);
            death = true;
            GetComponent<bl_MiniMapItem>().DestroyItem(die);
            Surrender.SetActive(false);
            Invoke("disable", 2);
        }

        if (col.gameObject.tag == "HPunch" && !death)
        {
            anim.Play("GotHit");
             // With 200 health and playerHit 10, it takes twenty HPunch or HKick hits; the
             // twentieth brings health to 0.
             enemyDie(playerHit, hit);
        }

        if (col.gameObject.tag == "HKick" && !death)
        {
            anim.Play("GotHit");
            enemyDie(playerHit, hit);
        }
    }



    public void EnemyAttack()
    {
        Punch.GetComponent<Collider>().enabled = true;
    }
    public void EnemyAttackOff()
    {
        Punch.GetComponent<Collider>().enabled = false;
    }

    public void enemyDie(float amount, Vector3 hitPoint)
    {

        EnemyHealth -= amount;

        // Health still drops after death, but this check keeps the death steps from running twice;
        // the <= test means landing exactly on 0 also kills.
        if (EnemyHealth <= 0 && !death)
        {
            anim.SetBool("Death", true);
            death = true;
            GetComponent<bl_MiniMapItem>().DestroyItem(die);
            Surrender.SetActive(false);
            
        }


    }


    void disable()
    {
        Camerax.SetActive(false);
        MainCam.SetActive(true);
        Time.timeScale=1;
    }


    /// <summary>
    /// The light goes off 0.2 s after this call; the 0.5 s call scheduled by Shoot then finds it
    /// already off, unless another shot has lit it in between.
    /// </summary>
    public void FinalShoot()
    {
        Shoot();
        Invoke("DisableEffects", effectsDisplayTime);
     
        
        
    }
    public void Shoot()
    {
        // Stop then Play restarts the particle burst from the beginning, even if the previous
        // burst is still playing.
        gunParticles.Stop();
        gunParticles.Play();

        gunLight.enabled = true;
        GameObject spawnedBullet = Instantiate(bullet, bulletShooter.transform.position, bulletShooter.transform.rotation);
        // The bullet gets a single AddForce along the shooter's forward axis scaled by shootSpeed;
        // with shootSpeed 0 it gets no push.
        spawnedBullet.GetComponent<Rigidbody>().AddForce(bulletShooter.transform.forward * shootSpeed);

        Invoke("DisableEffects", 0.5f);
    }
    public void DisableEffects()
    {
        gunLight.enabled = false;
        
    }

}
