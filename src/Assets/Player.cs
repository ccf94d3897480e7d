using UnityEngine;

public class Player : MonoBehaviour {

	private MatchManager matchManager;

	private SpriteRenderer selectRenderer;

	private bool isPlayer = false;
	public bool isSelected = false;	// czy zawodnik jest zaznaczony
	
	public int pID;		// ID zawodnika
	public int tID;		// ID druzyny zawodnika

	// Use this for initialization
	void Start () {
		matchManager = GameObject.FindGameObjectWithTag("MatchManager").GetComponent<MatchManager>();
		selectRenderer = transform.FindChild("SelectRenderer").GetComponent<SpriteRenderer>();
		selectRenderer.sprite = matchManager.selCircleSprite;
		selectRenderer.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
		if(!matchManager.timerEnabled)		// zatrzymaj zawodnikow gdy czas zatrzymany
			rigidbody.velocity = Vector3.zero;
	}

	public void SetSelected(bool b) {			// ustaw selekcje
		isSelected = b;
		selectRenderer.gameObject.SetActive(b);
	}

	public void startMoving(Vector3 endPoint) {		// start poruszania w kierunku mouse

		rigidbody.velocity = (new Vector3(endPoint.x, endPoint.y, 0) - new Vector3(transform.position.x, transform.position.y, 0))*1.5f;

	}

	public void startMovingAI (Vector3 endPoint) {	// start poruszania AI w kierunku punktu
		rigidbody.velocity = (endPoint - transform.position).normalized*matchManager.GetAIMaxSpeed();

	}


	public void startMovingAISlow (Vector3 endPoint) {	// start poruszania AI w kierunku punktu
		rigidbody.velocity = (endPoint - transform.position).normalized*matchManager.GetAIMaxSpeed()/2;

	}

	void OnCollisionEnter(Collision col) {
	}

}
