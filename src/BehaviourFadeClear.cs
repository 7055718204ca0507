/*
 * Animator state behaviour that calls the GameEngine's clear-fade callback when its state is left.
 */
using UnityEngine;

public class BehaviourFadeClear : StateMachineBehaviour
{
    public GameEngine engine;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        Debug.Log("START CLEARING");

        // The lookup by object name runs only while the field is unset. If no GameEngine object
        // exists, the field stays null.
        if (engine == null)
        {
            GameObject engineObject = GameObject.Find("GameEngine");
            if (engineObject != null)
            {
                engine = engineObject.GetComponent<GameEngine>();
            }
        }
    }
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        Debug.Log("FINISHED CLEARING");

        engine.FadingAnimationFinishedClear();

    }
}
