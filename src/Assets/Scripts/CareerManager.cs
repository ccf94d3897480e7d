using UnityEngine;

/// <summary>Manages the career section of the game - teams / fixtures / results etc.</summary>
public class CareerManager : MonoBehaviour {

	public struct NationData {
		
		// name of a team
		public string name;
		
		// skill level
		public int skill;
		
		// league division
		public int division;
		
		/// <summary>Holds the fixed data for a nation.</summary>
		public NationData(string name, int skill, int division) {
			this.name = name;
			this.skill = skill;
			this.division = division;
		}
		
	} // end of NationData struct
	
	public struct CareerData {
		
		// id of a team in the nationdata array
		public int id;
		
		// games played
		public int a;
		
		// games won
		public int w;
		
		// games drawn
		public int d;
		
		// games lost
		public int l;
		
		// goals for
		public int gf;
		
		// goals against
		public int ga;
		
		// points
		public int p;
		
		// name of a team
		public string name;
		
		/// <summary>Holds all relevant data for a team at a single point in time.</summary>
		public CareerData(int id, string name) {
			this.id = id;
			this.a = 0;
			this.w = 0;
			this.d = 0;
			this.l = 0;
			this.gf = 0;
			this.ga = 0;
			this.p = 0;
			this.name = name;
		}
		
		/// <summary>Holds all relevant data for a team at a single point in time.</summary>
		public CareerData(int id, int a, int w, int d, int l, int gf, int ga, int p, string name) {
			this.id = id;
			this.a = a;
			this.w = w;
			this.d = d;
			this.l = l;
			this.gf = gf;
			this.ga = ga;
			this.p = p;
			this.name = name;
		}
		
	} // end of CareerData struct
	
	/// <summary>Holds all the data for fixtures.
	/// Each ID represents a team, and so there are two sets:
	/// home team IDs, and away team IDs.</summary>
	public struct Fixtures {
		
		// home and away team ID's
		public int t1;
		public int t2;
		public int t3;
		public int t4;
		public int t5;
		public int t6;
		public int t7;
		public int t8;
		
		// denotes whether the fixture has been played yet or not
		public bool isPlayed;
		
		// score(s) for close fixture [1]
		public int score1;
		
		// home score for close fixture [2]
		public int score2;
		
		// score(s) for far fixture [1]
		public int score3;
		
		// home score for far fixture [2]
		public int score4;
		
		// score(s) for mid fixture [1]
		public int score5;
		
		// home score for mid fixture [2]
		public int score6;
		
		// score(s) for own fixture [1]
		public int score7;
		
		// home score for own fixture [2]
		public int score8;
		
		/// <summary>
		/// t1..t8 are slot indexes 0-7 into a row of div, not nation ids. Pairs (t1,t2), (t3,t4),
		/// (t5,t6) and (t7,t8) are home and away, and score1/score2 through score7/score8 hold
		/// those pairs' scores in the same order.
		/// </summary>
		public Fixtures(int t1, int t2, int t3, int t4, int t5, int t6, int t7, int t8) {
			this.t1 = t1;
			this.t2 = t2;
			this.t3 = t3;
			this.t4 = t4;
			this.t5 = t5;
			this.t6 = t6;
			this.t7 = t7;
			this.t8 = t8;
			this.isPlayed = false;
			this.score1 = 0;
			this.score2 = 0;
			this.score3 = 0;
			this.score4 = 0;
			this.score5 = 0;
			this.score6 = 0;
			this.score7 = 0;
			this.score8 = 0;
		}
		
	} // end of Fixtures struct
	
	/// <summary>Holds the scores of a single match.</summary>
	public struct Result {
		
		public int score1;
		public int score2;
		
	} // end of Result struct
	
	// nation array for team ID's
	public int NATIONCOUNT;
	public CareerData[] _div = new CareerData[8];
	public int[] sijat = new int[8];
	public CareerData[,] div;
	public Fixtures[,] fixtures;
	public NationData[] nationData;
	private AdsGameObject adsGameObject;
	private static CareerManager instance = null;
	
	void Awake() {
		
		// A second CareerManager arriving with a reloaded scene destroys its own object, so the
		// first one keeps its data across levels.
		if(instance) {
			
			// destroy game object containing this script
			Destroy(gameObject);
			
		} else {
			
			// declare a new instance
			instance = this;
			
			// prevent destruction of script when loading new level
			// need to use global variables to transmit data between levels
			DontDestroyOnLoad(gameObject);
			
		}
		
		div = new CareerData[4,8];
		fixtures = new Fixtures[4,7];
		_div = new CareerData[8];
		sijat = new int[8];
		Vars.teamIDs = new int[2];
		Vars.teamNames = new string[2];
		
		// Must equal the number of entries filled in CreateNationArray; it sizes nationData and
		// bounds the loops in InitNewCareer.
		NATIONCOUNT = 32;
		
		// Vars.alreadyInitialised makes the nation table and fixtures fill only the first time any
		// CareerManager wakes.
		if(!Vars.alreadyInitialised) {
			Vars.alreadyInitialised = true;
			// called when loading from the main menu
			CreateNationArray();
			CreateFixtures();
		}
		
	} // end of Awake method
	
	// Use this for initialization
	void Start() {
		
		// GameObject.Find returns null when no active object is named AdsGameObject, and the
		// GetComponent call would then throw.
		adsGameObject = GameObject.Find("AdsGameObject").GetComponent<AdsGameObject>();
		
	} // end of Start method
	
