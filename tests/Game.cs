using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the start does, fresh for each test: its own PlayerPrefs file, no objects left.
static class Game {

	/// <summary>
	/// The prefs text is lines of key, tab, value. The file is overwritten, so each test starts
	/// from the prefs it names.
	/// </summary>
	public static string New(string prefs = "") {
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "table-game-prefs.txt");
		File.WriteAllText(PlayerPrefs.path, prefs);
		return Restart();
	}

	public static string Restart() {	// the start run again, the saved prefs kept
		// The loop runs over a copy, so destroying objects does not change the list being walked.
		foreach(GameObject go in Engine.objects.ToArray()) Object.Destroy(go);
		Engine.quit = false;
		PlayerPrefs.path = PlayerPrefs.path;	// its file read again
		Vars.alreadyInitialised = false;
		Vars.showMenuOnStart = 0;
		AdMobAndroid.banner = AdMobAndroid.interstitial = "none";
		return Host.Begin();
	}

	public static string Do(params string[] commands) {	// the screen after the last one
		string screen = null;
		foreach(string c in commands) screen = Host.Do(c);
		return screen;
	}

	public static string Repeat(string command, int times) {
		string screen = null;
		for(int i = 0; i < times; i++) screen = Host.Do(command);
		return screen;
	}

	public static CareerManager Career() {
		return GameObject.Find("CareerManager").GetComponent<CareerManager>();
	}
}
