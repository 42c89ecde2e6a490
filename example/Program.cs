// Plays Unity's part for Keep The Ball: loads "menu", then runs the frame loop on typed commands:
// tap X Y, wait S, hit A B, screen. End of input or Application.Quit ends it.
using System;
using System.Globalization;
using UnityEngine;

Scenes.Start ();
string line;
while (!Engine.quit && (line = Console.ReadLine ()) != null) {
	string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 3 && words[0] == "tap") {
		Engine.tap = new Vector2 (float.Parse (words[1], CultureInfo.InvariantCulture), float.Parse (words[2], CultureInfo.InvariantCulture));
		Engine.Frame ();
	} else if (words.Length == 2 && words[0] == "wait") Engine.Wait (float.Parse (words[1], CultureInfo.InvariantCulture));
	else if (words.Length == 3 && words[0] == "hit") {
		if (!Engine.Hit (words[1], words[2])) Console.WriteLine ("nothing named so in the scene");
	} else if (words.Length == 1 && words[0] == "screen") {
		foreach (var d in Engine.drawn) Console.WriteLine (d.kind + " " + d.rect + " \"" + d.text.Replace ("\n", " ") + "\" " + d.look);
		foreach (GameObject o in Engine.objects) {
			Renderer renderer = o.GetComponent<Renderer> ();
			if (renderer) Console.WriteLine (o.name + " at " + o.transform.position + " turned " + o.transform.eulerAngles.z + " " + renderer.material.color);
		}
	} else if (words.Length > 0) Console.WriteLine ("commands: tap X Y, wait S, hit A B, screen");
}
