using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// Trigger at the garage door that opens vehicle selection.
/// </summary>
public class GarageEnter : MonoBehaviour
{
    public bool InGarage;

    public GameObject car;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
        
    }

    private void OnTriggerEnter(Collider other)
    {
        // Looked up before the tag check, so any collider entering the trigger does this search.
        car = GameObject.FindWithTag("Player");
        if (other.gameObject.tag == "PlayerCol")
        {
            car.SetActive(false);
            InGarage = true;
            // InGarage is set on an object that is unloaded by this scene change.
            SceneManager.LoadScene("Bus_Selection");
        }
    }
}
