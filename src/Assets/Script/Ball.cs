/*
 * Drives a bouncing ball. Each trigger contact recolors the ball and its particles, asks the
 * background Menu to change colors, and launches it upward with a random sideways force.
 */
using UnityEngine;

public class Ball : MonoBehaviour {
	Menu menu;
	// Use this for initialization
	void Start () {
		menu = GameObject.Find("Background").GetComponent<Menu>();
		var worldScreenHeight = Camera.main.orthographicSize * 2;
		// Places the ball at a third of the view height above the origin, e.g. orthographic size 5
		// gives height 10 and y 3.33.
		transform.position = new Vector2(0, worldScreenHeight/2 - worldScreenHeight/6);
		Color color = GetRandomColor();
		renderer.material.color = color;
		particleSystem.startColor = color;
	}

	void Jump(){
		int x = 300;
		int y = 280;
			
		Vector2 _jump = new Vector2(Random.Range(-x, x), y);
		Color color = GetRandomColor();
		renderer.material.color = color;
		particleSystem.startColor = color;
		menu.ChangeColors();
		
		// Clearing velocity first makes every bounce equally strong whatever the incoming speed.
		rigidbody2D.velocity = Vector2.zero;
		rigidbody2D.AddForce(_jump);
	}

	void OnTriggerEnter2D(Collider2D target){
			Jump();
	}

	Color GetRandomColor(){
		int random = Random.Range(0,4);
		switch (random) {
		case 0:
			return Color.red;
		case 1:
			return new Color(0f,0.5f,1);
		case 2:						
			return Color.yellow;
		default:		
			return new Color(0f,0.8f,0);
		}
	}
}
