// Stand-in for the Unity engine: audio, animation, cameras, GUI textures and renderers. There is no
// sound card and no renderer here, so these keep their state for the scripts and the host to read.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object { }
	public class Texture : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		public bool paused { get; private set; }
		/// <summary>The clips played one-shot, in order.</summary>
		public List<AudioClip> oneShots = new List<AudioClip>();

		/// <summary>Disabling a source stops it, as in Unity.</summary>
		public override bool enabled { get { return base.enabled; } set { base.enabled = value; if (!value) Stop(); } }

		/// <summary>A disabled source does not play.</summary>
		public void Play() { if (enabled) { isPlaying = true; paused = false; } }
		public void Pause() { if (isPlaying) paused = true; isPlaying = false; }
		public void Stop() { isPlaying = paused = false; }
		public void PlayOneShot(AudioClip clip) { oneShots.Add(clip); }
	}

	public class AnimationClip : Object { }

	public class AnimationState
	{
		public float speed = 1;
		public WrapMode wrapMode;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		/// <summary>The clip last played or cross-faded to.</summary>
		public string playing;

		public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState(); }
		public bool IsPlaying(string name) { return playing == name; }
		public bool Play(string animation) { playing = animation; return true; }
		public void CrossFade(string animation) { playing = animation; }
		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;
		public bool orthographic;
		public float fieldOfView = 60;

		/// <summary>The enabled camera tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (Camera c in Host.All<Camera>()) if (c.enabled && c.tag == "MainCamera") return c;
				return null;
			}
		}

		/// <summary>Screen pixels from the lower left, and the depth in front of the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float aspect = (float)Screen.width / Screen.height;
			float half = orthographic ? orthographicSize : p.z * (float)System.Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			return new Vector3((0.5f + p.x / (half * aspect) / 2) * Screen.width, (0.5f + p.y / half / 2) * Screen.height, p.z);
		}
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(new Vector2(screenPosition.x, screenPosition.y)); }
	}

	public class Material
	{
		public Color color = Color.white;
		public void SetColor(string propertyName, Color value) { if (propertyName == "_Color") color = value; }
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class LineRenderer : Renderer
	{
		readonly Dictionary<int, Vector3> positions = new Dictionary<int, Vector3>();
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
		public Vector3 GetPosition(int index) { return positions[index]; }
	}
}
