/*
 * Leaving the attached animator state switches the player animator's bools from onscreen to
 * offscreen movement.
 */
using UnityEngine;

public class FurlFinish : StateMachineBehaviour
{
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        GameManager.instance.playerAnimator.SetBool("moveOnscreen", false);
        GameManager.instance.playerAnimator.SetBool("moveOffscreen", true);
    }
}
