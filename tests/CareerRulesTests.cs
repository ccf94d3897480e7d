/*
 * Calls CareerManager's rules directly instead of clicking through menus. Each test builds a fresh
 * Austria career, rewrites a few table slots through Set, calls one rule and checks the tables,
 * fixtures or PlayerPrefs it leaves. Ids reads a division's eight team ids in slot order.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The career's rules, called on the CareerManager that the Menu level makes.
public class CareerRulesTests {

	/// <summary>
	/// ownCareerTID must be 0 before InitNewCareer, and Game.New empties the prefs file first, so
	/// nothing saved by an earlier test reaches this career.
	/// </summary>
	static CareerManager NewCareer() {	// Austria's career, division 1 to 4 filled from the nations
		Game.New();
		Vars.ownCareerTID = 0;
		CareerManager cm = Game.Career();
		cm.InitNewCareer();
		return cm;
	}

	static void Set(CareerManager cm, int d, int i, int p, int gf, int ga) {
		cm.div[d, i].p = p;
		cm.div[d, i].gf = gf;
		cm.div[d, i].ga = ga;
	}

	static int[] Ids(CareerManager cm, int d) {
		return Enumerable.Range(0, 8).Select(i => cm.div[d, i].id).ToArray();
	}

	[Fact]
	public void Table_is_sorted_by_points_goal_difference_goals_for_then_name() {
		CareerManager cm = NewCareer();	// Canada, Czech Republic, Finland, Russia, Slovakia, Sweden, Switzerland, United States
		// Slot 7 leads on 6 points. Slots 5 and 3 tie on 3 and split by goal difference, +2
		// against +1. Slots 4 and 2 tie on 1 point with 0 difference and split by goals for, 3
		// against 1. The three all-zero teams fall back to name order.
		Set(cm, 0, 7, 6, 0, 0);
		Set(cm, 0, 5, 3, 3, 1);
		Set(cm, 0, 3, 3, 1, 0);
		Set(cm, 0, 4, 1, 3, 3);
		Set(cm, 0, 2, 1, 1, 1);
		cm.SortDivision(0);
		Assert.Equal(new[] { "United States", "Sweden", "Russia", "Slovakia", "Finland", "Canada", "Czech Republic", "Switzerland" },
			cm._div.Select(t => t.name));
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void Results_drawn_by_time_or_by_goals_keep_the_tables_whole(bool timed) {
		CareerManager cm = NewCareer();
		Vars.timedGame = timed;
		Vars.matchLength = 120;
		Vars.goalsRequiredToWin = 4;
		Vars.score = new[] { 2, 1 };
		cm.CalculateAllResults();
		for(int d = 0; d < 4; d++) {
			CareerManager.CareerData[] t = Enumerable.Range(0, 8).Select(i => cm.div[d, i]).ToArray();
			// In every division each team has one match played, its points are three per win plus
			// draws, and wins and goals balance across the table.
			Assert.All(t, team => Assert.Equal(1, team.a));
			Assert.All(t, team => Assert.Equal(team.w * 3 + team.d, team.p));
			Assert.Equal(t.Sum(x => x.w), t.Sum(x => x.l));
			Assert.Equal(t.Sum(x => x.gf), t.Sum(x => x.ga));
			CareerManager.Fixtures f = cm.fixtures[d, 0];
			Assert.True(f.isPlayed);
			int[] s = { f.score1, f.score2, f.score3, f.score4, f.score5, f.score6, f.score7, f.score8 };
			// Timed results must total at most 10 goals. Goals results must give the winner
			// exactly goalsRequiredToWin, here 4.
			for(int k = d == 2 ? 2 : 0; k < 8; k += 2) {	// Austria's own fixture aside
				if(timed) Assert.True(s[k] + s[k + 1] <= 10);
				else Assert.Equal(4, System.Math.Max(s[k], s[k + 1]));
			}
		}
		Assert.Equal(new[] { 1, 2 }, new[] { cm.fixtures[2, 0].score1, cm.fixtures[2, 0].score2 });	// Austria away: the match's 2 : 1
	}

	[Fact]
	public void New_season_moves_two_down_and_two_up() {
		CareerManager cm = NewCareer();
		// Points from 7 down to 0 leave the slots already in table order, so the Skip and Take
		// below pick the top and bottom pairs.
		for(int d = 0; d < 4; d++)
			for(int i = 0; i < 8; i++) Set(cm, d, i, 7 - i, 0, 0);
		int[][] before = Enumerable.Range(0, 4).Select(d => Ids(cm, d)).ToArray();
		Vars.fixtureRound = 7;
		cm.newSeason();
		for(int d = 0; d < 4; d++) {
			int[] now = Ids(cm, d);
			// Division 0 only loses its bottom two and division 3 only loses its top two, so both
			// keep six teams. Middle divisions keep slots 2 to 5.
			int[] stay = before[d].Skip(d == 0 ? 0 : 2).Take(d == 0 || d == 3 ? 6 : 4).ToArray();
			Assert.Subset(now.ToHashSet(), stay.ToHashSet());
			if(d > 0) Assert.Subset(now.ToHashSet(), before[d - 1].Skip(6).ToHashSet());
			if(d < 3) Assert.Subset(now.ToHashSet(), before[d + 1].Take(2).ToHashSet());
			Assert.All(Enumerable.Range(0, 8), i => Assert.Equal(0, cm.div[d, i].p));
		}
		// Starting the season after round 7 writes the saved round back to 0.
		Assert.Equal(0, PlayerPrefs.GetInt("Vars.fixtureRound"));
	}

	[Fact]
	public void Saved_career_is_read_back() {
		CareerManager cm = NewCareer();
		Set(cm, 1, 2, 7, 5, 3);
		cm.div[1, 2].w = 2;
		Vars.ownCareerTID = 9;
		Vars.fixtureRound = 4;
		cm.SaveCareer();

		// Restart destroys every object and rereads the same prefs file, so only what SaveCareer
		// wrote can come back.
		Game.Restart();
		cm = Game.Career();
		cm.loadCareer();
		Assert.Equal(new CareerManager.CareerData(9, 0, 2, 0, 0, 5, 3, 7, "France"), cm.div[1, 2]);
		Assert.Equal(new[] { 2, 4, 7, 17, 18, 19, 22, 27 }, Ids(cm, 3));
		Assert.Equal(9, Vars.ownCareerTID);
		Assert.Equal(4, Vars.fixtureRound);
	}
}
