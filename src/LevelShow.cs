using UnityEngine;

/// <summary>
/// Shows map level within its group, then group: map 23 gives "LEVEL 3/3", map 10 gives "LEVEL
/// 10/1".
/// </summary>
public class LevelShow : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.GetComponent<UnityEngine.UI.Text>().text = "LEVEL " + ((PlayerPrefs.GetInt("SelectedMapId",1) - 1) % 10 + 1) + "/" + ((PlayerPrefs.GetInt("SelectedMapId",1) - 1) / 10 + 1);
	}
}
