/*
 * Runs the tutorial. Half a second after Start it begins the finger hint and sets a flag that
 * Update turns into the spawning coroutine. That coroutine places the first two tutorial sequences
 * 36 units ahead of the camera, five seconds apart, and then ends the tutorial through the
 * GameManager. The finger shrinks and fades in, sweeps left and right until a touch is seen, then
 * fades out. Touches only count once a full sweep has been shown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class TutorialManager : MonoBehaviour {

	private static TutorialManager instance;
	public Text tutorialText;
	public Image finger;
	private RectTransform fingerRect;
	private Vector3 originalFingerPosition;
	private GameManager gameManager;
	private PoolManager poolManager;
	/// <summary>
	/// Taken from the pool in Start and must hold at least two sequences.
	/// </summary>
	private List<GameObject> tutorialSequences; 
	private bool firstSequence;
	private bool secondSequence;
	private bool noSequenceSpawned;
	private bool screenHasBeenTouched;
	private bool hasBeenShownAtLeastOnce;

	void Awake ()
	{
		gameManager = GameManager.GetInstance ();
		poolManager = PoolManager.GetInstance ();
		noSequenceSpawned = true;

		fingerRect = finger.GetComponent<RectTransform> ();
		originalFingerPosition = fingerRect.localPosition;
	}

	void Start ()
	{
		tutorialSequences=poolManager.tutorialSequencesRaft;
		StartCoroutine (StartTutorial ());
	}
	
	void Update () {

		if(!screenHasBeenTouched && hasBeenShownAtLeastOnce)
		{
			if(Input.touchCount>0)
			{
				screenHasBeenTouched=true;
			}
		}

		// The flag is set inside a coroutine; clearing it here starts SpawnSequences only once.
		if(firstSequence)
		{
			StartCoroutine(SpawnSequences());
			firstSequence=false;
		}
	}

	IEnumerator SpawnSequences ()
	{
		SpawnSequence (tutorialSequences [0]);
		yield return new WaitForSeconds (5);
		SpawnSequence (tutorialSequences [1]);
		yield return new WaitForSeconds (5);
		gameManager.EndTutorial ();
	}

	void SpawnSequence (GameObject sequence)
	{
		sequence.transform.position = new Vector3 (0, 0, Camera.main.transform.position.z + 36);
		sequence.SetActive (true);
	}

	IEnumerator StartTutorial ()
	{
		yield return new WaitForSeconds (0.5f);
		StartCoroutine (MovingFinger ());
		firstSequence = true;
	}

	IEnumerator MovingFinger ()
	{
		yield return new WaitForSeconds(1f);
		fingerRect.sizeDelta = new Vector2(300,300);
		fingerRect.localPosition = originalFingerPosition;
		finger.color = new Color (finger.color.r, finger.color.g, finger.color.b, 0);
		finger.gameObject.SetActive (true);
		// Size drops 300 to 200 in steps of 5, which is 20 steps of 0.01 s, and alpha rises 0.1
		// per step, so the finger is opaque after about ten steps.
		while(fingerRect.sizeDelta.x!=200)
		{
			fingerRect.sizeDelta=new Vector2(fingerRect.sizeDelta.x-5,fingerRect.sizeDelta.y-5);
			if(finger.color.a<1)
			{
				finger.color = new Color (finger.color.r, finger.color.g, finger.color.b, finger.color.a + 0.1f);
			}
			yield return new WaitForSeconds(0.01f);
		}
		while (!screenHasBeenTouched) {
			// The sweep runs between -270 and 270 in steps of 8; a touch breaks out of the current
			// sweep, and the outer loop then ends.
			while(fingerRect.localPosition.x>-270)
			{
				fingerRect.localPosition=new Vector3(fingerRect.localPosition.x-8,fingerRect.localPosition.y,fingerRect.localPosition.z);
				yield return new WaitForSeconds(0.01f);
				if(screenHasBeenTouched)
				{
					break;
				}
			}
			while(fingerRect.localPosition.x<270)
			{
				fingerRect.localPosition=new Vector3(fingerRect.localPosition.x+8,fingerRect.localPosition.y,fingerRect.localPosition.z);
				yield return new WaitForSeconds(0.01f);
				if(screenHasBeenTouched)
				{
					break;
				}
			}
			hasBeenShownAtLeastOnce=true;
		}
		StartCoroutine (HideFinger ());
	}
	
	IEnumerator HideFinger ()
	{
		// Alpha falls 0.05 per step, so the finger is hidden after about twenty steps.
		while (finger.color.a>0) {
			finger.color = new Color (finger.color.r, finger.color.g, finger.color.b, finger.color.a - 0.05f);
			yield return new WaitForSeconds(0.005f);
		}
		finger.gameObject.SetActive (false);
	}

	public static TutorialManager GetInstance ()
	{
		if (instance == null) {
			// Looked up by object name once and then cached, so the scene needs an object named
			// "GameManager" carrying this component.
			instance = GameObject.Find ("GameManager").GetComponent<TutorialManager> ();
		}
		return instance;
	}
}
