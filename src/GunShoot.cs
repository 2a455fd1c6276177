/*
 * Fires an instant-hit shot along this object's forward axis. Shoot casts a ray up to range
 * against the Hero layer and deals damagePerShot to a PlayerScript on the collider it hits. It
 * draws gunLine from the muzzle to the hit point, or to full range on a miss. FinalShoot fires and
 * then hides the line and light after 0.2 s.
 */
using UnityEngine;

public class GunShoot : MonoBehaviour
{
    public  int damagePerShot = 1;
    float timer;
    public float range = 100f;

    Ray shootRay;                                   
    RaycastHit shootHit;                           
    int shootableMask;
    public LineRenderer gunLine;
    Light gunLight;
    ParticleSystem gunParticles;
    AudioSource gunAudio;
    float effectsDisplayTime = 0.2f;

    float distance;



    void Awake()
    {
        // The Light and LineRenderer must be on this same object.
        shootableMask = LayerMask.GetMask("Hero");
        gunLine = GetComponent<LineRenderer>();
        gunLight = GetComponent<Light>();
        
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void FinalShoot()
    {
        Shoot();
        Invoke("DisableEffects", effectsDisplayTime);
    }

    public void Shoot()
    {
        timer = 0f;

        gunLight.enabled = true;
      
        gunLine.enabled = true;
        gunLine.SetPosition(0, transform.position);
        shootRay.origin = transform.position;
        shootRay.direction = transform.forward;

        if (Physics.Raycast(shootRay, out shootHit, range, shootableMask))
        {
            // GetComponent looks only on the collider's own object, so a PlayerScript on a parent
            // is not found and no damage is dealt.
            PlayerScript player = shootHit.collider.GetComponent<PlayerScript>();

            if (player != null)
            {
            player.takeDamage(damagePerShot, shootHit.point);
            }

            gunLine.SetPosition(1, shootHit.point);
        }
        else
        {
            // A miss ends the line range units ahead, 100 by default.
            gunLine.SetPosition(1, shootRay.origin + shootRay.direction * range);

        }
    }

    public void DisableEffects()
    {
        gunLight.enabled = false;
      
        gunLine.enabled = false;
    }
}
