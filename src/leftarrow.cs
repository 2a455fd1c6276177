/*
 * Steps the vehicle showroom back one vehicle per click, the mirror of the right-arrow script. Of
 * bus1 to bus6, one is expected to be active. Each step hides that vehicle and shows the previous
 * one. It then sets the entered vehicle's price tag, lock image and select button from purchase
 * strings that Start reads from PlayerPrefs. bus1 has no price or lock, so stepping onto it hides
 * the lock and shows select.
 */
using UnityEngine;
using UnityEngine.UI;
public class leftarrow : MonoBehaviour
{

    public GameObject Image;
    public GameObject rytarrow;
    public GameObject leftarr;
    public GameObject bus1;
    public GameObject bus2;
    public GameObject bus3;
    public GameObject bus4;
    public GameObject bus5;
    public GameObject bus6;
    public GameObject selectbtn;
    public GameObject jeep2lock;
    public GameObject lock2text;
    public Text locktext;
    public int valueforlock;
    string levelreached;
    bool isbusselected;
    private bool iscar2unlocked;
    public GameObject price1;
    public GameObject price2;
    public GameObject price3;
    public GameObject price4;
    public GameObject price5;
    /// <summary>
    /// Purchase markers for the red, blue, green and yellow vehicles. A missing key reads as an
    /// empty string, so that vehicle stays locked.
    /// </summary>
    string carz;
    string carzB;
    string carzG;
    string carzY;

    public GameObject lockImage;
    // Use this for initialization
    void Start()
    {
        // These are cached once here, so a purchase or level saved later is not seen until Start
        // runs again.
        levelreached = PlayerPrefs.GetString("savedlevel");
        carz = PlayerPrefs.GetString("RedB");
        carzB = PlayerPrefs.GetString("BlueB");
        carzG = PlayerPrefs.GetString("GreenB");
        carzY = PlayerPrefs.GetString("YellowB");

    }

    // Update is called once per frame
    void Update()
    {
        // Once the saved level is "Robot5", this forces the select button on every frame,
        // overriding any hide done in OnMouseDown.
        if (levelreached == "Robot5")
        {
            selectbtn.SetActive(true);
        }
    }
    /// <summary>
    /// The blocks are not chained with else. They test in ascending order while each step moves
    /// downward, so the newly shown vehicle is never tested again in the same click. With one
    /// vehicle active, a click moves exactly one step, and on bus1 nothing happens.
    /// </summary>
    public void OnMouseDown()
    {
        if (bus2.activeInHierarchy == true)
        {
            bus2.SetActive(false);
            price1.SetActive(false);
            bus1.SetActive(true);
            lockImage.SetActive(false);
            selectbtn.SetActive(true);
            isbusselected = true;
        }

        if (bus3.activeInHierarchy == true)
        {

            Debug.Log("nice");

            // Example: from bus3, price1 (the red vehicle) is shown and the lock set. If RedB
            // holds "redCarPurchased", the lock and price are hidden again and select is
            // re-enabled.
            price1.SetActive(true);
            price2.SetActive(false);
            bus3.SetActive(false);
            bus2.SetActive(true);
            lockImage.SetActive(true);
            selectbtn.SetActive(false);
            if (carz.Equals("redCarPurchased"))
            {


                lockImage.SetActive(false);
                selectbtn.SetActive(true);
                price1.SetActive(false);

            }
            isbusselected = true;

        }
        if (bus4.activeInHierarchy == true)
        {

            // Each block turns on the price of the vehicle being entered and off the one being
            // left; busN pairs with price(N-1) and the matching colour key.
            price2.SetActive(true);
            price3.SetActive(false);
            bus4.SetActive(false);
            bus3.SetActive(true);
            lockImage.SetActive(true);
            selectbtn.SetActive(false);
            if (carzB.Equals("blueCarPurchased"))
            {
                lockImage.SetActive(false);
                selectbtn.SetActive(true);
                price2.SetActive(false);

            }
            isbusselected = true;

        }

        if (bus5.activeInHierarchy == true)
        {


            price3.SetActive(true);
            price4.SetActive(false);
            bus5.SetActive(false);
            bus4.SetActive(true);
            lockImage.SetActive(true);
            selectbtn.SetActive(false);
            if (carzG.Equals("greenCarPurchased"))
            {
                lockImage.SetActive(false);
                selectbtn.SetActive(true);
                price3.SetActive(false);
            }
            isbusselected = true;

        }
        if (bus6.activeInHierarchy == true)
        {

            price4.SetActive(true);
            lockImage.SetActive(true);
            selectbtn.SetActive(false);
            if (carzY.Equals("yellowCarPurchased"))
            {
                lockImage.SetActive(false);
                selectbtn.SetActive(true);
                price4.SetActive(false);

            }
            // price5 belongs to bus6, the vehicle being left.
            price5.SetActive(false);
            bus6.SetActive(false);
            bus5.SetActive(true);
            isbusselected = true;

        }
    }
}
