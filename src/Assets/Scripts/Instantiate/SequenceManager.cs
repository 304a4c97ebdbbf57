/*
 * Collects one ObjectHasBeenPlaced report per child placeholder and keeps the placed object with
 * the greatest z. Once the reports equal the child count, Update passes that object to the
 * spawner, except for tutorial and transition sequences. It then tells the GameManager the
 * sequence is set up and deactivates itself. OnEnable resets the count, the farthest object and
 * the mirror choice for the next activation.
 */
using UnityEngine;

public class SequenceManager : MonoBehaviour {

	private GameObject mostFarObject;
	private GameManager gameManager;
	private int numberAnswerFromChildren;
	private SequenceSpawner spawner;

    public bool canBeMirrored;
    public RaftSequenceType sequenceType; 
	private bool mirrorValueHasBeenSelected;
	private float mirrorValue;

	void Awake () {
		spawner=SequenceSpawner.GetInstance ();
		gameManager=GameManager.GetInstance ();
	}

	void Update () {
		if(numberAnswerFromChildren == transform.childCount)
		{
			if(spawner!=null && sequenceType!=RaftSequenceType.Tutorial && sequenceType!=RaftSequenceType.Transition)
			{
				spawner.SetMostFarObject(mostFarObject);
				spawner.SequenceFinishedSpawning();
			}
			gameManager.SequenceHasBeenSetUp();
			this.gameObject.SetActive(false);
		}
	}

	void OnEnable () {
		numberAnswerFromChildren=0;
		mostFarObject=null;
        mirrorValueHasBeenSelected = false;

    }
	
	public void ObjectHasBeenPlaced (GameObject instantiatedObject)
	{
		numberAnswerFromChildren++;

		if(instantiatedObject!=null)
		{
			if(mostFarObject==null || mostFarObject.transform.position.z<instantiatedObject.transform.position.z)
			{
				mostFarObject=instantiatedObject;
			}
		}
	}

	public float GetMirrorValue()
	{
		if (!mirrorValueHasBeenSelected) {
            // Random.Range(0, 2) returns 0 or 1, so the value is 1 or 1 - 2 = -1.
            mirrorValue = canBeMirrored ? 1.0f + (-2.0f) * Random.Range(0, 2) : 1.0f;
            mirrorValueHasBeenSelected = true;
		}
		return mirrorValue;
	}

}
