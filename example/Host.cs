using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host, in Unity's place: registers the start as the scene builder, loads the main menu and
/// runs one command a line from standard input (wait S, click NAME, key escape, show).
/// </summary>
public static class Host {

	public const float Step = 0.02f;

	public static void Main(string[] args){
		Start(args.Length > 0 && args[0] == "Android" ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer);
		string line;
		while(!Application.quitRequested && (line = Console.ReadLine()) != null){
			Command(line);
		}
	}

	/// <summary>Loads the main menu and runs it up to its first Update.</summary>
	public static void Start(RuntimePlatform platform){
		Application.platform = platform;
		Application.sceneBuilder = SceneBuilder.BuildLevel;
		Application.quitRequested = false;
		Application.LoadLevel("MainMenu");
		PlayerLoop.RunFrame(Step);
		PlayerLoop.RunFrame(Step);
	}

	public static void Command(string line){
		string[] words = line.Trim().Split(' ', 2);
		switch(words[0]){
			case "wait":
				for(int i = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Step); i > 0 && !Application.quitRequested; i--){
					PlayerLoop.RunFrame(Step);
				}
				break;
			case "click":
				Click(words[1]);
				PlayerLoop.RunFrame(Step);
				break;
			case "key" when words.Length > 1 && Enum.TryParse(words[1], true, out KeyCode key):
				Input.Press(key);
				PlayerLoop.RunFrame(Step);
				break;
			case "show":
				Show();
				break;
			case "":
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
	}

	/// <summary>As a player would: a toggle flips, an interactable button calls its onClick.</summary>
	static void Click(string name){
		GameObject target = GameObject.Find(name);
		if(target == null){
			Console.WriteLine("no active object " + name);
		}else if(target.GetComponent<Toggle>() != null){
			target.GetComponent<Toggle>().isOn = !target.GetComponent<Toggle>().isOn;
		}else if(target.GetComponent<Button>() == null){
			Console.WriteLine(name + " is not a button");
		}else if(!target.GetComponent<Button>().interactable){
			Console.WriteLine(name + " is not interactable");
		}else{
			target.GetComponent<Button>().onClick.Invoke();
		}
	}

	/// <summary>One line for each active object that shows or plays something.</summary>
	static void Show(){
		foreach(GameObject g in UnityEngine.Object.FindObjectsOfType<GameObject>()){
			List<string> parts = new List<string>();
			if(g.GetComponent<Text>() != null){
				parts.Add("\"" + g.GetComponent<Text>().text?.Replace("\n", " / ") + "\"");
			}
			if(g.GetComponent<GUIText>() != null){
				parts.Add("\"" + g.GetComponent<GUIText>().text + "\"");
			}
			SpriteRenderer renderer = g.GetComponent<SpriteRenderer>();
			if(renderer != null && renderer.sprite != null){
				parts.Add("sprite " + renderer.sprite.name + (renderer.color.a < 1 ? " alpha " + renderer.color.a.ToString("F2", CultureInfo.InvariantCulture) : ""));
			}
			Image image = g.GetComponent<Image>();
			if(image != null && (image.overrideSprite ?? image.sprite) != null){
				parts.Add("image " + (image.overrideSprite ?? image.sprite).name);
			}
			if(g.GetComponent<Toggle>() != null){
				parts.Add(g.GetComponent<Toggle>().isOn ? "toggle on" : "toggle off");
			}
			if(g.GetComponent<Button>() != null){
				parts.Add(g.GetComponent<Button>().interactable ? "button" : "button off");
			}
			foreach(AudioSource source in g.GetComponents<AudioSource>()){
				if(source.isPlaying){
					parts.Add("playing " + source.clip?.name);
				}
			}
			if(parts.Count > 0){
				Console.WriteLine(g.name + " " + g.transform.position + ": " + string.Join(", ", parts));
			}
		}
	}
}
