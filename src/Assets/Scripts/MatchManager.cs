using UnityEngine;

public class MatchManager : MonoBehaviour {

	public bool timerEnabled = false;	// czy czas meczu biegnie
	public Sprite selCircleSprite;		// kolko zaznaczenia zawodnika
	public AudioClip kick;			// dzwiek uderzenia pilki

	private Player[] players;
	private Transform ball;
	private Player selectedPlayer;		// zawodnik zaznaczony myszka
	private float timeLeft;			// pozostaly czas meczu

	private float goalLine = 14;		// linia bramki (x)
	private float reach = 1.5f;		// zasieg zaznaczenia myszka

	// Use this for initialization
	void Start () {
		selCircleSprite = Resources.Load<Sprite>("selCircle");
		kick = Resources.Load<AudioClip>("kick");

		GameObject[] found = GameObject.FindGameObjectsWithTag("Player");
		players = new Player[found.Length];
		for(int i = 0; i < found.Length; i++)
			players[i] = found[i].GetComponent<Player>();
		ball = GameObject.Find("Ball").transform;

		timeLeft = Vars.matchLength;
		timerEnabled = true;
	}

	// Update is called once per frame
	void Update () {

		if(!timerEnabled) return;

		if(Vars.timedGame) {		// zegar meczu
			timeLeft -= Time.deltaTime;
			if(timeLeft <= 0) {
				EndMatch();
				return;
			}
		}

		Vector3 mouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		if(Input.GetMouseButtonDown(0))
			SelectPlayer(mouse);
		if(Input.GetMouseButtonUp(0) && selectedPlayer != null) {	// puszczenie: ruch w kierunku mouse
			selectedPlayer.startMoving(mouse);
			selectedPlayer.SetSelected(false);
			selectedPlayer = null;
		}

		if(Vars.numberOfPlayers == 1)
			MoveAI();

		if(ball.position.x > goalLine)		// gol dla druzyny z lewej
			Goal(0);
		else if(ball.position.x < -goalLine)	// gol dla druzyny z prawej
			Goal(1);
	}

	public float GetAIMaxSpeed() {		// predkosc CPU rosnie z umiejetnoscia
		return 4 + Vars.AISkill * 2;
	}

	void SelectPlayer(Vector3 point) {	// najblizszy zawodnik gracza w zasiegu
		float best = reach;
		foreach(Player p in players) {
			float d = Vars.distance(p.transform.position.x, p.transform.position.y, point.x, point.y);
			if((p.tID == 0 || Vars.numberOfPlayers == 2) && d <= best) {
				best = d;
				selectedPlayer = p;
			}
		}
		if(selectedPlayer != null)
			selectedPlayer.SetSelected(true);
	}

	void MoveAI() {		// najblizszy pilki biegnie do niej, reszta wolniej
		Player nearest = null;
		float best = float.MaxValue;
		foreach(Player p in players) {
			float d = Vars.distance(p.transform.position.x, p.transform.position.y, ball.position.x, ball.position.y);
			if(p.tID == 1 && d < best) {
				best = d;
				nearest = p;
			}
		}
		foreach(Player p in players) {
			if(p == nearest)
				p.startMovingAI(ball.position);
			else if(p.tID == 1)
				p.startMovingAISlow(ball.position);
		}
	}

	void Goal(int team) {		// gol: wynik i pilka na srodek
		Vars.score[team]++;
		ball.position = Vector3.zero;
		ball.rigidbody.velocity = Vector3.zero;
		if(!Vars.timedGame && Vars.score[team] >= Vars.goalsRequiredToWin)
			EndMatch();
	}

	void EndMatch() {		// koniec meczu, powrot do menu
		timerEnabled = false;
		Application.LoadLevel("Menu");
	}
}
