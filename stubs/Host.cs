// The host's part of the engine stand-in, for the start program and the tests: it registers the
// scenes (built in code), runs the frames at a fixed step, presses keys, touches and drags, and lists
// what the screen shows.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Host
	{
		public const float Step = 0.02f;
		internal static Dictionary<string, Tuple<int, Action>> scenes = new Dictionary<string, Tuple<int, Action>>();
		internal static string activeScene, pending;
		internal static AsyncOperation loading;
		internal static bool building;
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Invocation> invokes = new List<Invocation>();

		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float at, repeat;
		}

		public static void RegisterScene(string name, int buildIndex, Action build) { scenes[name] = Tuple.Create(buildIndex, build); }

		/// <summary>Loads a scene and runs its first frame.</summary>
		public static void LoadScene(string name)
		{
			pending = name;
			Frame();
		}

		/// <summary>Takes an object out of the scene: a prefab is not found, not started and kept across loads.</summary>
		public static GameObject Prefab(GameObject root)
		{
			foreach (GameObject go in root.Tree()) { go.prefab = true; GameObject.scene.Remove(go); }
			return root;
		}

		/// <summary>Runs an asset's OnValidate, as the editor does when the asset loads or changes.</summary>
		public static void Validate(ScriptableObject asset)
		{
			MethodInfo m = asset.GetType().GetMethod("OnValidate", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(asset, null);
		}

		static void Switch()
		{
			string name = pending;
			pending = null;
			loading = null;
			foreach (GameObject go in GameObject.scene.Where(g => g.transform.parent == null).ToArray()) go.DestroyTree();
			coroutines.Clear();
			invokes.Clear();
			activeScene = name;
			Time.timeSinceLevelLoad = 0;
			building = true;
			try { scenes[name].Item2(); }
			finally { building = false; }
			foreach (GameObject go in GameObject.scene.Where(g => g.transform.parent == null).ToArray()) go.Refresh();
		}

		public static void Frame()
		{
			Frame(null);
		}

		/// <summary>A frame whose event handling (a touch) runs before the scripts' updates; a scene it loads comes next frame.</summary>
		static void Frame(Action events)
		{
			if (loading != null && pending == null)
			{
				if (loading.progress >= 0.9f) pending = loading.scene;
				else loading.progress = Math.Min(0.9f, loading.progress + 0.1f);
			}
			if (pending != null) Switch();
			Time.deltaTime = Step * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			if (events != null)
				events();
			MonoBehaviour[] all = GameObject.scene.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToArray();
			foreach (MonoBehaviour b in all)
				if (b.live && !b.started) { b.started = true; b.Call("Start"); }
			foreach (MonoBehaviour b in all)
				if (b.live && b.started) b.Call("Update");
			foreach (Coroutine c in coroutines.ToArray())
				if (coroutines.Contains(c) && Time.time >= c.resumeAt - 1e-4f && !c.Step()) coroutines.Remove(c);
			foreach (Invocation i in invokes.ToArray())
				if (invokes.Contains(i) && Time.time >= i.at - 1e-4f)
				{
					if (i.repeat > 0) i.at += i.repeat;
					else invokes.Remove(i);
					i.owner.Call(i.method);
				}
			foreach (MonoBehaviour b in all)
				if (b.live && b.started) b.Call("LateUpdate");
			Input.down.Clear();
			Input.up.Clear();
			Input.mouseDelta = Vector2.zero;
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / Step); i++) Frame();
		}

		/// <summary>Down and up within one frame; a scene that loads then is run into.</summary>
		public static void Press(KeyCode key)
		{
			Input.down.Add(key);
			Input.up.Add(key);
			Frame();
			if (pending != null)
				Frame();
		}

		public static void MoveMouse(float dx, float dy)
		{
			Input.mouseDelta = new Vector2(dx, dy);
			Input.mousePosition += new Vector3(dx, dy, 0);
			Frame();
		}

		static T[] Handlers<T>(GameObject go) { return go.components.OfType<T>().Where(h => ((Behaviour)(object)h).isActiveAndEnabled).ToArray(); }
		static bool Touchable(GameObject go) { return go.components.Any(c => c is IPointerDownHandler || c is IPointerUpHandler || c is Button); }

		/// <summary>Touches the active UI object of that name, with Mouse0 down for that frame; a scene that
		/// loads then is run into. False when there is no such object.</summary>
		public static bool Touch(string name)
		{
			GameObject go = GameObject.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy && Touchable(g));
			if (go == null) return false;
			PointerEventData data = new PointerEventData();
			Input.down.Add(KeyCode.Mouse0);
			Frame(() =>
			{
				foreach (IPointerDownHandler h in Handlers<IPointerDownHandler>(go)) h.OnPointerDown(data);
				foreach (IPointerUpHandler h in Handlers<IPointerUpHandler>(go)) h.OnPointerUp(data);
				foreach (Button b in Handlers<Button>(go)) b.onClick.Invoke();
			});
			if (pending != null)
				Frame();
			return true;
		}

		/// <summary>Drags on the object that takes drags, over a frame for every 20 pixels; false when there is none.</summary>
		public static bool Drag(float dx, float dy)
		{
			GameObject go = GameObject.scene.FirstOrDefault(g => g.activeInHierarchy && Handlers<IPointerUpHandler>(g).Length > 0);
			if (go == null) return false;
			PointerEventData data = new PointerEventData();
			foreach (IPointerDownHandler h in Handlers<IPointerDownHandler>(go)) h.OnPointerDown(data);
			Input.down.Add(KeyCode.Mouse0);
			int steps = Math.Max(1, (int)Math.Ceiling(Math.Max(Math.Abs(dx), Math.Abs(dy)) / 20));
			for (int i = 0; i < steps; i++) MoveMouse(dx / steps, dy / steps);
			foreach (IPointerUpHandler h in Handlers<IPointerUpHandler>(go)) h.OnPointerUp(data);
			Frame();
			return true;
		}

		/// <summary>The active scene, its Texts and buttons, and the colliders in view from the crosshair.</summary>
		public static string Show()
		{
			StringBuilder s = new StringBuilder("scene " + activeScene + "\n");
			foreach (GameObject go in GameObject.scene.Where(g => g.activeInHierarchy))
			{
				Text text = go.GetComponent<Text>();
				if (text != null && text.enabled) s.AppendLine("text " + go.name + ": " + text.text);
				if (Touchable(go)) s.AppendLine("button " + go.name);
			}
			Camera cam = Object.FindObjectOfType<Camera>();
			if (cam != null)
				foreach (Collider c in Object.FindObjectsOfType<Collider>())
				{
					Vector3 p = cam.WorldToScreenPoint(c.transform.position);
					if (p.z > 0 && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height)
						s.AppendLine("collider " + c.name + " at " + (p.x - Screen.width / 2f).ToString("0") + ", " + (p.y - Screen.height / 2f).ToString("0") + " px from the crosshair");
				}
			return s.ToString();
		}
	}
}
