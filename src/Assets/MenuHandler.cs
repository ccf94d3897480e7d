using UnityEngine;

public class MenuHandler : MonoBehaviour {

	public Sprite[] stars;
	public Sprite[] checkBox;

	private Transform menuMain;
	private Transform menuSelectGameMode;
	private Transform menuCareer;
	private Transform menuFixtures;
	private Transform menuOptions;
	private Transform menuSelectCareerTeam;
	private Transform menuSelectTeams;
	private Transform menuTable;

	private AdsGameObject adsGameObject;

	public Sprite[] tables = new Sprite[3];

	public bool isAnimating = false;

	private MenuID menuToShow;
	private MenuID currentMenu;

	float hidePos = 7;

	private CareerManager careerManager;

	void Awake() {
		Application.targetFrameRate = 60;	// set a hight frame-rate for the game
	}

	// Use this for initialization
	void Start () {
		
		adsGameObject = GameObject.Find("AdsGameObject").GetComponent<AdsGameObject>();
		adsGameObject.AdVisible(true);	// ustaw reklamy w widzialne
		adsGameObject.ShowInterstital();	// pokaz reklame pelnoekranowa

		careerManager = GameObject.Find("CareerManager").GetComponent<CareerManager>();

		menuMain = GameObject.Find ("MenuMain").transform;
		menuSelectGameMode = GameObject.Find ("MenuSelectGameMode").transform;
		menuCareer = GameObject.Find ("MenuCareer").transform;
		menuFixtures = GameObject.Find("MenuFixtures").transform;
		menuOptions = GameObject.Find ("MenuOptions").transform;
		menuSelectCareerTeam = GameObject.Find("MenuSelectCareerTeam").transform;
		menuSelectTeams = GameObject.Find("MenuSelectTeams").transform;
		menuTable = GameObject.Find("MenuTable").transform;

		stars = Resources.LoadAll<Sprite>("stars");		// zaladowanie gwiazk
		checkBox = Resources.LoadAll<Sprite>("checkBox");	// zaladowanie checkboxow

		tables[0] = Resources.Load <Sprite>("table1");	// stol
		tables[1] = Resources.Load <Sprite>("table2");	// stol
		tables[2] = Resources.Load <Sprite>("table3");	// stol

		HideMenus();		// ukryj menu

		if(Vars.showMenuOnStart == 0) {			// gdy opcja ustawiona na start
			menuMain.transform.position = new Vector2(0, 0);	// pokaz menu glowne
			currentMenu = MenuID.MenuMain;			// aktualne menu to main
		}
		
		if(Vars.showMenuOnStart == 1) {
			careerManager.CalculateAllResults();
			careerManager.ShowFixtures (true);
			menuFixtures.transform.position = new Vector2 (0, 0);
			currentMenu = MenuID.MenuFixtures;
			
		}
		
	}


	void Update() {

		if(isAnimating) {
			AnimateMenus();
		}

		if (Input.GetKeyUp (KeyCode.Escape)) {	// gdy przycisk back
			if (Chartboost.CBBinding.onBackPressed()) {
			} 

			else {
				Application.Quit ();		// wyjdz
			}
		}
	}


	void AnimateMenus() {

		Transform menuToHide = menuMain;
		Transform menuToOpen = menuMain;

			// wybor menu to hide
		if(currentMenu == MenuID.MenuMain)
			menuToHide = menuMain;	
		if(currentMenu == MenuID.MenuSelectGameMode)
			menuToHide = menuSelectGameMode;		
		if(currentMenu == MenuID.MenuCareer)
			menuToHide = menuCareer;		
		if(currentMenu == MenuID.MenuFixtures)
			menuToHide = menuFixtures;		
		if(currentMenu == MenuID.MenuOptions)
			menuToHide = menuOptions;		
		if(currentMenu == MenuID.MenuSelectCareerTeam)
			menuToHide = menuSelectCareerTeam;
		if(currentMenu == MenuID.MenuSelectTeams)
			menuToHide = menuSelectTeams;
		if(currentMenu == MenuID.MenuTable)
			menuToHide = menuTable;
			
			// wybor menu to open
		if(menuToShow == MenuID.MenuMain)
			menuToOpen = menuMain;
		if(menuToShow == MenuID.MenuSelectGameMode)
			menuToOpen = menuSelectGameMode;
		if(menuToShow == MenuID.MenuCareer)
			menuToOpen = menuCareer;
		if(menuToShow == MenuID.MenuFixtures)
			menuToOpen = menuFixtures;
		if(menuToShow == MenuID.MenuOptions)
			menuToOpen = menuOptions;
		if(menuToShow == MenuID.MenuSelectCareerTeam)
			menuToOpen = menuSelectCareerTeam;
		if(menuToShow == MenuID.MenuSelectTeams)
			menuToOpen = menuSelectTeams;	
		if(menuToShow == MenuID.MenuTable)
			menuToOpen = menuTable;	
		
		menuToHide.position = Vector2.Lerp(menuToHide.position, new Vector2(-hidePos,0), Time.deltaTime*10);
		menuToOpen.position = Vector2.Lerp(menuToOpen.position, new Vector2(0, 0), Time.deltaTime*10);
		
		if(Vector2.Distance(menuToOpen.position, new Vector2(0,0)) < 0.01f) {	// kiedy slide zakonczony
			HideMenus();	// ukryj wszystkie menu
			menuToOpen.position = new Vector2(0,0);		// przesun menu w pozycje bazowa
			currentMenu = menuToShow;		// ustaw aktualne menu na wyswietlone
			isAnimating = false;
		}


	}


	void HideMenus() {		// ukrycie wszystkich menu
		menuMain.transform.position = new Vector2(hidePos, 0);
		menuSelectGameMode.transform.position = new Vector2(hidePos, 0);
		menuCareer.transform.position = new Vector2(hidePos, 0);
		menuFixtures.transform.position = new Vector2(hidePos, 0);
		menuOptions.transform.position = new Vector2(hidePos, 0);
		menuSelectCareerTeam.transform.position = new Vector2(hidePos, 0);
		menuSelectTeams.transform.position = new Vector2(hidePos, 0);
		menuTable.transform.position = new Vector2(hidePos, 0);
	}


	public void ShowMenu(MenuID menuID) {	// rozpocznij przejscie menu
		menuToShow = menuID;		// ustaw jakie menu ma otworzyc
		isAnimating = true;		// ustaw flage do poruszania menu
	}
}

public enum MenuID	// ID dla menu
{
	MenuMain,			// menu main
	MenuSelectGameMode,	// menu select game mode
	MenuCareer,			// menu career
	MenuFixtures,		// menu fixtures
	MenuOptions,		// menu options
	MenuSelectCareerTeam,	// menu select career team
	MenuSelectTeams,	// menu select teams
	MenuTable			// menu league table
}
