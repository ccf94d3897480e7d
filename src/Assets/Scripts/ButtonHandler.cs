/*
 * Drives the main menu: each clickable button object carries this component, and a click is routed
 * by the object's name to a handler. Handlers read and write the shared static `Vars` settings,
 * save options to `PlayerPrefs`, and fill in scene text, flags and check boxes. They then ask
 * `MenuHandler` to switch screens. Career screens go through `CareerManager` for nation data,
 * league sorting, saving and match setup. `Start` must cache the three scene components before any
 * click is handled.
 */
using UnityEngine;

public class ButtonHandler : MonoBehaviour
{

  /// <summary>
  /// Found by scene object name in `Start`. Every handler depends on these references, so the named
  /// objects must exist when the scene starts.
  /// </summary>
  private MenuHandler menuHandler;
  private CareerManager careerManager;  
  private AdsGameObject adsGameObject;
  
	/// <summary>
	/// `GameObject.Find` returns null when no object has that name, and the chained `GetComponent`
	/// then throws. That would leave the remaining fields unset.
	/// </summary>
	void Start()
	{
	  menuHandler = GameObject.Find("MenuHandler").GetComponent<MenuHandler>();
	  careerManager = GameObject.Find("CareerManager").GetComponent<CareerManager>();	  
	  adsGameObject = GameObject.Find("AdsGameObject").GetComponent<AdsGameObject>();
  }
  
	void Update()
	{
  }
  
  /// <summary>
  /// Unity calls this when the object's collider is clicked. Disabling the collider, as
  /// `ButtonCareer` does for the continue button, stops the click from arriving here.
  /// </summary>
  void OnMouseDown()
  {
    // Clicks are ignored while a menu transition is animating, so a second click cannot start
    // another screen change mid-animation.
    if (menuHandler.isAnimating) return;
  
    // Routing depends on the exact scene object name. A button whose name matches none of the
    // strings below does nothing when clicked.
    string s = transform.gameObject.name;
    
    if (s == "ButtonPlay") ButtonPlay();
    if (s == "ButtonOptions") ButtonOptions();
    if (s == "ButtonBackOptions") ButtonBackOptions();
    if (s == "ButtonScoreMode") changeGameMode(false);
    if (s == "ButtonTimeMode") changeGameMode(true);
    if (s == "ButtonSounds") changeSoundEnabled();
    if (s == "ButtonDecGoals") changeGoalsRequiredToWin(-1);
    if (s == "ButtonIncGoals") changeGoalsRequiredToWin(1);
    if (s == "ButtonDecMins") changeMatchLength(-60);
    if (s == "ButtonIncMins") changeMatchLength(60);
    if (s == "Button1Plr") QuickMatchClick(1);
    if (s == "Button2Plr") QuickMatchClick(2);
    if (s == "ButtonCareer") ButtonCareer();
    if (s == "ButtonBackSelectGameMode") ButtonBackSelectGameMode();
    if (s == "ButtonBackSelectTeams") ButtonBackSelectTeams();
    if (s == "ButtonDecHome") ButtonDecHome();
    if (s == "ButtonIncHome") ButtonIncHome();
    if (s == "ButtonDecAway") ButtonDecAway();
    if (s == "ButtonIncAway") ButtonIncAway();
    if (s == "ButtonStartMatch") ButtonStartMatch();
    if (s == "ButtonNewCareer") ButtonNewCareer();
    if (s == "ButtonContinueCareer") ButtonContinueCareer();
    if (s == "ButtonBackCareer") ButtonBackCareer();
    if (s == "ButtonBackSelectCareerTeam") ButtonBackSelectCareerTeam();
    if (s == "ButtonDecCareer") ButtonDecCareer();
    if (s == "ButtonIncCareer") ButtonIncCareer();
    if (s == "ButtonSelectCareerTeam") ButtonSelectCareerTeam();
    if (s == "ButtonBackFixtures") ButtonBackFixtures();
    if (s == "ButtonFixturePlay") ButtonFixturePlay();
    if (s == "ButtonFixtureContinue") prepareNextRound();
    if (s == "ButtonBackTable") ButtonBackTable();
    if (s == "ButtonCareerPlay") ButtonCareerPlay();
    if (s == "ButtonDecDivision") ButtonDecDivision();
    if (s == "ButtonIncDivision") ButtonIncDivision();
    if (s == "ButtonCareerNewSeason") ButtonCareerNewSeason();
  }
  
