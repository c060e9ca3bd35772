// Stand-in for the Unity engine's parts that the game uses beside its object model: physics with
// sphere colliders, cameras, input, the screen, UI, saved preferences, and plain parts (renderers,
// sound, particles, the device, the editor's attributes) that only hold or print what they are told.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	/// <summary>A plain sphere of a radius around its transform.</summary>
	public class Collider : Behaviour
	{
		public float radius = 0.5f;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Transform transform;
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public static class Physics
	{
		static IEnumerable<Collider> Colliders(int layerMask) { return Object.FindObjectsOfType<Collider>().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0); }

		/// <summary>The nearest collider the ray meets within maxDistance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			// Every layer is tested, unlike Unity's default mask, which leaves out the Ignore
			// Raycast layer; a ray that starts inside a sphere gives t below 0 and misses it, as
			// in Unity.
			foreach (Collider c in Colliders(~0))
			{
				Vector3 offset = ray.origin - c.transform.position;
				float b = Vector3.Dot(offset, ray.direction), disc = b * b - Vector3.Dot(offset, offset) + c.radius * c.radius;
				if (disc < 0) continue;
				float t = -b - (float)Math.Sqrt(disc);
				if (t < 0 || t > nearest) continue;
				nearest = t;
				hitInfo = new RaycastHit { point = ray.origin + ray.direction * t, transform = c.transform };
			}
			return hitInfo.transform != null;
		}

		/// <summary>Every collider that the sphere touches on its way along direction.</summary>
		public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float maxDistance, int layerMask)
		{
			Vector3 dir = direction.normalized;
			// Each hit's point is the collider's centre, not the place where the swept sphere
			// first touches it as in Unity.
			return Colliders(layerMask).Where(c =>
			{
				Vector3 centre = c.transform.position;
				return Vector3.Distance(origin + dir * Mathf.Clamp(Vector3.Dot(centre - origin, dir), 0, maxDistance), centre) <= radius + c.radius;
			}).Select(c => new RaycastHit { point = c.transform.position, transform = c.transform }).ToArray();
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public static Camera main { get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera"); } }
		float TanHalf { get { return (float)Math.Tan(fieldOfView * Math.PI / 360); } }
		float Aspect { get { return (float)Screen.width / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 local = new Vector3((2 * position.x / Screen.width - 1) * TanHalf * Aspect, (2 * position.y / Screen.height - 1) * TanHalf, 1);
			return new Ray(transform.position, transform.rotation * local);
		}
		/// <summary>x, y in pixels, z the depth in front of the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3((local.x / local.z / (TanHalf * Aspect) + 1) * Screen.width / 2, (local.y / local.z / TanHalf + 1) * Screen.height / 2, local.z);
		}
	}

	public enum KeyCode { None, Space, Escape, R, G, H, Mouse0 }

	/// <summary>Host sets what is pressed for one frame and moves the mouse.</summary>
	public static class Input
	{
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		internal static Vector2 mouseDelta;
		public static Vector3 mousePosition { get; internal set; } = new Vector3(Screen.width / 2, Screen.height / 2, 0);
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static float GetAxis(string axisName) { return axisName == "Mouse X" ? mouseDelta.x * 0.1f : axisName == "Mouse Y" ? mouseDelta.y * 0.1f : 0; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1920 by 1080 rather than the real window size, so screen positions and Show's
		/// pixel offsets are the same on every run.
		/// </summary>
		public static int width = 1920, height = 1080, sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	/// <summary>Kept in memory.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key, string defaultValue = "") { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public class Texture : Object { }
	public class AudioClip : Object { }

	public class Material
	{
		public Color color = new Color(1, 1, 1);
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public void SetTexture(string name, Texture value) { textures[name] = value; }
		public Texture GetTexture(string name) { Texture t; textures.TryGetValue(name, out t); return t; }
	}

	public class Renderer : Behaviour
	{
		public Material material = new Material();
	}
	public class MeshRenderer : Renderer { }
	public class TrailRenderer : Renderer { }

	public class Animator : Behaviour
	{
		/// <summary>
		/// Does nothing, unlike Unity, where the trigger is set on the animator's controller.
		/// </summary>
		public void SetTrigger(string name) { }
	}

	public class ParticleSystem : Component
	{
		/// <summary>
		/// Emits nothing, unlike Unity, where count particles are spawned.
		/// </summary>
		public void Emit(int count) { }
	}

	/// <summary>No sound comes out: it prints what starts and stops.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; Debug.Log("Audio: play " + clip + (loop ? " (loop)" : "")); }
		public void Stop() { if (isPlaying) Debug.Log("Audio: stop " + clip); isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { Debug.Log("Audio: play once " + clip); }
	}

	public static class AudioListener
	{
		static float level = 1;
		public static float volume { get { return level; } set { level = value; Debug.Log("Audio: volume " + value); } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		/// <summary>
		/// Draws nothing, unlike Unity, which draws the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawWireSphere(Vector3 center, float radius) { }
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}

	/// <summary>No device here: it prints the call.</summary>
	public static class Handheld
	{
		public static void Vibrate() { Debug.Log("Handheld: vibrate"); }
	}

	/// <summary>No Java here: each call prints itself and answers an object named after the call.</summary>
	public class AndroidJavaObject
	{
		protected string path;
		public AndroidJavaObject(string path) { this.path = path; }
		public void Call(string methodName, params object[] args) { Call<AndroidJavaObject>(methodName, args); }
		public T Call<T>(string methodName, params object[] args) where T : AndroidJavaObject
		{
			string call = path + "." + methodName + "(" + string.Join(", ", args) + ")";
			Debug.Log("Java: " + call);
			return (T)(object)new AndroidJavaObject(call);
		}
		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject { return (T)(object)new AndroidJavaObject(path + "." + fieldName); }
	}
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public static class Application
	{
		public static string productName = "ShootingGame";
		/// <summary>Nothing is drawn: it writes an empty file of that name and prints it.</summary>
		public static void CaptureScreenshot(string filename, int superSize)
		{
			File.WriteAllBytes(filename, new byte[0]);
			Debug.Log("Screenshot: " + filename + " x" + superSize);
		}
		public static void LoadLevel(string name) { SceneManager.LoadScene(name); }
	}

	public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	public class SpaceAttribute : Attribute { }
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	public class HideInInspector : Attribute { }
	public class CreateAssetMenuAttribute : Attribute { }
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		float fill = 1;
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
	}

	public class Button : Behaviour
	{
		public Events.UnityEvent onClick = new Events.UnityEvent();
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }
	public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}
