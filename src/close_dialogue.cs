using UnityEngine;

public class close_dialogue : MonoBehaviour
{

    public GameObject dialogbox;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Unity calls this on a click over this object's collider.
    /// </summary>
    public void OnMouseDown()
    {
        Heyzap.HZInterstitialAd.Show();

        dialogbox.SetActive(false);

    }
}
