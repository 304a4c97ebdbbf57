/*
 * Raises the star level through GameManager each time the player leaves this trigger.
 */
using UnityEngine;

public class CrossStarLine : MonoBehaviour {

	private GameManager gameManager;
		
	void Awake ()
	{
		gameManager = GameManager.GetInstance ();
	}

	void OnTriggerExit(Collider other)
	{
		
		if (other.CompareTag("Player")) {
			gameManager.GainStarLevel();
		}
	}
}
