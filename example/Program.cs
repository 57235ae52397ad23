// The Unity player's part: starts a level, then runs frames of 1/60 s for the commands read from standard input.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	public static void Main(string[] args) {
		Levels.Register();
		// The first argument names the level, Menu by default; an unknown name leaves the scene
		// empty.
		Player.Load(args.Length > 0 ? args[0] : "Menu");
		string line;
		while (!Application.isQuitting && (line = Console.ReadLine()) != null) {
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			int frames = 1;
			switch (w.Length > 0 ? w[0] : "") {
				// Seconds become frames at 60 a second, at least 1: wait 0.5 runs 30 frames and
				// wait 0 runs 1; every other command runs one frame.
				case "wait": frames = Math.Max(1, (int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) * 60)); break;
				case "touch": Input.BeginTouch(Point(w)); break;
				case "press": Input.SetMouse(Point(w), true); break;
				case "release": Input.SetMouse(Point(w), false); break;
				case "key": Input.PressKey(Enum.Parse<KeyCode>(w[1])); break;
				// send object method [argument] passes the argument as a string, or null; an
				// object not found is ignored.
				case "send": GameObject.Find(w[1])?.SendMessage(w[2], w.Length > 3 ? w[3] : null); break;
				case "show": Show(); break;
				default: Console.Error.WriteLine("Unknown command: " + line); break;
			}
			// A Quit ends a wait early.
			for (int i = 0; i < frames && !Application.isQuitting; i++) Player.Frame();
		}
	}

	static Vector3 Point(string[] w) => new Vector3(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture), 0);

	// The renderer's stand-in: a line for each object in the scene.
	static void Show() {
		foreach (GameObject g in GameObject.FindObjectsOfType(typeof(GameObject))) {
			// 80 pixels to a unit with the camera at the origin: world (0, -5) shows at (240, 0).
			Vector3 p = Camera.main.WorldToScreenPoint(g.transform.position);
			Image image = g.GetComponent<Image>();
			string shown = image ? " image " + (image.enabled ? "enabled" : "disabled") + " alpha " + ((Color32)image.color).a : "";
			Console.WriteLine($"show: {g.name} {g.tag} at ({p.x:0}, {p.y:0}) scale {g.transform.localScale}{shown}");
		}
	}
}
