using UnityEngine;

public class BulletScript : MonoBehaviour {

    ParticleSystem par;
	// Use this for initialization
	void Start () {

        par = GetComponent<ParticleSystem>();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            par.Play();
            // Removal waits 0.05 s after the burst starts. Invoke finds "destroy" by name, so
            // renaming breaks it.
            Invoke("destroy", 0.05f);
        }
    }
    void destroy()
    {
        Destroy(gameObject);
    }
}
