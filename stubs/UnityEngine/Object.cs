// Stand-in for Unity's UnityEngine.Object, GameObject, Component, Behaviour and MonoBehaviour, so the
// game's scripts run without the engine: plain objects and components, with Unity's messages sent
// by name through Engine. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// Unity's null semantics are kept here: == treats a destroyed object as null, and a component
	/// counts as destroyed once its GameObject is.
	/// </summary>
	public class Object {
		static int lastId;
		internal readonly int id = ++lastId;
		internal bool destroyed;

		public virtual string name { get; set; }

		internal virtual bool isDestroyed { get { return destroyed; } }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b) {
			bool aNull = a is null || a.isDestroyed, bNull = b is null || b.isDestroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		/// <summary>
		/// Only references are compared here, so a destroyed object's Equals(null) is false, while
		/// Unity's Equals reports it equal to null.
		/// </summary>
		public override bool Equals(object other) { return ReferenceEquals(this, other); }

		public override int GetHashCode() { return id; }

		public static Object Instantiate(Object original) {
			// Only a GameObject can be copied in this stub; any other Object throws
			// InvalidCastException, where Unity also instantiates components.
			return Engine.Instantiate((GameObject)original, null, null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			return Engine.Instantiate((GameObject)original, position, rotation);
		}

		public static void Destroy(Object obj) { Destroy(obj, 0); }

		public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }

		public static Object[] FindObjectsOfType(Type type) {
			List<Object> found = new List<Object>();
			foreach (GameObject go in Engine.activeObjects())
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c)) found.Add(c);
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal Func<GameObject> source;	// the code that builds a prefab, run again for each copy
		internal bool live;					// in the loaded scene, woken
		internal bool activeSelf = true;
		public string tag = "Untagged";
		public int layer;
		public Transform transform;

		public GameObject gameObject { get { return this; } }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			if (Engine.built != null) Engine.built.Add(this);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Turning an object off sends no OnDisable here, unlike Unity.
		/// </summary>
		public void SetActive(bool value) {
			activeSelf = value;
			if (value && live) Engine.Wake(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (live && activeInHierarchy) Engine.Wake(this);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components)
				if (c is T && !c.destroyed) return (T)c;
			return null;
		}

		public T GetComponentInChildren<T>() where T : Component {
			T found = GetComponent<T>();
			for (int i = 0; found is null && i < transform.children.Count; i++)
				found = transform.children[i].gameObject.GetComponentInChildren<T>();
			return found;
		}

		public void SendMessage(string methodName, object value = null) {
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour) Engine.Send(c, methodName, value);
		}

		public static GameObject Find(string name) {
			foreach (GameObject go in Engine.activeObjects())
				if (go.name == name) return go;
			return null;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool awoken, started;

		internal override bool isDestroyed { get { return destroyed || (gameObject is not null && gameObject.destroyed); } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time) { Engine.timers.Add(new Engine.Timer(this, methodName, null, time, -1)); }

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Engine.timers.Add(new Engine.Timer(this, methodName, null, time, repeatRate));
		}

		public bool IsInvoking() { return Engine.timers.Exists(t => t.owner == (object)this && t.method != null); }

		// Runs at once up to the first yield; Engine resumes it after its WaitForSeconds, or next frame.
		public void StartCoroutine(IEnumerator routine) { Engine.Resume(new Engine.Timer(this, null, routine, 0, -1)); }
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
