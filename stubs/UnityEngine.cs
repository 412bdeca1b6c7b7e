// Stand-in for the Unity engine: only the members the game's scripts call.
// Nothing is rendered and there is no physics solver. Engine (the scene and frame loop) and Input.pointer/click
// (the simulated pointer) are the stand-in's own.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> objects = new();
		static readonly List<(GameObject obj, float time)> doomed = new();
		internal static readonly List<(IEnumerator routine, Coroutine handle, float wake)> routines = new();
		static int frame;

		/// <summary>Starts again from an empty scene at time 0.</summary>
		public static void Reset()
		{
			objects.Clear(); doomed.Clear(); routines.Clear(); frame = 0;
			Time.time = Time.deltaTime = 0; Time.timeScale = 1;
			Screen.width = 800; Screen.height = 600;
			Input.acceleration = Vector3.zero; Input.pointer = default; Input.click = false;
			GUI.matrix = default; GUI.tooltip = "";
			Application.loadedLevel = 0; Application.loads.Clear();
		}

		public static void Print(string text) => Console.WriteLine($"{Time.time,6:0.00}  {text}");

		/// <summary>One fixed 0.02 s frame: Start, FixedUpdate, Update, due coroutines, OnGUI, then removals.</summary>
		public static void Frame()
		{
			Time.deltaTime = Time.fixedDeltaTime;
			Time.time = ++frame * Time.fixedDeltaTime;
			var all = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (var b in all.Where(b => !b.started)) { b.started = true; GameObject.Call(b, "Start", null); }
			foreach (var b in all) GameObject.Call(b, "FixedUpdate", null);
			foreach (var b in all) GameObject.Call(b, "Update", null);
			foreach (var r in routines.ToList())
				if (Due(r.wake) && !(r.routine.Current is Coroutine c && !c.done)) { routines.Remove(r); Resume(r.routine, r.handle); }
			GUI.tooltip = "";
			foreach (var b in all) GameObject.Call(b, "OnGUI", null);
			foreach (var d in doomed.Where(d => Due(d.time)).ToList()) { doomed.Remove(d); objects.Remove(d.obj); }
			Input.click = false;
		}

		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds / Time.fixedDeltaTime); n > 0; n--) Frame();
		}

		static bool Due(float time) => Time.time >= time - 0.001f;

		internal static void Resume(IEnumerator routine, Coroutine handle)
		{
			if (!routine.MoveNext()) { handle.done = true; return; }
			routines.Add((routine, handle, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : Time.fixedDeltaTime)));
		}

		internal static void Destroy(GameObject obj, float t) => doomed.Add((obj, Time.time + t));
	}

	public class Object
	{
		public string name;

		/// <summary>
		/// Copies only the name plus "(Clone)", the tag, the position and the rotation, and no
		/// components. Unity's Instantiate clones the object with all its components.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy(Object obj, float t = 0) => Engine.Destroy((GameObject)obj, t);
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly List<Component> components = new();
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

		/// <summary>Calls the method on every component that has it, with the value or with no parameter.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var c in components.ToList()) Call(c, methodName, value);
		}

		internal static void Call(Component c, string methodName, object value)
		{
			var m = c.GetType().GetMethod(methodName);
			if (m == null) return;
			var result = m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
			if (result is IEnumerator routine) ((MonoBehaviour)c).StartCoroutine(routine);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
		public AudioSource audio => gameObject.GetComponent<AudioSource>();
		public Collider collider => gameObject.GetComponent<Collider>();
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var handle = new Coroutine { owner = this };
			Engine.Resume(routine, handle);
			return handle;
		}

		public void StopAllCoroutines() => Engine.routines.RemoveAll(r => r.handle.owner == this);
	}

	public class Coroutine { internal bool done; internal MonoBehaviour owner; }

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;
		/// <summary>
		/// There is no parenting here, so local and world position are one field. In Unity,
		/// localPosition is relative to the parent.
		/// </summary>
		public Vector3 localPosition { get => position; set => position = value; }
		public Quaternion rotation { get => new Quaternion { eulerAngles = eulerAngles }; set => eulerAngles = value.eulerAngles; }

		public void Rotate(float x, float y, float z) =>
			eulerAngles = new Vector3(Wrap(eulerAngles.x + x), Wrap(eulerAngles.y + y), Wrap(eulerAngles.z + z));

		static float Wrap(float angle) => (angle % 360 + 360) % 360;
	}

	public enum RigidbodyConstraints { None = 0, FreezePosition = 14 }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public RigidbodyConstraints constraints;
		/// <summary>
		/// The velocity changes at once by force × 0.02, as if the mass were 1. Unity's default
		/// force mode divides by the body's mass and applies the change in the next physics step.
		/// </summary>
		public void AddForce(Vector3 force) => velocity = velocity + force * Time.fixedDeltaTime;
		public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));
		public void AddRelativeTorque(float x, float y, float z) => angularVelocity = angularVelocity + new Vector3(x, y, z) * Time.fixedDeltaTime;
	}

	public class Collider : Component { }
	public class Camera : Behaviour { }
	public class GUITexture : Behaviour { public Texture texture; }
	public class ParticleSystem : Component { public bool isPlaying; public void Play() => isPlaying = true; }

	public class AudioSource : Behaviour
	{
		public AudioClip played;
		public void PlayOneShot(AudioClip clip) { played = clip; Engine.Print("AudioSource.PlayOneShot " + clip.name); }
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject => collider.gameObject;
	}

	public class AudioClip : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class GUISkin : Object { }

	public class GUIContent
	{
		public string text, tooltip;
		public GUIContent(string text, string tooltip) { this.text = text; this.tooltip = tooltip; }
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Matrix4x4 matrix;
		public static string tooltip;

		public static void Label(Rect position, string text) => Engine.Print($"GUI.Label {position} \"{text}\"");
		public static void DrawTexture(Rect position, Texture image) => Engine.Print($"GUI.DrawTexture {position} {image?.name}");

		public static bool Button(Rect position, GUIContent content)
		{
			Engine.Print($"GUI.Button {position} \"{content.text}\"");
			if (!position.Contains(Input.pointer)) return false;
			tooltip = content.tooltip;
			return Input.click;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
		public override string ToString() => $"({x}, {y}, {width}, {height})";
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals(object other) => other is Vector3 v && this == v;
		public override int GetHashCode() => 0;
		public override string ToString() => $"({x:0.###}, {y:0.###}, {z:0.###})";

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			var d = (target - current).magnitude;
			return d <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / d);
		}
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity => new Quaternion();
		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
	}

	public struct Matrix4x4
	{
		public Vector3 lossyScale;
		/// <summary>
		/// Only the scale is kept; position and rotation are dropped. Unity's TRS builds the full
		/// matrix.
		/// </summary>
		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4 { lossyScale = s };
	}

	public static class Mathf
	{
		public const float PI = MathF.PI;
		public static float Sin(float f) => MathF.Sin(f);
	}

	public static class Time
	{
		public const float fixedDeltaTime = 0.02f;
		/// <summary>
		/// Nothing here reads timeScale: every frame and every WaitForSeconds advances by an
		/// unscaled 0.02 s. Unity scales deltaTime and WaitForSeconds by timeScale.
		/// </summary>
		public static float time, deltaTime, timeScale;
	}

	public static class Screen { public static int width, height; }

	public static class Input
	{
		public static Vector3 acceleration;
		public static Vector2 pointer;
		public static bool click;
	}

	public static class Application
	{
		public static int loadedLevel;
		public static readonly List<object> loads = new();
		public static void LoadLevel(int index) { loadedLevel = index; Load(index); }
		public static void LoadLevel(string name) => Load(name);
		static void Load(object level) { loads.Add(level); Engine.Print("Application.LoadLevel " + level); }
	}
}
