using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Shows the truncated share of bears not destroyed. Example: 1 of 3 destroyed gives 100 - 33 = 67%
/// saved.
/// </summary>
public class ScorePercentSaved : MonoBehaviour
{
    public GameEngine engine;

    // Update is called once per frame
    void Update()
    {
        int percentSaved = 100 - (int)((float)engine.crateBlock.bearsDestroyed / engine.crateBlock.bearsCount * 100.0f);

        GetComponent<Text>().text = percentSaved + "% saved";
    }
}
