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
        // GetKey stays true while held, repeating the ad and dialog each frame.
        if (Input.GetKey(KeyCode.Escape))
        {
            Heyzap.HZInterstitialAd.Show();
            exitdialoguebox.SetActive(true);

        }
    }
}
