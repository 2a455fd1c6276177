/*
 * Counts laps at a finish line for the player and one enemy. Each crossing sets a lock flag and
 * makes lastCollider a trigger, so a second entry within 5 seconds is ignored. falsing or falsingE
 * then clears the lock and makes the collider solid again. The second counted lap ends the race: a
 * player win adds 100 to the saved cash and pauses, while an enemy win shows the lose screen and
 * pauses.
 */
using UnityEngine;
using UnityEngine.UI;

public class FinishingLineCircuit : MonoBehaviour
{
    public GameObject youWin;
    public GameObject youlose;

    public GameManager gameM;
    public bool cantWin;
    public int cash;

    public Text text;

    public int lapCounter;
    public int enemyLapCounter;

    public bool lapCheck;
    public bool lapCheckE;

    public GameObject lastCollider;

    // Start is called before the first frame update
    void Start()
    {
        // GetInt returns 0 when no Cash has been saved yet.
        gameM.Money = PlayerPrefs.GetInt("Cash");
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "PlayerCol" && !cantWin && !lapCheck)
        {
            lapCounter++;
            lapCheck = true;
            lastCollider.GetComponent<Collider>().isTrigger = true;
            Invoke("falsing", 5f);
            
        }

        if (other.gameObject.tag == "EnemyCol" && !lapCheckE)
        {
            lastCollider.GetComponent<Collider>().isTrigger = true;
            enemyLapCounter++;
            lapCheckE = true;
            Invoke("falsingE", 5f);
        }

        // This is checked after the increment, so the crossing that makes the count 2 ends the
        // race in the same call.
        if (lapCounter == 2 && other.gameObject.tag == "PlayerCol")
        {
            gameM.Money += 100;
            PlayerPrefs.SetInt("Cash", gameM.Money);

            youWin.SetActive(true);
            Time.timeScale = 0;

            text.text = "Cash : " + gameM.Money;
        
        }



        if (enemyLapCounter == 2 && other.gameObject.tag == "EnemyCol")
        {
            youlose.SetActive(true);
            Time.timeScale = 0;
        }

        



    }

    public void falsing()
    {
        lapCheck = false;
        lastCollider.GetComponent<Collider>().isTrigger = false;
    }
    void falsingE()
    {
        lapCheckE = false;
        lastCollider.GetComponent<Collider>().isTrigger = false;
    }
}
