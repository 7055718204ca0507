using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the total score kept in PlayerPrefs.
/// </summary>
public class ScoreTotal : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        int score = PlayerPrefs.GetInt("score", 0);

        gameObject.GetComponent<Text>().text = score.ToString();
    }
}
