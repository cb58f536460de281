/*
 * Animator state behaviour that re-broadcasts state entry and exit as static events, so each
 * listener hears every state that uses it. It also logs timing on each update.
 */
using UnityEngine;

public class sampleSMB : StateMachineBehaviour {
    public delegate void AnimationAction();
    public static event AnimationAction OnAnimationEnter;
    public static event AnimationAction OnAnimationExit;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
        Debug.Log("Entered Animation");
        // The event is null when nobody has subscribed, and raising it then would throw.
        if (OnAnimationEnter != null)
        {
            OnAnimationEnter();
        }
    }

    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        Debug.Log("State Info: "+stateInfo.normalizedTime);
        // Normalized time is scaled by 24: for example, 0.5 of the way through the state gives
        // frame 12, and looping states go past 1.
        Debug.Log("Frame Float: "+stateInfo.normalizedTime*24);
        Debug.Log("Frame Floor: "+Mathf.FloorToInt(stateInfo.normalizedTime*24));
    }

    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
        Debug.Log("Exited Animation");
        if (OnAnimationExit != null)
        {
            OnAnimationExit();
        }
    }
}
