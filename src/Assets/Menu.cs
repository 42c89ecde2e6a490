/*
 * Scales this object's sprite to fill the camera view and, in Start, puts four edge colliders
 * around the play area, with the bottom one 5/16 of the screen height below the top. Each OnGUI
 * call draws the menu: rate, play, quit, achievements and leaderboard buttons, the saved best
 * score and a three-colored title. Button actions go to the PlayGames singleton, scene loading,
 * OpenURL or Application.Quit. ChangeColors rotates the color array that OnGUI reads, so the next
 * GUI pass draws the title with shifted colors.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
	public GoogleAnalyticsV3 googleAnalytics;
	public Texture2D btnred, btnblue, btngreen, btnyellow, btnhover;
	public Font font;
	
	private GUIStyle style, styleRate, styleBtn; 													//gui styles
	private Color[] colors = new Color[4] { Color.red, 
											Color.yellow,
											new Color(0,0.8f,0), 
											new Color(0,0.5f,1f) };									//game colors
	
	void Start ()
	{
		googleAnalytics.LogScreen ("Menu");
		AdmobScript.instance.ShowBanner ();

		// orthographicSize is half the view height in world units. Width follows from the aspect
		// ratio: size 5 on a 1080x1920 screen gives height 10 and width 10/1920*1080 = 5.625.
		float cameraHeight = Camera.main.orthographicSize * 2;										//camera dimentions
		float cameraWidth = cameraHeight / Screen.height * Screen.width;
		
		// View size divided by sprite size is the scale at which the sprite covers the view
		// exactly. A sprite 2.5 units wide in a 5.625-wide view gets x scale 2.25.
		transform.localScale = new Vector3( cameraWidth / GetComponent<SpriteRenderer>().sprite.bounds.size.x,
		                                   cameraHeight / GetComponent<SpriteRenderer>().sprite.bounds.size.y, 1);

		GameObject top = GameObject.Find ("Top");													//Top Collider
		// Screen point (0, pixelHeight) is the top-left corner, and z 10 sets the depth in front
		// of the camera. A center of half the width makes the box span the full width, and 0.05 up
		// puts the 0.1-thick box just above the edge.
		top.transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (0,
		                                                                      Camera.main.pixelHeight, 10));
		BoxCollider2D topCollider = top.GetComponent<BoxCollider2D> ();
		topCollider.center = new Vector2 (cameraWidth / 2, 0.05f);
		topCollider.size = new Vector2 (cameraWidth, 0.1f);
		
		GameObject bottom = GameObject.Find ("Bottom");												//Bottom Collider
		// pixelHeight*5/16 uses integer division: 1920*5/16 = 600, so y = 1320 from the bottom.
		// That is the same height as the best score label, whose GUI y of Screen.height*5/16
		// counts from the top.
		bottom.transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (0, Camera.main.pixelHeight - 
		                                                                         Camera.main.pixelHeight * 5 / 16, 10));
		BoxCollider2D bottomCollider = bottom.GetComponent<BoxCollider2D> ();
		bottomCollider.center = new Vector2 (cameraWidth / 2, 0.05f);
		bottomCollider.size = new Vector2 (cameraWidth, 0.1f);
		
		GameObject right = GameObject.Find ("Right");												//Right Collider
		right.transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Camera.main.pixelWidth, 0, 10));
		BoxCollider2D rightCollider = right.GetComponent<BoxCollider2D> ();
		// Anchored at the bottom-right corner, the box is centered half the height up and 0.05
		// outward, so it covers the whole right edge from outside.
		rightCollider.center = new Vector2 (0.05f, cameraHeight / 2);
		rightCollider.size = new Vector2 (0.1f, cameraHeight);
		
		GameObject left = GameObject.Find ("Left");													//Left Collider
		left.transform.position = Camera.main.ScreenToWorldPoint( new Vector3 (0,0, 10) );
		BoxCollider2D leftCollider = left.GetComponent<BoxCollider2D>();
		// A negative x offset keeps this box just outside the left edge.
		leftCollider.center = new Vector2 (-0.05f, cameraHeight / 2);
		leftCollider.size = new Vector2 (0.1f, cameraHeight);
	}

	void OnGUI ()
	{
		// This changes the shared skin, so it affects every button drawn with GUI.skin.button.
		GUI.skin.button.normal.background = null;													//btn without color
		GUI.color = Color.white;																	//white text
		// The styles are built only once. Font sizes come from Screen.width at that moment and do
		// not follow later resolution changes.
		if(style == null) {
			style = new GUIStyle (GUI.skin.label);													//label style
			style.font = font;																		//style font
			style.alignment = TextAnchor.UpperCenter;												//text aligment
			style.fontSize = Screen.width / 15;														//font size
			styleRate = new GUIStyle (GUI.skin.button);												//rate btn style
			styleRate.normal.background = styleRate.onHover.background;
			styleRate.font = font;																	//font
			styleRate.alignment = TextAnchor.MiddleCenter;											//text aligment
			styleRate.fontSize = Screen.width / 24;													//font size
			styleBtn = new GUIStyle ();																//btn hover style
			styleBtn.active.background = btnhover;
		}

		// GUI rects count from the top-left corner. On a 1080-wide screen this button is at x 54,
		// is 270+27 = 297 wide and 120 tall.
		if(GUI.Button(new Rect(Screen.width / 20, Screen.height / 2, 
		                       Screen.width / 4 + Screen.width / 40, Screen.width / 9), "RATE!", styleRate)) Application.OpenURL("market://details?id=com.velvono.keeptheball");
		
		// One style serves four buttons. Each GUI.Button reads the style when it is called, so the
		// background must be swapped just before each call.
		styleBtn.normal.background = btngreen;
		if(GUI.Button(new Rect(Screen.width / 2 - Screen.width / 8, Screen.height / 2, Screen.width / 4, Screen.width / 4), "", styleBtn)) 
			Application.LoadLevel("game");	//game button
		
		styleBtn.normal.background = btnred;
		if(GUI.Button(new Rect(Screen.width / 2 - Screen.width / 8, Screen.height - Screen.height / 4, Screen.width / 4, Screen.width / 4), "", styleBtn)) 
			Application.Quit();	//exit button

		styleBtn.normal.background = btnblue;
		if(GUI.Button(new Rect(Screen.width / 8, Screen.height / 2 + Screen.height / 8, Screen.width / 4, Screen.width / 4), "", styleBtn)) 
		{
			PlayGames.instance.ShowAchievements();													//if btn call achievement
		}

		styleBtn.normal.background = btnyellow;
		if(GUI.Button(new Rect(Screen.width - Screen.width / 4 - Screen.width / 8, Screen.height / 2 + Screen.height / 8, Screen.width / 4, Screen.width / 4), "", styleBtn)) 
		{
			PlayGames.instance.ShowLeaderboard();													//if btn call leaderboard
		}
		
		// GetInt returns 0 when no highscore has been saved yet.
		GUI.Label (new Rect (0, Screen.height * 5 / 16, Screen.width, Screen.height), "BEST SCORE\n" + PlayerPrefs.GetInt("highscore", 0), style);	//best score text
		// GUI.color tints everything drawn after it. The title uses only the first three colors;
		// the fourth just takes part in the rotation.
		GUI.color = colors [0];																		//title colors
		GUI.Label (new Rect (Screen.width / 20, Screen.height / 40, Screen.width / 3, Screen.height / 5), "KEEP", style);				//menu title
		GUI.color = colors [1];
		GUI.Label (new Rect (Screen.width / 3, Screen.height / 40, Screen.width / 3, Screen.height / 5), " THE", style);					//menu title
		GUI.color = colors [2];
		GUI.Label (new Rect (Screen.width / 3 * 2 - Screen.width / 40, Screen.height / 40, Screen.width / 3, Screen.height / 5), "BALL", style);	//menu title
	}

	/// <summary>
	/// Shifts each color one slot right and wraps the last to the front. From {red, yellow, green,
	/// blue}, one call gives {blue, red, yellow, green}.
	/// </summary>
	public void ChangeColors ()																		//rotate title colors
	{
		Color storage = colors[3];
		colors[3] = colors[2];
		colors[2] = colors[1];
		colors[1] = colors[0];
		colors[0] = storage;
	}
}
