// Stand-in for the Unity engine's built-in components, input and screen (a plain one, not Unity's
// own code): no physics, renderer or sound engine, only the values that src/ reads and writes.
using System;

namespace UnityEngine {
	public class Collider : Component {
		public bool enabled = true;
	}

	public class Rigidbody : Component {
		public Vector3 velocity, angularVelocity;
		public bool sleeping;

		public void Sleep() {
			sleeping = true;
		}
	}

	public class Renderer : Component {
		/// <summary>Each renderer has a material of its own, as Unity's renderer.material gives.</summary>
		public Material material;

		internal override void Made() {
			material = new Material();
		}
	}

	public class Material : Object {
		public Vector2 mainTextureOffset;

		public void SetTextureOffset(string propertyName, Vector2 offset) {
			mainTextureOffset = offset;
		}
	}

	public class Camera : Behaviour {
		/// <summary>The first camera made.</summary>
		public static Camera main;
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;

		internal override void Made() {
			if (main == null) main = this;
		}

		/// <summary>Orthographic, looking down z from the camera's position, over the whole screen.</summary>
		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 c = transform.position;
			float height = 2 * orthographicSize, width = height * Screen.width / Screen.height;
			return new Vector3(((p.x - c.x) / width + 0.5f) * Screen.width, ((p.y - c.y) / height + 0.5f) * Screen.height, p.z - c.z);
		}
	}

	public class ParticleSystem : Component {
		public float duration = 1;
		float born;

		internal override void Made() {
			born = Time.time;
		}

		/// <summary>True until duration seconds of game time have passed since the object was made.</summary>
		public bool IsAlive() {
			return Time.time - born < duration;
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) {
			Debug.Log("sound " + clip.name);
		}
	}

	public class GUIStyle {
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUIStyleState {
		public Color textColor;
	}

	public static class Input {
		/// <summary>The phone's tilt, set by the start and the tests.</summary>
		public static Vector3 acceleration;
	}

	public static class Screen {
		public static int width = 1080, height = 1920;
	}

	public static class Physics {
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	}

	public class ExecuteInEditMode : Attribute { }

	public class RequireComponent : Attribute {
		public RequireComponent(Type requiredComponent) { }
	}

	public class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName) { }
	}
}
