using UnityEngine;

public class CubeFollow : MonoBehaviour
{
    public GameObject cube;

    public float speed = 50;
    // Use this for initialization
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {
        // Reset every frame so the agent follows the cube as it moves.
        GetComponent<UnityEngine.AI.NavMeshAgent>().destination = cube.transform.position;

       

    }
}
