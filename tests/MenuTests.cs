/*
 * Clicks buttons by object name through Host and reads the printed menu on view, plus Vars and
 * PlayerPrefs. Most tests start from Game.New with an empty or hand-written prefs file.
 * Game.Restart then reruns the start on the same file to prove a value was saved. A click only
 * works on an active button with its collider on and inside the view, so a button on a menu that
 * slid away is refused.
 */
using UnityEngine;
using Xunit;

// The menus through the start's Menu level: buttons clicked by name, the screen read back.
public class MenuTests {

	[Fact]
	public void Settings_are_loaded_at_start() {
		// Each prefs line is a key, a tab and a value. Keys left out, like music and the goal
		// count, read here as music on and 3 goals, and 180 seconds shows as 3 minutes.
		Game.New("sound\t0\nmatchLength\t180\n");
		string screen = Game.Do("ButtonOptions");
		Assert.Contains("ButtonSounds: [unchecked]", screen);
		Assert.Contains("ButtonTimeMode: [checked]", screen);
		Assert.Contains("TextGoals: 3 goals to win", screen);
		Assert.Contains("TextMinutes: 3 minutes", screen);
		Assert.True(Vars.music);
	}

	[Fact]
	public void Menus_slide_and_the_back_key_quits() {
		Assert.StartsWith("MenuMain\n", Game.New());
		string screen = Game.Do("ButtonPlay");
		Assert.StartsWith("MenuSelectGameMode\n", screen);
		// The main menu slides to x 7, outside the view's half width of 4, so its buttons can no
		// longer be clicked.
		Assert.Equal(7, GameObject.Find("MenuMain").transform.position.x);
		Assert.StartsWith("ButtonOptions can't be clicked here", Game.Do("ButtonOptions"));
		// The back key here ends with Engine.quit set, and Show then prints only that.
		Assert.Equal("the game has quit", Game.Do("back"));
	}

	[Fact]
	public void Options_are_kept_within_their_ranges_and_saved() {
		Game.New();
		// ScoreMode switches time mode off and Sounds turns sound off. Ten increments from 3 stop
		// at 10.
		Game.Do("ButtonOptions", "ButtonScoreMode", "ButtonSounds");
		string screen = Game.Repeat("ButtonIncGoals", 10);
		Assert.Contains("ButtonScoreMode: [checked]", screen);
		Assert.Contains("ButtonTimeMode: [unchecked]", screen);
		Assert.Contains("ButtonSounds: [unchecked]", screen);
		Assert.Contains("TextGoals: 10 goals to win", screen);
		// Twelve increments stop at 10 minutes, and twelve decrements at 1.
		Assert.Contains("TextMinutes: 10 minutes", Game.Repeat("ButtonIncMins", 12));
		Assert.Contains("TextMinutes: 1 minutes", Game.Repeat("ButtonDecMins", 12));
		// Time mode and sound are switched back on before the goals are taken down to their floor
		// of 1.
		Game.Do("ButtonTimeMode", "ButtonSounds");
		Assert.Contains("TextGoals: 1 goals to win", Game.Repeat("ButtonDecGoals", 12));

		// All four values survive the restart, so each change was written to the prefs file.
		Game.Restart();
		screen = Game.Do("ButtonOptions");
		Assert.Contains("ButtonTimeMode: [checked]", screen);
		Assert.Contains("ButtonSounds: [checked]", screen);
		Assert.Contains("TextGoals: 1 goals to win", screen);
		Assert.Contains("TextMinutes: 1 minutes", screen);
	}

	[Fact]
	public void Quick_match_set_up_for_one_and_two_players() {
		Game.New();
		string screen = Game.Do("ButtonPlay", "Button1Plr");
		// The away side is read back from Vars instead of being fixed by the test.
		string away = Vars.teamNames[1];
		Assert.Contains("TextAwayTeam: " + away + "\n  FlagAway: [" + away + "]", screen);
		Assert.Contains("StarsAway: [stars" + Game.Career().nationData[Vars.teamIDs[1]].skill + "]", screen);
		Assert.Contains("TextPlayerAway: CPU", screen);
		// 32 presses reach Austria at one end of the home list; on the away list they reach United
		// States, rated 5 stars.
		Assert.Contains("TextHomeTeam: Austria\n  FlagHome: [Austria]", Game.Repeat("ButtonDecHome", 32));
		screen = Game.Repeat("ButtonIncAway", 32);
		Assert.Contains("TextAwayTeam: United States", screen);
		Assert.Contains("StarsAway: [stars5]", screen);

		// With two players the away side is a person, so no skill stars are shown.
		screen = Game.Do("ButtonBackSelectTeams", "Button2Plr");
		Assert.Contains("TextPlayerAway: Player 2", screen);
		Assert.DoesNotContain("StarsAway", screen);
	}

