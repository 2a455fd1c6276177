using UnityEngine;

public class playgame: MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // timeScale persists across scenes, so a leftover pause of 0 is cleared.
        Time.timeScale = 1f;
        Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID",0);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnMouseDown()
    {
        Application.LoadLevel("Bus_Selection");

    }
    /// <summary>
    /// Unity never calls this itself; it must be wired to an event.
    /// </summary>
    public void OnMouseDown2()
    {
        Application.LoadLevel("MainMenu");

    }
}
