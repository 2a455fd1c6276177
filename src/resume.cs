/*
 * OnMouseDown closes the pause menu with an interstitial ad and restores time and audio. nextlevel
 * saves levelname under "savedlevel" and loads that scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Heyzap;

public class resume : MonoBehaviour
{
    public GameObject pausemenu;
    public string levelname;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnMouseDown()
    {
        Heyzap.HZInterstitialAd.Show();
        Time.timeScale = 1f;
        AudioListener.pause = false;
        pausemenu.SetActive(false);

    }

    public void nextlevel()
    {
        Time.timeScale = 1f;
        if (Heyzap.HZIncentivizedAd.IsAvailable())
        {
            Heyzap.HZIncentivizedAd.Show();
        }
        // leftarrow reads this key at Start to decide whether to force its select button on.
        PlayerPrefs.SetString("savedlevel", levelname);
        Application.LoadLevel(levelname);
    }


}
