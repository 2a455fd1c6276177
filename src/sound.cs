/*
 * Toggles game audio: soundon and soundoff store 1 or 0 under "sound" in PlayerPrefs, pause or
 * resume the global AudioListener, and show only the matching on or off icon.
 */
using UnityEngine;

public class sound : MonoBehaviour
{
    public GameObject musicon;
    public GameObject musicoff;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void soundon()
    {
        PlayerPrefs.SetInt("sound", 1);
        AudioListener.pause = false;
        musicon.SetActive(true);
        musicoff.SetActive(false);
    }
    public void soundoff()
    {
        PlayerPrefs.SetInt("sound", 0);
        AudioListener.pause = true;
        musicon.SetActive(false);
        musicoff.SetActive(true);
    }

}
