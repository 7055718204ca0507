using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the stored best score of the selected map every frame.
/// </summary>
public class IntroTopScore : MonoBehaviour {

	private Text txt;

	// Use this for initialization
	void Start () {
		txt = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
		txt.text = "Top score: " + PlayerPrefs.GetInt("MapScore"+PlayerPrefs.GetInt("SelectedMapId",1), 0);
	}
}