	// Update is called once per frame
	void Update() {
		
	} // end of Update method
	
	/// <summary>Sets up nation array</summary>
	public void CreateNationArray() {
		
		nationData = new NationData[NATIONCOUNT];
		
		// Each division 1-4 must hold exactly eight nations, because InitNewCareer writes them
		// into columns 0-7 of div. A ninth would throw IndexOutOfRangeException, and a seventh
		// would leave a default slot with a null name. Skill is 4-5 in division 1, 3 in division
		// 2, 2 in division 3 and 1 in division 4.
		nationData[0] = new NationData("Austria", 2, 3);
		nationData[1] = new NationData("Belarus", 3, 2);
		nationData[2] = new NationData("Belgium", 1, 4);
		nationData[3] = new NationData("Canada", 5, 1);
		nationData[4] = new NationData("Croatia", 1, 4);
		nationData[5] = new NationData("Czech Republic", 4, 1);
		nationData[6] = new NationData("Denmark", 3, 2);
		nationData[7] = new NationData("Estonia", 1, 4);
		nationData[8] = new NationData("Finland", 4, 1);
		nationData[9] = new NationData("France", 3, 2);
		nationData[10] = new NationData("Germany", 3, 2);
		nationData[11] = new NationData("Great Britain", 2, 3);
		nationData[12] = new NationData("Hungary", 2, 3);
		nationData[13] = new NationData("Italy", 3, 2);
		nationData[14] = new NationData("Japan", 2, 3);
		nationData[15] = new NationData("Kazakhstan", 3, 2);
		nationData[16] = new NationData("Latvia", 3, 2);
		nationData[17] = new NationData("Lithuania", 1, 4);
		nationData[18] = new NationData("Netherlands", 1, 4);
		nationData[19] = new NationData("New Zealand", 1, 4);
		nationData[20] = new NationData("Norway", 3, 2);
		nationData[21] = new NationData("Poland", 2, 3);
		nationData[22] = new NationData("Romania", 1, 4);
		nationData[23] = new NationData("Russia", 5, 1);
		nationData[24] = new NationData("Slovakia", 4, 1);
		nationData[25] = new NationData("Slovenia", 2, 3);
		nationData[26] = new NationData("South Korea", 2, 3);
		nationData[27] = new NationData("Spain", 1, 4);
		nationData[28] = new NationData("Sweden", 5, 1);
		nationData[29] = new NationData("Switzerland", 4, 1);
		nationData[30] = new NationData("Ukraine", 2, 3);
		nationData[31] = new NationData("United States", 5, 1);
		
	} // end of CreateNationArray
	
	/// <summary>Creates four fixture lists, one for each division</summary>
	public void CreateFixtures() {
		Vars.fixtureRound = 0;
		for(int i = 0; i < 4; i++) {
			// This is seven rounds for eight slots. Each round uses every slot exactly once, and
			// across the rounds every pair of slots meets exactly once; for example, slot 6 meets
			// 0, 5, 3, 1, 7, 4, 2 in turn. Vars.fixtureRound indexes these rounds, so its range is
			// 0 to 6. All four divisions share this schedule.
			fixtures[i,0] = new Fixtures(6,0,2,5,4,3,7,1);
			fixtures[i,1] = new Fixtures(5,6,3,0,1,2,7,4);
			fixtures[i,2] = new Fixtures(6,3,5,1,0,7,2,4);
			fixtures[i,3] = new Fixtures(1,6,7,3,4,5,2,0);
			fixtures[i,4] = new Fixtures(6,7,1,4,3,2,5,0);
			fixtures[i,5] = new Fixtures(4,6,2,7,0,1,5,3);
			fixtures[i,6] = new Fixtures(6,2,4,0,7,5,1,3);
		}
	} // end of CreateFixtures method
	
	/// <summary>Sets up a new season of the career game.</summary>
	public void InitNewCareer() {
		
		int counter = 0;
		
		// create the names and id's
		// of each division
		for(int i = 0; i < NATIONCOUNT; i++) {
			
			// must be division 1
			if(nationData[i].division == 1) {
				
				// Columns follow nation index order, so slots 0-7 of each division are in the
				// order of the nation table. Division number n goes to row n-1.
				div[0,counter] = new CareerData(i, nationData[i].name);
				counter++;
				
			}
			
		} // end of for loop
		
		counter = 0;
		for(int i = 0; i < NATIONCOUNT; i++) {
			
			// must be division 2
			if(nationData[i].division == 2) {
				
				div[1,counter] = new CareerData(i, nationData[i].name);
				counter++;
				
			}
			
		} // end of for loop
		
		counter = 0;
		for(int i = 0; i < NATIONCOUNT; i++) {
			
			// must be division 3
			if(nationData[i].division == 3) {
				
				div[2,counter] = new CareerData(i, nationData[i].name);
				counter++;
				
			}
			
		} // end of for loop
		
		counter = 0;
		for(int i = 0; i < NATIONCOUNT; i++) {
			
			// must be division 4
			if(nationData[i].division == 4) {
				
				div[3,counter] = new CareerData(i, nationData[i].name);
				counter++;
				
			}
			
		} // end of for loop
		
		CreateFixtures();
		
		SaveCareer();
		
	} // end of InitNewCareer method
	
