/*
 * Each frame shows the devil points, devilsDestroyed times the engine's scoreDevil, as a bare
 * number.
 */
using UnityEngine;
using UnityEngine.UI;


public class ScoreDevils : MonoBehaviour
{
    public GameEngine engine;

    // Update is called once per frame
    void Update()
    {
        int devilsDestroyed = engine.crateBlock.devilsDestroyed;

        GetComponent<Text>().text = (devilsDestroyed * engine.scoreDevil) + "";
    }
}
