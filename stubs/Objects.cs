// Stand-in for Unity's engine (UnityEngine), not rebuilt: objects, components, transforms and
// behaviours, written plainly from what the scripts call. Engine.cs runs them frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Only null gives false here; in Unity a destroyed object also converts to false.
		/// </summary>
		public static implicit operator bool(Object o) { return o != null; }

		public static void DontDestroyOnLoad(Object o) { ((o as Component)?.gameObject ?? (GameObject)o).kept = true; }

		public static T[] FindObjectsOfType<T>() where T : Component
		{
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}

		// Copies a hierarchy; references inside it point into the copy; the copy wakes if it is active.
		public static Object Instantiate(Object original)
		{
			var root = (original as Component)?.gameObject ?? (GameObject)original;
			var map = new Dictionary<Object, Object>();
			bool loading = Engine.loading;
			Engine.loading = true;
			var copy = Copy(root, null, map);
			// Public and private fields of the script's own classes are all copied here; Unity
			// copies only serialized fields.
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
				for (var type = pair.Key.GetType(); type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType)
					foreach (var field in type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
						field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
			foreach (var pair in map.Where(p => p.Key is MonoBehaviour)) ((Behaviour)pair.Value).isEnabled = ((Behaviour)pair.Key).isEnabled;
			Engine.loading = loading;
			if (copy.activeSelf) Engine.Activate(copy, true);
			return map[original];
		}

		static GameObject Copy(GameObject g, Transform parent, Dictionary<Object, Object> map)
		{
			// The copy keeps the original's name here; Unity appends (Clone).
			var c = new GameObject(g.name) { tag = g.tag, layer = g.layer, activeSelf = g.activeSelf };
			c.transform.parent = parent;
			c.transform.localPosition = g.transform.localPosition;
			c.transform.localScale = g.transform.localScale;
			c.transform.eulerAngles = g.transform.eulerAngles;
			map[g] = c;
			map[g.transform] = c.transform;
			foreach (var component in g.components.Skip(1)) map[component] = c.AddComponent(component.GetType());
			foreach (var child in g.transform.children) Copy(child.gameObject, c.transform, map);
			return c;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.ContainsKey(o)) return map[o];
			if (!(value is Object[] array)) return value;
			var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
			for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array[i], map), i);
			return copy;
		}
	}

	public static class Resources
	{
		public static T[] FindObjectsOfTypeAll<T>() where T : Component
		{
			return Engine.objects.SelectMany(g => g.components.OfType<T>()).ToArray();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; internal set; } = true;
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }
		internal List<Component> components = new List<Component>();
		internal bool kept;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b)
			{
				Engine.behaviours.Add(b);
				if (!Engine.loading && activeInHierarchy) Engine.Wake(b);
			}
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy) Engine.Activate(this, value);
		}

		/// <summary>
		/// A tag that was never defined gives null in this stub; Unity throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }

		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				var world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public Vector3 position
		{
			// Adds only the parent's position, ignoring the parent's scale and rotation, which
			// Unity applies.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		/// <summary>
		/// Always an empty quaternion here; Rotate only adds to eulerAngles.
		/// </summary>
		public Quaternion rotation { get { return new Quaternion(); } }
		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }
		public void Rotate(float x, float y, float z) { eulerAngles += new Vector3(x, y, z); }
		public void Translate(Vector3 translation) { position += translation; }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}

	public class Behaviour : Component
	{
		internal bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (this is MonoBehaviour b && b.awoken && gameObject.activeInHierarchy && !Engine.loading)
					Engine.Send(b, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal List<Coroutine> coroutines = new List<Coroutine>();
		internal List<KeyValuePair<string, float>> invokes = new List<KeyValuePair<string, float>>();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine(routine);
			coroutines.Add(c);
			c.Resume();
			return c;
		}

		public void Invoke(string methodName, float time) { invokes.Add(new KeyValuePair<string, float>(methodName, Time.time + time)); }
		public void CancelInvoke(string methodName) { invokes.RemoveAll(i => i.Key == methodName); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float until;
		public WaitForSeconds(float seconds) { until = Time.time + seconds; }
	}

	public class Coroutine : YieldInstruction
	{
		readonly IEnumerator routine;
		object waitingFor;
		int frame;
		internal bool done;

		internal Coroutine(IEnumerator routine) { this.routine = routine; }

		internal bool Ready
		{
			get
			{
				if (done || frame == Engine.frame) return false;
				if (waitingFor is WaitForSeconds w) return Time.time >= w.until - 1e-4f;
				return !(waitingFor is Coroutine c) || c.done;
			}
		}

		internal void Resume()
		{
			frame = Engine.frame;
			try
			{
				done = !routine.MoveNext();
				waitingFor = done ? null : routine.Current;
			}
			catch (Exception e)
			{
				done = true;
				Debug.Log(e);
			}
		}
	}
}
