/*
 * Places a sprite near the screen centre, then on each Move or Rotate call slides it sideways,
 * reversing at the screen edges, and spins it, with speed growing by level up to 20. Start must
 * run before Move, since the edge test uses the sizes it records.
 */
using UnityEngine;

public class Figure : MonoBehaviour {
	private bool figureToRight = true;
	private float worldScreenHeight;
	private float worldScreenWidth;
	private float figureWidth;

	void Start () {
		worldScreenHeight = Camera.main.orthographicSize * 2;
		worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;

		transform.position = new Vector2(0f, worldScreenHeight / 16);
		
		figureWidth = GetComponent<SpriteRenderer> ().bounds.size.x;					
	}	

	/// <summary>
	/// Turns level/2 degrees per call, not scaled by time: level 8 gives 4, anything above 20 gives
	/// 10.
	/// </summary>
	public void Rotate(int level){	
		float speed;
		if (level <= 20)
			speed = (float)level / 2;
		else
			speed = 10;

		transform.Rotate (0, 0, speed);
	}

	/// <summary>
	/// Speed is 0.1 units per second per level, capped at 2, and signed by direction.
	/// </summary>
	public void Move(int level){

		setDirection();

		float speed;
		if (level <= 20)
			speed = 0.1f * level;
		else
			speed = 2;

		if(figureToRight)
			speed *= Time.deltaTime;
		else speed = speed * Time.deltaTime * -1;			

		transform.position = new Vector3(transform.position.x + speed, transform.position.y, transform.position.z);
	}

	/// <summary>
	/// Flips when the position plus one full sprite width passes either half-width edge.
	/// </summary>
	void setDirection (){				

		if (figureToRight) {
			if (transform.position.x + figureWidth > worldScreenWidth / 2) {
				figureToRight = false;			
			}
		} else if (transform.position.x - figureWidth < worldScreenWidth / 2 * -1) {
			figureToRight = true;
		}
	}
}
