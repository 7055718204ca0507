using UnityEngine;
using UnityEngine.UI;


public class TextBearsCount : MonoBehaviour
{
    public GameEngine engine;

    // Update is called once per frame
    void Update()
    {
        int bearsDestroyed = engine.crateBlock.bearsDestroyed;

        // Shows the count of bears destroyed, not bears saved.
        GetComponent<Text>().text = bearsDestroyed + "x bears";
    }
}