	[Fact]
	public void New_career_browses_the_nations_and_shows_the_own_table() {
		Game.New();
		// One decrement lands on Austria in division 3. Two increments from there give Belgium in
		// division 4.
		string screen = Game.Do("ButtonPlay", "ButtonCareer", "ButtonNewCareer", "ButtonDecCareer");
		Assert.Contains("TextDivision: Division 3\n  TextCareerTeam: Austria\n  FlagCareer: [Austria]", screen);
		screen = Game.Do("ButtonIncCareer", "ButtonIncCareer");
		Assert.Contains("TextDivision: Division 4\n  TextCareerTeam: Belgium\n  FlagCareer: [Belgium]", screen);
		screen = Game.Do("ButtonSelectCareerTeam");
		// Choosing the team opens its own division with its row in yellow and marks a saved game.
		Assert.Contains("TextTableDivision: Division 4", screen);
		Assert.Contains("TableNode1: Belgium 0 0 0 0 0 0 0 in yellow", screen);
		Assert.Contains("TableNode2: Croatia 0 0 0 0 0 0 0\n", screen);
		Assert.Equal(1, PlayerPrefs.GetInt("SavedGame"));
	}

	[Fact]
	public void Continue_career_needs_a_saved_one() {
		Game.New();
		string screen = Game.Do("ButtonPlay", "ButtonCareer");
		Assert.DoesNotContain("ButtonContinueCareer", screen);
		// With no saved game the continue button is not on view, so the click is refused.
		Assert.StartsWith("ButtonContinueCareer can't be clicked here", Game.Do("ButtonContinueCareer"));
		Game.Do("ButtonNewCareer", "ButtonSelectCareerTeam");
		// These values go straight into the prefs so the reload can be checked against them. The 9
		// comes back as Ukraine's points at the top of the table, and round 3 comes back as
		// Vars.fixtureRound.
		PlayerPrefs.SetInt("Vars.fixtureRound", 3);
		PlayerPrefs.SetInt("div3p7", 9);

		Game.Restart();
		Assert.Contains("ButtonContinueCareer: Continue (click)", Game.Do("ButtonPlay", "ButtonCareer"));
		screen = Game.Do("ButtonContinueCareer");
		Assert.Contains("TableNode1: Ukraine 0 0 0 0 0 0 9", screen);
		Assert.Contains("Austria 0 0 0 0 0 0 0 in yellow", screen);
		Assert.Equal(3, Vars.fixtureRound);
	}

	[Fact]
	public void League_table_browses_divisions_one_to_four() {
		Game.New();
		Game.Do("ButtonPlay", "ButtonCareer", "ButtonNewCareer", "ButtonSelectCareerTeam");
		Assert.Contains("TextTableDivision: Division 2\n  Separators: [table2]", Game.Do("ButtonDecDivision"));
		// From Division 2, two more decrements still end at Division 1, the lower bound.
		Assert.Contains("TextTableDivision: Division 1\n  Separators: [table1]", Game.Repeat("ButtonDecDivision", 2));
		// Three of these four increments reach Division 4, and the fourth leaves it there.
		string screen = Game.Repeat("ButtonIncDivision", 4);
		Assert.Contains("TextTableDivision: Division 4\n  Separators: [table3]", screen);
		Assert.Contains("TableNode1: Belgium", screen);
		// Austria plays in division 3, so division 4 has no yellow row.
		Assert.DoesNotContain("in yellow", screen);
	}

	[Fact]
	public void Fixtures_show_the_round_with_the_own_one_in_yellow() {
		Game.New();
		Game.Do("ButtonPlay", "ButtonCareer", "ButtonNewCareer", "ButtonSelectCareerTeam");
		string screen = Game.Do("ButtonCareerPlay");
		Assert.StartsWith("MenuFixtures\n", screen);
		// Austria's fixture is yellow and the round is not yet played, so only Play is offered.
		Assert.Contains("Fixture1: South Korea Austria in yellow", screen);
		Assert.Contains("Fixture4: Ukraine Great Britain\n", screen);
		Assert.Contains("ButtonFixturePlay: (click)", screen);
		Assert.DoesNotContain("ButtonFixtureContinue", screen);
		Assert.StartsWith("MenuTable\n", Game.Do("ButtonBackFixtures"));
	}

	[Fact]
	public void Ads_banner_is_made_at_start_and_shown() {
		// The main menu shows its banner and has an interstitial already requested.
		Assert.EndsWith("ads: banner shown, interstitial ready", Game.New());
	}

	[Fact]
	public void Angle_and_distance() {
		// angle is in degrees from 0 to 360, so straight down gives 270 and not -90. The distance
		// from (1, 1) to (4, 5) is the 3-4-5 triangle.
		Assert.Equal(90, Vars.angle(0, 0, 0, 2), 3);
		Assert.Equal(270, Vars.angle(1, 1, 1, 0), 3);
		Assert.Equal(5, Vars.distance(1, 1, 4, 5), 3);
	}
}
