/*
 * Sets up a race scene and runs the nitro boost. Start loads the saved Cash, activates only the
 * car named by the saved selectedbus value, and looks up the player and booster one second later.
 * Each frame it drains the nitro slider while boost is on and refills it otherwise, pushes the
 * player forward while boosting with charge left, and shows the cash. speedCheck toggles the Nitro
 * object by speed, and Boost and bf switch boost on and off.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{

    public GameObject Jaguar;
    public GameObject RedSpeed;
    public GameObject BlueSpeed;
    public GameObject YellowSpeed;
    public GameObject GreenSpeed;
    public GameObject PurpleSpeed;

    public GarageEnter garage;

    public GameObject player;

    public bool boost;

    public GameObject boostParticle;

    public UnityEngine.PostProcessing.PostProcessingProfile post;

    public GameObject Nitro;

    public float boostSpeed = 10000;

    public Slider Nitroslider;

    public int Money;

    public Text text;

    public int number;

    // Start is called before the first frame update
    void Start()
    {
        Money = PlayerPrefs.GetInt("Cash");
        Invoke("findPlayer", 1f);

        // An unsaved or unknown value matches no branch, so every car keeps the active state set
        // in the scene.
        string busselected = PlayerPrefs.GetString("selectedbus");


        if (busselected.Equals("bus1"))
        {
            Jaguar.SetActive(true);
            RedSpeed.SetActive(false);
            BlueSpeed.SetActive(false);
            GreenSpeed.SetActive(false);
            YellowSpeed.SetActive(false);
            PurpleSpeed.SetActive(false);

        }

        else if (busselected.Equals("bus2"))
        {
            RedSpeed.SetActive(true);
            Jaguar.SetActive(false);
            BlueSpeed.SetActive(false);
            GreenSpeed.SetActive(false);
            YellowSpeed.SetActive(false);
            PurpleSpeed.SetActive(false);
        }

        else if (busselected.Equals("bus3"))
        {
            GreenSpeed.SetActive(false);
            YellowSpeed.SetActive(false);
            PurpleSpeed.SetActive(false);
            RedSpeed.SetActive(false);
            Jaguar.SetActive(false);
            BlueSpeed.SetActive(true);
        }

        else if (busselected.Equals("bus4"))
        {
            RedSpeed.SetActive(false);
            Jaguar.SetActive(false);
            BlueSpeed.SetActive(false);
            YellowSpeed.SetActive(false);
            PurpleSpeed.SetActive(false);
            GreenSpeed.SetActive(true);
        }

        else if(busselected.Equals("bus5"))
        {
            RedSpeed.SetActive(false);
            Jaguar.SetActive(false);
            BlueSpeed.SetActive(false);
            GreenSpeed.SetActive(false);
            PurpleSpeed.SetActive(false);
            YellowSpeed.SetActive(true);
        }
        
        else if(busselected.Equals("bus6"))
        {
            RedSpeed.SetActive(false);
            Jaguar.SetActive(false);
            BlueSpeed.SetActive(false);
            GreenSpeed.SetActive(false);
            YellowSpeed.SetActive(false);
            PurpleSpeed.SetActive(true);
        }

    }

    // Update is called once per frame
    void Update()
    {
        // A new speedCheck is scheduled every frame, so after the first 1.1 s it runs about once
        // per frame; the delay lets findPlayer, due at 1 s, set player first.
        Invoke("speedCheck", 1.1f);

        if (boost)
        {
           // The bar drains 30 per second and refills 10 per second; on a 0 to 100 slider that
           // gives about 3.3 s of boost and 10 s to refill.
           Nitroslider.value -= 30f * Time.deltaTime; 
        }

        if (!boost)
        {
            Nitroslider.value += 10f * Time.deltaTime;
        }

        if(boost && Nitroslider.value > 0)
        {
            player.GetComponent<Rigidbody>().AddForce(player.transform.forward * boostSpeed);
            post.vignette.enabled = true;
            boostParticle.GetComponent<ParticleSystem>().Play();
        }
        // The slider clamps drained values to its minimum, so with a minimum of 0 the bar rests
        // exactly on 0 and the effects stop here.
        if(Nitroslider.value == 0)
        {
            post.vignette.enabled = false;
            boostParticle.GetComponent<ParticleSystem>().Stop();
        }

        text.text = "Cash: " + Money;
    }

    public void Boost()
    {
        boost = true;
    }

    public void bf()
    {
        boost = false;
        Nitroslider.value += 1;
        post.vignette.enabled = false;
        boostParticle.GetComponent<ParticleSystem>().Stop();
    }

    void findPlayer()
    {
        player = GameObject.FindWithTag("Player");
        boostParticle = GameObject.FindWithTag("Booster");
    }

    void speedCheck()
    {
        
        
        // At exactly 5 neither branch runs, and Nitro keeps its last state.
        if(player.GetComponent<Rigidbody>().velocity.magnitude > 5f)
        {
            Nitro.SetActive(true);
            
        }

        if(player.GetComponent<Rigidbody>().velocity.magnitude < 5f)
        {
            Nitro.SetActive(false);
            post.motionBlur.enabled = false;
            boostParticle.GetComponent<ParticleSystem>().Stop();
        }
    }
}
