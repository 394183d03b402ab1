// Plain stand-in for the Unity engine, not the engine: no rendering, physics world, sound output or
// input device. The built-in components hold their data, and record what was played or pushed.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute {
	}

	public class Sprite : Object {
	}

	public class AudioClip : Object {
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component {
		public string text;
		public Color color = Color.white;
	}

	public struct AnimatorStateInfo {
		readonly int state;

		internal AnimatorStateInfo(int state) {
			this.state = state;
		}

		public int shortNameHash { get { return state; } }
	}

	/// <summary>Holds the state last played; plays nothing while disabled.</summary>
	public class Animator : Behaviour {
		static readonly Dictionary<int, string> stateNames = new Dictionary<int, string>();
		readonly List<string> played = new List<string>();
		int state;

		public float speed = 1f;

		public static int StringToHash(string name) {
			int hash = 17;
			foreach (char c in name)
				hash = unchecked(hash * 31 + c);
			stateNames[hash] = name;
			return hash;
		}

		public void Play(string stateName) {
			Play(StringToHash(stateName));
		}

		/// <summary>A hash of 0 plays the current state again.</summary>
		public void Play(int stateNameHash) {
			if (!enabled)
				return;
			if (stateNameHash != 0)
				state = stateNameHash;
			played.Add(state == 0 ? "" : stateNames[state]);
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) {
			return new AnimatorStateInfo(state);
		}

		/// <summary>For the host: every state played, in order.</summary>
		public IReadOnlyList<string> playedStates { get { return played; } }
	}

	public class AudioSource : Behaviour {
		readonly List<AudioClip> played = new List<AudioClip>();

		public AudioClip clip;

		public void Play() {
			played.Add(clip);
		}

		public void PlayOneShot(AudioClip oneShot) {
			played.Add(oneShot);
		}

		/// <summary>For the host: every clip played, in order.</summary>
		public IReadOnlyList<AudioClip> playedClips { get { return played; } }
	}

	public class Collider2D : Behaviour {
	}

	public class CircleCollider2D : Collider2D {
	}

	public class BoxCollider2D : Collider2D {
	}

	/// <summary>Records the force pushed on it; there is no physics world to move it.</summary>
	public class Rigidbody2D : Component {
		public Vector2 force { get; private set; }

		public void AddForce(Vector2 push) {
			force = new Vector2(force.x + push.x, force.y + push.y);
		}
	}

	public struct RaycastHit2D {
		public Collider2D collider { get; private set; }

		public static implicit operator bool(RaycastHit2D hit) {
			return hit.collider != null;
		}
	}

	public static class Physics2D {
		/// <summary>There is no physics world, so a line finds nothing.</summary>
		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask) {
			return new RaycastHit2D();
		}
	}

	public struct LayerMask {
		static readonly List<string> layers = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };

		public static int NameToLayer(string layerName) {
			if (!layers.Contains(layerName))
				layers.Add(layerName);
			return layers.IndexOf(layerName);
		}
	}

	/// <summary>Orthographic: maps pixels to world units around its position.</summary>
	public class Camera : Behaviour {
		public float orthographicSize = 5f;

		public static Camera main {
			get {
				GameObject tagged = GameObject.FindGameObjectWithTag("MainCamera");
				return tagged == null ? null : tagged.GetComponent<Camera>();
			}
		}

		float UnitsPerPixel { get { return orthographicSize * 2f / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / UnitsPerPixel + Screen.width / 2f, (p.y - c.y) / UnitsPerPixel + Screen.height / 2f, p.z - c.z);
		}
	}
}
