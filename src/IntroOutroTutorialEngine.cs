/*
 * Plays a slide show of background sprites with fades. Start picks the first slide and its music
 * from GlobalValues.playIntro. Update fades each slide in from darkColor. ShowNextSlide starts a
 * fade-out, after which DoNextAction either advances the slide or leaves the scene. The intro
 * covers slides 0-3, the outro 4-6 and the tutorial 7-9.
 */
using UnityEngine;

public class IntroOutroTutorialEngine : MonoBehaviour
{
	public GameObject textContinue;
	public GameObject textTheEnd;
	public GameObject textTheEndWhite;
	public SpriteRenderer spriteRndr;
	public Color darkColor;
	public Color blackColor;
	public Color whiteColor;
	public Color clearColor;
	public Sprite[] bckgs;
	
	private bool clearing;
	private bool darking;
	private float t;
	private float timerContinue;
	/// <summary>
	/// Index into bckgs. Start sets it for modes 1-3; any other mode keeps the inspector value.
	/// </summary>
	public int currentSlide;
	public bool clickEnabled;
	private float tMultiplier = 1;

	// Use this for initialization
	void Start ()
	{
		switch (GlobalValues.playIntro) {
		case 1:
			currentSlide = 0;
			GlobalValues.sManager.PlayMusicIntro ();
			break;
		case 2:
			currentSlide = 4;
			GlobalValues.sManager.PlayMusicOutro ();
			break;
		case 3:
			currentSlide = 7;
			GlobalValues.sManager.PlayMusicGame ();
			break;
		default:
			break;
		}

		clearing = true;
		spriteRndr.color = darkColor;
		spriteRndr.sprite = bckgs [currentSlide];
		textContinue.SetActive (false);
		// Clears the request so it is used only once.
		GlobalValues.playIntro = -1;
	}
	
	// Update is called once per frame
	void Update ()
	{
 		if (clearing) {
			// At tMultiplier 1, t runs from 0 to 1 in one second, which drives both fades.
			t += Time.deltaTime * tMultiplier;
			spriteRndr.color = Color.Lerp (darkColor, clearColor, t);
			if (t >= 1) {
				clearing = false;
				// When the fade-in ends, clicks are enabled and the continue timer restarts from
				// 0.
				clickEnabled = true;
				timerContinue = 0;
			}
			
			// Slide 6 is the last outro slide, and its end text is re-activated on every frame of
			// the fade-in.
			if (currentSlide == 6) {
				ShowTextTheEnd ();
			}
			if (textTheEnd.activeSelf) {
				textTheEnd.GetComponent<UnityEngine.UI.Text> ().color = Color.Lerp (blackColor, darkColor, t);
				textTheEndWhite.GetComponent<UnityEngine.UI.Text> ().color = Color.Lerp (whiteColor, clearColor, t);
			}
		}

		if (darking) {
			t += Time.deltaTime * tMultiplier;
			spriteRndr.color = Color.Lerp (clearColor, darkColor, t);
			if (t >= 1) {
				darking = false;
				// Clicks are re-enabled while the next slide starts fading in.
				clickEnabled = true;
				DoNextAction ();
			}
		}

		if (!textContinue.activeSelf) {
			// A negative timer, set by ShowNextSlide, stops the counting. After more than one
			// second of counting, the continue prompt appears.
			if (timerContinue >= 0) {
				timerContinue += Time.deltaTime;
			}
			if (timerContinue > 1) {
				textContinue.SetActive (true);
			}
		}
	}

	void DoNextAction ()
	{
		HideTextTheEnd ();

		// Slides 0-2, 4-5 and 7-8 step to the next sprite and fade in again. Slide 3 ends the
		// intro and slide 6 ends the outro, both at SelectMap. Slide 9 ends the tutorial in Game.
		switch (currentSlide) {
		case 0:
		case 1:
		case 2:
		case 4:
		case 5:
		case 7:
		case 8:
			currentSlide += 1;
			spriteRndr.sprite = bckgs [currentSlide];
			t = 0;
			darking = false;
			clearing = true;
			break;
		case 3:
			GlobalValues.sManager.PlayMusicMenu ();
			Application.LoadLevel ("SelectMap");
			break;
		case 6:
			GlobalValues.sManager.PlayMusicMenu ();
			Application.LoadLevel ("SelectMap");
			break;
		case 9:
			Application.LoadLevel ("Game");
			break;
		}
		
		
	}
	void ShowTextTheEnd ()
	{
		textTheEnd.SetActive (true);
	}
	void HideTextTheEnd ()
	{
		textTheEnd.SetActive (false);
	}

	public void ShowNextSlide ()
	{
		// Acts only when clickEnabled is set, then locks input until the fade-out finishes.
		if (clickEnabled) {
			t = 0;
			darking = true;
			clearing = false;
			textContinue.SetActive (false);
			timerContinue = -1;
			clickEnabled = false;
		}
	}
}
