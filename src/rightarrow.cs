/*
 * Steps the vehicle showroom forward one vehicle per click, mirroring the left-arrow script. The
 * active one of bus1 to bus5 is hidden and the next one shown. The entered vehicle's price tag,
 * lock image and select button are then set from purchase strings that Start reads from
 * PlayerPrefs. bus6 is the last stop, and clicking there changes nothing.
 */
using UnityEngine;

public class rightarrow : MonoBehaviour
{

    public GameObject rytarrow;
    public GameObject leftarrow;
    public GameObject bus1;
    public GameObject bus2;
    public GameObject Image;
    public GameObject bus3;
    public GameObject bus4;
    public GameObject bus5;
    public GameObject bus6;
    public GameObject selectbtn;
    public GameObject jeep2lock;
    string isjeeplocked;
    public GameObject lock2text;
    public int valueforlock;
    bool isbusselected;
    private string levelreached;
    private bool iscar2unlocked;
    public GameObject lockImage;

    public GameObject price1;
    public GameObject price2;
    public GameObject price3;
    public GameObject price4;
    public GameObject price5;
    public BuyRed buyRed;
    string carz;
    string carzB;
    string carzG;
    string carzY;
    /// <summary>
    /// Purchase markers for the red, blue, green, yellow and purple vehicles, matched in order by
    /// bus2 to bus6. A missing key reads as empty and leaves the vehicle locked.
    /// </summary>
    string carzP;

    // Use this for initialization
    void Start()
    {
        // Read once at Start, so a purchase saved afterwards shows only after Start runs again.
        levelreached = PlayerPrefs.GetString("savedlevel");

        carz = PlayerPrefs.GetString("RedB");
        carzB = PlayerPrefs.GetString("BlueB");
        carzG = PlayerPrefs.GetString("GreenB");
        carzY = PlayerPrefs.GetString("YellowB");
        carzP = PlayerPrefs.GetString("PurpleB");
    }  
    // Update is called once per frame
    void Update()
    {

    }
    public void OnMouseDown()
    {
        // Cleared on each click. Every block sets it after showing the next vehicle, so the later
        // blocks, which test in the same ascending order the step moves, skip the vehicle just
        // shown. Without it, one click would run from bus1 straight to bus6.
        isbusselected = false;
        if (bus1.activeInHierarchy == true)
        {
            bus1.SetActive(false);
            bus2.SetActive(true);
            isbusselected = true;
            lockImage.SetActive(true);
            selectbtn.SetActive(false);
            price1.SetActive(true);
            // Example: from bus1, bus2 appears locked with price1 shown. If RedB holds
            // "redCarPurchased", the lock and price are hidden and select is shown.
            if (carz.Equals("redCarPurchased"))
            {


                lockImage.SetActive(false);
                selectbtn.SetActive(true);
                price1.SetActive(false);

            }

        }



        if (bus2.activeInHierarchy == true && isbusselected ==false)
        {
            // The price of the vehicle being left is hidden before the next one is shown; each
            // later block repeats this with the next pair.
            price1.SetActive(false);
            price2.SetActive(true);
            lockImage.SetActive(true);
            selectbtn.SetActive(false);
            if (carzB.Equals("blueCarPurchased"))
            {
                lockImage.SetActive(false);
                selectbtn.SetActive(true);
                price2.SetActive(false);

            }

            bus2.SetActive(false);
            bus3.SetActive(true);
            isbusselected = true;
        }


        if (bus3.activeInHierarchy == true && isbusselected == false)
        {
            price2.SetActive(false);
            price3.SetActive(true);
            lockImage.SetActive(true);
            selectbtn.SetActive(false);
            if (carzG.Equals("greenCarPurchased"))
            {
                lockImage.SetActive(false);
                selectbtn.SetActive(true);
                price3.SetActive(false);
            }

            bus3.SetActive(false);
            bus4.SetActive(true);
            isbusselected = true;
        }

        if (bus4.activeInHierarchy == true && isbusselected == false)
        {

            price3.SetActive(false);
            price4.SetActive(true);
            lockImage.SetActive(true);
            selectbtn.SetActive(false);
            if (carzY.Equals("yellowCarPurchased"))
            {
                lockImage.SetActive(false);
                selectbtn.SetActive(true);
                price4.SetActive(false);
            }

            bus4.SetActive(false);
            bus5.SetActive(true);
            isbusselected = true;
        }
        if (bus5.activeInHierarchy == true && isbusselected == false)
        {

            price4.SetActive(false);
            price5.SetActive(true);
            lockImage.SetActive(true);
            selectbtn.SetActive(false);
            // Last purchasable step. bus6 has no block, so the arrow stops there.
            if (carzP.Equals("purpleCarPurchased"))
            {
                lockImage.SetActive(false);
                selectbtn.SetActive(true);
                price5.SetActive(false);
            }

            bus5.SetActive(false);
            bus6.SetActive(true);
            isbusselected = true;
        }
    }


}