	/// <summary>Saves the CareerData to PlayerPrefs</summary>
	public void SaveCareer() {
		
		for(int r = 0; r < 4; r++) {
			
			for(int c = 0; c < 8; c++) {
				
				// Keys use a 1-based division number and a 0-based slot, from "div1id0" to
				// "div4p7". Only the table, the own team id and the round number are written;
				// fixture scores and isPlayed flags are not.
				PlayerPrefs.SetInt("div" + (r+1) + "id" + c, div[r,c].id);
				PlayerPrefs.SetString("div" + (r+1) + "name" + c, div[r,c].name);
				PlayerPrefs.SetInt("div" + (r+1) + "a" + c, div[r,c].a);
				PlayerPrefs.SetInt("div" + (r+1) + "w" + c, div[r,c].w);
				PlayerPrefs.SetInt("div" + (r+1) + "d" + c, div[r,c].d);
				PlayerPrefs.SetInt("div" + (r+1) + "l" + c, div[r,c].l);
				PlayerPrefs.SetInt("div" + (r+1) + "gf" + c, div[r,c].gf);
				PlayerPrefs.SetInt("div" + (r+1) + "ga" + c, div[r,c].ga);
				PlayerPrefs.SetInt("div" + (r+1) + "p" + c, div[r,c].p);
				
			}
			
		}
		
		PlayerPrefs.SetInt("SavedGame", 1);
		PlayerPrefs.SetInt("Vars.ownCareerTID", Vars.ownCareerTID);
		PlayerPrefs.SetInt("Vars.fixtureRound", Vars.fixtureRound);
		
	} // end of SaveCareer method
	
	/// <summary>Loads the CareerData from PlayerPrefs</summary>
	public void loadCareer() {
		
		// GetInt returns 0 for a missing key, so with no save the current state is left untouched.
		int _saved = PlayerPrefs.GetInt("SavedGame");
		if(_saved == 0) {
			return;
		}
		
		Vars.ownCareerTID = PlayerPrefs.GetInt("Vars.ownCareerTID");
		Vars.fixtureRound = PlayerPrefs.GetInt("Vars.fixtureRound");
		
		for(int r = 0; r < 4; r++) {
			
			for(int c = 0; c < 8; c++) {
				
				div[r,c] = new CareerData(
				    					PlayerPrefs.GetInt("div" + (r+1) + "id" + c),
				    					PlayerPrefs.GetInt("div" + (r+1) + "a" + c),
				    					PlayerPrefs.GetInt("div" + (r+1) + "w" + c),
				    					PlayerPrefs.GetInt("div" + (r+1) + "d" + c),
				    					PlayerPrefs.GetInt("div" + (r+1) + "l" + c),
				    					PlayerPrefs.GetInt("div" + (r+1) + "gf" + c),
				    					PlayerPrefs.GetInt("div" + (r+1) + "ga" + c),
				    					PlayerPrefs.GetInt("div" + (r+1) + "p" + c),
				    					nationData[PlayerPrefs.GetInt("div" + (r+1) + "id" + c)].name
				    					);
				
			}
			
		}
		
	} // end of loadCareer method
	
	/// <summary>Returns the division index of the players own team</summary>
	public int GetOwnDivision() {
		
		// Stays 0 when the own team id is in no division. The break leaves only the inner loop,
		// but ids are unique across divisions, so later rows cannot match again.
		int result = 0;
		
		for(int r = 0; r < 4; r++) {
			
			for(int c = 0; c < 8; c++) {
				
				if (Vars.ownCareerTID == div[r, c].id) {
					
					result = r;
					break;
					
				}
				
			}
			
		}
		
		return result;
		
	} // end of GetOwnDivision method
	
