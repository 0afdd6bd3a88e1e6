// Stand-in for the Unity engine (UnityEngine): physics, rendering, audio, animation, lights, camera,
// legacy GUIText / GUITexture, yield instructions and attributes. Plain holders of what the scripts
// set and read; the Rigidbody is moved by StandIn.Engine's physics step.
using System;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine {

	/// <summary>
	/// AddForce here changes velocity at once by force times the fixed step over mass. Unity's
	/// Rigidbody applies the force at its next physics step instead.
	/// </summary>
	public class Rigidbody : Component {
		public Vector3 velocity;
		public Vector3 centerOfMass;
		public float drag;
		public float mass = 1f;
		public bool isKinematic;

		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

		public void AddForce(Vector3 force) {
			if (!isKinematic) velocity = velocity + force * (Time.fixedDeltaTime / mass);
		}
	}

	public class Collider : Component { }

	public struct ContactPoint {
		public Vector3 point;
	}

	public class Collision {
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public class Mesh : Object { }

	public class Material : Object { }

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class AnimationClip : Object { }

	public class Texture : Object {
		public int width, height;
	}

	public enum TextureFormat { RGB24 = 3 }

	public class Texture2D : Texture {
		public bool pixelsRead;

		public Texture2D(int width, int height, TextureFormat format, bool mipChain) { this.width = width; this.height = height; }

		/// <summary>
		/// ReadPixels copies no pixels in this stub and only sets pixelsRead, unlike Unity, which
		/// reads from the screen into the texture; Apply also does nothing here.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY) { pixelsRead = true; }

		public void Apply() { }
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material[] materials = new Material[1];

		public Material material {
			get { return materials.Length > 0 ? materials[0] : null; }
			set { if (materials.Length == 0) materials = new Material[1]; materials[0] = value; }
		}
	}

	public class TrailRenderer : Renderer { }

	public class MeshFilter : Component {
		public Mesh mesh;
	}

	public class ParticleSystem : Component {
		[SerializeField] bool playing;

		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool mute, loop, isPlaying;
		public float pitch = 1f, volume = 1f;

		public void Play() {
			isPlaying = true;
			Engine.Print("[audio] " + name + " plays" + (clip == null ? "" : " " + clip.name) + (mute ? " (muted)" : ""));
		}
	}

	public class AnimationState {
		public float time;
	}

	public class Animation : Behaviour {
		public AnimationClip clip;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		/// <summary>
		/// An unknown name gets a new empty state here, unlike Unity, which gives null for a clip
		/// the Animation does not hold.
		/// </summary>
		public AnimationState this[string name] {
			get {
				AnimationState s;
				if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState();
				return s;
			}
		}
	}

	public class Animator : Behaviour { }

	public class Light : Behaviour {
		public float intensity = 1f;
		public Color color = Color.white;
	}

	public class Camera : Behaviour {
		public static Camera main {
			get {
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}
	}

	public class GUIText : Behaviour {
		public string text = "";
		public int fontSize;
	}

	public class GUITexture : Behaviour {
		public Rect pixelInset;
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame : YieldInstruction { }

	public class Coroutine : YieldInstruction { }

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName) { }
	}
}
