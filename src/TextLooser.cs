/*
 * Each frame picks the losing message from the block's planeCrashed flag: the airship message when
 * it is set, otherwise the message that all bears were killed.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextLooser : MonoBehaviour
{
    public GameEngine engine;

    // Update is called once per frame
    void Update()
    {
        if (engine.crateBlock.planeCrashed)
        {
            GetComponent<Text>().text ="Your airship has been destroyed.\nVery, very sad future is ahead.";
        }
        else
        {
            GetComponent<Text>().text = "You have killed all Bears!\nVery, very sad future is ahead.";
        }
    }
}
