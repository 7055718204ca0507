/*
 * Picks the background sprite for this object's UI Image from the stored map selection, once at
 * start.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackgroundGame : MonoBehaviour
{
    public Sprite[] bckgs;

    void Start()
    {
        int selectedMap = PlayerPrefs.GetInt("SelectedMapId", 1);

        // Map ids are grouped by tens: id 23 gives 2 and shows bckgs[2], and the default 1 gives
        // 0. A result outside 0 to 4 leaves the sprite unchanged.
        switch (selectedMap / 10)
        {
            case 0:
                gameObject.GetComponent<Image>().sprite = bckgs[0];
                break;
            case 1:
                gameObject.GetComponent<Image>().sprite = bckgs[1];
                break;
            case 2:
                gameObject.GetComponent<Image>().sprite = bckgs[2];
                break;
            case 3:
                gameObject.GetComponent<Image>().sprite = bckgs[3];
                break;
            case 4:
                gameObject.GetComponent<Image>().sprite = bckgs[4];
                break;
        }
    }

    void Update()
    {

    }
}
