using UnityEngine;
using UnityEngine.SceneManagement;
public class quitgame : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Fetched early so an ad may be ready when exitgame runs.
        Heyzap.HZIncentivizedAd.Fetch();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void exitgame()
    {
        // With no loaded ad the game quits straight away; else it quits once the ad is closed.
        if (Heyzap.HZIncentivizedAd.IsAvailable())
        {
            Heyzap.HZIncentivizedAd.SetDisplayListener(delegate (string adState, string adTag)
            {
                if (adState == "hide" || adState == "failed")
                {
                    Application.Quit();
                }
            });
            Heyzap.HZIncentivizedAd.Show();
        }
        else
        {
            Application.Quit();
        }
    }




}
