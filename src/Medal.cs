/*
 * Each frame shows the medal earned for the engine's pawWonCurrentGame count, on a Text label, an
 * Image, or both. A count of 3 gives gold, 2 gives silver, and any other value, including 0 or 1,
 * gives bronze. The Text and Image branches are checked separately, so an object carrying both
 * components gets both updated.
 */
using UnityEngine;
using UnityEngine.UI;


public class Medal : MonoBehaviour
{
    public GameEngine engine;

    public Sprite medalGold;
    public Sprite medalSilver;
    public Sprite medalBronze;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        int pawsWon = engine.pawWonCurrentGame;

        if (gameObject.GetComponent<Text>() != null)
        {
            if (pawsWon == 3)
            {
                gameObject.GetComponent<Text>().text = "Medal: Gold paw!";
            }
            else if (pawsWon == 2)
            {
                gameObject.GetComponent<Text>().text = "Medal: Silver paw!";
            }
            else
            {
                gameObject.GetComponent<Text>().text = "Medal: Bronze paw!";
            }
        }


        if (gameObject.GetComponent<Image>() != null)
        {
            if (pawsWon == 3)
            {
                gameObject.GetComponent<Image>().sprite = medalGold;
            }
            else if (pawsWon == 2)
            {
                gameObject.GetComponent<Image>().sprite = medalSilver;
            }
            else
            {
                gameObject.GetComponent<Image>().sprite = medalBronze;
            }

        }

    }
}
