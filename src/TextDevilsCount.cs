using UnityEngine;
using UnityEngine.UI;


public class TextDevilsCount : MonoBehaviour
{
    public GameEngine engine;

    // Update is called once per frame
    void Update()
    {
        int devilsDestroyed = engine.crateBlock.devilsDestroyed;

        // Shows the count of devils destroyed.
        GetComponent<Text>().text = devilsDestroyed + "x devils";
    }
}
