using UnityEngine;
using UnityEngine.SceneManagement;

public class loadingscript : MonoBehaviour
{

    string leveltobeloaded;
    // Use this for initialization
    void Start()
    {
        // Invoke finds load by name; renaming the method stops the load.
        Invoke("load", 3f);

    }

    // Update is called once per frame
    void Update()
    {

    }

    void load()
    {
        SceneManager.LoadScene("FreeRoam");

    }
}
