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
        // With no loaded ad the game quits straight away.
        if (Heyzap.HZIncentivizedAd.IsAvailable())
        {
            Heyzap.HZIncentivizedAd.Show();
        }
        Application.Quit();
    }




}