  void ButtonPlay()
  {
    menuHandler.ShowMenu(MenuID.MenuSelectGameMode);
  }
  
  /// <summary>
  /// Syncs the option widgets with the current `Vars` values before showing the options screen, so
  /// it opens with the saved state. Throughout this class, `checkBox[0]` marks the active choice
  /// and `checkBox[1]` the inactive one.
  /// </summary>
  void ButtonOptions()
  {
    setGameModeTexts();
    
    if (Vars.timedGame)
    {
      GameObject.Find("ButtonScoreMode").GetComponent<SpriteRenderer>().sprite = menuHandler.checkBox[1];
      GameObject.Find("ButtonTimeMode").GetComponent<SpriteRenderer>().sprite = menuHandler.checkBox[0];
    }
    else 
    {
      GameObject.Find("ButtonScoreMode").GetComponent<SpriteRenderer>().sprite = menuHandler.checkBox[0];
      GameObject.Find("ButtonTimeMode").GetComponent<SpriteRenderer>().sprite = menuHandler.checkBox[1];
    }

    if (Vars.sound)
      GameObject.Find("ButtonSounds").GetComponent<SpriteRenderer>().sprite = menuHandler.checkBox[0];
    else
      GameObject.Find("ButtonSounds").GetComponent<SpriteRenderer>().sprite = menuHandler.checkBox[1];
      
    menuHandler.ShowMenu(MenuID.MenuOptions);
  }
  
  /// <summary>
  /// `matchLength` is held in seconds and shown as whole minutes, for example 300 is shown as "5
  /// minutes".
  /// </summary>
  void setGameModeTexts()
  {
    GameObject.Find("TextGoals").GetComponent<TextMesh>().text = Vars.goalsRequiredToWin + " goals to win";
    GameObject.Find("TextMinutes").GetComponent<TextMesh>().text = (Vars.matchLength / 60) + " minutes";
  }
  
  /// <summary>
  /// Sets up a quick match with a random home and away nation. In single-player mode the away side
  /// is labelled "CPU" and shows a star sprite picked by its skill. With two players the stars are
  /// hidden.
  /// </summary>
  void QuickMatchClick(int plrCount)
  {
    Vars.numberOfPlayers = plrCount;
    Vars.allowRematch = true;
    Vars.showMenuOnStart = 0;    
    GetRandomTeam(0);
    GetRandomTeam(1);
    
    if (Vars.numberOfPlayers == 1)
    {
      GameObject.Find("StarsAway").transform.GetComponent<SpriteRenderer>().enabled = true;
      GameObject.Find("TextPlayerAway").transform.GetComponent<TextMesh>().text = "CPU";
      // Skill is 1-based while the sprite array is 0-based, so skill 3 selects `stars[2]`.
      GameObject.Find("StarsAway").transform.GetComponent<SpriteRenderer>().sprite = menuHandler.stars[careerManager.nationData[Vars.teamIDs[1]].skill - 1];
    }
    else
    {
      GameObject.Find("StarsAway").transform.GetComponent<SpriteRenderer>().enabled = false;
      GameObject.Find("TextPlayerAway").transform.GetComponent<TextMesh>().text = "Player 2";
    }
    
    
    GameObject.Find("TextHomeTeam").transform.GetComponent<TextMesh>().text = careerManager.nationData[Vars.teamIDs[0]].name;
    // Flag sprites are loaded from `Resources` by nation name, so each nation needs a sprite at
    // "Flags/<name>" whose name matches exactly.
    GameObject.Find("FlagHome").transform.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Flags/" + careerManager.nationData[Vars.teamIDs[0]].name);
    
    GameObject.Find("TextAwayTeam").transform.GetComponent<TextMesh>().text = careerManager.nationData[Vars.teamIDs[1]].name;
    GameObject.Find("FlagAway").transform.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Flags/" + careerManager.nationData[Vars.teamIDs[1]].name);
        
    menuHandler.ShowMenu(MenuID.MenuSelectTeams);
  }
  
