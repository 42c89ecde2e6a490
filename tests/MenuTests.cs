/*
 * Checks the menu scene that every Play test starts on: the title and best-score labels, the rate,
 * quit, achievements and leaderboard buttons, and the ball bouncing on the bottom wall.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	/// <summary>
	/// The same blue as the third of Sphere's game colours.
	/// </summary>
	static readonly Color blue = new Color (0, 0.5f, 1);

	[Fact]
	public void MenuShowsTitleAndBestScoreAndItsButtonsRateAndQuit ()
	{
		Assert.Equal (new[] { "BEST SCORE\n0 " + Color.white, "KEEP " + Color.red, " THE " + Color.yellow, "BALL " + new Color (0, 0.8f, 0) }, Shown ("label"));
		Assert.Equal (1, Count ("ad: banner shown"));
		Assert.Equal (1, Count ("analytics: screen Menu"));

		// The rate button, tapped by position.
		Tap (90, 420);																					//RATE!
		Assert.Equal (1, Count ("open URL: market://details?id=com.velvono.keeptheball"));
		Assert.False (Engine.quit);
		TapButton ("btnred");
		// Quitting sets Engine.quit, which ends the example's input loop.
		Assert.True (Engine.quit);
	}

	[Fact]
	public void AchievementsAndLeaderboardSignInFirst ()
	{
		PlayGames.instance.IsAuthenticated ();
		((PlayGamesPlatform)Social.Active).SignOut ();
		TapButton ("btnblue");
		Assert.Equal (2, Count ("play games: signed in"));											//silently at start, then by the button
		Assert.Equal (0, Count ("play games: achievements opened"));
		TapButton ("btnblue");
		Assert.Equal (1, Count ("play games: achievements opened"));
		TapButton ("btnyellow");
		Assert.Equal (1, Count ("play games: leaderboard LEADERBOARD_ID opened"));
	}

	[Fact]
	public void MenuBallJumpsOnTheBottomAndTurnsTheTitleColours ()
	{
		GameObject ball = GameObject.Find ("Ball");
		Engine.Hit ("Ball", "Top");																		//a wall: no jump
		Assert.Equal (0, ball.rigidbody2D.velocity.y);
		Engine.Hit ("Ball", "Bottom");
		Engine.Frame ();
		Assert.True (ball.rigidbody2D.velocity.y > 0);
		// The particle colour always follows a jump's new material colour.
		Assert.Equal (ball.renderer.material.color, ball.particleSystem.startColor);
		Assert.Contains ("KEEP " + blue, Shown ("label"));
	}
}