	/// <summary>Sorts a division by points.</summary>
	/// <param name='divisionToShow'>The division to sort.</param>
	public void SortDivision(int divisionToShow) {
		
		// The division is copied into _div first so that sorting never reorders div itself, whose
		// slot order the fixtures depend on.
		for(int i = 0; i < 8; i++) {
			
			_div[i].name = div[divisionToShow, i].name;
			_div[i].id = div[divisionToShow, i].id;
			_div[i].a = div[divisionToShow, i].a;
			_div[i].w = div[divisionToShow, i].w;
			_div[i].d = div[divisionToShow, i].d;
			_div[i].l = div[divisionToShow, i].l;
			_div[i].gf = div[divisionToShow, i].gf;
			_div[i].ga = div[divisionToShow, i].ga;
			_div[i].p = div[divisionToShow, i].p;
			sijat[i] = 0;
			
		}
		
		// teams are placed based on points
		// most to least
		for(int i = 0; i < 8; i++) {
			
			// sijat[k] ends up as the number of other teams that team k beats on points, then goal
			// difference, then goals for, then name. Exactly one of each pair gets the point, so
			// the eight values are 0-7 and higher means a better place. For example, a team
			// beating all seven others gets 7.
			for(int j = i + 1; j < 8; j++) {
				
				if(_div[i].p > _div[j].p) {
					
					sijat[i]++;
					
				}
				
				if(_div[i].p < _div[j].p) {
					
					sijat[j]++;
					
				}
				
				// first tie break - if teams have the same points
				// team with a higher goal difference gets a higher rank
				if(_div[i].p == _div[j].p) {
					
					if((_div[i].gf - _div[i].ga) > (_div[j].gf - _div[j].ga)) {
						
						sijat[i]++;
						
					}
					
					if((_div[i].gf - _div[i].ga) < (_div[j].gf - _div[j].ga)) {
						
						sijat[j]++;
						
					}
					
					// second tie break - if teams have the same points and the same goal difference
					// team with more goals for gets a higher rank
					if((_div[i].gf - _div[i].ga) == (_div[j].gf - _div[j].ga)) {
						
						if(_div[i].gf > _div[j].gf) {
							
							sijat[i]++;
							
						}
						
						if(_div[i].gf < _div[j].gf) {
							
							sijat[j]++;
							
						}
						
						// third tie break - if teams have the same points and the same goal difference and the same goals for
						// team with earlier alphabetical rank gets a higher rank
						if(_div[i].gf == _div[j].gf) {
							
							if(_div[i].name.CompareTo(_div[j].name) == -1) {
								
								sijat[i]++;
								
							} else {
								
								// Equal names credit team j.
								sijat[j]++;
								
							}
							
						}
						
					}
					
				}
				
			} // end of for loop
			
		} // end of for loop
		
		// sort by rank
		for(int i = 7; i > 0; i--) {
			
			// This is a bubble sort on sijat in descending order, so _div[0] is top of the table
			// and _div[7] is bottom. The result stays in the shared _div and sijat fields for
			// callers to read.
			for(int j = 0; j < i; j++) {
				
				if(sijat[j] < sijat[j+1]) {
					
					// swap these around
					string _name = _div[j].name;
					int _id = _div[j].id;
					int _a = _div[j].a;
					int _w = _div[j].w;
					int _d = _div[j].d;
					int _l = _div[j].l;
					int _gf = _div[j].gf;
					int _ga = _div[j].ga;
					int _p = _div[j].p;
					int _sijat = sijat[j];
					
					_div[j].name = _div[j+1].name;
					_div[j].id = _div[j+1].id;
					_div[j].a = _div[j+1].a;
					_div[j].w = _div[j+1].w;
					_div[j].d = _div[j+1].d;
					_div[j].l = _div[j+1].l;
					_div[j].gf = _div[j+1].gf;
					_div[j].ga = _div[j+1].ga;
					_div[j].p = _div[j+1].p;
					sijat[j] = sijat[j+1];
					
					_div[j+1].name = _name;
					_div[j+1].id = _id;
					_div[j+1].a = _a;
					_div[j+1].w = _w;
					_div[j+1].d = _d;
					_div[j+1].l = _l;
					_div[j+1].gf = _gf;
					_div[j+1].ga = _ga;
					_div[j+1].p = _p;
					sijat[j+1] = _sijat;
					
				}
				
			}
			
		}
		
	} // end of SortDivision method
	
	/// <summary>Shows the fixtures</summary>
	/// <param name='isResult'>Whether this is the results screen or not.</param>
	public void ShowFixtures(bool isResult) {
		
		// show the ad
		adsGameObject.AdVisible(true);
		
		// All four nodes read the same round, so a single isPlayed flag covers every fixture
		// shown.
		int division = GetOwnDivision();
		
		// fixture node #1 - closest
		setFixtureNode(1, div[division, fixtures[division, Vars.fixtureRound].t1].name,
		               div[division, fixtures[division, Vars.fixtureRound].t2].name,
		               fixtures[division, Vars.fixtureRound].score1,
		               fixtures[division, Vars.fixtureRound].score2,
		               fixtures[division, Vars.fixtureRound].isPlayed,
		               div[division, fixtures[division, Vars.fixtureRound].t1].id,
		               div[division, fixtures[division, Vars.fixtureRound].t2].id);
		
		// fixture node #2 - furthest
		setFixtureNode(2, div[division, fixtures[division, Vars.fixtureRound].t3].name,
		               div[division, fixtures[division, Vars.fixtureRound].t4].name,
		               fixtures[division, Vars.fixtureRound].score3,
		               fixtures[division, Vars.fixtureRound].score4,
		               fixtures[division, Vars.fixtureRound].isPlayed,
		               div[division, fixtures[division, Vars.fixtureRound].t3].id,
		               div[division, fixtures[division, Vars.fixtureRound].t4].id);
		
		// fixture node #3 - middle
		setFixtureNode(3, div[division, fixtures[division, Vars.fixtureRound].t5].name,
		               div[division, fixtures[division, Vars.fixtureRound].t6].name,
		               fixtures[division, Vars.fixtureRound].score5,
		               fixtures[division, Vars.fixtureRound].score6,
		               fixtures[division, Vars.fixtureRound].isPlayed,
		               div[division, fixtures[division, Vars.fixtureRound].t5].id,
		               div[division, fixtures[division, Vars.fixtureRound].t6].id);
		
		// fixture node #4 -own
		setFixtureNode(4, div[division, fixtures[division, Vars.fixtureRound].t7].name,
		               div[division, fixtures[division, Vars.fixtureRound].t8].name,
		               fixtures[division, Vars.fixtureRound].score7,
		               fixtures[division, Vars.fixtureRound].score8,
		               fixtures[division, Vars.fixtureRound].isPlayed,
		               div[division, fixtures[division, Vars.fixtureRound].t7].id,
		               div[division, fixtures[division, Vars.fixtureRound].t8].id);
		
		
		if(isResult) {
			
			// Buttons not used on the results screen are moved to (100,100,100), and Continue
			// takes the place Play uses on the fixtures screen.
			GameObject.Find("ButtonBackFixtures").transform.localPosition = new Vector3(100f, 100f, 100f);
			GameObject.Find("ButtonFixturePlay").transform.localPosition = new Vector3(100f, 100f, 100f);
			GameObject.Find("ButtonFixtureContinue").transform.localPosition = new Vector3(1.7f, -1.7f, -0.1f);
			
		} else {
			
			GameObject.Find("ButtonBackFixtures").transform.localPosition = new Vector3(-2.3f, -1.7f, -0.1f);
			GameObject.Find("ButtonFixturePlay").transform.localPosition = new Vector3(1.7f, -1.7f, -0.1f);
			GameObject.Find("ButtonFixtureContinue").transform.localPosition = new Vector3(100f, 100f, 100f);
			
		}
		
	} // end of ShowFixtures method
	
