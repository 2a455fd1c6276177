using UnityEngine;

/// <summary>
/// The hero, on its Animator object: keeps the animation state that HulkBehaviourScript copies
/// in, and takes gun damage until it dies.
/// </summary>
public class PlayerScript : MonoBehaviour
{
    public HulkAnimationStates currentState;
    public float random;

    public int health = 100;
    public bool death;

    public void takeDamage(int amount, Vector3 hitPoint)
    {
        health -= amount;

        // Dies once, the way the enemies do.
        if (health <= 0 && !death)
        {
            GetComponent<Animator>().SetBool("Death", true);
            death = true;
        }
    }
}
