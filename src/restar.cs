using UnityEngine;

public class restar : StateMachineBehaviour {



    // OnStateExit is called when a transition ends and the state machine finishes evaluating this state
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        // On leaving the state, every path ends with stay true and run false; jump is cleared only
        // when it was set.
        if(animator.GetBool("jump")) {
            animator.SetBool("run",false);
        }
        if(animator.GetBool("jump") && !animator.GetBool("run")) {
            animator.SetBool("stay",true);
            animator.SetBool("jump",false);
            animator.SetBool("run",false);
        }
        if(!animator.GetBool("jump") || animator.GetBool("run")) {
            animator.SetBool("stay",true);
        }
        if(animator.GetBool("stay")) {
            animator.SetBool("run",false);
        }
    }

    // OnStateMove is called right after Animator.OnAnimatorMove(). Code that processes and affects root motion should be implemented here
    override public void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
    }
}
