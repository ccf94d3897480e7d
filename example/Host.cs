using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

// The start: does the host's (Unity's) part for the scripts in src/. It builds the level "Menu", runs
// frames, delivers the commands typed on standard input and prints what the screen shows as text.
public static class Host {

	/// <summary>
	/// Only exactly two arguments set the screen size, and int.Parse throws on one that is not a
	/// whole number. The loop ends when the game quits or standard input ends.
	/// </summary>
	public static void Main(string[] args) {	// [WIDTH HEIGHT] of the screen
		if(args.Length == 2) {
			Screen.width = int.Parse(args[0]);
			Screen.height = int.Parse(args[1]);
		}
		Console.WriteLine(Begin());
		string line;
		while(!Engine.quit && (line = Console.ReadLine()) != null) {
			Console.WriteLine("> " + line);
			Console.WriteLine(Do(line));
		}
	}

	public static string Begin() {
		Levels.Register();
		Engine.Load("Menu");
		return Run(1);
	}

	public static string Do(string line) {		// one command, frames until still, the screen
		string[] w = line.Trim().Split(' ');
		float x = 0, y = 0;
		// Parsing uses the invariant culture, so "1,5" is refused rather than read as 15. A
		// doubled space gives an empty word, which fails here instead of crashing later.
		if((w.Length > 1 && !float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x))
			|| (w.Length > 2 && !float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y)))
			return line.Trim() + ": not a number\n" + Show();
		// Looked up before the switch so that the match-only commands can be refused when there is
		// no Ball.
		GameObject ball = GameObject.Find("Ball");
		switch(w[0]) {
			case "back":
				// The Escape key is given for one frame.
				Input.keyUp = KeyCode.Escape;
				return Run(1);
			case "press":
			case "release":
			case "wait":
			case "ball":
			case "hit":
				if(!ball) return "no match is running\n" + Show();
				break;
			default:	// a button's name
				GameObject button = GameObject.Find(w[0]);
				if(!Clickable(button)) return w[0] + " can't be clicked here\n" + Show();
				button.SendMessage("OnMouseDown");
				return Run(1);
		}
		// 60 frames per second: "wait 1.5" runs 90 frames. Anything under 1/60 runs none, apart
		// from frames for a fresh level or a sliding menu.
		if(w[0] == "wait") return Run((int)(x * 60));
		if(w[0] == "ball") ball.transform.position = new Vector3(x, y, 0);	// the physics carried it there
		if(w[0] == "hit") ball.SendMessage("OnCollisionEnter", new Collision());
		if(w[0] == "press" || w[0] == "release") {
			// The mouse takes screen coordinates, so the world point goes through the main camera.
			Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(x, y, 0));
			Input.mouseDown = w[0] == "press";
			Input.mouseUp = w[0] == "release";
		}
		return Run(1);
	}

	static string Run(int frames) {		// the frames, then on while a level starts or a menu slides
		// The loop goes past the count while a level is fresh or a menu slides, so the screen is
		// read only once things are still. It stops at once on quit.
		for(int i = 0; !Engine.quit && (i < frames || Engine.fresh || Sliding()); i++)
			Engine.Frame();
		return Show();
	}

	static bool Sliding() {
		GameObject menuHandler = GameObject.Find("MenuHandler");
		return menuHandler && menuHandler.GetComponent<MenuHandler>().isAnimating;
	}

	static bool OnScreen(Vector3 p) {	// the menus' view: 8 by 6 units around the centre
		// Strictly inside, so a point at x = 4 is off screen. A menu slid to x = 7 is hidden.
		return Math.Abs(p.x) < 4 && Math.Abs(p.y) < 3;
	}

	static bool Clickable(GameObject button) {	// as Unity delivers a click: active, collider on, on screen
		// This covers a name that matches no object.
		if(!button) return false;
		BoxCollider2D collider = button.GetComponent<BoxCollider2D>();
		return collider && collider.enabled && OnScreen(button.transform.position);
	}

	static string Show() {
		if(Engine.quit) return "the game has quit";
		StringBuilder s = new StringBuilder();
		if(Engine.level == "Match") ShowMatch(s);
		else ShowMenu(s);
		s.Append("ads: banner " + AdMobAndroid.banner + ", interstitial " + AdMobAndroid.interstitial);
		return s.ToString();
	}

	static void ShowMenu(StringBuilder s) {		// the menu shown: texts, sprites, buttons to click
		foreach(string[] menu in Levels.menus) {
			Transform m = GameObject.Find(menu[0]).transform;
			if(!OnScreen(m.position)) continue;
			s.AppendLine(menu[0]);
			foreach(Transform item in m) {
				if(!item.gameObject.activeSelf || !OnScreen(item.position)) continue;
				List<string> parts = new List<string>();
				string colour = "";
				// The text is the item's own, then that of its active direct children. Deeper
				// children are not read.
				List<Transform> texts = new List<Transform> { item };
				foreach(Transform child in item)
					if(child.gameObject.activeSelf) texts.Add(child);
				foreach(Transform t in texts) {
					TextMesh text = t.GetComponent<TextMesh>();
					if(text == null || text.text == "") continue;
					parts.Add(text.text);
					// With several texts, the colour of the last non-empty one is the one shown.
					colour = Colour(text.color);
				}
				SpriteRenderer sprite = item.GetComponent<SpriteRenderer>();
				if(sprite && sprite.enabled && sprite.sprite) parts.Add("[" + sprite.sprite.name + "]");
				if(Clickable(item.gameObject)) parts.Add("(click)");
				// Items with no text, sprite or click are left out.
				if(parts.Count > 0) s.AppendLine("  " + item.gameObject.name + ": " + string.Join(" ", parts) + colour);
			}
		}
	}

	static string Colour(Color c) {		// said where not white
		// Exact compares. Yellow is (1, 1, 0).
		if(c.r == 1 && c.g == 1 && c.b == 1) return "";
		if(c.r == 1 && c.g == 1 && c.b == 0) return " in yellow";
		return string.Format(CultureInfo.InvariantCulture, " in colour ({0}, {1}, {2})", c.r, c.g, c.b);
	}

	static void ShowMatch(StringBuilder s) {	// camera, players, ball, score, sounds played
		s.AppendLine("Match, camera size " + Camera.main.orthographicSize.ToString(CultureInfo.InvariantCulture));
		foreach(GameObject go in GameObject.FindGameObjectsWithTag("Player")) {
			Player p = go.GetComponent<Player>();
			s.AppendLine("  " + go.name + " team " + p.tID + " at " + go.transform.position + " velocity " + go.GetComponent<Rigidbody>().velocity + (p.isSelected ? " selected" : ""));
		}
		GameObject ball = GameObject.Find("Ball");
		s.AppendLine("  Ball at " + ball.transform.position + " velocity " + ball.GetComponent<Rigidbody>().velocity);
		s.AppendLine("  score " + Vars.teamNames[0] + " " + Vars.score[0] + " : " + Vars.score[1] + " " + Vars.teamNames[1]);
		AudioSource audio = GameObject.Find("MatchManager").GetComponent<AudioSource>();
		if(audio.played.Count > 0) s.AppendLine("  sounds: " + string.Join(", ", audio.played.ConvertAll(c => c.name)));
		// Cleared each time, so every screen lists only the sounds since the last one.
		audio.played.Clear();
	}
}
