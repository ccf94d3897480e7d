/*
 * Register puts two level builders into Engine.levels under "Menu" and "Match", and Engine.Load
 * runs one of them after removing the root objects that were not kept. Each builder only creates
 * objects and adds components, so every script gets Awake during the build. Start runs later, in
 * the next Engine.Frame, so lookups by name or tag made in Start find the whole level. Item picks
 * an object's components from its name alone, and Match places six players and a ball for
 * MatchManager to find.
 */
using UnityEngine;

// The host's part: builds the levels "Menu" and "Match" with the objects that the scripts look up
// (no Unity scenes here). Names, components, parents and tags only; art comes from Resources.
public static class Levels {

	// each menu, then the objects it holds
	public static readonly string[][] menus = {
		new[] { "MenuMain", "ButtonPlay", "ButtonOptions" },
		new[] { "MenuSelectGameMode", "Button1Plr", "Button2Plr", "ButtonCareer", "ButtonBackSelectGameMode" },
		new[] { "MenuOptions", "ButtonScoreMode", "ButtonTimeMode", "ButtonSounds", "ButtonDecGoals", "ButtonIncGoals", "TextGoals",
			"ButtonDecMins", "ButtonIncMins", "TextMinutes", "ButtonBackOptions" },
		new[] { "MenuSelectTeams", "TextHomeTeam", "FlagHome", "ButtonDecHome", "ButtonIncHome", "TextAwayTeam", "FlagAway", "StarsAway",
			"TextPlayerAway", "ButtonDecAway", "ButtonIncAway", "ButtonStartMatch", "ButtonBackSelectTeams" },
		new[] { "MenuCareer", "ButtonNewCareer", "ButtonContinueCareer", "ButtonBackCareer" },
		new[] { "MenuSelectCareerTeam", "TextDivision", "TextCareerTeam", "FlagCareer", "TextLocked", "ButtonDecCareer", "ButtonIncCareer",
			"ButtonSelectCareerTeam", "ButtonBackSelectCareerTeam" },
		new[] { "MenuTable", "TextTableDivision", "Separators", "TableNode1", "TableNode2", "TableNode3", "TableNode4", "TableNode5",
			"TableNode6", "TableNode7", "TableNode8", "ButtonDecDivision", "ButtonIncDivision", "ButtonCareerPlay", "ButtonCareerNewSeason", "ButtonBackTable" },
		new[] { "MenuFixtures", "Fixture1", "Fixture2", "Fixture3", "Fixture4", "ButtonBackFixtures", "ButtonFixturePlay", "ButtonFixtureContinue" }
	};
	/// <summary>
	/// These are the eight TextMesh children that each TableNode row gets, in this order.
	/// </summary>
	static readonly string[] tableNode = { "TopNodeTeam", "TopNodeA", "TopNodeW", "TopNodeD", "TopNodeL", "TopNodeGF", "TopNodeGA", "TopNodeP" };
	/// <summary>
	/// These are the six TextMesh children that each Fixture entry gets.
	/// </summary>
	static readonly string[] fixture = { "FixtureHomeTeam", "FixtureHomeRes", "FixtureVS", "FixtureVSRes", "FixtureAwayRes", "FixtureAwayTeam" };

	/// <summary>
	/// This must run before Engine.Load, which indexes the dictionary directly, so an unregistered
	/// name throws KeyNotFoundException.
	/// </summary>
	public static void Register() {
		Engine.levels["Menu"] = Menu;
		Engine.levels["Match"] = Match;
	}

	/// <summary>
	/// The parent is set only when one is given, because the stub's parent setter adds the object
	/// to the parent's child list and would fail on null.
	/// </summary>
	static GameObject Make(string name, Transform parent, string tag = "Untagged") {
		GameObject go = new GameObject(name);
		go.tag = tag;
		if(parent != null) go.transform.parent = parent;
		return go;
	}

	static void Menu() {
		Make("Vars", null).AddComponent<Vars>();
		Make("MenuHandler", null).AddComponent<MenuHandler>();
		Make("CareerManager", null).AddComponent<CareerManager>();
		Make("AdsGameObject", null).AddComponent<AdsGameObject>();
		foreach(string[] menu in menus) {
			// The first name in each row becomes a root object and the rest become its children,
			// so turning a menu root off also hides its items through activeInHierarchy.
			Transform m = Make(menu[0], null).transform;
			for(int i = 1; i < menu.Length; i++) Item(menu[i], m);
		}
	}

	static void Item(string name, Transform menu) {		// what an object holds, by its name
		GameObject go = Make(name, menu);
		// The Button test comes first, so "ButtonFixturePlay" and "ButtonFixtureContinue" get
		// button components and not fixture texts.
		if(name.StartsWith("Button")) {
			go.AddComponent<SpriteRenderer>();
			go.AddComponent<BoxCollider2D>();
			go.AddComponent<ButtonHandler>();
			if(name == "ButtonContinueCareer") Make("Text", go.transform).AddComponent<TextMesh>().text = "Continue";
		} else if(name.StartsWith("Flag") || name.StartsWith("Stars") || name == "Separators") {
			go.AddComponent<SpriteRenderer>();
		} else if(name.StartsWith("TableNode") || name.StartsWith("Fixture")) {
			// For example, "TableNode3" gets TopNodeTeam through TopNodeP, and "Fixture2" gets
			// FixtureHomeTeam through FixtureAwayTeam.
			foreach(string part in name.StartsWith("Fixture") ? fixture : tableNode) Make(part, go.transform).AddComponent<TextMesh>();
		} else {
			go.AddComponent<TextMesh>();
		}
	}

	static void Match() {
		// The MainCamera tag is what lets Camera.main find this camera.
		GameObject cam = Make("Main Camera", null, "MainCamera");
		cam.AddComponent<Camera>();
		cam.AddComponent<CameraSizing>();
		cam.transform.localPosition = new Vector3(0, 0, -10);

		GameObject mm = Make("MatchManager", null, "MatchManager");
		mm.AddComponent<MatchManager>();
		mm.AddComponent<AudioSource>();

		// Each row is an x, y pair. Players 0 to 2 stand at (-10,0), (-5,4) and (-5,-4), and
		// players 3 to 5 at (10,0), (5,4) and (5,-4), with only x flipped.
		float[,] places = { { -10, 0 }, { -5, 4 }, { -5, -4 } };	// team 0 on the left, team 1 mirrored
		for(int i = 0; i < 6; i++) {
			GameObject p = Make("Player" + i, null, "Player");
			Player player = p.AddComponent<Player>();
			player.pID = i;
			// Integer division gives team 0 to players 0 to 2 and team 1 to players 3 to 5.
			// MatchManager lets the mouse pick team 0, and its AI moves team 1.
			player.tID = i / 3;
			p.AddComponent<Rigidbody>();
			Make("SelectRenderer", p.transform).AddComponent<SpriteRenderer>();
			p.transform.localPosition = new Vector3(places[i % 3, 0] * (i < 3 ? 1 : -1), places[i % 3, 1], 0);
		}

		// The ball is left untagged and is found by the name "Ball". Its Rigidbody is what Goal
		// resets through ball.rigidbody.
		GameObject ball = Make("Ball", null);
		ball.AddComponent<Ball>();
		ball.AddComponent<Rigidbody>();
	}
}
