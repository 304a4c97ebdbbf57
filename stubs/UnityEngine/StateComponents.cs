// Stand-in for Unity's components that only hold state here (animation, particles, light, sound, rendering, text).
using System;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		private string state = "";
		// bools and set triggers alike; immutable, so a clone's copy is its own
		private ImmutableDictionary<string, bool> parameters = ImmutableDictionary<string, bool>.Empty;

		public void Play(string stateName) => state = stateName;
		/// <summary>
		/// Switches state at once and ignores the duration, unlike Unity, which blends over it.
		/// </summary>
		public void CrossFade(string stateName, float transitionDuration) => state = stateName;
		public void SetBool(string name, bool value) => parameters = parameters.SetItem(name, value);
		public bool GetBool(string name) => parameters.TryGetValue(name, out bool value) && value;
		/// <summary>
		/// A trigger stays set until ResetTrigger, unlike Unity, where a transition that uses it
		/// clears it.
		/// </summary>
		public void SetTrigger(string name) => SetBool(name, true);
		public void ResetTrigger(string name) => SetBool(name, false);
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state);
	}

	public struct AnimatorStateInfo
	{
		private string state;

		public AnimatorStateInfo(string state)
		{
			this.state = state;
		}

		public bool IsName(string name) => name == state;
	}

	public class ParticleSystem : Component
	{
		public bool loop = true;
		private bool playing;
		private float playTime;

		// particles left since the last Play, until Clear
		public int particleCount { get; private set; }

		// a non-looping system lasts its duration, 1 s
		public bool isPlaying => playing && (loop || Time.time < playTime + 1);

		public void Play()
		{
			playing = true;
			playTime = Time.time;
			particleCount = 1;
		}

		public void Stop() => playing = false;
		public void Clear() => particleCount = 0;
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		private bool playing;

		public bool isPlaying => playing;

		public void Play()
		{
			playing = true;
			if (clip != null)
			{
				Console.WriteLine("sound " + clip.name);
			}
		}

		public void Stop() => playing = false;

		/// <summary>
		/// Only prints the clip name and ignores position and volume, whereas Unity plays the clip
		/// through a temporary object.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
			if (clip != null)
			{
				Console.WriteLine("sound " + clip.name);
			}
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		private Material[] mats;

		public Material[] materials => mats ??= new[] { new Material() };
		public Material material => materials[0];
	}

	public class MeshRenderer : Renderer
	{
	}

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];

		public void SetPosition(int index, Vector3 position) => positions[index] = position;
	}

	public class Material : Object
	{
		public Color color = Color.white;
		private Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public void SetTextureOffset(string name, Vector2 offset) => offsets[name] = offset;
		public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out Vector2 offset) ? offset : Vector2.zero;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class TextAsset : Object
	{
		public string text { get; }

		public TextAsset(string text)
		{
			this.text = text;
		}
	}
}
