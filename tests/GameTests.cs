using System.Collections.Generic;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class GameTests : Play
{
	/// <summary>
	/// During play, a button's look is its colour's ToString. This lets a button be matched against
	/// a ball's material colour.
	/// </summary>
	static string[] Buttons () { return Engine.drawn.Where (d => d.kind == "button").Select (d => d.look).ToArray (); }

	[Fact]
	public void GreenButtonStartsGameWithOneBallAndPointerUntilTheFirstPoint ()
	{
		StartGame ();
		// Skips the first three logged lines, which are written before the green button is tapped.
		Assert.Equal (new[] { "analytics: screen Game", "ad: banner hidden", "ad: interstitial requested" },
		              log.ToString ().Split ('\n').Skip (3).Take (3).Select (l => l.Trim ()));
		Assert.Single (GameObject.FindGameObjectsWithTag ("Ball"));
		int colour = Buttons ().ToList ().IndexOf (Ball ().renderer.material.color.ToString ());
		// Buttons are 120 apart, so the pointer's x divided by 120 gives its button index. For
		// example, x = 240 points at the third button.
		Assert.Equal (colour, (int)Engine.drawn.Single (d => d.kind == "texture" && d.look == "pointer").rect.x / 120);
		Score (1);
		Assert.Empty (Shown ("texture"));
	}

	[Fact]
	public void TappingTheBallsColourJumpsRecoloursAndScoresAWrongColourLocksTheButtons ()
	{
		StartGame ();
		HashSet<Color> colours = new HashSet<Color> ();
		for (int i = 1; i <= 20; i++) {
			Score (1);
			colours.Add (Ball ().renderer.material.color);
			Assert.Contains (i + " " + Color.white, Shown ("label"));
		}
		// Four colours are drawn at random, so twenty jumps landing on a single colour is
		// practically impossible.
		Assert.True (colours.Count > 1);
		Assert.True (Ball ().rigidbody2D.velocity.y > 0);
		Assert.Equal (0, Count ("sound: Background 0"));

		// Any look other than the ball's colour is a wrong tap. It plays Background sound 0 and
		// does not add a point.
		TapButton (Buttons ().First (b => b != Ball ().renderer.material.color.ToString ()));
		Assert.Equal (1, Count ("sound: Background 0"));
		Engine.Frame ();
		Assert.Contains ("20 " + Color.white, Shown ("label"));
		Assert.Empty (Buttons ());
		// The buttons come back after more than 0.2 s and no more than 0.26 s.
		Engine.Wait (0.2f);
		Assert.Empty (Buttons ());
		Engine.Wait (0.06f);
		Assert.Equal (4, Buttons ().Length);
	}

	[Fact]
	public void CapsuleEveryTenPointsAndTheLevelRaisesTheJump ()
	{
		StartGame ();
		Score (9);
		Assert.Null (GameObject.Find ("Capsule(Clone)"));
		// The capsule appears on the tenth point and brings Background sound 1. The eleventh jump
		// is then stronger than the tenth.
		Score (1);
		Assert.NotNull (GameObject.Find ("Capsule(Clone)"));
		Assert.Equal (1, Count ("sound: Background 1"));
		float levelOne = Ball ().rigidbody2D.velocity.y;
		Score (1);
		Assert.True (Ball ().rigidbody2D.velocity.y > levelOne);
	}

	[Fact]
	public void ButtonColoursAreReorderedOnlyFromHundredPoints ()
	{
		StartGame ();
		string[] first = Buttons ();
		bool reordered = false;
		// Scores 319 points. The order must hold for points 1 to 99 and change at least once from
		// 100 on.
		for (int i = 1; i < 320; i++) {
			Score (1);
			if (i < 100) Assert.Equal (first, Buttons ());
			else reordered |= !first.SequenceEqual (Buttons ());
		}
		Assert.True (reordered);
	}

	[Fact]
	public void FigureTurnsFromOnePointAndMovesFromFifty ()
	{
		StartGame ();
		Transform figure = GameObject.Find ("Figure").transform;
		Engine.Wait (0.5f);
		Assert.Equal (0, figure.eulerAngles.z);
		Score (1);
		Engine.Wait (0.5f);
		Assert.True (figure.eulerAngles.z > 0);
		Assert.Equal (0, figure.position.x);
		Score (49);
		Engine.Wait (0.5f);
		Assert.NotEqual (0, figure.position.x);
	}

	/// <summary>
	/// Ten more points spawn a capsule. Its colour is overwritten to choose the power, then the
	/// ball is made to touch it.
	/// </summary>
	static void TakeCapsule (Color colour)
	{
		Score (10);
		GameObject.Find ("Capsule(Clone)").renderer.material.color = colour;
		Engine.Hit ("Ball(Clone)", "Capsule(Clone)");
		Engine.Frame ();
	}

	[Fact]
	public void CapsulesGiveAnExtraBallShieldsThatBreakOrAFreezeOfFiveSeconds ()
	{
		StartGame ();
		// Magenta adds a ball, cyan raises four shields, and orange freezes play.
		TakeCapsule (Color.magenta);
		Assert.Equal (2, GameObject.FindGameObjectsWithTag ("Ball").Length);
		Assert.Equal (1, Count ("sound: Background 4"));

		TakeCapsule (Color.cyan);
		Assert.Equal (4, new[] { "red", "blue", "yellow", "green" }.Count (s => GameObject.Find ("Shield_" + s)));
		Assert.Equal (1, Count ("sound: Background 2"));
		Engine.Hit ("Ball(Clone)", "Shield_red");
		Assert.Null (GameObject.Find ("Shield_red"));
		Assert.Equal (1, Count ("sound: Background 3"));

		TakeCapsule (new Color (1, 0.5f, 0));
		Assert.Equal (1, Count ("sound: Background 5"));
		Transform figure = GameObject.Find ("Figure").transform;
		float angle = figure.eulerAngles.z;
		// At 4.8 s the balls are still kinematic and the figure has not turned. By 5 s both are
		// released and the capsule is gone.
		Engine.Wait (4.8f);
		Assert.True (GameObject.FindGameObjectsWithTag ("Ball").All (b => b.rigidbody2D.isKinematic));
		Assert.Equal (angle, figure.eulerAngles.z);
		Engine.Wait (0.2f);
		Assert.True (GameObject.FindGameObjectsWithTag ("Ball").All (b => !b.rigidbody2D.isKinematic));
		Assert.Null (GameObject.Find ("Capsule(Clone)"));
	}

	[Fact]
	public void SpikesEndTheGameAndTheBestScoreIsKeptAfterARestart ()
	{
		StartGame ();
		Score (3);
		Engine.Hit ("Ball(Clone)", "Spikes");
		Assert.Null (Ball ());
		// The game-over labels appear after more than 0.9 s and by 1.1 s.
		Engine.Wait (0.9f);
		Assert.DoesNotContain ("GAME OVER " + Color.white, Shown ("label"));
		Engine.Wait (0.2f);
		Assert.Equal (new[] { "GAME OVER " + Color.white, "SCORE\n3 " + Color.white, "NEW\nRECORD! " + Color.red }, Shown ("label"));
		// One banner comes from the menu and one from game over. There is no interstitial below 25
		// points.
		Assert.Equal (2, Count ("ad: banner shown"));
		Assert.Equal (0, Count ("ad: interstitial shown"));

		TapButton ("btnred");
		Engine.Frame ();
		Assert.Contains ("BEST SCORE\n3 " + Color.white, Shown ("label"));
		PlayerPrefs.Path = PlayerPrefs.Path;															//a new run reads the saved file
		Scenes.Start ();
		Assert.Contains ("BEST SCORE\n3 " + Color.white, Shown ("label"));

		StartGame ();
		Score (1);
		Die ();
		// A lower score shows BEST with the kept 3 instead of a new record.
		Assert.Contains ("BEST\n3 " + Color.white, Shown ("label"));
		TapButton ("btngreen");
		Engine.Frame ();
		Assert.Contains ("0 " + Color.white, Shown ("label"));
		Assert.NotNull (Ball ());
	}

	[Fact]
	public void InterstitialFromTwentyFivePoints ()
	{
		StartGame ();
		Score (25);
		Die ();
		Assert.Equal (1, Count ("ad: interstitial shown"));
	}

	[Fact]
	public void SignedInTheScoreAndAchievementCountsAreReported ()
	{
		StartGame ();
		Score (2);
		Die ();
		Dictionary<string, double> reported = ((PlayGamesPlatform)Social.Active).reported;
		Assert.Equal (2, reported["LEADERBOARD_ID"]);
		// Each point counts towards the achievement of the colour tapped, so the four counts add
		// up to the score.
		Assert.Equal (2, new[] { "RED", "GREEN", "BLUE", "YELLOW" }.Sum (c => reported["ACHIEVEMENT_" + c + "_1_ID"]));
		Assert.Equal (0, reported["ACHIEVEMENT_CAPSULE_ID"]);
		TapButton ("btnyellow");
		Assert.Equal (1, Count ("play games: leaderboard LEADERBOARD_ID opened"));
		// The score is reported once, at death, and opening the board does not report it again.
		Assert.Equal (1, Count ("play games: LEADERBOARD_ID score 2"));
	}

	[Fact]
	public void SignedOutNothingIsReportedTillTheLeaderboardButtonSignsInAndReportsOnce ()
	{
		StartGame ();
		PlayGames.instance.IsAuthenticated ();
		((PlayGamesPlatform)Social.Active).SignOut ();
		Score (2);
		Die ();
		Assert.Empty (((PlayGamesPlatform)Social.Active).reported);
		// While signed out, the first tap only signs in and reports the kept score. The second tap
		// opens the board.
		TapButton ("btnyellow");
		Assert.Equal (1, Count ("play games: LEADERBOARD_ID score 2"));
		TapButton ("btnyellow");
		Assert.Equal (1, Count ("play games: leaderboard LEADERBOARD_ID opened"));
		Assert.Equal (1, Count ("play games: LEADERBOARD_ID score 2"));
	}
}
