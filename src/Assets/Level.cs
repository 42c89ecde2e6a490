using UnityEngine;
using System.Linq;
using System.Collections;

public class Level : MonoBehaviour
{
	public GameObject ball, capsule;
	public GoogleAnalyticsV3 googleAnalytics;
	public Font font;
	public Texture2D btnred, btngreen, btnyellow, btnhover, pointer;
	
	private Figure figureScript;												//scripts
	/// <summary>
	/// Indices used are 0 button, 1 capsule, 2 shield, 3 shield hit, 4 extra ball and 5 freeze, so
	/// at least six AudioSource components are needed.
	/// </summary>
	private AudioSource[] sounds;												//sounds
	private GameObject[] instBalls;												//instancied balls
	private Texture2D texture;													//dynamic button texture
	private GUIStyle style, styleBtn; 											//gui styles
	private Color[] colors = new Color[4] { Color.red, 
											new Color(0,0.8f,0), 
											new Color(0,0.5f,1f),
											Color.yellow };						//game colors
	private int[] colorsCount = new int[4];										//game color counts
	private float btnSide;														//dinamyc btn height
	private bool buttonsEnabled, isFreeze, pointerEnabled = true;				//active flags
	private bool waitingGameover, gameover, refreshBalls, reported;				//active flags
	private int capsuleCount, freezeCount, extraCount, shieldCount;				//achievement vars
	private int score, level = 1, nextCapsule, highscore;						//game status vars

	void Start ()
	{
		googleAnalytics.LogScreen ("Game");
		float cameraHeight = Camera.main.orthographicSize * 2;									//camera dimentions
		float cameraWidth = cameraHeight / Screen.height * Screen.width;
		// There are four buttons across, so 1080 px wide gives 270 px each.
		btnSide = Screen.width / 4;		//4btns/4columns
		// Scales the background sprite to fill the view. With orthographicSize 5 it spans 10 world
		// units high.
		transform.localScale = new Vector3( cameraWidth / GetComponent<SpriteRenderer>().sprite.bounds.size.x,
											cameraHeight / GetComponent<SpriteRenderer>().sprite.bounds.size.y, 1);		//resize bg img

		buttonsEnabled = true;																	//set flags
		sounds = GetComponents<AudioSource> ();													//sound sources
		texture = new Texture2D(1,1,TextureFormat.RGB24,false);									//dynamic button color

		GameObject top = GameObject.Find ("Top");												//Top Collider
		top.transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (0,
																			 Camera.main.pixelHeight, 10));
		BoxCollider2D topCollider = top.GetComponent<BoxCollider2D> ();
		// The corner is the top-left, so the center is moved half the width right and 0.05 up.
		// This puts the 0.1-thick wall just outside the screen edge.
		topCollider.center = new Vector2 (cameraWidth / 2, 0.05f);
		topCollider.size = new Vector2 (cameraWidth, 0.1f);
		
