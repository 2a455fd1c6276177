using UnityEngine;

/// <summary>
/// Beside a NavMeshAgent: while enabled, points the agent at the object tagged Player.
/// </summary>
public class NavFollow : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        GetComponent<UnityEngine.AI.NavMeshAgent>().destination = GameObject.FindGameObjectWithTag("Player").transform.position;
    }
}
