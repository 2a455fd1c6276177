/*
 * On click, restores normal time and unpauses audio, shows an incentivized ad if the one fetched
 * at Start has loaded, then reloads the active scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class restartlevel : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        Heyzap.HZIncentivizedAd.Fetch();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnMouseDown()
    {
        AudioListener.pause = false;
        Time.timeScale = 1f;
        if(Heyzap.HZIncentivizedAd.IsAvailable())
        {
            Heyzap.HZIncentivizedAd.Show();
        }
        // The reload follows Show at once, without waiting for the ad to close.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);

    }
}
