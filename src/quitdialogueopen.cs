using UnityEngine;

public class quitdialogueopen : MonoBehaviour
{
    public GameObject exitdialoguebox;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame, so audio cannot stay paused while this is enabled.
        AudioListener.pause = false;
        // GetKeyDown holds for the first frame only, so a held key shows the ad and dialog once.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Heyzap.HZInterstitialAd.Show();
            exitdialoguebox.SetActive(true);

        }
    }
}
