/*
 * Gives each ball its colour and jump. Start takes the Level script from the object named
 * Background and places the ball a sixth of the screen height below the top. For example, an
 * orthographic size of 5 gives a height of 10 and a y of 5 − 1.67 = 3.33. Jump draws a new colour
 * for both the renderer and the particles. Touching Spikes calls RefreshBalls before the ball is
 * destroyed.
 */
using UnityEngine;

public class Sphere : MonoBehaviour {
	Level levelScript;
	// Use this for initialization
	void Start () {
		levelScript = GameObject.Find("Background").GetComponent<Level>();
		var worldScreenHeight = Camera.main.orthographicSize * 2;
		transform.position = new Vector2(0, worldScreenHeight/2 - worldScreenHeight/6);
		Color color = GetRandomColor();
		renderer.material.color = color;
		particleSystem.startColor = color;
	}

	/// <summary>
	/// The upward force grows by 10 per level up to level 20, reaching 480. The sideways force is
	/// an integer from −300 up to 299. Velocity is zeroed first, so every jump has the same
	/// strength however fast the ball was falling.
	/// </summary>
	public void Jump(int level){
		int x = 300;
		float y;
		if (level <= 20)
			y = 280 + 10 * level;
		else
			y = 480;

		Vector2 _jump = new Vector2(Random.Range(-x, x), y);
		Color color = GetRandomColor();
		renderer.material.color = color;
		particleSystem.startColor = color;

		rigidbody2D.velocity = Vector2.zero;
		rigidbody2D.AddForce(_jump);
	}

	void OnCollisionEnter2D(Collision2D target){
		if (target.gameObject.name == "Spikes") {
			levelScript.RefreshBalls();
			Destroy(gameObject);
		}
	}

	Color GetRandomColor(){
		Color[] colors = { Color.red, new Color(0,0.8f,0), new Color(0,0.5f,1f), Color.yellow };	//game colors
		return colors[Random.Range(0, colors.Length)];
	}
}
