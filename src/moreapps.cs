using UnityEngine;

public class moreapps : MonoBehaviour
{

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
        // Opens a developer store page on a click over this collider.
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Games+Dev");
    }
}