  /// <summary>
  /// Career mode is single-player, with no rematch and `showMenuOnStart` set to 1, where quick
  /// match uses 0.
  /// </summary>
  void ButtonCareer()
  {
    Vars.numberOfPlayers = 1;
    Vars.allowRematch = false;
    Vars.showMenuOnStart = 1;
    
    // `PlayerPrefs.GetInt` returns 0 for a missing key. With no saved game, the continue button is
    // hidden and its collider disabled so it cannot be clicked.
    if (PlayerPrefs.GetInt("SavedGame") == 0)
    {
      GameObject.Find("ButtonContinueCareer").GetComponent<SpriteRenderer>().enabled = false;
      GameObject.Find("ButtonContinueCareer").GetComponent<BoxCollider2D>().enabled = false;
      GameObject.Find("ButtonContinueCareer").transform.FindChild("Text").gameObject.SetActive(false);
    }
    else
    {
      GameObject.Find("ButtonContinueCareer").GetComponent<SpriteRenderer>().enabled = true;
      GameObject.Find("ButtonContinueCareer").GetComponent<BoxCollider2D>().enabled = true;
      GameObject.Find("ButtonContinueCareer").transform.FindChild("Text").gameObject.SetActive(true);
    }

    menuHandler.ShowMenu(MenuID.MenuCareer);
  }
  
  void ButtonBackSelectGameMode()
  {
    menuHandler.ShowMenu(MenuID.MenuMain);
  }
  
  /// <summary>
  /// Starts team selection at nation index 0 and fills the division, name and flag display for that
  /// index.
  /// </summary>
  void ButtonNewCareer()
  {
    Vars.ownCareerTID = 0;
    CheckIfDivisionLocked();
    GameObject.Find("TextDivision").transform.GetComponent<TextMesh>().text = "Division " + careerManager.nationData[Vars.ownCareerTID].division;
    GameObject.Find("TextCareerTeam").transform.GetComponent<TextMesh>().text = careerManager.nationData[Vars.ownCareerTID].name;
    GameObject.Find("FlagCareer").transform.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Flags/" + careerManager.nationData[Vars.ownCareerTID].name);
    menuHandler.ShowMenu(MenuID.MenuSelectCareerTeam);
  }
  
  /// <summary>
  /// Loads the saved career before `ShowTable` reads division data, so the table reflects the
  /// loaded state.
  /// </summary>
  void ButtonContinueCareer()
  {
    careerManager.loadCareer();
    ShowTable(careerManager.GetOwnDivision());
    menuHandler.ShowMenu(MenuID.MenuTable);
  }
  
  void ButtonBackCareer()
  {
    menuHandler.ShowMenu(MenuID.MenuSelectGameMode);
  }
  
  void ButtonBackFixtures()
  {
    menuHandler.ShowMenu(MenuID.MenuTable);
  }
  
  void ButtonFixturePlay()
  {
    adsGameObject.AdVisible(false);
    careerManager.setUpCareerMatch();
  }       
  
  /// <summary>
  /// Advances the round before saving, so the saved career resumes at the next round. `ShowTable`
  /// then reads the new round to choose between the play and new-season buttons.
  /// </summary>
  void prepareNextRound()
  {
    Vars.fixtureRound++;
    careerManager.SaveCareer();
    ShowTable(careerManager.GetOwnDivision());
    menuHandler.ShowMenu(MenuID.MenuTable);
  }
    
