using UnityEngine;

public class feedback : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Opens a store page when this object's collider is clicked.
    /// </summary>
    public void OnMouseDown()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.sampleapp");
    }
}
