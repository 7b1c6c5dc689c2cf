// The start: does the engine's part of running the game, from commands on standard input.
using System;
using System.Globalization;
using UnityEngine;

bool quit = false;
Engine.SceneBuilder = Scenes.Build;
// Prints every event line the engine reports; a line that is exactly quit also ends the input loop
// once the current command returns.
Engine.Report = line => {
	Console.WriteLine (line);
	quit |= line == "quit";
};
Engine.Boot (0);
string command;
while (!quit && (command = Console.ReadLine ()) != null) {
	// Splits at the first space only, so in click Play Again the argument is Play Again; a bare
	// word leaves arg empty.
	string[] words = command.Trim ().Split (' ', 2);
	string arg = words.Length > 1 ? words [1] : "";
	if (words [0] == "wait") {
		// wait 1 runs Math.Round(1 / 0.02) = 50 frames; the invariant culture makes the dot the
		// decimal separator.
		Engine.Wait (float.Parse (arg, CultureInfo.InvariantCulture));
	} else if (words [0] == "click") {
		if (!Engine.Click (arg)) {
			Console.WriteLine ("no button or object " + arg);
		}
	} else if (words [0] == "drag") {
		Engine.Drag (float.Parse (arg, CultureInfo.InvariantCulture));
	} else if (words [0] == "screen") {
		Console.WriteLine ("scene " + Application.loadedLevel);
		foreach (string drawn in GUI.Drawn) {
			Console.WriteLine (drawn);
		}
	} else if (words [0] == "list") {
		foreach (GameObject go in Engine.Live ()) {
			if (arg == "" || go.tag == arg) {
				Console.WriteLine (string.Format (CultureInfo.InvariantCulture, "{0} {1} {2:0.00} {3:0.00}", go.name, go.tag, go.transform.position.x, go.transform.position.y));
			}
		}
	} else if (words [0] == "quit") {
		quit = true;
	}
}