	/// <summary>Sets the fixture node.</summary>
	/// <param name='nodeID'>The id of the fixture node.</param>
	/// <param name='home'>The home team.</param>
	/// <param name='away'>The away team.</param>
	/// <param name='homeScore'>Home score.</param>
	/// <param name='awayScore'>Away score.</param>
	/// <param name='isPlayed'>If this fixture has been played or not.</param>
	private void setFixtureNode(int nodeID, string home, string away, int homeScore, int awayScore, bool isPlayed, int tID1, int tID2) {
		
		Transform _fixtureNode = GameObject.Find("Fixture" + nodeID).transform;
		_fixtureNode.FindChild("FixtureHomeTeam").GetComponent<TextMesh>().text = home;
		_fixtureNode.FindChild("FixtureAwayTeam").GetComponent<TextMesh>().text = away;
		
		if(isPlayed) {
			
			_fixtureNode.FindChild("FixtureVSRes").GetComponent<TextMesh>().text = "-";
			
			_fixtureNode.FindChild("FixtureHomeRes").GetComponent<TextMesh>().text = string.Empty + homeScore;
			_fixtureNode.FindChild("FixtureAwayRes").GetComponent<TextMesh>().text = string.Empty + awayScore;
			
		} else {
			
			// An unplayed fixture shows no separator and no scores.
			_fixtureNode.FindChild("FixtureVSRes").GetComponent<TextMesh>().text = string.Empty;
			
			_fixtureNode.FindChild("FixtureHomeRes").GetComponent<TextMesh>().text = string.Empty;
			_fixtureNode.FindChild("FixtureAwayRes").GetComponent<TextMesh>().text = string.Empty;
			
		}
		
		Color _colour = new Color(1.0f, 1.0f, 1.0f);
		// Yellow marks the fixture involving the own team; all others stay white.
		if(tID1 == Vars.ownCareerTID || tID2 == Vars.ownCareerTID) {
			_colour = new Color(1.0f, 1.0f, 0.0f);
		}
		
		_fixtureNode.FindChild("FixtureHomeTeam").GetComponent<TextMesh>().color = _colour;
		_fixtureNode.FindChild("FixtureAwayTeam").GetComponent<TextMesh>().color = _colour;
		_fixtureNode.FindChild("FixtureVS").GetComponent<TextMesh>().color = _colour;
		_fixtureNode.FindChild("FixtureVSRes").GetComponent<TextMesh>().color = _colour;
		_fixtureNode.FindChild("FixtureHomeRes").GetComponent<TextMesh>().color = _colour;
		_fixtureNode.FindChild("FixtureAwayRes").GetComponent<TextMesh>().color = _colour;
		
	} // end of setFixtureNode method
	
