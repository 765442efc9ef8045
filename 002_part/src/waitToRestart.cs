/*
 * An animator state behaviour overriding no callbacks, so attaching it changes nothing.
 */
using UnityEngine;

public class waitToRestart : StateMachineBehaviour
{
}
