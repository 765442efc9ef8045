/*
 * Entering the attached state flags the map as displayed on the game manager.
 */
using UnityEngine;

public class MapFurlingAnimation : StateMachineBehaviour
{
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        GameManager.instance.mapDisplayed = true;
    }
}
