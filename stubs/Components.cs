// Stand-in for Unity's engine (UnityEngine), not rebuilt: animation, sound, rendering and cameras
// keep what the scripts set and what they read back (the clip playing, isPlaying, colours); art and
// sound are blank placeholders and nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Play(ulong delay) { Play(); }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip shot) { isPlaying = true; }
	}

	public class AnimationState
	{
		public float time;
	}

	public class Animation : Behaviour
	{
		string playing;
		Dictionary<string, AnimationState> states;

		public bool isPlaying { get { return playing != null; } }

		public bool Play(string animationName)
		{
			playing = animationName;
			return true;
		}

		public void Stop() { playing = null; }
		public bool IsPlaying(string animationName) { return playing == animationName; }

		public AnimationState this[string animationName]
		{
			get
			{
				states = states ?? new Dictionary<string, AnimationState>();
				if (!states.ContainsKey(animationName)) states[animationName] = new AnimationState();
				return states[animationName];
			}
		}
	}

	public class Material
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer { }

	public class Camera : Behaviour { }
}
