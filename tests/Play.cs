// Each test starts the game as the example does, with no saved best score, and reads what a player would see.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]								//the engine is static

/// <summary>
/// The constructor points PlayerPrefs at a new temporary file so no best score carries over. It
/// captures console output in log before the menu starts, so the menu's own lines are counted too.
/// Dispose deletes that file.
/// </summary>
public class Play : IDisposable
{
	protected readonly StringWriter log = new StringWriter ();

	public Play ()
	{
		PlayerPrefs.Path = Path.Combine (Path.GetTempPath (), Guid.NewGuid () + ".prefs");
		Console.SetOut (log);
		Scenes.Start ();
	}

	public void Dispose () { File.Delete (PlayerPrefs.Path); }

	protected static void Tap (float x, float y)
	{
		Engine.tap = new Vector2 (x, y);
		Engine.Frame ();
	}

	protected static void TapButton (string look)
	{
		// Taps the centre of the first button drawn with that look. For example, a rect of (0,
		// 400, 120, 80) is tapped at (60, 440). If no such button is drawn, First throws.
		Rect rect = Engine.drawn.First (d => d.kind == "button" && d.look == look).rect;
		Tap (rect.x + rect.width / 2, rect.y + rect.height / 2);
	}

	protected static GameObject Ball () { return GameObject.Find ("Ball(Clone)"); }

	protected static void Score (int points)														//taps the ball's colour
	{
		// Each point takes the tap's frame plus one more.
		for (int i = 0; i < points; i++) {
			TapButton (Ball ().renderer.material.color.ToString ());
			Engine.Frame ();
		}
	}

	/// <summary>
	/// Joins each item's text and look with a space, so "GAME OVER " followed by the white colour's
	/// string.
	/// </summary>
	protected static string[] Shown (string kind) { return Engine.drawn.Where (d => d.kind == kind).Select (d => d.text + " " + d.look).ToArray (); }

	protected static void StartGame ()
	{
		TapButton ("btngreen");
		Engine.Frame ();
	}

	protected static void Die ()
	{
		Engine.Hit ("Ball(Clone)", "Spikes");
		Engine.Wait (1.1f);
	}

	/// <summary>
	/// Lines are trimmed and must match whole, so a line that only contains the text is not
	/// counted.
	/// </summary>
	protected int Count (string line) { return log.ToString ().Split ('\n').Count (l => l.Trim () == line); }
}
