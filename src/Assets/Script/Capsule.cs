/*
 * A pickup that takes one of three random colours and one of 18 random grid spots, and on any
 * trigger contact acts by colour, then destroys itself. Cyan places the missing shields and plays
 * a sound; magenta asks Level to create a ball; orange asks it to freeze. The material colour is
 * both the look and the only record of the kind, so OnTriggerEnter2D must compare against exactly
 * the colours GetRandomColor returns.
 */
using UnityEngine;

public class Capsule : MonoBehaviour
{

	public GameObject shield;
		
	void Start ()
	{				
		Color color = GetRandomColor ();
		renderer.material.color = color;
		transform.position = GetRandomPosition ();
	}
		
	Color GetRandomColor ()
	{
		// The integer Range excludes its upper bound, so 0, 1 and 2 each come up with equal odds.
		int random = Random.Range (0, 3);
		switch (random) {
		case 0:
			return Color.cyan;
		case 1:
			return Color.magenta;
		default:
			return new Color (1, 0.5f, 0);
		}
	}
		
	Vector2 GetRandomPosition ()
	{
		// orthographicSize is half the view height; width follows from the aspect ratio, e.g. size
		// 5 on 1920x1080 gives 10 by about 17.8.
		float worldScreenHeight = Camera.main.orthographicSize * 2;
		float worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;
		float x = worldScreenWidth / 8;
		float y = worldScreenHeight / 16;							
		Vector2[] position = new Vector2[18];
		int index = 0;

		// A 4 by 6 grid, minus the middle two columns in rows 1 to 3, leaves exactly 18 cells,
		// filling the array. Column centres are -3W/8, -W/8, W/8 and 3W/8; row centres run from
		// -3H/16 up to 7H/16.
		for (int i = 0; i < 4; i++)
						for (int j = 0; j < 6; j++) {
								if (!((i == 1 || i == 2) && (j == 1 || j == 2 || j == 3))) {						
										position [index] = new Vector2 (-worldScreenWidth / 2 + x + worldScreenWidth / 4 * i, -worldScreenHeight / 4 + y + worldScreenHeight / 8 * j);									
										index++;
								}
						}
			
		return position [Random.Range (0, position.Length)];
	}

	void OnTriggerEnter2D(Collider2D target){
		if (renderer.material.color == Color.cyan) {
			CreateShield ();
			GameObject.Find ("Background").GetComponent<Level> ().soundShield (); 
		}
				
		if(renderer.material.color == Color.magenta)
			GameObject.Find ("Background").GetComponent<Level> ().CreateBall (); 
						
		// This colour must equal the one built in GetRandomColor, or orange capsules trigger
		// nothing.
		if(renderer.material.color == new Color (1, 0.5f, 0))
			GameObject.Find ("Background").GetComponent<Level> ().Freeze (); 			

		Destroy (gameObject);
	}
		

	void CreateShield ()
	{
		float worldHeight = Camera.main.orthographicSize * 2;
		float worldWidth = worldHeight / Screen.height * Screen.width;				
		float spikesHeight = GameObject.Find ("Spikes").GetComponent<SpriteRenderer> ().bounds.size.y;

		// Each shield is looked up by name and made only if absent, so repeat pickups add no
		// duplicates. They sit at x = -W/2, -W/4, 0 and W/4, an eighth of the height above the
		// bottom plus the spikes' height and a 0.1 gap.
		if (GameObject.Find ("Shield_red") == null) {						
			GameObject _shield = (GameObject)Instantiate (shield);
			_shield.name = "Shield_red";
			_shield.transform.position = new Vector2 (-worldWidth / 2, worldHeight / 8 - worldHeight / 2 + spikesHeight + 0.1f); 										
				}

		if (GameObject.Find ("Shield_blue") == null) {						
			GameObject _shield = (GameObject)Instantiate (shield);
			_shield.name = "Shield_blue";
			_shield.transform.position = new Vector2 (-worldWidth / 4, worldHeight / 8 - worldHeight / 2 + spikesHeight + 0.1f); 								
				}
				
		if (GameObject.Find ("Shield_yellow") == null) {						
			GameObject _shield = (GameObject)Instantiate (shield);
			_shield.name = "Shield_yellow";
			_shield.transform.position = new Vector2 (0, worldHeight / 8 - worldHeight / 2 + spikesHeight + 0.1f); 								
				}
				
		if (GameObject.Find ("Shield_green") == null) {						
			GameObject _shield = (GameObject)Instantiate (shield);
			_shield.name = "Shield_green";
			_shield.transform.position = new Vector2 (worldWidth / 4, worldHeight / 8 - worldHeight / 2 + spikesHeight + 0.1f); 								
				}		
				
	}
}
