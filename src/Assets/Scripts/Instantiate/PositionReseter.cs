/*
 * Subscribes to the GameManager's ResetPosition event in Awake. When the event fires, it moves the
 * object back by the level length along z. An object named "MovingTrunk" also shifts both of its
 * movement end points, so its back-and-forth path moves with it.
 */
using UnityEngine;

public class PositionReseter : MonoBehaviour {

	private float levelLength;
	BackAndForthMovement movement;
	private Transform ownTransform;

	void Awake () {
		GameManager gameManager=GameManager.GetInstance();
		levelLength=gameManager.GetLevelLength();
		gameManager.ResetPosition+=ResetPosition;
		movement=GetComponent<BackAndForthMovement>();
		ownTransform=transform;
	}

	public void ResetPosition (object sender, System.EventArgs e)
	{
		transform.position=new Vector3(ownTransform.position.x, ownTransform.position.y, ownTransform.position.z-levelLength);
		if(gameObject.name=="MovingTrunk")
		{
			movement.pointA=new Vector3(movement.pointA.x, movement.pointA.y, movement.pointA.z-levelLength);
			movement.pointB=new Vector3(movement.pointB.x, movement.pointB.y, movement.pointB.z-levelLength);
		}
	}
}
