// Stand-in for the Unity engine's object model: objects, components, transforms, the life cycle
// (Awake, OnEnable, Start, Update, LateUpdate, OnDisable called by name), coroutines, Invoke, time
// and scenes. Nothing is drawn; Host runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		/// <summary>
		/// ToString gives only the name in this stub; Unity's adds the type in parentheses after
		/// the name.
		/// </summary>
		public override string ToString() { return name; }

		/// <summary>Copies the object with its children and components; references among the copied parts point into the copy.</summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original is Component ? ((Component)(Object)original).gameObject : (GameObject)(Object)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = source.Copy(null, map);
			foreach (Component c in map.Values.OfType<Component>())
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						Object target;
						if (f.GetValue(c) is Object o && map.TryGetValue(o, out target)) f.SetValue(c, target);
					}
			copy.Refresh();
			return (T)map[original];
		}

		public static void Destroy(Object obj)
		{
			if (obj is GameObject) ((GameObject)obj).DestroyTree();
			else if (obj is Component && !obj.destroyed)
			{
				Component c = (Component)obj;
				c.destroyed = true;
				if (c is MonoBehaviour) ((MonoBehaviour)c).Refresh();
				c.gameObject.components.Remove(c);
			}
		}

		/// <summary>Active and enabled ones only.</summary>
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return GameObject.scene.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>())
				.Where(c => !(c is Behaviour) || ((Behaviour)(Object)c).enabled).ToArray();
		}
		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
	}

	public class GameObject : Object
	{
		/// <summary>The objects of the running scene; a prefab is in none.</summary>
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool prefab;
		bool active = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			scene.Add(this);
		}
		GameObject() { }

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			Refresh();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour) ((MonoBehaviour)(Component)c).Refresh();
			return c;
		}
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() { return Tree().Where(go => go == this || go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToArray(); }

		public static GameObject Find(string name) { return scene.FirstOrDefault(go => go.name == name && go.activeInHierarchy); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return scene.Where(go => go.tag == tag && go.activeInHierarchy).ToArray(); }

		internal IEnumerable<GameObject> Tree() { return new[] { this }.Concat(transform.children.ToArray().SelectMany(t => t.gameObject.Tree())); }

		/// <summary>Runs the life cycle of every script below this object whose state changed.</summary>
		internal void Refresh()
		{
			if (prefab || Host.building) return;
			foreach (GameObject go in Tree().ToArray())
				foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray()) b.Refresh();
		}

		internal GameObject Copy(Transform parent, Dictionary<Object, Object> map)
		{
			// The copy keeps the original's name as it is; Unity names an instantiated copy with
			// "(Clone)" appended.
			GameObject copy = new GameObject { name = name, tag = tag, layer = layer, active = active };
			map[this] = copy;
			foreach (Component c in components)
			{
				Component cc = c.CloneTo(copy);
				map[c] = cc;
				copy.components.Add(cc);
			}
			copy.transform.parentTransform = parent;
			if (parent != null) parent.children.Add(copy.transform);
			scene.Add(copy);
			foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform, map);
			return copy;
		}

		internal void DestroyTree()
		{
			if (destroyed) return;
			GameObject[] tree = Tree().ToArray();
			foreach (GameObject go in tree) go.destroyed = true;
			foreach (GameObject go in tree)
			{
				foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>()) { b.destroyed = true; b.Refresh(); }
				scene.Remove(go);
			}
			if (transform.parent != null) transform.parent.children.Remove(transform);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public new string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
		internal virtual Component CloneTo(GameObject go) { Component c = (Component)MemberwiseClone(); c.gameObject = go; return c; }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set { if (isEnabled == value) return; isEnabled = value; if (this is MonoBehaviour) ((MonoBehaviour)this).Refresh(); }
		}
		public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, live, started;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal override Component CloneTo(GameObject go)
		{
			MonoBehaviour b = (MonoBehaviour)base.CloneTo(go);
			b.awoken = b.live = b.started = false;
			return b;
		}

		/// <summary>Calls a message method by name, private ones too, as Unity does.</summary>
		internal object Call(string method)
		{
			(Type, string) key = (GetType(), method);
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[key] = m;
			}
			return m == null ? null : m.Invoke(this, null);
		}

		internal void Refresh()
		{
			if (gameObject.prefab || Host.building) return;
			bool activeObject = gameObject.activeInHierarchy && !destroyed;
			if (activeObject && !awoken) { awoken = true; Call("Awake"); }
			bool nowLive = activeObject && enabled && !destroyed;
			if (nowLive != live)
			{
				live = nowLive;
				Call(live ? "OnEnable" : "OnDisable");
			}
			if (!gameObject.activeInHierarchy || destroyed) StopAllCoroutines();
			if (destroyed) Host.invokes.RemoveAll(i => i.owner == this);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			if (c.Step()) Host.coroutines.Add(c);
			return c;
		}
		public Coroutine StartCoroutine(string methodName)
		{
			IEnumerator routine = Call(methodName) as IEnumerator;
			return routine == null ? null : StartCoroutine(routine);
		}

		public void StopAllCoroutines() { Host.coroutines.RemoveAll(c => c.owner == this); }

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.invokes.Add(new Host.Invocation { owner = this, method = methodName, at = Time.time + time, repeat = repeatRate });
		}
		public bool IsInvoking(string methodName) { return Host.invokes.Any(i => i.owner == this && i.method == methodName); }
		public void CancelInvoke(string methodName) { Host.invokes.RemoveAll(i => i.owner == this && i.method == methodName); }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;

		/// <summary>Runs to the next yield; false when the routine has ended.</summary>
		internal bool Step()
		{
			if (!routine.MoveNext()) return false;
			// Only WaitForSeconds delays the routine. Any other yielded value, a nested Coroutine
			// included, resumes it after the same wait as null, unlike Unity, which waits for a
			// yielded coroutine to finish.
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			resumeAt = Time.time + (wait == null ? 0 : wait.seconds);
			return true;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position; Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				// Reparenting keeps world position and rotation but leaves localScale unchanged,
				// unlike Unity, which also keeps the world scale.
				position = p; rotation = r;
			}
		}

		Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }
		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.rotation * Vector3.Scale(parent.lossyScale, localPosition) + parent.position; }
			set
			{
				if (parent == null) { localPosition = value; return; }
				Vector3 local = Quaternion.Inverse(parent.rotation) * (value - parent.position), s = parent.lossyScale;
				localPosition = new Vector3(local.x / s.x, local.y / s.y, local.z / s.z);
			}
		}
		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
		public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }

		internal override Component CloneTo(GameObject go)
		{
			Transform t = (Transform)base.CloneTo(go);
			t.children = new List<Transform>();
			return t;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public class ScriptableObject : Object
	{
		/// <summary>
		/// The new instance is named after its type in this stub; Unity leaves it with an empty
		/// name.
		/// </summary>
		public static T CreateInstance<T>() where T : ScriptableObject, new() { return new T { name = typeof(T).Name }; }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() { return new Scene { name = Host.activeScene }; }
		/// <summary>Takes effect at the next frame.</summary>
		public static void LoadScene(string sceneName) { Host.pending = sceneName; }
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
		{
			Host.loading = new AsyncOperation { scene = Host.scenes.First(s => s.Value.Item1 == sceneBuildIndex).Key };
			return Host.loading;
		}
	}
}

namespace UnityEngine
{
	/// <summary>Its progress moves to 0.9, a tenth a frame, before the scene switches.</summary>
	public class AsyncOperation
	{
		internal string scene;
		public float progress { get; internal set; }
	}
}
