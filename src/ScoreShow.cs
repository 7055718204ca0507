using UnityEngine;

public class ScoreShow : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Reads the score from PlayerPrefs every frame.
		gameObject.GetComponent<UnityEngine.UI.Text>().text = ""+PlayerPrefs.GetInt("score", 0);
	}
}
