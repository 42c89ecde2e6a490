// The scenes "menu" and "game", built in code as Unity's editor would hold them: only the objects and
// components that the scripts find or use; textures, fonts and sprites are blank placeholders with a name.
using UnityEngine;

public static class Scenes
{
	public static void Start ()																		//a fresh run on a 480 x 800 screen
	{
		// Clear drops every object, DontDestroyOnLoad ones too, and resets time, tap, quit and any
		// pending scene, so each call starts from nothing.
		Engine.Clear ();
		Screen.width = 480;
		Screen.height = 800;
		// Engine.Load calls this hook after emptying the scene, both here and for each later
		// Application.LoadLevel.
		Engine.build = Build;
		Engine.Load ("menu");
		// One frame at once sends Start and the first OnGUI, so the first frame's GUI is recorded
		// before any command is read.
		Engine.Frame ();
	}

	public static void Build (string scene)
	{
		GameObject camera = new GameObject ("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3 (0, 0, -10);
		// Size 5 on 480 x 800 pixels gives a view 10 units high and 6 wide, as 5 * 480 / 800 = 3
		// units each side of the centre.
		camera.AddComponent<Camera> ().orthographicSize = 5;
		GameObject background = Sprite ("Background", new Vector3 (1, 1, 0));
		GoogleAnalyticsV3 googleAnalytics = new GameObject ("GAv3").AddComponent<GoogleAnalyticsV3> ();
		Wall ("Top");
		Wall ("Left");
		Wall ("Right");

		if (scene == "menu") {
			Menu menu = background.AddComponent<Menu> ();
			menu.googleAnalytics = googleAnalytics;
			menu.font = new Font ();
			menu.btnred = Texture ("btnred");
			menu.btnblue = Texture ("btnblue");
			menu.btngreen = Texture ("btngreen");
			menu.btnyellow = Texture ("btnyellow");
			menu.btnhover = Texture ("btnhover");
			Wall ("Bottom").isTrigger = true;														//the ball bounces on it
			Ball ("Ball").AddComponent<Ball> ();
		} else {
			Level level = background.AddComponent<Level> ();
			for (int i = 0; i < 6; i++) background.AddComponent<AudioSource> ();				//button, capsule, shield, shield hit, extra ball, freeze
			level.googleAnalytics = googleAnalytics;
			level.font = new Font ();
			level.btnred = Texture ("btnred");
			level.btngreen = Texture ("btngreen");
			level.btnyellow = Texture ("btnyellow");
			level.btnhover = Texture ("btnhover");
			level.pointer = Texture ("pointer");
			Sprite ("Figure", new Vector3 (2, 2, 0)).AddComponent<Figure> ();
			Sprite ("Spikes", new Vector3 (6, 0.5f, 0)).AddComponent<BoxCollider2D> ();

			GameObject ball = Ball ("Ball");														//prefabs, kept out of the scene
			ball.tag = "Ball";
			ball.AddComponent<Sphere> ();
			GameObject shield = Prefab ("Shield");
			shield.AddComponent<Shield> ();
			shield.AddComponent<LineRenderer> ();
			shield.AddComponent<BoxCollider2D> ();
			GameObject capsule = Prefab ("Capsule");
			// Instantiate copies components field by field, so every capsule clone points to this
			// same shield prefab.
			capsule.AddComponent<Capsule> ().shield = shield;
			capsule.AddComponent<Renderer> ();
			capsule.AddComponent<Collider2D> ().isTrigger = true;
			// The ball leaves the scene only now, so Sphere, added while it was still there, got
			// its Awake, unlike the scripts on the shield and capsule.
			level.ball = Prefab (ball);
			level.capsule = capsule;
		}
	}

	/// <summary>
	/// Outside Engine.objects the object escapes Find, FindObjectOfType and the frame loop, and
	/// AddComponent sends it no Awake; it still serves as Instantiate's original.
	/// </summary>
	static GameObject Prefab (GameObject o)
	{
		Engine.objects.Remove (o);
		return o;
	}

	static GameObject Prefab (string name) { return Prefab (new GameObject (name)); }

	static GameObject Ball (string name)
	{
		GameObject ball = new GameObject (name);
		ball.AddComponent<Renderer> ();
		ball.AddComponent<ParticleSystem> ();
		ball.AddComponent<Rigidbody2D> ();
		ball.AddComponent<Collider2D> ();
		return ball;
	}

	static GameObject Sprite (string name, Vector3 size)
	{
		GameObject o = new GameObject (name);
		SpriteRenderer sprite = o.AddComponent<SpriteRenderer> ();
		sprite.sprite = new Sprite ();
		sprite.sprite.bounds.size = sprite.bounds.size = size;
		return o;
	}

	static BoxCollider2D Wall (string name) { return new GameObject (name).AddComponent<BoxCollider2D> (); }

	/// <summary>
	/// Only the name matters: GUI.Button and GUI.DrawTexture record it as what was drawn.
	/// </summary>
	static Texture2D Texture (string name) { return new Texture2D (1, 1, TextureFormat.RGB24, false) { name = name }; }
}
