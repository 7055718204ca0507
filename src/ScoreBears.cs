using UnityEngine;
using UnityEngine.UI;


public class ScoreBears : MonoBehaviour
{
    public GameEngine engine;

    // Update is called once per frame
    void Update()
    {
        int bearsDestroyed = engine.crateBlock.bearsDestroyed;

        // Shows bears destroyed times the bear score.
        GetComponent<Text>().text = (bearsDestroyed * engine.scoreBear) + "";
    }
}
