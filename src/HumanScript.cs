using UnityEngine;

/// <summary>
/// The human character; the enemies read its current animation state.
/// </summary>
public class HumanScript : MonoBehaviour
{
    public HumanAnimationStates currentState;
}