  void ButtonBackOptions()
  {
    menuHandler.ShowMenu(MenuID.MenuMain);
  }
    
  /// <summary>
  /// Stores the mode in `Vars` and persists it as 1 for timed or 0 for goal target. It also updates
  /// both check boxes so exactly one shows as active.
  /// </summary>
  void changeGameMode(bool timedGame)
  {
    Vars.timedGame = timedGame;
  
    if (Vars.timedGame)
    {
      PlayerPrefs.SetInt("timedGame", 1);
      GameObject.Find("ButtonScoreMode").GetComponent<SpriteRenderer>().sprite = menuHandler.checkBox[1];
      GameObject.Find("ButtonTimeMode").GetComponent<SpriteRenderer>().sprite = menuHandler.checkBox[0];
    }
    else 
    {
      PlayerPrefs.SetInt("timedGame", 0);
      GameObject.Find("ButtonScoreMode").GetComponent<SpriteRenderer>().sprite = menuHandler.checkBox[0];
      GameObject.Find("ButtonTimeMode").GetComponent<SpriteRenderer>().sprite = menuHandler.checkBox[1];
    }    
  }
  
  /// <summary>
  /// Toggles sound and persists it as 1 or 0, swapping the check box sprite to match.
  /// </summary>
  void changeSoundEnabled()
  {
    if (Vars.sound)
    {
      Vars.sound = false;
      PlayerPrefs.SetInt("sound", 0);
      GameObject.Find("ButtonSounds").GetComponent<SpriteRenderer>().sprite = menuHandler.checkBox[1];
    }
    else
    {
      Vars.sound = true;
      PlayerPrefs.SetInt("sound", 1);
      GameObject.Find("ButtonSounds").GetComponent<SpriteRenderer>().sprite = menuHandler.checkBox[0];
    }
  }

  /// <summary>
  /// Clamps the goal target to 1..10 before saving. For example, 10 plus 1 gives 11, which is
  /// stored as 10.
  /// </summary>
  void changeGoalsRequiredToWin(int amount)
  {
    Vars.goalsRequiredToWin += amount;
    
    if (Vars.goalsRequiredToWin < 1)
    {
      Vars.goalsRequiredToWin = 1;
    }
    else if (Vars.goalsRequiredToWin > 10)
    {
      Vars.goalsRequiredToWin = 10;
    }
    
    PlayerPrefs.SetInt("goalsRequiredToWin", Vars.goalsRequiredToWin);
    setGameModeTexts();
  }
  
  /// <summary>
  /// Length moves in 60-second steps and is clamped to 60..600 seconds, that is 1 to 10 minutes.
  /// For example, 600 plus 60 is stored as 600.
  /// </summary>
  void changeMatchLength(int amount)
  {
    Vars.matchLength += amount;
    
    if (Vars.matchLength < 60)
    {
      Vars.matchLength = 60;
    }
    else if (Vars.matchLength > 600)
    {
      Vars.matchLength = 600;
    }
    
    PlayerPrefs.SetInt("matchLength", Vars.matchLength);
    setGameModeTexts();
  }
  
  void ButtonBackSelectCareerTeam()
  {
    menuHandler.ShowMenu(MenuID.MenuCareer);
  }
  
  /// <summary>
  /// Moves to the previous selectable nation, then refreshes the division, name and flag from
  /// `nationData`.
  /// </summary>
  void ButtonDecCareer()
  {
    ChangeCareerTeam(-1);
    GameObject.Find("TextDivision").transform.GetComponent<TextMesh>().text = "Division " + careerManager.nationData[Vars.ownCareerTID].division;
    GameObject.Find("TextCareerTeam").transform.GetComponent<TextMesh>().text = careerManager.nationData[Vars.ownCareerTID].name;
    GameObject.Find("FlagCareer").transform.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Flags/" + careerManager.nationData[Vars.ownCareerTID].name);
    CheckIfDivisionLocked();
  }
  
