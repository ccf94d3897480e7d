/*
 * Stops the ball whenever the match timer is off and plays the kick sound on each collision while
 * sound is enabled.
 */
using UnityEngine;

public class Ball : MonoBehaviour
{

  private MatchManager matchManager;

	void Start()
	{
	  matchManager = GameObject.FindGameObjectWithTag("MatchManager").GetComponent<MatchManager>();
  }
  
	void Update()
	{	  
	  if (!matchManager.timerEnabled)
	  {
  	  rigidbody.velocity = Vector3.zero;
	  }
  }
  
  void OnCollisionEnter(Collision col)
  {
    if (Vars.sound)
    {
      matchManager.audio.PlayOneShot(matchManager.kick);    
    }
  }
  
}
