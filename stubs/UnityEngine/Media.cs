// Stand-in for Unity's media and animation components: they keep the state the scripts read and
// advance their clocks in the player loop. No sound, drawing or state machine runs.
using System;

namespace UnityEngine
{
	public class Sprite : Object { }

	/// <summary>A blank clip: a name and a length in seconds.</summary>
	public class AudioClip : Object
	{
		public float length = 1;
	}

	public class Material
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
		public Material material = new Material();

		internal override Component CopyForInstantiate(System.Collections.Generic.Dictionary<Object, Object> map)
		{
			var copy = (SpriteRenderer)base.CopyForInstantiate(map);
			copy.material = new Material { color = material.color };
			return copy;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }
		float time;

		public void Play() { time = 0; isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }

		/// <summary>A clip that does not loop stops at its end.</summary>
		void Update()
		{
			time += Time.deltaTime;
			isPlaying = isPlaying && (loop || clip == null || time < clip.length);
		}
	}

	public class Canvas : Behaviour { }

	public class GUIText : Behaviour
	{
		public string text;
	}

	/// <summary>A clip only has a name and a length in seconds here.</summary>
	public class AnimationClip : Object
	{
		public float length;
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		float time;
		bool playing;

		public void Play() { time = 0; playing = true; }
		public bool IsPlaying(string name) { return playing && clip.name == name; }

		void Update()
		{
			time += Time.deltaTime;
			playing = playing && time < clip.length;
		}
	}

	public struct AnimatorStateInfo
	{
		internal string stateName;

		public bool IsName(string name) { return stateName == name; }
	}

	/// <summary>Plays its states in order, each for its length divided by speed, and holds the last.</summary>
	public class Animator : Behaviour
	{
		public float speed = 1;
		/// <summary>Stand-in only: the states, each a clip with its name and length.</summary>
		public AnimationClip[] states;
		int current;
		float time;

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { stateName = states[current].name }; }

		void Update()
		{
			time += Time.deltaTime * speed;
			while (current < states.Length - 1 && time >= states[current].length)
				time -= states[current++].length;
		}
	}

	public class StateMachineBehaviour : Object
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}
}
