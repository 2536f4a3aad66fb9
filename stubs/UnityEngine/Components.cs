// Stand-in for Unity's built-in components and assets that the scripts use. No rendering, sound or
// physics simulation: they hold their values, a force changes a velocity, and the host delivers
// contacts. Not Unity's code.
using System.Collections.Generic;

namespace UnityEngine {
	public class Renderer : Component {
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer {
		public Color color = Color.white;
	}

	public class TextMesh : Component {
		public string text = string.Empty;
		public Color color = Color.white;
	}

	public class GUIText : Behaviour {
		public string text = string.Empty;
		public int fontSize;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;

		public void Play() { }	// there is no sound device
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class Animator : Behaviour {
		internal Dictionary<string, object> parameters = new Dictionary<string, object>();
		public RuntimeAnimatorController runtimeAnimatorController;

		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public void SetTrigger(string name) { parameters[name] = true; }
	}

	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float angularVelocity;
		public float mass = 1;
		public bool fixedAngle;

		public float rotation {
			get { return transform.rotation.z; }
			set { transform.rotation = Quaternion.Euler(0, 0, value); }
		}

		public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) {
			velocity += force / mass * (mode == ForceMode2D.Force ? Time.fixedDeltaTime : 1);
		}

		public void AddTorque(float torque) { angularVelocity += torque / mass * Time.fixedDeltaTime; }
	}

	public class Collider2D : Behaviour { }

	public class Collision2D { }

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class GUISkin : Object { }

	public class RuntimeAnimatorController : Object { }

	public class TextAsset : Object {
		public string text { get; internal set; }
	}
}
