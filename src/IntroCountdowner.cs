/*
 * Counts down 3, 2, 1, GO! by advancing the text each time the animation stops and replaying it.
 * The move from "2" to "1" starts the clearing fade, whose end lets GameEngine show gameplay.
 */
using UnityEngine;
using UnityEngine.UI;

public class IntroCountdowner : MonoBehaviour {

	public GameEngine engine;

	public Animation anim;

	public Text txt;

	// Use this for initialization
	void Start () {
	
	}

	public void InitCountDowner(){
		txt.text = "3";
		anim.Play();
		if(GlobalValues.soundsEnabled == 1){
			GetComponent<AudioSource>().Play();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(anim.IsPlaying("IntroCountDown") == false){
			anim.Play();
			switch(txt.text){
				case "3": txt.text = "2"; break;
				case "2":
							txt.text = "1";
							engine.gameFadingBackground.StartClearing();
						break;
				case "1": txt.text = "GO!"; break;
				default: txt.text = "3"; break;
			}
		}
	}
}
