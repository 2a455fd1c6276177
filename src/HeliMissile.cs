using UnityEngine;

/// <summary>
/// Fires a missile from missileShooter, rotated to face MissileAim.
/// </summary>
public class HeliMissile : MonoBehaviour
{
    public GameObject missile;
    public GameObject missileShooter;
    public GameObject MissileAim;
    float timer;

    public float shootspeed = 100;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void missileShoot()
    {
        timer = 0f;
        // The force uses the shooter's forward, not the rotation LookAt set, so aim and flight can
        // differ.
        GameObject spawnedMissile = Instantiate(missile, missileShooter.transform.position, Quaternion.Euler(0, 0, 0));
        spawnedMissile.transform.LookAt(MissileAim.transform.position);
        spawnedMissile.GetComponent<Rigidbody>().AddForce(missileShooter.transform.forward * shootspeed);
    }
}
