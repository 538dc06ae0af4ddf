// A plain stand-in for the Unity engine, which no package registry serves: only the members that
// src/ calls, each doing the plain thing, and Engine, a small frame loop that does the engine's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string		name;
		internal bool		destroyed;

		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		/// <summary>
		/// Destruction happens at once here, taking the object out of the scene or its component
		/// list; Unity delays it to the end of the current frame.
		/// </summary>
		public static void Destroy(Object o)
		{
			o.destroyed = true;
			Component component = o as Component;
			if(component != null)
				component.gameObject.components.Remove(component);
			GameObject g = o as GameObject;
			if(g == null)
				return;
			Engine.scene.Remove(g);
			foreach(Component c in g.components)
				c.destroyed = true;
			foreach(Transform child in g.transform.children.ToArray())
				Destroy(child.gameObject);
			g.transform.parent = null;
		}

		// Copies the component's object with its components, active, and returns the copy's component.
		public static Object Instantiate(Object original)
		{
			GameObject from = ((Component)original).gameObject;
			GameObject copy = new GameObject(from.name + "(Clone)");
			copy.transform.position = from.transform.position;
			copy.transform.localScale = from.transform.localScale;
			copy.transform.eulerAngles = from.transform.eulerAngles;
			Object result = null;
			foreach(Component c in from.components)
			{
				if(c is Transform)
					continue;
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				Behaviour b = clone as Behaviour;
				if(b != null)
				{
					b.awake = b.started = false;
					b.routine = null;
				}
				copy.components.Add(clone);
				if(c == original)
					result = clone;
			}
			foreach(Component c in copy.components.ToArray())
				GameObject.Wake(c);
			return result;
		}
	}

	public class Component : Object
	{
		public GameObject	gameObject;

		public Transform transform => gameObject.transform;
		public Renderer renderer => GetComponent<Renderer>();
		public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		private bool		_enabled = true;
		internal bool		awake;
		internal bool		started;
		internal IEnumerator	routine;

		public bool enabled
		{
			get { return _enabled; }
			// Disabling sends no OnDisable, unlike Unity.
			set
			{
				bool wake = value && !_enabled && awake && gameObject.active;
				_enabled = value;
				if(wake)
					Send("OnEnable");
			}
		}

		// Messages are found by name, public or private.
		internal object Send(string message)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method == null ? null : method.Invoke(this, null);
		}
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class GameObject : Object
	{
		internal List<Component>	components = new List<Component>();
		private bool		_active = true;
		public Transform	transform;

		public GameObject(string name)
		{
			this.name = name;
			Engine.scene.Add(this);
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if(_active)
				Wake(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach(Component c in components)
				if(c is T)
					return (T)c;
			return null;
		}

		// Awake comes once, when the object is first active; OnEnable each time it wakes enabled.
		internal static void Wake(Component c)
		{
			Behaviour b = c as Behaviour;
			if(b == null)
				return;
			if(!b.awake)
			{
				b.awake = true;
				b.Send("Awake");
			}
			if(b.enabled && b)
				b.Send("OnEnable");
		}

		public bool active
		{
			get { return _active; }
			// Switching an object off sends no OnDisable, unlike Unity.
			set
			{
				bool wake = value && !_active;
				_active = value;
				if(wake)
					foreach(Component c in components.ToArray())
						Wake(c);
			}
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach(Transform child in transform.children)
				child.gameObject.SetActiveRecursively(state);
		}
	}

	public class Transform : Component
	{
		public Vector3		localPosition;
		public Vector3		localScale = Vector3.one;
		public Vector3		eulerAngles;
		private Transform	_parent;
		internal List<Transform>	children = new List<Transform>();

		/// <summary>
		/// World position is the parent's position plus the local one, ignoring the parent's
		/// rotation and scale, which Unity applies.
		/// </summary>
		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		// Setting the parent keeps the world position.
		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 world = position;
				if(_parent != null)
					_parent.children.Remove(this);
				_parent = value;
				if(value != null)
					value.children.Add(this);
				position = world;
			}
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
		public static Vector2 one => new Vector2(1, 1);
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static Vector2 operator *(float d, Vector2 a) => a * d;
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1, 1);
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;

		public static int Min(int a, int b) => Math.Min(a, b);
		public static float Min(float a, float b) => Math.Min(a, b);
		public static int Max(int a, int b) => Math.Max(a, b);
		public static float Max(float a, float b) => Math.Max(a, b);
		public static float Sin(float f) => (float)Math.Sin(f);
		public static float Cos(float f) => (float)Math.Cos(f);
		public static float Repeat(float t, float length) => t - (float)Math.Floor(t / length) * length;
	}

	public static class Random
	{
		private static System.Random	_random = new System.Random();

		public static float value => (float)_random.NextDouble();
	}

	public static class Time
	{
		public static float	deltaTime;
		public static float	fixedTime;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	public static class Screen
	{
		public static int	width = 1024;
		public static int	height = 768;
	}

	public static class Application
	{
		public static string	dataPath = AppContext.BaseDirectory.TrimEnd('/');
		public static string	loadedLevelName;

		/// <summary>
		/// This only logs and records the name; no scene is loaded.
		/// </summary>
		public static void LoadLevelAsync(string level)
		{
			Debug.Log("Loading level " + level);
			loadedLevelName = level;
		}
	}

	public class WWW
	{
		public string		error;
		public Texture		textureNonReadable;

		public WWW(string url)
		{
			string path = url.Substring("file://".Length);
			if(!File.Exists(path))
			{
				error = "Couldn't open file " + path;
				return;
			}
			byte[] png = File.ReadAllBytes(path);
			textureNonReadable = new Texture { width = PngInt(png, 16), height = PngInt(png, 20) };
		}

		private static int PngInt(byte[] b, int i) => b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3];
	}

	public class Texture : Object
	{
		public int			width;
		public int			height;
	}

	public class Material : Object
	{
		public Texture		mainTexture;
		public Color		color = Color.white;
		public Vector2		mainTextureScale = Vector2.one;
		public Vector2		mainTextureOffset;
	}

	public class Renderer : Component
	{
		public Material		material = new Material();
	}

	public class Camera : Component
	{
		public float		orthographicSize = 5;
		public Color		backgroundColor;
	}

	// Vertices are copied in and out.
	public class Mesh : Object
	{
		private Vector3[]	_vertices = new Vector3[0];

		public Vector3[] vertices
		{
			get { return (Vector3[])_vertices.Clone(); }
			set { _vertices = (Vector3[])value.Clone(); }
		}
	}

	public class MeshFilter : Component
	{
		public Mesh			mesh;
	}

	public class ParticleEmitter : Component
	{
		public bool			enabled = true;
		public float		minSize;
		public float		maxSize;
		public float		minEnergy;
		public Vector3		rndVelocity;
	}

	public enum TouchPhase { Began, Moved }

	public struct Touch
	{
		public TouchPhase	phase;
	}

	// What the player does, set for one frame: the button clicked (-1 for none) and the touches.
	public static class Input
	{
		public static int		buttonDown = -1;
		public static Touch[]	touches = new Touch[0];

		public static int touchCount => touches.Length;
		public static bool GetMouseButtonDown(int button) => button == buttonDown;
	}

	// The engine's part: the scene and its frames.
	public static class Engine
	{
		public static List<GameObject>	scene = new List<GameObject>();

		// Runs one frame: Start once before a behaviour's first Update, a coroutine Start one step a
		// frame, then Update.
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.fixedTime += deltaTime;
			foreach(GameObject o in scene.ToArray())
				foreach(Component c in o.components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if(b == null || !o.active || !b.enabled || !b)
						continue;
					if(!b.started)
					{
						b.started = true;
						b.routine = b.Send("Start") as IEnumerator;
					}
					if(b.routine != null && !b.routine.MoveNext())
						b.routine = null;
					b.Send("Update");
				}
			Input.buttonDown = -1;
			Input.touches = new Touch[0];
		}

		public static void Clear()
		{
			foreach(GameObject o in scene.ToArray())
				Object.Destroy(o);
			Time.deltaTime = Time.fixedTime = 0;
			Screen.width = 1024;
			Screen.height = 768;
			Application.loadedLevelName = null;
		}
	}
}
