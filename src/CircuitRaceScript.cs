using UnityEngine;
using UnityEngine.SceneManagement;

public class CircuitRaceScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "PlayerCol")
        {
            // Any collider tagged PlayerCol loads CircuitRace, which must be in the build's scene
            // list.
            SceneManager.LoadScene("CircuitRace");
        }
    }
}
