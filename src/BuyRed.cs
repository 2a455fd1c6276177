/*
 * Spends the Cash saved in PlayerPrefs on a car, chosen by which of five speed objects is active
 * in the hierarchy, at prices from 1000 to 5000. It then unlocks the select button and records the
 * purchase under a per-colour key. Update shows the local cash every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class BuyRed : MonoBehaviour {
    int cash;

    public GameObject lockImage;
    public GameObject selectButton;
    public Text text;
    /// <summary>
    /// Set to true by a purchase of any colour, not only red.
    /// </summary>
    public bool purchasedRed = false;
    string purchased;
    public GameObject redSpeed;
    public GameObject blueSpeed;
    public GameObject greenSpeed;
    public GameObject yellowSpeed;
    public GameObject PurpleSpeed;
    // Use this for initialization
    void Start () {
        // Read once so the label shows a value before any purchase; priceCheck reads it again
        // before charging.
        cash = PlayerPrefs.GetInt("Cash");
    }
	
	// Update is called once per frame
	void Update () {
        text.text = "Cash: " + cash;
    }

    public void priceCheck()
    {
        cash = PlayerPrefs.GetInt("Cash");

        // The checks run in turn without else, so one call can buy several cars if several speed
        // objects are active; with 2600 cash and red and blue active, cash goes 2600, then 1600,
        // then 100.
        if (cash >= 1000 && redSpeed.activeInHierarchy)
        {
            cash -= 1000;
            lockImage.SetActive(false);
            selectButton.SetActive(true);
            purchasedRed = true;
            // Saving right after subtracting keeps the stored Cash equal to the amount shown by
            // Update.
            PlayerPrefs.SetInt("Cash", cash);

            purchased = "redCarPurchased";
            PlayerPrefs.SetString("RedB", purchased);
        }
        if (cash >= 1500 && blueSpeed.activeInHierarchy)
        {
            cash -= 1500;
            lockImage.SetActive(false);
            selectButton.SetActive(true);
            purchasedRed = true;
            PlayerPrefs.SetInt("Cash", cash);

            purchased = "blueCarPurchased";
            PlayerPrefs.SetString("BlueB", purchased);
        }
        if (cash >= 2300 && greenSpeed.activeInHierarchy)
        {
            cash -= 2300;
            lockImage.SetActive(false);
            selectButton.SetActive(true);
            purchasedRed = true;
            PlayerPrefs.SetInt("Cash", cash);

            purchased = "greenCarPurchased";
            PlayerPrefs.SetString("GreenB", purchased);
        }
        if (cash >= 3000 && yellowSpeed.activeInHierarchy)
        {
            cash -= 3000;
            lockImage.SetActive(false);
            selectButton.SetActive(true);
            purchasedRed = true;
            PlayerPrefs.SetInt("Cash", cash);

            purchased = "yellowCarPurchased";
            PlayerPrefs.SetString("YellowB", purchased);
        }
        if (cash >= 5000 && PurpleSpeed.activeInHierarchy)
        {
            cash -= 5000;
            lockImage.SetActive(false);
            selectButton.SetActive(true);
            purchasedRed = true;
            PlayerPrefs.SetInt("Cash", cash);

            purchased = "purpleCarPurchased";
            PlayerPrefs.SetString("PurpleB", purchased);
        }
    }
}