	/// <summary>Calculates the results for every division.</summary>
	public void CalculateAllResults() {
		
		for(int i = 0; i < 4; i++) {
			
			Result result;
			
			// Fixture slots are turned into nation ids through div here; calculateResult then
			// finds the slots again by id.
			result = calculateResult(i, div[i, fixtures[i, Vars.fixtureRound].t1].id, div[i, fixtures[i, Vars.fixtureRound].t2].id);
			fixtures[i, Vars.fixtureRound].score1 = result.score1;
			fixtures[i, Vars.fixtureRound].score2 = result.score2;
			
			result = calculateResult(i, div[i, fixtures[i, Vars.fixtureRound].t3].id, div[i, fixtures[i, Vars.fixtureRound].t4].id);
			fixtures[i, Vars.fixtureRound].score3 = result.score1;
			fixtures[i, Vars.fixtureRound].score4 = result.score2;
			
			result = calculateResult(i, div[i, fixtures[i, Vars.fixtureRound].t5].id, div[i, fixtures[i, Vars.fixtureRound].t6].id);
			fixtures[i, Vars.fixtureRound].score5 = result.score1;
			fixtures[i, Vars.fixtureRound].score6 = result.score2;
			
			result = calculateResult(i, div[i, fixtures[i, Vars.fixtureRound].t7].id, div[i, fixtures[i, Vars.fixtureRound].t8].id);
			fixtures[i, Vars.fixtureRound].score7 = result.score1;
			fixtures[i, Vars.fixtureRound].score8 = result.score2;
			
			// fixtureRound is not advanced here. Because calculateResult reads Vars.score, this
			// must run after the player's match for the round.
			fixtures[i, Vars.fixtureRound].isPlayed = true;
			
		}
		
	} // end of CalculateAllResults method
	
	
	private Result calculateResult(int division, int tID1, int tID2) {
		
		Result result;
		result.score1 = 0;
		result.score2 = 0;
		
		int ran;
		// tID1 and tID2 are nation ids indexing nationData, not slots.
		int teamRan = nationData[tID1].skill;
		int AIRan = nationData[tID2].skill;
		int totalRan = teamRan + AIRan;
		
		if(Vars.timedGame) {
			
			// The tick count uses integer division: a matchLength of 180 gives 15 ticks, and
			// anything under 60 gives none, so the match ends 0-0.
			for(int i = 0; i < ((Vars.matchLength / 60) * 5); i ++) {
				
				// On each tick, team 1 gets the attack with chance teamRan/totalRan, and the
				// attacking side then scores with chance one half. For example, skill 5 against
				// skill 1 gives 5/6 × 1/2 ≈ 0.42 goals per tick for team 1 and 1/6 × 1/2 ≈ 0.08
				// for team 2.
				ran = Random.Range(1, totalRan + 1);
				if(ran <= teamRan) {
					
					ran = Random.Range(0, 100);
					if(ran < 50) {
						
						result.score1++;
						
					}
					
				} else {
					
					ran = Random.Range(0, 100);
					if(ran < 50) {
						
						result.score2++;
						
					}
					
				}
				
			} // end of for loop
			
		} else {
			
			// Stops as soon as either side reaches goalsRequiredToWin, so a draw can only happen
			// when goalsRequiredToWin is 0 or less.
			while(result.score1 < Vars.goalsRequiredToWin && result.score2 < Vars.goalsRequiredToWin) {
				
				ran = Random.Range(1, totalRan + 1);
				if(ran <= teamRan) {
					
					ran = Random.Range(0, 100);
					if(ran < 50) {
						
						result.score1++;
						
					}
					
				} else {
					
					ran = Random.Range(0, 100);
					if(ran < 50) {
						
						result.score2++;
						
					}
					
				}
				
			} // end of while loop
			
		}
		
		// The player's own match replaces the simulated score with the real one. Vars.score[0]
		// belongs to the own team, as setUpCareerMatch arranges, so the scores are swapped when
		// the own team is tID2. The simulation above still runs and draws random numbers first.
		if(Vars.ownCareerTID == tID1) {
			
			result.score1 = Vars.score[0];
			result.score2 = Vars.score[1];
			
		}
		
		if(Vars.ownCareerTID == tID2) {
			
			result.score1 = Vars.score[1];
			result.score2 = Vars.score[0];
			
		}
		
		int _index1 = 0, _index2 = 0;
		for(int i = 0; i < 8; i++) {
			
			if(div[division, i].id == tID1) {
				_index1 = i;
				break;
			}
			
		} // end of for loop
		
		for(int i = 0; i < 8; i++) {
			
			if(div[division, i].id == tID2) {
				_index2 = i;
				break;
			}
			
		} // end of for loop
		
		div[division, _index1].a++;
		div[division, _index1].gf += result.score1;
		div[division, _index1].ga += result.score2;
		
		div[division, _index2].a++;
		div[division, _index2].gf += result.score2;
		div[division, _index2].ga += result.score1;
		
		// A win is worth three points, a draw one point each and a loss nothing.
		if(result.score1 > result.score2) {
			
			div[division, _index1].w++;
			
			div[division, _index2].l++;
			
			div[division, _index1].p = div[division, _index1].p + 3;
			
		}
		
		if(result.score1 < result.score2) {
			
			div[division, _index2].w++;
			
			div[division, _index1].l++;
			
			div[division, _index2].p = div[division, _index2].p + 3;
			
		}
		
		if(result.score1 == result.score2) {
			
			div[division, _index1].d++;
			
			div[division, _index2].d++;
			
			div[division, _index1].p = div[division, _index1].p + 1;
			
			div[division, _index2].p = div[division, _index2].p + 1;
			
		}
		
		return result;
		
	} // end of calculateResult method
	
