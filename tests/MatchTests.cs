/*
 * Plays matches through Host commands. QuickMatch clicks from the main menu into a match. Then
 * press, release, ball, hit and wait move the mouse, the ball or the clock, and each assertion
 * reads the printed screen. Some tests write Vars or a component field between commands, which the
 * next frame picks up. The career tests chain the fixtures menu, the match and the return to the
 * menu to check the saved round and the tables.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The match and the career round through the start's levels: Menu, then Match, then Menu again.
public class MatchTests {

	static string QuickMatch(string buttonPlayers = "Button1Plr") {
		Game.New();
		// A non-zero score is planted so that the 0 : 0 on the first match screen proves the match
		// reset it.
		Vars.score = new[] { 4, 4 };
		return Game.Do("ButtonPlay", buttonPlayers, "ButtonStartMatch");
	}

	static Vector3 Velocity(string name) {
		// Reads the velocity left by the last command's frames. Find returns null for a missing or
		// inactive object, so this then throws.
		return GameObject.Find(name).GetComponent<Rigidbody>().velocity;
	}

	[Fact]
	public void Starting_a_quick_match_loads_the_match_level() {
		string screen = QuickMatch();
		// 960 by 640, the size the camera test restores, gives 10.5. In the match the banner is
		// hidden.
		Assert.StartsWith("Match, camera size 10.5\n", screen);
		Assert.Contains("score " + Vars.teamNames[0] + " 0 : 0 " + Vars.teamNames[1], screen);
		Assert.EndsWith("ads: banner hidden, interstitial ready", screen);
		Assert.Equal(Game.Career().nationData[Vars.teamIDs[1]].skill, Vars.AISkill);
	}

	[Fact]
	public void A_press_selects_the_nearest_own_player_and_the_release_sends_it() {
		QuickMatch();
		// The press lies 0.5 from Player0, within MatchManager's reach of 1.5. The release at (-7,
		// 2) is (3, 2) from the player, and the velocity (4.5, 3.0) is that offset times 1.5.
		Assert.Contains("Player0 team 0 at (-10.0, 0.0, 0.0) velocity (0.0, 0.0, 0.0) selected", Game.Do("press -10 0.5"));
		Assert.Contains("Player0 team 0 at (-10.0, 0.0, 0.0) velocity (4.5, 3.0, 0.0)\n", Game.Do("release -7 2"));
		Assert.DoesNotContain("selected", Game.Do("press 10 0"));	// the CPU's player
		Assert.DoesNotContain("selected", Game.Do("press 0 0"));	// none within reach

		// With two players SelectPlayer also accepts team 1.
		QuickMatch("Button2Plr");
		Assert.Contains("Player3 team 1 at (10.0, 0.0, 0.0) velocity (0.0, 0.0, 0.0) selected", Game.Do("press 10 0"));
	}

	[Fact]
	public void The_CPU_goes_for_the_ball_faster_with_more_skill() {
		QuickMatch();
		// GetAIMaxSpeed gives 4 + 2 * skill: 6 here, 14 at skill 5.
		Vars.AISkill = 1;
		Game.Do("ball 0 0");
		float fast = Velocity("Player4").magnitude;
		Assert.Equal(fast / 2, Velocity("Player5").magnitude, 3);	// the nearest fast, the others slower
		// Player4 runs left, toward the ball at the origin.
		Assert.True(Velocity("Player4").x < 0);
		Vars.AISkill = 5;
		Game.Do("ball 0 0");
		Assert.True(Velocity("Player4").magnitude > fast);
	}

	[Fact]
	public void Players_and_ball_stop_when_the_clock_stops() {
		QuickMatch();
		Game.Do("press -10 0", "release -5 0");
		// With timerEnabled off MatchManager.Update returns at once. The seven zero velocities
		// counted must include the player sent by the release and the ball set going at (1, 1).
		GameObject.Find("MatchManager").GetComponent<MatchManager>().timerEnabled = false;
		GameObject.Find("Ball").GetComponent<Rigidbody>().velocity = new Vector3(1, 1, 0);
		Assert.Equal(7, Regex.Matches(Game.Do("ball 0 0"), @"velocity \(0\.0, 0\.0, 0\.0\)").Count);
	}

	[Fact]
	public void The_kick_sounds_only_with_sound_on() {
		QuickMatch();
		Vars.sound = true;
		// ShowMatch empties the played list after printing it, so the second hit's screen cannot
		// show the first kick.
		Assert.Contains("sounds: kick", Game.Do("hit"));
		Vars.sound = false;
		Assert.DoesNotContain("sounds", Game.Do("hit"));
	}

	[Fact]
	public void A_goal_counts_for_the_team_that_scores_it() {
		QuickMatch();
		string screen = Game.Do("ball 15 0");
		Assert.Contains(" 1 : 0 ", screen);
		Assert.Contains("Ball at (0.0, 0.0, 0.0)", screen);
		Assert.Contains(" 1 : 1 ", Game.Do("ball -15 2"));
	}

	[Fact]
	public void A_timed_match_ends_after_its_minutes() {
		QuickMatch();
		Assert.StartsWith("wait 1,5: not a number\nMatch", Game.Do("wait 1,5"));	// not 15 seconds
		// The double space splits into an empty word, which fails to parse like the comma above.
		Assert.StartsWith("press -10  0: not a number", Game.Do("press -10  0"));	// no crash
		// wait N runs N * 60 frames. The match is still on after 59 seconds and over two seconds
		// later, back at the main menu with the interstitial shown.
		Assert.StartsWith("Match", Game.Do("wait 59"));
		string screen = Game.Do("wait 2");
		Assert.StartsWith("MenuMain\n", screen);
		Assert.EndsWith("ads: banner shown, interstitial shown", screen);
	}

	[Fact]
	public void A_goals_match_ends_at_the_goals_to_win() {
		Game.New("timedGame\t0\ngoalsRequiredToWin\t2\n");
		Game.Do("ButtonPlay", "Button1Plr", "ButtonStartMatch");
		// With timedGame 0 the clock never ends the match. The two goals make 1 : 1, short of the
		// 2 required.
		Assert.StartsWith("Match", Game.Do("wait 120", "ball -15 0", "ball 15 0"));
		Assert.StartsWith("MenuMain\n", Game.Do("ball 15 0"));
		// Vars.score is left as it was on the way back to the menu, so the final 2 : 1 stays
		// readable.
		Assert.Equal(new[] { 2, 1 }, Vars.score);
	}

	[Fact]
	public void A_career_round_is_played_and_continued() {
		Game.New();
		Game.Do("ButtonPlay", "ButtonCareer", "ButtonNewCareer", "ButtonSelectCareerTeam", "ButtonCareerPlay");
		Assert.Contains("score Austria 0 : 0 South Korea", Game.Do("ButtonFixturePlay"));	// own team at home
		// Two goals then 61 seconds end the timed match. The fixture lists Austria second, with
		// its 2.
		string screen = Game.Do("ball 15 0", "ball 15 0", "wait 61");
		Assert.StartsWith("MenuFixtures\n  Fixture1: South Korea 0 - 2 Austria in yellow\n", screen);
		Assert.Matches(@"Fixture4: Ukraine \d+ - \d+ Great Britain\n", screen);
		// Austria's row: one played, one won, 2 scored, 0 conceded, 3 points. The round is saved
		// as 1.
		Assert.Contains("Austria 1 1 0 0 2 0 3 in yellow", Game.Do("ButtonFixtureContinue"));
		Assert.Equal(1, PlayerPrefs.GetInt("Vars.fixtureRound"));
		Assert.Contains("Fixture2: Japan Austria in yellow", Game.Do("ButtonCareerPlay"));
	}

	[Fact]
	public void After_round_seven_a_new_season_begins() {
		// One goal wins, so each round's single ball 15 0 ends the match at once.
		Game.New("timedGame\t0\ngoalsRequiredToWin\t1\n");
		string screen = Game.Do("ButtonPlay", "ButtonCareer", "ButtonNewCareer", "ButtonSelectCareerTeam");
		for(int round = 0; round < 7; round++)
			screen = Game.Do("ButtonCareerPlay", "ButtonFixturePlay", "ball 15 0", "ButtonFixtureContinue");
		Assert.Contains("Austria 7 7 0 0 7 0 21 in yellow", screen);
		Assert.Contains("ButtonCareerNewSeason: (click)", screen);
		Assert.DoesNotContain("ButtonCareerPlay", screen);
		screen = Game.Do("ButtonCareerNewSeason");
		// Seven wins out of seven lift Austria from Division 3.
		Assert.Contains("TextTableDivision: Division 2", screen);	// promoted
		Assert.Contains("Austria 0 0 0 0 0 0 0 in yellow", screen);
		Assert.Contains("ButtonCareerPlay: (click)", screen);
		Assert.Equal(0, PlayerPrefs.GetInt("Vars.fixtureRound"));
	}

	[Theory]
	[InlineData(1024, 768, "11")]
	[InlineData(1920, 1080, "10.5")]
	public void Camera_is_sized_for_the_screen(int width, int height, string size) {
		// Screen sizes are static, so finally puts back 960 by 640 for the tests that follow. 1024
		// by 768 is narrower than 960 by 640 and gets the larger size, 11.
		Screen.width = width;
		Screen.height = height;
		try {
			Assert.StartsWith("Match, camera size " + size + "\n", QuickMatch());
		} finally {
			Screen.width = 960;
			Screen.height = 640;
		}
	}
}
