using UnityEngine;

public class Vars : MonoBehaviour {

	public static bool sound;
	public static bool music;
	public static bool timedGame;
	
	public static int matchLength;
	public static int numberOfPlayers;
	public static int goalsRequiredToWin;
	public static bool allowRematch;
	public static int fixtureRound;
	public static int AISkill;
	public static int showMenuOnStart;
	public static int ownCareerTID;
	public static int currentTable;

	public static bool alreadyInitialised = false;

	public static bool mobile = false;	// gdy urzadzenie mobilne

	public static string[] teamNames = new string[2];		// nazwy druzyn
	public static int[] score = new int[2];					// wynik obu z druzyn
	public static int[] teamIDs = new int[2];				// ID druzyn
	
	void Awake() {
		loadSettings();
	}
	
	// Returns the absolute angle (in degrees) of a point (px, py) on a circle of radius r and center (cx, cy).
	public static float angle(float cx, float cy, float px, float py)
	{
		float theta = Mathf.Rad2Deg * Mathf.Atan2(py - cy, px - cx);
		if (theta < 0)
			theta += 360;
		return theta;
	}
	
	public static float distance(float x1, float y1, float x2, float y2) {
		
		return Vector3.Distance(new Vector3(x1,0,y1), new Vector3(x2,0,y2));
		
	}

	void loadSettings() {
		int val;
		val = PlayerPrefs.GetInt("music", 1);		// pobierz ustawienie
		if(val == 1) music = true; else music = false;
		
		val = PlayerPrefs.GetInt("sound", 1);		// pobierz ustawienie
		if(val == 1) sound = true; else sound = false;

		val = PlayerPrefs.GetInt("timedGame", 1);		// pobierz ustawienie
		if(val == 1) timedGame = true; else timedGame = false;

		goalsRequiredToWin = PlayerPrefs.GetInt("goalsRequiredToWin", 3);
		matchLength = PlayerPrefs.GetInt("matchLength", 60);
	}

}