	/// <summary>Sets up a match for a career game</summary>
	public void setUpCareerMatch() {
		
		int division = GetOwnDivision();
		
		// dedicate home and away teams
		if(div[division,fixtures[division, Vars.fixtureRound].t1].id == Vars.ownCareerTID) {
			
			Vars.teamIDs[0] = div[division,fixtures[division, Vars.fixtureRound].t1].id;
			Vars.teamIDs[1] = div[division,fixtures[division, Vars.fixtureRound].t2].id;
			Vars.teamNames[0] = div[division,fixtures[division, Vars.fixtureRound].t1].name;
			Vars.teamNames[1] = div[division,fixtures[division, Vars.fixtureRound].t2].name;
			
		}
		
		if(div[division,fixtures[division, Vars.fixtureRound].t2].id == Vars.ownCareerTID) {
			
			Vars.teamIDs[0] = div[division,fixtures[division, Vars.fixtureRound].t2].id;
			Vars.teamIDs[1] = div[division,fixtures[division, Vars.fixtureRound].t1].id;
			Vars.teamNames[0] = div[division,fixtures[division, Vars.fixtureRound].t2].name;
			Vars.teamNames[1] = div[division,fixtures[division, Vars.fixtureRound].t1].name;
			
		}
		
		if(div[division,fixtures[division, Vars.fixtureRound].t3].id == Vars.ownCareerTID) {
			
			Vars.teamIDs[0] = div[division,fixtures[division, Vars.fixtureRound].t3].id;
			Vars.teamIDs[1] = div[division,fixtures[division, Vars.fixtureRound].t4].id;
			Vars.teamNames[0] = div[division,fixtures[division, Vars.fixtureRound].t3].name;
			Vars.teamNames[1] = div[division,fixtures[division, Vars.fixtureRound].t4].name;
			
		}
		
		if(div[division,fixtures[division, Vars.fixtureRound].t4].id == Vars.ownCareerTID) {
			
			Vars.teamIDs[0] = div[division,fixtures[division, Vars.fixtureRound].t4].id;
			Vars.teamIDs[1] = div[division,fixtures[division, Vars.fixtureRound].t3].id;
			Vars.teamNames[0] = div[division,fixtures[division, Vars.fixtureRound].t4].name;
			Vars.teamNames[1] = div[division,fixtures[division, Vars.fixtureRound].t3].name;
			
		}
		
		if(div[division,fixtures[division, Vars.fixtureRound].t5].id == Vars.ownCareerTID) {
			
			Vars.teamIDs[0] = div[division,fixtures[division, Vars.fixtureRound].t5].id;
			Vars.teamIDs[1] = div[division,fixtures[division, Vars.fixtureRound].t6].id;
			Vars.teamNames[0] = div[division,fixtures[division, Vars.fixtureRound].t5].name;
			Vars.teamNames[1] = div[division,fixtures[division, Vars.fixtureRound].t6].name;
			
		}
		
		if(div[division,fixtures[division, Vars.fixtureRound].t6].id == Vars.ownCareerTID) {
			
			Vars.teamIDs[0] = div[division,fixtures[division, Vars.fixtureRound].t6].id;
			Vars.teamIDs[1] = div[division,fixtures[division, Vars.fixtureRound].t5].id;
			Vars.teamNames[0] = div[division,fixtures[division, Vars.fixtureRound].t6].name;
			Vars.teamNames[1] = div[division,fixtures[division, Vars.fixtureRound].t5].name;
			
		}
		
		if(div[division,fixtures[division, Vars.fixtureRound].t7].id == Vars.ownCareerTID) {
			
			Vars.teamIDs[0] = div[division,fixtures[division, Vars.fixtureRound].t7].id;
			Vars.teamIDs[1] = div[division,fixtures[division, Vars.fixtureRound].t8].id;
			Vars.teamNames[0] = div[division,fixtures[division, Vars.fixtureRound].t7].name;
			Vars.teamNames[1] = div[division,fixtures[division, Vars.fixtureRound].t8].name;
			
		}
		
		if(div[division,fixtures[division, Vars.fixtureRound].t8].id == Vars.ownCareerTID) {
			
			Vars.teamIDs[0] = div[division,fixtures[division, Vars.fixtureRound].t8].id;
			Vars.teamIDs[1] = div[division,fixtures[division, Vars.fixtureRound].t7].id;
			Vars.teamNames[0] = div[division,fixtures[division, Vars.fixtureRound].t8].name;
			Vars.teamNames[1] = div[division,fixtures[division, Vars.fixtureRound].t7].name;
			
		}
		
		StartMatchClick();
		
	} // end of setUpCareerMatch method
	
	/// <summary>First method called when a career match starts.</summary>
	public void StartMatchClick() {
		
		// Cleared before the level loads, so the match starts at 0-0 and calculateResult later
		// reads this match's own score.
		Vars.score[0] = 0;
		Vars.score[1] = 0;
		
		// this values between 1 and 5
		Vars.AISkill = nationData[Vars.teamIDs[1]].skill;
		
		// first ad call - called during match start method
		// give ad time to load
		adsGameObject.RequestInterstital();
		
		// we always play in the "Match" level
		Application.LoadLevel("Match");
		
	} // end of StartMatchClick method
	
	/// <summary>Starts a new season</summary>
	public void newSeason() {
		
		// Relegated teams are positions 6 and 7 (bottom two) and promoted teams are positions 0
		// and 1 (top two) of the _div table that sortDivision leaves behind.
		sortDivision(0);
		int _relID1 = _div[6].id;
		int _relID2 = _div[7].id;
		
		sortDivision(1);
		int _proID1 = _div[0].id;
		int _proID2 = _div[1].id;
		
		swap(_relID1, _proID1, 1, 0);
		swap(_relID2, _proID2, 1, 0);
		
		_relID1 = _div[6].id;
		_relID2 = _div[7].id;
		sortDivision(2);
		_proID1 = _div[0].id;
		_proID2 = _div[1].id;
		swap(_relID1, _proID1, 2, 1);
		swap(_relID2, _proID2, 2, 1);
		
		_relID1 = _div[6].id;
		_relID2 = _div[7].id;
		sortDivision(3);
		_proID1 = _div[0].id;
		_proID2 = _div[1].id;
		swap(_relID1, _proID1, 3, 2);
		swap(_relID2, _proID2, 3, 2);
		
		for(int i = 0; i < 4; i++) {
			for(int j = 0; j < 8; j++) {
				// Stats are cleared only after every sortDivision call has read the season's
				// points, goals and names.
				div[i,j].a = 0;
				div[i,j].w = 0;
				div[i,j].d = 0;
				div[i,j].l = 0;
				div[i,j].gf = 0;
				div[i,j].ga = 0;
				div[i,j].p = 0;
			}
		}
		
		CreateFixtures();
		SaveCareer();
		
	} // end of newSeason method
	
