/*
 * An animator state behaviour that overrides nothing, so adds no behaviour.
 */
using UnityEngine;

public class ChangeToWalk : StateMachineBehaviour
{
}
