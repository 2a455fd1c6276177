/*
 * Ends a one-lap race at the first crossing. An EnemyCol entry sets cantWin, shows the lose screen
 * and pauses time. A PlayerCol entry adds 100 to the saved Cash and shows the win screen, but only
 * if the enemy has not crossed first.
 */
using UnityEngine;
using UnityEngine.UI;


public class FinishingLineScript : MonoBehaviour
{

    public GameObject youWin;
    public GameObject youlose;

    public GameManager gameM;
    public bool cantWin;
    public int cash;

    public Text text;


   
    // Start is called before the first frame update
    void Start()
    { 
        gameM.Money = PlayerPrefs.GetInt("Cash");
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "EnemyCol")
        {
            cantWin = true; 
             youlose.SetActive(true);
             Time.timeScale = 0;
        }

        if (other.gameObject.tag == "PlayerCol" && !cantWin)
        {    
            gameM.Money += 100;
            PlayerPrefs.SetInt("Cash", gameM.Money);

            youWin.SetActive(true);
            Time.timeScale = 0;
        }


        
    }
}
