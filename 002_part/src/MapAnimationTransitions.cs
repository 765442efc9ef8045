/*
 * Entering the attached animator state tells the game manager to unfurl the map.
 */
using UnityEngine;

public class MapAnimationTransitions : StateMachineBehaviour
{
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        GameManager.instance.UnfurlMap();
    }
}
