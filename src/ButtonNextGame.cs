/*
 * Turns this button on or off each time it is enabled, using the selected map id and the highest
 * map id saved as won in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;


[RequireComponent(typeof(Button))]
public class ButtonNextGame : MonoBehaviour
{
    private GameEngine engine;

    // Use this for initialization
    void Start()
    {
    }

    //Update is called once per frame
    void Update()
    {
    }

    void OnEnable()
    {
        int currentMapId = PlayerPrefs.GetInt("SelectedMapId", 1);

        //Check paw-IDs (normal gameplay)
        if (currentMapId < 100)
        {
            int lastMapWon = PlayerPrefs.GetInt("lastMapIdWon", 0);

            // Example: with map 5 selected, a saved lastMapIdWon of 4 disables the button and 5 or
            // more enables it. Map ids of 100 and above skip this check.
            if (lastMapWon < currentMapId)
            {
                GetComponent<Button>().interactable = false;
            }
            else
            {
                GetComponent<Button>().interactable = true;
            }
        }
        else
        {
            GetComponent<Button>().interactable = true;
        }
    }
}
