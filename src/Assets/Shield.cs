/*
 * Stretches a shield to a quarter of the camera's world width; when a ball hits it, the Level on
 * "Background" plays the hit sound and counts the hit, then the shield destroys itself.
 */
using UnityEngine;

public class Shield : MonoBehaviour
{
	void Start ()
	{
		float cameraHeight = Camera.main.orthographicSize * 2;										//camera dimentions
		float cameraWidth = cameraHeight / Screen.height * Screen.width;
		
		LineRenderer lineRenderer = GetComponent<LineRenderer> ();									//line and colider resize with screen width
		lineRenderer.SetPosition (0, new Vector2 (0, 0));
		lineRenderer.SetPosition (1, new Vector2 (cameraWidth / 4, 0));
		BoxCollider2D boxCollider = GetComponent<BoxCollider2D> ();
		// Centering at an eighth makes the collider span 0 to a quarter width, matching the line;
		// e.g. width 8 gives center 1, size 2.
		boxCollider.center = new Vector2(cameraWidth / 8, 0);
		boxCollider.size = new Vector2 (cameraWidth / 4, 0.2f);
	}

	void OnCollisionEnter2D (Collision2D target)
	{
		if(target.gameObject.tag == "Ball") {										//collide with balls
			GameObject.Find ("Background").GetComponent<Level>().soundShieldHit();
			Destroy (this.gameObject);
		}
	}
}
