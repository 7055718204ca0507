/*
 * Animator state behaviour that calls the GameEngine's dark-fade callback when its state exits.
 */
using UnityEngine;

public class BehaviourFadeDark : StateMachineBehaviour
{
    public GameEngine engine;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        Debug.Log("START FADE ANIMATION");

        // Searches the scene by name only if no engine was assigned. The exit callback needs it
        // set or found by then.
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
        engine.FadingAnimationFinishedDark();
    }
}