	/// <summary>Sorts a division by points.</summary>
	/// <param name='divisionToShow'>The division to sort.</param>
	private void sortDivision(int divisionToShow) {
		
		// Same ranking as SortDivision. newSeason reads the sorted table from _div afterwards.
		for(int i = 0; i < 8; i++) {
			
			_div[i].name = div[divisionToShow, i].name;
			_div[i].id = div[divisionToShow, i].id;
			_div[i].a = div[divisionToShow, i].a;
			_div[i].w = div[divisionToShow, i].w;
			_div[i].d = div[divisionToShow, i].d;
			_div[i].l = div[divisionToShow, i].l;
			_div[i].gf = div[divisionToShow, i].gf;
			_div[i].ga = div[divisionToShow, i].ga;
			_div[i].p = div[divisionToShow, i].p;
			sijat[i] = 0;
			
		}
		
		// teams are placed based on points
		// most to least
		for(int i = 0; i < 8; i++) {
			
			for(int j = i + 1; j < 8; j++) {
				
				if(_div[i].p > _div[j].p) {
					
					sijat[i]++;
					
				}
				
				if(_div[i].p < _div[j].p) {
					
					sijat[j]++;
					
				}
				
				// first tie break - if teams have the same points
				// team with a higher goal difference gets a higher rank
				if(_div[i].p == _div[j].p) {
					
					if((_div[i].gf - _div[i].ga) > (_div[j].gf - _div[j].ga)) {
						
						sijat[i]++;
						
					}
					
					if((_div[i].gf - _div[i].ga) < (_div[j].gf - _div[j].ga)) {
						
						sijat[j]++;
						
					}
					
					// second tie break - if teams have the same points and the same goal difference
					// team with more goals for gets a higher rank
					if((_div[i].gf - _div[i].ga) == (_div[j].gf - _div[j].ga)) {
						
						if(_div[i].gf > _div[j].gf) {
							
							sijat[i]++;
							
						}
						
						if(_div[i].gf < _div[j].gf) {
							
							sijat[j]++;
							
						}
						
						// third tie break - if teams have the same points and the same goal difference and the same goals for
						// team with earlier alphabetical rank gets a higher rank
						if(_div[i].gf == _div[j].gf) {
							
							if(_div[i].name.CompareTo(_div[j].name) == -1) {
								
								sijat[i]++;
								
							} else {
								
								sijat[j]++;
								
							}
							
						}
						
					}
					
				}
				
			} // end of for loop
			
		} // end of for loop
		
		// sort by rank
		for(int i = 7; i > 0; i--) {
			
			for(int j = 0; j < i; j++) {
				
				if(sijat[j] < sijat[j+1]) {
					
					// swap these around
					string _name = _div[j].name;
					int _id = _div[j].id;
					int _a = _div[j].a;
					int _w = _div[j].w;
					int _d = _div[j].d;
					int _l = _div[j].l;
					int _gf = _div[j].gf;
					int _ga = _div[j].ga;
					int _p = _div[j].p;
					int _sijat = sijat[j];
					
					_div[j].name = _div[j+1].name;
					_div[j].id = _div[j+1].id;
					_div[j].a = _div[j+1].a;
					_div[j].w = _div[j+1].w;
					_div[j].d = _div[j+1].d;
					_div[j].l = _div[j+1].l;
					_div[j].gf = _div[j+1].gf;
					_div[j].ga = _div[j+1].ga;
					_div[j].p = _div[j+1].p;
					sijat[j] = sijat[j+1];
					
					_div[j+1].name = _name;
					_div[j+1].id = _id;
					_div[j+1].a = _a;
					_div[j+1].w = _w;
					_div[j+1].d = _d;
					_div[j+1].l = _l;
					_div[j+1].gf = _gf;
					_div[j+1].ga = _ga;
					_div[j+1].p = _p;
					sijat[j+1] = _sijat;
					
				}
				
			}
			
		}
		
	} // end of sortDivision method
	
	/// <summary>Swaps two teams at the end of each season.</summary>
	/// <param name='relID'>ID of team for relegation.</param>
	/// <param name='proID'>ID of team for promotion.</param>
	/// <param name='relNewDiv'>New division for relegated team.</param>
	/// <param name='proNewDiv'>New division for promoted team.</param>
	private void swap(int relID, int proID, int relNewDiv, int proNewDiv) {
		
		// relID is looked up in proNewDiv, the division it is leaving, and proID in relNewDiv. The
		// two teams then trade slots, so the fixture schedule, which works on slots, carries over
		// unchanged.
		int _relIndex = 0;
		int _proIndex = 0;
		
		for(int i = 0; i < 8; i++) {
			
			if (div[proNewDiv, i].id == relID) {
				
				_relIndex = i;
				break;
				
			}
			
		}
		
		for(int i = 0; i < 8; i++) {
			
			if (div[relNewDiv, i].id == proID) {
				
				_proIndex = i;
				break;
				
			}
			
		}
		
		// The slot keeps the stats of the team that left it; newSeason zeroes all stats
		// afterwards.
		div[proNewDiv,_relIndex].id = proID;
		div[proNewDiv,_relIndex].name = nationData[proID].name;
		
		div[relNewDiv,_proIndex].id = relID;
		div[relNewDiv,_proIndex].name = nationData[relID].name;
		
	} // end of swap method
	
} // end of CareerManager class