  void ButtonIncCareer()
  {
    ChangeCareerTeam(1);
    GameObject.Find("TextDivision").transform.GetComponent<TextMesh>().text = "Division " + careerManager.nationData[Vars.ownCareerTID].division;
    GameObject.Find("TextCareerTeam").transform.GetComponent<TextMesh>().text = careerManager.nationData[Vars.ownCareerTID].name;
    GameObject.Find("FlagCareer").transform.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Flags/" + careerManager.nationData[Vars.ownCareerTID].name);
    CheckIfDivisionLocked();
  }
  
  /// <summary>
  /// Clears the locked label and puts the select button at its fixed position. It applies the same
  /// result for every nation.
  /// </summary>
  void CheckIfDivisionLocked()
  {
    GameObject.Find("TextLocked").GetComponent<TextMesh>().text = string.Empty;
    GameObject.Find("ButtonSelectCareerTeam").transform.localPosition = new Vector3(1.6f, -1.7f, -0.1f);
  }
  
  void ButtonSelectCareerTeam()
  {
    careerManager.InitNewCareer();
    ShowTable(careerManager.GetOwnDivision());
    menuHandler.ShowMenu(MenuID.MenuTable);
  }
  
  /// <summary>
  /// Scans away from the current index for the next nation with a division above 0. Nations with
  /// division 0 are skipped. If none is found before either end of the array, `ownCareerTID` stays
  /// unchanged.
  /// </summary>
  void ChangeCareerTeam(int amount)
  {
    if (amount > 0)
    {
      for (int i = Vars.ownCareerTID + 1; i < careerManager.NATIONCOUNT; i++)
      {
        if (careerManager.nationData[i].division > 0)
        {
          Vars.ownCareerTID = i;
          break;
        }
      }
    }
    else
    {
      for (int i = Vars.ownCareerTID - 1; i > -1; i--)
      {
        if (careerManager.nationData[i].division > 0)
        {
          Vars.ownCareerTID = i;
          break;
        }
      }
    }
  }
  
  /// <summary>
  /// `divisionToShow` is a 0-based index shown as 1-based, so 0 displays "Division 1".
  /// `SortDivision` runs before `_div` rows are read.
  /// </summary>
  void ShowTable(int divisionToShow)
  {
    Vars.currentTable = divisionToShow;
    GameObject.Find("TextTableDivision").transform.GetComponent<TextMesh>().text = "Division " + (Vars.currentTable + 1);
    careerManager.SortDivision(divisionToShow);
    
    // Picks the separator sprite by division. Index 0 uses `tables[0]`, 1 and 2 share `tables[1]`,
    // and 3 uses `tables[2]`. Any other index keeps the previous sprite.
    if (divisionToShow == 0)
    {
      GameObject.Find("Separators").GetComponent<SpriteRenderer>().sprite = menuHandler.tables[0];      
    }
    
    if (divisionToShow == 1 || divisionToShow == 2)
    {
      GameObject.Find("Separators").GetComponent<SpriteRenderer>().sprite = menuHandler.tables[1];      
    }
    
    if (divisionToShow == 3)
    {
      GameObject.Find("Separators").GetComponent<SpriteRenderer>().sprite = menuHandler.tables[2];      
    }    
      
    // The table always has 8 rows, filled from `_div[0]` to `_div[7]`.
    for (int i = 0; i < 8; i++)
    {
      setTableNode(i, careerManager._div[i].name, careerManager._div[i].a, careerManager._div[i].w, careerManager._div[i].d, careerManager._div[i].l, careerManager._div[i].gf, careerManager._div[i].ga, careerManager._div[i].p, careerManager._div[i].id);
    }
    
    // At round 7 the play button is moved to a distant position and the new-season button takes
    // the shared slot. In every other round the two buttons swap.
    if (Vars.fixtureRound == 7) 
    {
      GameObject.Find("ButtonCareerPlay").transform.localPosition = new Vector3(100, 100, 100);
      GameObject.Find("ButtonCareerNewSeason").transform.localPosition = new Vector3(1.7f, -1.7f, -0.1f);
    }
    else 
    {
      GameObject.Find("ButtonCareerNewSeason").transform.localPosition = new Vector3(100, 100, 100);    
      GameObject.Find("ButtonCareerPlay").transform.localPosition = new Vector3(1.7f, -1.7f, -0.1f);    
    }
  }
  
