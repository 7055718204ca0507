/*
 * Shows the stored total score minus the points for destroyed devils and bears. Example: a total
 * of 500 with 2 devils at 50 and 1 bear at 100 gives 300 points.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreBonus : MonoBehaviour
{
    public GameEngine engine;

    // Update is called once per frame
    void Update()
    {
        int score = PlayerPrefs.GetInt("score", 0);

        int scoreBonus = score - engine.crateBlock.devilsDestroyed * engine.scoreDevil - engine.crateBlock.bearsDestroyed * engine.scoreBear;

        gameObject.GetComponent<Text>().text = scoreBonus + " points";
    }
}
