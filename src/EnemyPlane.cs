using UnityEngine;

public class EnemyPlane : MonoBehaviour {

    public GameObject Surrender;

    bool die;
    // Use this for initialization
    void Start () {
        

    }
	
	// Update is called once per frame
	void Update () {
		
	}
     void OnCollisionEnter(Collision collision)
    {
        // A missile or the player hides Surrender and removes this plane's minimap item.
        if (collision.gameObject.tag == "Missile"|| collision.gameObject.tag == "Player")
        {
            Surrender.SetActive(false);
            GetComponent<bl_MiniMapItem>().DestroyItem(die);

        }
    }
}
