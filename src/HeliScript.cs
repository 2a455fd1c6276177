/*
 * Steers a helicopter at AirFighter while it is active. Beyond distanceMin it faces the target and
 * flies closer at speed; within range it fires missiles, one per timeBetweenBullets. A Bullet
 * collision sets Death, which stops moving and firing and turns on gravity so the body falls.
 */
using UnityEngine;

public class HeliScript : MonoBehaviour
{
    public GameObject AirFighter;

    public float distance;

    public HeliMissile heliM;

    public float timer;
    

    

    public float speed = 100;

    public float distanceMin = 15;

    public GameObject missile;
    public GameObject missileShooter;
    public GameObject MissileAim;

    public float timeBetweenBullets = 0.15f;

    public float shootspeed = 100;

    private Rigidbody rigi;

    public bool Death;
    // Start is called before the first frame update
    void Start()
    {
        rigi = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;



        if (AirFighter.activeInHierarchy)
        {
            distance = Vector3.Distance(transform.position, AirFighter.transform.position);
            

            if (distance > distanceMin && !Death)
            {
                transform.LookAt(AirFighter.transform);

                float step = speed * Time.deltaTime;
                transform.position = Vector3.MoveTowards(transform.position, AirFighter.transform.position, step);
            }

            // timer grows by frame time and missileShoot resets it, so at 0.15 s and 60 frames per
            // second a missile leaves about every ninth frame. The timeScale check stops a timer
            // that is already due from firing on every frame while paused.
            if (distance <= distanceMin && timer >= timeBetweenBullets && Time.timeScale != 0 && !Death)
            {
                missileShoot();
                
            }

           
        }
    }

    public void missileShoot()
    {
        timer = 0f;
        // The missile is spawned unrotated and then turned toward MissileAim, but the force uses
        // missileShooter's forward.
        GameObject spawnedMissile = Instantiate(missile, missileShooter.transform.position, Quaternion.Euler(0, 0, 0));
        spawnedMissile.transform.LookAt(MissileAim.transform.position);
        spawnedMissile.GetComponent<Rigidbody>().AddForce(missileShooter.transform.forward * shootspeed);
    }

    void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.tag == "Bullet")
        {
            Death = true;
            rigi.useGravity = true;
        }
    }
}
