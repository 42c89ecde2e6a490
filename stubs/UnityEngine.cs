// Stand-in for Unity 4's UnityEngine: only what the game's scripts call. No physics and no drawing:
// contacts come from the host (Engine.Hit), and GUI calls only record what a frame would show.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }
		public static bool operator == (Object a, Object b) { return ReferenceEquals (a, b) || (!a && !b); }	//destroyed equals null, as in Unity
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return ReferenceEquals (this, o); }
		public override int GetHashCode () { return base.GetHashCode (); }

		/// <summary>
		/// Only a GameObject is accepted; a component argument fails the cast, whereas Unity clones
		/// its whole object and returns the copied component.
		/// </summary>
		public static Object Instantiate (Object original)
		{
			GameObject prefab = (GameObject)original;
			GameObject copy = new GameObject (prefab.name + "(Clone)");
			copy.tag = prefab.tag;
			copy.components.Clear ();
			foreach (Component component in prefab.components) copy.components.Add (component.Clone (copy));
			foreach (MonoBehaviour behaviour in copy.GetComponents<MonoBehaviour> ()) Engine.Send (behaviour, "Awake");
			return copy;
		}

		/// <summary>
		/// The whole GameObject goes at once even when a component is passed; Unity removes only
		/// that component, and only after the current frame's updates.
		/// </summary>
		public static void Destroy (Object obj) { Engine.Remove (obj as GameObject ?? ((Component)obj).gameObject); }

		public static void DontDestroyOnLoad (Object target) { (target as GameObject ?? ((Component)target).gameObject).persistent = true; }

		public static T FindObjectOfType<T> () where T : Object
		{
			return Engine.objects.SelectMany (o => o.components).OfType<T> ().FirstOrDefault ();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool persistent;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			components.Add (new Transform { gameObject = this });
			Engine.objects.Add (this);
		}

		public Transform transform { get { return GetComponent<Transform> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem> (); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D> (); } }

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			if (component is MonoBehaviour behaviour && Engine.objects.Contains (this)) Engine.Send (behaviour, "Awake");	//prefabs wake when instantiated
			return component;
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }
		public T[] GetComponents<T> () { return components.OfType<T> ().ToArray (); }

		public static GameObject Find (string name) { return Engine.objects.FirstOrDefault (o => o.name == name); }
		public static GameObject[] FindGameObjectsWithTag (string tag) { return Engine.objects.Where (o => o.tag == tag).ToArray (); }
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public T[] GetComponents<T> () { return gameObject.GetComponents<T> (); }

		internal virtual Component Clone (GameObject owner)
		{
			Component copy = (Component)MemberwiseClone ();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine (IEnumerator routine) { Engine.Resume (this, routine); }
	}

	public class Transform : Component
	{
		public Vector3 position, eulerAngles, localScale = new Vector3 (1, 1, 1);

		public void Rotate (float x, float y, float z)
		{
			// Angles may go negative here (a turn of -10 from 0 gives -10), while Unity's
			// eulerAngles always reads within 0 to 360.
			eulerAngles = new Vector3 ((eulerAngles.x + x) % 360, (eulerAngles.y + y) % 360, (eulerAngles.z + z) % 360);
		}
	}

	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material material = new Material ();
		public Bounds bounds;

		internal override Component Clone (GameObject owner)
		{
			Renderer copy = (Renderer)base.Clone (owner);
			copy.material = new Material { color = material.color };
			return copy;
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class LineRenderer : Renderer
	{
		public void SetPosition (int index, Vector3 position) {}							//drawing only
	}

	public class Sprite : Object
	{
		public Bounds bounds;
	}

	public struct Bounds
	{
		public Vector3 size;
	}

	public class ParticleSystem : Component
	{
		public Color startColor;
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;

		public void AddForce (Vector2 force)												//a push of one fixed step on a mass of 1
		{
			if (!isKinematic) velocity = new Vector2 (velocity.x + force.x * Time.deltaTime, velocity.y + force.y * Time.deltaTime);
		}
	}

	public class Collider2D : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 center, size;
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public class AudioSource : Component
	{
		public void Play ()
		{
			Console.WriteLine ("sound: " + gameObject.name + " " + Array.IndexOf (GetComponents<AudioSource> (), this));
		}
	}

	public class Camera : Component
	{
		public float orthographicSize;

		public static Camera main {
			get {
				GameObject camera = GameObject.FindGameObjectsWithTag ("MainCamera").FirstOrDefault ();
				return camera ? camera.GetComponent<Camera> () : null;
			}
		}

		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }

		public Vector3 ScreenToWorldPoint (Vector3 position)								//orthographic, y up
		{
			float height = orthographicSize, width = height * Screen.width / Screen.height;
			Vector3 center = transform.position;
			return new Vector3 (center.x + (position.x / Screen.width * 2 - 1) * width,
			                    center.y + (position.y / Screen.height * 2 - 1) * height, center.z + position.z);
		}
	}

	public static class Screen
	{
		public static int width, height;
	}

	public static class Time
	{
		/// <summary>
		/// Fixed and writable here; Unity's deltaTime is read-only and varies from frame to frame
		/// except inside FixedUpdate.
		/// </summary>
		public static float deltaTime = 0.02f;
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random ();

		public static int Range (int min, int max) { return generator.Next (min, max); }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }

		public static Color red { get { return new Color (1, 0, 0); } }
		public static Color yellow { get { return new Color (1, 0.92156863f, 0.015686275f); } }
		public static Color cyan { get { return new Color (0, 1, 1); } }
		public static Color magenta { get { return new Color (1, 0, 1); } }
		public static Color white { get { return new Color (1, 1, 1); } }

		public static bool operator == (Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }
		public static bool operator != (Color x, Color y) { return !(x == y); }
		public override bool Equals (object o) { return o is Color && this == (Color)o; }
		public override int GetHashCode () { return r.GetHashCode () ^ g.GetHashCode () ^ b.GetHashCode (); }
		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero { get { return new Vector2 (0, 0); } }

		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public override string ToString () { return string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains (Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "(x:{0:F0}, y:{1:F0}, width:{2:F0}, height:{3:F0})", x, y, width, height);
		}
	}

	public class Texture2D : Object
	{
		/// <summary>
		/// Size, format and mipmap are ignored and no pixels are held, unlike Unity, which
		/// allocates a texture of that size.
		/// </summary>
		public Texture2D (int width, int height, TextureFormat format, bool mipmap) {}
	}

	public enum TextureFormat { RGB24 }

	public class Font : Object {}

	public enum TextAnchor { UpperCenter, MiddleCenter }

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState (), active = new GUIStyleState (), onHover = new GUIStyleState ();
		public Font font;
		public int fontSize;
		public TextAnchor alignment;

		public GUIStyle () {}

		public GUIStyle (GUIStyle other)
		{
			normal.background = other.normal.background;
			active.background = other.active.background;
			onHover.background = other.onHover.background;
			font = other.font;
			fontSize = other.fontSize;
			alignment = other.alignment;
		}
	}

	public class GUISkin
	{
		public GUIStyle button = new GUIStyle (), label = new GUIStyle ();
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin ();
		public static Color color, backgroundColor;

		public static bool Button (Rect position, string text) { return Button (position, text, skin.button); }

		public static bool Button (Rect position, string text, GUIStyle style)					//true when the host's tap lies in it
		{
			Texture2D background = style.normal.background;
			Engine.drawn.Add (("button", position, text, background && !string.IsNullOrEmpty (background.name) ? background.name : backgroundColor.ToString ()));
			// Unity returns true when the mouse is released over a button it was pressed on; here
			// one tap inside the rect is enough.
			return Engine.tap.HasValue && position.Contains (Engine.tap.Value);
		}

		public static void Label (Rect position, string text, GUIStyle style) { Engine.drawn.Add (("label", position, text, color.ToString ())); }

		public static void DrawTexture (Rect position, Texture2D image) { Engine.drawn.Add (("texture", position, "", image.name)); }
	}

	public static class Application
	{
		public static void LoadLevel (string name) { Engine.next = name; }				//at the end of the frame
		public static void Quit () { Engine.quit = true; }
		/// <summary>
		/// Only prints; Unity opens the address in the system's browser.
		/// </summary>
		public static void OpenURL (string url) { Console.WriteLine ("open URL: " + url); }
	}

	public static class PlayerPrefs															//kept in a file, read again when path changes
	{
		static string path = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		public static string Path {
			get { return path; }
			set { path = value; values = null; }
		}

		static Dictionary<string, int> Values ()
		{
			if (values == null) values = File.Exists (path) ? File.ReadAllLines (path).Select (l => l.Split ('='))
				.ToDictionary (p => p[0], p => int.Parse (p[1])) : new Dictionary<string, int> ();
			return values;
		}

		public static int GetInt (string key, int defaultValue) { int value; return Values ().TryGetValue (key, out value) ? value : defaultValue; }
		public static void SetInt (string key, int value) { Values ()[key] = value; }
		/// <summary>
		/// Nothing reaches the file but through Save; Unity also writes preferences when the
		/// application quits.
		/// </summary>
		public static void Save () { File.WriteAllLines (path, Values ().Select (p => p.Key + "=" + p.Value)); }
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Social																//hands on to the active platform
	{
		/// <summary>
		/// Null until a platform is assigned, so localUser and the reports throw a
		/// NullReferenceException before that; Unity starts with a local platform.
		/// </summary>
		public static ISocialPlatform Active;

		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ReportScore (long score, string board, Action<bool> callback) { Active.ReportScore (score, board, callback); }
		public static void ReportProgress (string achievement, double progress, Action<bool> callback) { Active.ReportProgress (achievement, progress, callback); }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate (Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore (long score, string board, Action<bool> callback);
		void ReportProgress (string achievement, double progress, Action<bool> callback);
	}
}
