using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tests share static state (PlayerPrefs, GlobalValues, the scene), so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example does, on a clean slate, and plays it with the example's commands.
/// </summary>
static class Play {

	public static void Begin(RuntimePlatform platform = RuntimePlatform.LinuxPlayer){
		// Every active root goes, the kept SoundManager too; the inactive prefab root stays.
		foreach(GameObject g in UnityEngine.Object.FindObjectsOfType<GameObject>()){
			if(g.transform.parent == null){
				UnityEngine.Object.DestroyImmediate(g);
			}
		}
		GlobalValues.sManager = null;
		GlobalValues.musicEnabled = 1;
		GlobalValues.soundsEnabled = 1;
		GlobalValues.playIntro = -1;
		GlobalValues.continueGameAfterAdvert = false;
		PlayerPrefs.DeleteAll();
		Host.Start(platform);
	}

	public static void Do(params string[] commands){
		foreach(string command in commands){
			Host.Command(command);
		}
	}

	/// <summary>Loads a level straight away, as Application.LoadLevel does, and starts it.</summary>
	public static void Level(string level){
		Application.LoadLevel(level);
		Do("wait 0.06");
	}

	/// <summary>Opens map id on the game level and waits out the countdown and the fade.</summary>
	public static GameEngine Map(int id, RuntimePlatform platform = RuntimePlatform.LinuxPlayer){
		Begin(platform);
		PlayerPrefs.SetInt("SelectedMapId", id);
		Level("Game");
		Do("wait 3.1");
		return Engine;
	}

	public static GameEngine Engine { get { return Get<GameEngine>("GameEngine"); } }
	public static CrateBlock Block { get { return Engine.crateBlock; } }

	public static T Get<T>(string name) where T : class {
		return GameObject.Find(name).GetComponent<T>();
	}

	public static bool Active(string name){
		return GameObject.Find(name) != null;
	}

	public static string Text(string name){
		return Get<Text>(name).text;
	}

	/// <summary>What run prints.</summary>
	public static string Output(Action run){
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try{
			run();
		}finally{
			Console.SetOut(console);
		}
		return output.ToString();
	}
}
