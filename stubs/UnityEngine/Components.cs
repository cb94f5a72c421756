// Stand-in for the Unity 4 engine, which can't be had or run here: animation, sound, rendering,
// bodies and cameras, each a plain value holder that says what a player would see or hear.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public class AnimationClip : Object
	{
		public float length = 1f;
	}

	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public class AnimationState
	{
		public float time;
	}

	/// <summary>Plays one clip at a time: it is playing for clip.length of scaled time.</summary>
	public class Animation : Component
	{
		public AnimationClip clip;
		[System.NonSerialized] AnimationClip playing;
		[System.NonSerialized] Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string clipName]
		{
			get
			{
				if (!states.TryGetValue(clipName, out var state)) states[clipName] = state = new AnimationState();
				return state;
			}
		}

		public bool isPlaying { get { return playing != null && this[playing.name].time < playing.length; } }

		/// <summary>Starts the clip from its beginning unless it is already playing.</summary>
		public void Play()
		{
			if (clip == null || (playing == clip && isPlaying)) return;
			if (playing != clip || this[clip.name].time >= clip.length) this[clip.name].time = 0f;
			playing = clip;
			Engine.Log(name + " plays " + clip.name);
		}

		public void Stop()
		{
			if (isPlaying) Engine.Log(name + " stops " + playing.name);
			if (playing != null) this[playing.name].time = 0f;
			playing = null;
		}

		internal void Advance(float dt)
		{
			if (isPlaying) this[playing.name].time += dt;
		}
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1f;

		public void Play() { Say(clip); }

		public void Stop() { Engine.Log(name + " sound stops"); }

		public void PlayOneShot(AudioClip oneShot) { Say(oneShot); }

		public void PlayOneShot(AudioClip oneShot, float volumeScale) { Say(oneShot, volumeScale); }

		void Say(AudioClip sound, float volumeScale = 1f)
		{
			Engine.Log(string.Format(CultureInfo.InvariantCulture, "{0} sounds {1} at volume {2:0.##}", name, sound == null ? "nothing" : sound.name, volume * volumeScale));
		}
	}

	public class Renderer : Component
	{
		[SerializeField] Material own;

		/// <summary>The renderer's own material; a blank one is made at the first read when none was set.</summary>
		public Material material
		{
			get { return own ?? (own = new Material { name = name }); }
			set { own = value; }
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public RigidbodyConstraints constraints;
	}

	public class Collider : Component { }

	public class Collision
	{
		public Collision(Collider other)
		{
			transform = other.transform;
			rigidbody = other.rigidbody;
		}

		public Transform transform { get; }
		public Rigidbody rigidbody { get; }
	}

	/// <summary>An orthographic camera over Screen.width × Screen.height.</summary>
	public class Camera : Component
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5f;

		public static Camera main
		{
			get
			{
				return Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
					.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c);
			}
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var offset = position - transform.position;
			float pixels = Screen.height / 2f / orthographicSize;
			return new Vector3(Screen.width / 2f + offset.x * pixels, Screen.height / 2f + offset.y * pixels, offset.z);
		}
	}
}
