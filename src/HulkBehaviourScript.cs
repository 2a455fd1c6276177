/*
 * On entering its animator state, copies states into the PlayerScript on the animator's object,
 * looking that script up only once.
 */
using UnityEngine;

public class HulkBehaviourScript : StateMachineBehaviour
{
    protected PlayerScript player;

    public HulkAnimationStates states;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
       
        if (player == null)
        {
            player = animator.gameObject.GetComponent<PlayerScript>();
        }

        player.currentState = states;

        
        
    }
}
