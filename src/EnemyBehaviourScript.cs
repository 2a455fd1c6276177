/*
 * Looks up the EnemyScript on the animated object when a state is entered and caches it for
 * subclasses.
 */
using UnityEngine;

public class EnemyBehaviourScript : StateMachineBehaviour {

    protected EnemyScript enemy;
    public EnemyAnimationStates enemyStates;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if(enemy==null)
        enemy = animator.gameObject.GetComponent<EnemyScript>();
    }
}
