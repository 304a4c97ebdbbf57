using UnityEngine;

public class PositionReseter : MonoBehaviour {

	private float levelLength;
	BackAndForthMovement bafm;
	private Transform ownTransform;

	void Awake () {
		GameManager gameManager=GameManager.GetInstance();
		levelLength=gameManager.GetLevelLength();
		gameManager.ResetPosition+=ResetPosition;
		bafm=GetComponent<BackAndForthMovement>();
		ownTransform=transform;
	}

	public void ResetPosition (object sender, System.EventArgs e)
	{
		transform.position=new Vector3(ownTransform.position.x, ownTransform.position.y, ownTransform.position.z-levelLength);
		if(gameObject.name=="MovingTrunk")
		{
			bafm.pointA=new Vector3(bafm.pointA.x, bafm.pointA.y, bafm.pointA.z-levelLength);
			bafm.pointB=new Vector3(bafm.pointB.x, bafm.pointB.y, bafm.pointB.z-levelLength);
		}
	}
}