		GameObject right = GameObject.Find ("Right");											//Right Collider
		right.transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Camera.main.pixelWidth, 0, 10));
		BoxCollider2D rightCollider = right.GetComponent<BoxCollider2D> ();
		rightCollider.center = new Vector2 (0.05f, cameraHeight / 2);
		rightCollider.size = new Vector2 (0.1f, cameraHeight);
		
		GameObject left = GameObject.Find ("Left");												//Left Collider
		left.transform.position = Camera.main.ScreenToWorldPoint( new Vector3 (0,0, 10) );
		BoxCollider2D leftCollider = left.GetComponent<BoxCollider2D>();
		// The center is 0.05 left of the screen edge, so the wall sits just outside the view.
		leftCollider.center = new Vector2 (-0.05f, cameraHeight / 2);
		leftCollider.size = new Vector2 (0.1f, cameraHeight);
			
		figureScript = GameObject.Find ("Figure").GetComponent<Figure>();						//Figure script component

		AdmobScript.instance.HideBanner ();
		AdmobScript.instance.RequestInterstitial ();

		highscore = PlayerPrefs.GetInt("highscore", 0);

		StartCoroutine (BlinkingPointer ());

		CreateBall();
	}

	void FixedUpdate ()
	{
		if(score >= 1 && !isFreeze) figureScript.Rotate(level);												//rotate from score 1

		if(score >= 50 && !isFreeze) figureScript.Move(level);												//move from score 50
	}

	void OnGUI ()
	{
		// GUI.skin can only be read inside OnGUI, so the styles are built here on the first call.
		if(style == null) {
			style = new GUIStyle (GUI.skin.label);															//label style
			style.font = font;																				//style font
			style.fontSize = Screen.width / 15;																//font size
			style.alignment = TextAnchor.UpperCenter;														//text aligment
			styleBtn = new GUIStyle ();																		//btn hover style
			styleBtn.active.background = btnhover;
		}

		if(refreshBalls) {																					//find existant balls
			instBalls = GameObject.FindGameObjectsWithTag("Ball");
			refreshBalls = false;
		}

		// instBalls is first filled by the refresh above, since CreateBall in Start sets
		// refreshBalls. The waitingGameover flag keeps this from starting more than one game-over
		// coroutine.
		if(instBalls.Length == 0 && !waitingGameover) StartCoroutine (WaitForGameOver (1f));				//wait to check for the balls after game start

		if(!gameover) {																						//ingame
			bool validClick = false;																		//validaty of click
			int jumps = 0;																					//count jumps of the same color
			GUI.skin.button.normal.background = texture;													//Texture as btn color

			if(buttonsEnabled) {																			//btn clickable
				for (int i = 0; i < colors.Length; i++) {													//colored btn
					GUI.backgroundColor = colors[i];
					if(GUI.Button(new Rect( i * btnSide,													//btn dimentions
							       Screen.height - Screen.height / 8, btnSide, Screen.height / 8), "")) {	//color order RGBY
						foreach (GameObject ball in instBalls) {											//foreach ball jump
							// The colors must match exactly, so ball colors have to come from
							// these same Color values.
							if(ball.renderer.material.color == colors[i]) {
								ball.GetComponent<Sphere>().Jump(level);
								colorsCount[i] += 1;													//color count
								jumps++;
							}
						}
						validClick = true;
					}
				}
			}

			GUI.color = Color.white;
			GUI.Label (new Rect (0, Screen.height / 40, Screen.width, Screen.height), score.ToString(), style);	//Current Score

			// Each matching ball gives one point, so a red click with two red balls scores 2. A
			// click that matches no ball locks the buttons for 0.25 s.
			if(jumps > 0) { 															//validate score plus
				for (int i = 1; i <= jumps; i++) {										//multiple score
					ScoreUp();
				}
			} else if(validClick) StartCoroutine (WaitForButtons (0.25f));													//if click invalid, wait for btns

			// The pointer marks the button that matches the first ball's color. BlinkingPointer
			// toggles it and stops after the first point.
			if(score == 0 && pointerEnabled && instBalls.Length > 0) {					//blinking pointer tutorial
				for (int i = 0; i < colors.Length; i++) {
					if(instBalls[0].renderer.material.color == colors[i]) {
						GUI.DrawTexture(new Rect(i * btnSide + btnSide / 3, 
					                         Screen.height - Screen.height / 8 + Screen.height / 16, btnSide / 2, Screen.height / 16), pointer);
					}
				}
			}
		} else {																	//gameover
			GUI.skin.button.normal.background = null;								//btn without color
			GUI.color = Color.white;												//white text
			GUI.Label (new Rect (0, Screen.height / 8, Screen.width, Screen.height / 4), "GAME OVER", style);					//gameover text
			GUI.Label (new Rect (0, Screen.height / 4, Screen.width / 2, Screen.height / 4), "SCORE\n" + score, style);			//score gameover text
			// highscore is read only in Start, so this compares against the best from before this
			// run, even after StoreHighscore has saved.
			if (score > highscore) {
				GUI.color = Color.red;
				GUI.Label (new Rect (Screen.width / 2, Screen.height / 4, Screen.width / 2, Screen.height / 4), "NEW\nRECORD!", style);
				GUI.color = Color.white;
			} else GUI.Label (new Rect (Screen.width / 2, Screen.height / 4, Screen.width / 2, Screen.height / 4), "BEST\n" + highscore, style);

			styleBtn.normal.background = btnred;
			if(GUI.Button(new Rect(Screen.width / 8, Screen.height / 2, Screen.width / 4, Screen.width / 4), "", styleBtn)) Application.LoadLevel("menu");	//menu button

			styleBtn.normal.background = btngreen;
			if(GUI.Button(new Rect(Screen.width - Screen.width / 4 - Screen.width / 8, Screen.height / 2, Screen.width / 4, Screen.width / 4), "", styleBtn)) Application.LoadLevel("game");	//game button

			styleBtn.normal.background = btnyellow;
			if(GUI.Button(new Rect(Screen.width / 2 - Screen.width / 8, Screen.height / 2 + Screen.height / 8, Screen.width / 4, Screen.width / 4), "", styleBtn)) {

				PlayGames.instance.ShowLeaderboard();

				// reported becomes true only when the player is signed in, so pressing this button
				// again retries the report.
				if(!reported) ReportScores();
			}																									//leaderboart button
		}
	}

	void ScoreUp ()
	{
		score += 1;
		nextCapsule += 1;
		// Score 10 gives level 2 and score 30 gives level 4. The level sets Rotate, Move and Jump
		// strength.
		if(score % 10 == 0) level++;																//level up every 10 score
		// This fires only when the counter reaches exactly 10. It goes back to 0 only through
		// CreateBall with score above 0, Freeze or soundShield, so no other capsule appears until
		// one of those runs.
		if(nextCapsule == 10) CreateCapsule();														//capsule every 10 score

		// Colors are reshuffled at scores 100, 150, 200 and 250, then on every point from 300 on.
		// Button i always takes colors[i], so the button colors change position.
		if((score % 50 == 0 && score >= 100) || score >= 300) {
			System.Random randomGenerator = new System.Random();
			colors = colors
				.OrderBy(x => randomGenerator.Next(1, 4))
				.ToArray();																			//rearange color order sometimes
		}
	}

	public void CreateBall ()
	{
		// The first ball, from Start, arrives at score 0 and counts as no capsule. Later calls
		// count as extra-ball pickups.
		if(score > 0) {
			sounds[4].Play();																								//Play extra ball sound
			capsuleCount += 1; extraCount += 1; nextCapsule = 0;															//achievement vars
		}
		Instantiate(ball);																								//prefab new ball
		RefreshBalls();																									//refresh ball array
	}

	public void Freeze ()
	{
		sounds[5].Play();																								//Play freeze sound
		isFreeze = true;																								//Activate freeze
		// isFreeze also stops Rotate and Move in FixedUpdate. After 5 s, WaitForFreeze restores
		// the balls that are in instBalls at that point.
		foreach (GameObject ball in instBalls) {																		//static balls
			ball.GetComponent<Rigidbody2D>().isKinematic = true;
		}
		capsuleCount += 1; freezeCount += 1; nextCapsule = 0;															//achievement vars
		StartCoroutine (WaitForFreeze (5f));																			//unfreeze later
	}

	void CreateCapsule ()
	{
		sounds[1].Play();																								//Play capsule sound
		Instantiate(capsule);																							//prefab new capsule
	}

	/// <summary>
	/// The score is stored and reported at once. The banner, the interstitial (only from score 25)
	/// and the game-over screen wait for waitTime.
	/// </summary>
	IEnumerator WaitForGameOver (float waitTime)
	{
		waitingGameover = true;
		StoreHighscore ();

		ReportScores();

		yield return new WaitForSeconds(waitTime);
		AdmobScript.instance.ShowBanner ();
		if (score >= 25) AdmobScript.instance.ShowInterstitial ();
		gameover = true;
	}

	IEnumerator WaitForButtons (float waitTime)
	{
		sounds[0].Play();																								//Play btn sound
		buttonsEnabled = false;																							//Deactivate btns
		yield return new WaitForSeconds(waitTime);																		//wait for button cd
		buttonsEnabled = true;																							//Activate btns
	}

	IEnumerator WaitForFreeze (float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		isFreeze = false;
		foreach (GameObject ball in instBalls) {
			ball.GetComponent<Rigidbody2D>().isKinematic = false;
		}
	}

	IEnumerator BlinkingPointer ()
	{
		while (score == 0) {
			pointerEnabled = true;
			yield return new WaitForSeconds(1f);
			pointerEnabled = false;
			yield return new WaitForSeconds(0.25f);
		}
	}

	public void soundShield ()
	{
		sounds[2].Play();																								//Play shield sound
		capsuleCount += 1; nextCapsule = 0;																				//achievement vars
	}

	public void soundShieldHit ()
	{
		sounds[3].Play();																								//Play shield hit sound
		shieldCount += 1;																								//achievement vars
	}

	public void RefreshBalls ()
	{
		refreshBalls = true;
	}

	void StoreHighscore ()
	{
		int tmpHighscore = PlayerPrefs.GetInt("highscore", 0);											//recover device highscore
		if (score > tmpHighscore) {																		//check if actual score is the best
			PlayerPrefs.SetInt("highscore", score);														//save highscore
			PlayerPrefs.Save();
		}
	}

	void ReportScores ()
	{
	if (PlayGames.instance.IsAuthenticated()) {															//if auth report scores
			PlayGames.instance.SendScore (score);
			PlayGames.instance.IncreaseRed (colorsCount [0]);
			PlayGames.instance.IncreaseGreen (colorsCount [1]);
			PlayGames.instance.IncreaseBlue (colorsCount [2]);
			PlayGames.instance.IncreaseYellow (colorsCount [3]);
			PlayGames.instance.IncreaseCapsule (capsuleCount);
			PlayGames.instance.IncreaseFreeze (freezeCount);
			PlayGames.instance.IncreaseExtraball (extraCount);
			PlayGames.instance.IncreaseShield (shieldCount);
			reported = true;
		}
	}
}