  /// <summary>
  /// `tableID` is 0-based while scene nodes are numbered from 1, so `tableID` 0 fills "TableNode1".
  /// The row of the player's own career team is coloured yellow and all others white.
  /// </summary>
  void setTableNode(int tableID, string name, int a, int w, int d, int l, int gf, int ga, int p, int id)
  {
    Transform t = GameObject.Find("TableNode" + (tableID + 1)).transform;
    t.FindChild("TopNodeTeam").GetComponent<TextMesh>().text = name;
    t.FindChild("TopNodeA").GetComponent<TextMesh>().text = "" + a;
    t.FindChild("TopNodeW").GetComponent<TextMesh>().text = "" + w;
    t.FindChild("TopNodeD").GetComponent<TextMesh>().text = "" + d;
    t.FindChild("TopNodeL").GetComponent<TextMesh>().text = "" + l;
    t.FindChild("TopNodeGF").GetComponent<TextMesh>().text = "" + gf;
    t.FindChild("TopNodeGA").GetComponent<TextMesh>().text = "" + ga;
    t.FindChild("TopNodeP").GetComponent<TextMesh>().text = "" + p;
    Color c = new Color(1, 1, 1);
    if (id == Vars.ownCareerTID) c = new Color(1, 1, 0);
    t.FindChild("TopNodeTeam").GetComponent<TextMesh>().color = c;
    t.FindChild("TopNodeA").GetComponent<TextMesh>().color = c;
    t.FindChild("TopNodeW").GetComponent<TextMesh>().color = c;
    t.FindChild("TopNodeD").GetComponent<TextMesh>().color = c;
    t.FindChild("TopNodeL").GetComponent<TextMesh>().color = c;
    t.FindChild("TopNodeGF").GetComponent<TextMesh>().color = c;
    t.FindChild("TopNodeGA").GetComponent<TextMesh>().color = c;
    t.FindChild("TopNodeP").GetComponent<TextMesh>().color = c;
  }
  
  void ButtonBackSelectTeams()
  {
    menuHandler.ShowMenu(MenuID.MenuSelectGameMode);
  }
  
  /// <summary>
  /// `ChangeTeam` clamps rather than wraps, so pressing decrease at nation 0 keeps nation 0.
  /// </summary>
  void ButtonDecHome()
  {
    ChangeTeam(0, -1);
    GameObject.Find("TextHomeTeam").transform.GetComponent<TextMesh>().text = careerManager.nationData[Vars.teamIDs[0]].name;
    GameObject.Find("FlagHome").transform.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Flags/" + careerManager.nationData[Vars.teamIDs[0]].name);
  }
  
  void ButtonIncHome()
  {
    ChangeTeam(0, 1);
    GameObject.Find("TextHomeTeam").transform.GetComponent<TextMesh>().text = careerManager.nationData[Vars.teamIDs[0]].name;
    GameObject.Find("FlagHome").transform.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Flags/" + careerManager.nationData[Vars.teamIDs[0]].name);
  }
  
