using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Floating score popup. SetScore must run first: it reparents the popup under "Canvas" and sets
/// txt, which Update uses. Negative scores use negativeColor; others get a "+" sign and
/// positiveColor. Update lifts the popup faster each frame and fades alpha by 1 per second,
/// destroying it once alpha drops below zero or y passes 9.
/// </summary>
public class SpriteScore : MonoBehaviour {

	private float speedUp = 2f;
	private float acceleration = 0;
	private float alpha = 1.0f;
	public Color positiveColor;
	public Color negativeColor;

	private Text txt;

	// Use this for initialization
	void Start () {
	
	}

	public void SetScore(int score){
		Canvas canvas = GameObject.Find("Canvas").GetComponent<Canvas>();
		transform.SetParent(canvas.transform);
		transform.localScale = new Vector3(1f, 1f, 1f);

		txt = GetComponent<Text>();
		if(score < 0){
			txt.text = score.ToString();
			txt.color = negativeColor;
		}else{
			txt.text = "+" + score.ToString();
			txt.color = positiveColor;
		}
	}
	
	// Update is called once per frame
	void Update () {
		acceleration += 0.05f * Time.deltaTime;
		transform.position = new Vector3(transform.position.x , transform.position.y + acceleration + (speedUp * Time.deltaTime) , transform.position.z);
		txt.color = new Color(txt.color.r, txt.color.g, txt.color.b, alpha);
		alpha -= 1 * Time.deltaTime;
		if((transform.position.y > 9) || (alpha < 0)){
			Destroy(gameObject);
		}
	}
}