  /// <summary>
  /// The away side also refreshes its star sprite, as in `QuickMatchClick`. The sprite is updated
  /// even when the stars are hidden in two-player mode.
  /// </summary>
  void ButtonDecAway()
  {
    ChangeTeam(1, -1);
    GameObject.Find("TextAwayTeam").transform.GetComponent<TextMesh>().text = careerManager.nationData[Vars.teamIDs[1]].name;
    GameObject.Find("FlagAway").transform.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Flags/" + careerManager.nationData[Vars.teamIDs[1]].name);
    GameObject.Find("StarsAway").transform.GetComponent<SpriteRenderer>().sprite = menuHandler.stars[careerManager.nationData[Vars.teamIDs[1]].skill - 1];
  }
  
  void ButtonIncAway()
  {
    ChangeTeam(1, 1);
    GameObject.Find("TextAwayTeam").transform.GetComponent<TextMesh>().text = careerManager.nationData[Vars.teamIDs[1]].name;
    GameObject.Find("FlagAway").transform.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Flags/" + careerManager.nationData[Vars.teamIDs[1]].name);
    GameObject.Find("StarsAway").transform.GetComponent<SpriteRenderer>().sprite = menuHandler.stars[careerManager.nationData[Vars.teamIDs[1]].skill - 1];
  }

  /// <summary>
  /// Hides the ad before handing match start to `CareerManager`. `ButtonFixturePlay` does the same.
  /// </summary>
  void ButtonStartMatch()
  {
    adsGameObject.AdVisible(false);
    careerManager.StartMatchClick();
  }
  
  /// <summary>
  /// `Random.Range` with integers excludes the upper bound, so the index falls in 0..NATIONCOUNT-1.
  /// Name and ID are stored together so `Vars` stays consistent.
  /// </summary>
  void GetRandomTeam(int id)
  {
    int rnd = Random.Range(0, careerManager.NATIONCOUNT);
    Vars.teamNames[id] = careerManager.nationData[rnd].name;
    Vars.teamIDs[id] = rnd;
  }

  /// <summary>
  /// Clamps to the valid nation range, then refreshes the stored name so it matches the new ID.
  /// </summary>
  void ChangeTeam(int id, int amount)
  {
    Vars.teamIDs[id] += amount;
    if (Vars.teamIDs[id] < 0) Vars.teamIDs[id] = 0;
    if (Vars.teamIDs[id] > careerManager.NATIONCOUNT - 1) Vars.teamIDs[id] = careerManager.NATIONCOUNT - 1;
    Vars.teamNames[id] = careerManager.nationData[Vars.teamIDs[id]].name;
  }
  
  void ButtonBackTable()
  {
    menuHandler.ShowMenu(MenuID.MenuMain);
  }
  
  /// <summary>
  /// Fills the fixtures list and then switches to the fixtures screen.
  /// </summary>
  void ButtonCareerPlay()
  {
    careerManager.ShowFixtures(false);
    menuHandler.ShowMenu(MenuID.MenuFixtures);    
  }
  
  /// <summary>
  /// Clamps the viewed table to division indices 0..3, matching the four cases handled in
  /// `ShowTable`.
  /// </summary>
  void ButtonDecDivision()
  {
    Vars.currentTable -= 1;
    if (Vars.currentTable < 0) Vars.currentTable = 0;
    if (Vars.currentTable > 3) Vars.currentTable = 3;
    ShowTable(Vars.currentTable);
  }
  
  void ButtonIncDivision()
  {
    Vars.currentTable += 1;
    if (Vars.currentTable < 0) Vars.currentTable = 0;
    if (Vars.currentTable > 3) Vars.currentTable = 3;
    ShowTable(Vars.currentTable);
  }
  
  /// <summary>
  /// After `newSeason`, the table jumps to the player's own division, which the season change may
  /// have altered.
  /// </summary>
  void ButtonCareerNewSeason()
  {
    careerManager.newSeason();
    ShowTable(careerManager.GetOwnDivision());
  }
}
