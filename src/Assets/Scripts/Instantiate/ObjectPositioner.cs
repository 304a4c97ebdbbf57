/*
 * Places one pooled object for its sequence each time this placeholder is re-enabled. The OnEnable
 * right after Awake is skipped, so only later activations place anything. It picks the object type
 * from the GameManager's difficulty level and takes the X mirror sign from the parent
 * SequenceManager. It sets scale, position and rotation from the inspector flags, and sets up
 * moving trunks and begin detectors. It then reports the result to the parent, which counts one
 * report per child.
 */
using UnityEngine;
using System;

public class ObjectPositioner : MonoBehaviour {

	
	/// <summary>
	/// Indexed by the difficulty level, so it needs an entry for every level the GameManager can
	/// return.
	/// </summary>
	public PoolObjectType[] objectType;
	private GameManager gameManager;
	private PoolManager poolManager;
	private SequenceManager sequenceManager;
	/// <summary>
	/// Start position of the placeholder, cached in Awake; its z is used with pointB to get a
	/// moving trunk's travel distance along z.
	/// </summary>
	private Vector3 pointA;
	public Vector3 pointB;
	public float movementTime;
	public bool randomPositionX;
	public Vector2 randomXPositionRange;
	public bool randomPositionY;
	public Vector2 randomYPositionRange;
	public bool randomPositionZ;
	public float randomZPositionRange;
	public bool randomRotationX;
	public bool randomRotationY;
	public bool randomRotationZ;
	public bool hasSpecificScale;
	public Vector3 objectScale;
	public bool canRandomlyAppear;
	/// <summary>
	/// Set in Awake so that the OnEnable that follows it places nothing.
	/// </summary>
	private bool firstTime;

	void Awake () {
		poolManager=PoolManager.GetInstance ();
		gameManager=GameManager.GetInstance();
		sequenceManager=GetComponentInParent<SequenceManager>();
		pointA=transform.position;
		firstTime=true;
	}

	void OnEnable ()
	{

		int level=gameManager.GetDifficultyLevel ();
		// Either 1 or -1, chosen once per sequence activation, so every placeholder in the
		// sequence flips X the same way.
		float mirrorValue=sequenceManager.GetMirrorValue();
		PoolObjectType type=objectType[level];

		if(!firstTime)
		{
			GameObject newObject=null;
			canRandomlyAppear=false;
			if(!canRandomlyAppear || UnityEngine.Random.Range(0,2)==0)
			{
				if(type==PoolObjectType.Bonus)
				{
					// Bonuses come from their own random pool; they keep their scale unless
					// hasSpecificScale is set, and they never get a rotation.
					newObject=poolManager.GetRandomBonusFromPool();
				}
				else
				{
					newObject=poolManager.GetObjectFromPool(objectType[level]);
				}
				
				if(newObject!=null)
				{
					if(hasSpecificScale)
					{
						newObject.transform.localScale=objectScale;
					}
					else if(type!=PoolObjectType.Bonus)
					{
						newObject.transform.localScale=poolManager.GetPrefabScale(type);
					}

					// X is mirrored in both cases: with range (-2, 3) and mirror -1, a roll of 1.5
					// gives -1.5, and a fixed placeholder x of 4 gives -4.
					float posX=randomPositionX?UnityEngine.Random.Range(randomXPositionRange.x,randomXPositionRange.y)*mirrorValue:transform.position.x*mirrorValue;
					float posY=randomPositionY?UnityEngine.Random.Range(randomYPositionRange.x,randomYPositionRange.y):transform.position.y;
					// Random Z runs from the placeholder's z forward by randomZPositionRange.
					float posZ=randomPositionZ?UnityEngine.Random.Range(transform.position.z,transform.position.z+randomZPositionRange):transform.position.z;

					newObject.transform.position=new Vector3(posX,posY,posZ);


					if(type!=PoolObjectType.Bonus)
					{
						float rotX=randomRotationX?UnityEngine.Random.Range(0f,360f):transform.rotation.eulerAngles.x;
						float rotY=randomRotationY?UnityEngine.Random.Range(0f,360f):transform.rotation.eulerAngles.y;
						float rotZ=randomRotationZ?UnityEngine.Random.Range(0f,360f):transform.rotation.eulerAngles.z;
						newObject.transform.rotation=Quaternion.Euler(rotX,rotY,rotZ);
					}

					if(type==PoolObjectType.MovingTrunk)
					{
						BackAndForthMovement movement=newObject.GetComponent<BackAndForthMovement>();

						movement.pointA=newObject.transform.position;
						// The end point keeps pointB's z offset from the placeholder: with
						// pointA.z 10, pointB.z 14 and the object at z 50, the end point is at z
						// 54.
						movement.pointB=new Vector3(pointB.x*mirrorValue,pointB.y,newObject.transform.position.z+(pointB.z-pointA.z));
						movement.movementTime=movementTime;
					}
				}
			}
			if(type==PoolObjectType.BeginDetector)
			{
				BeginDetectorScript beginDetector=newObject.GetComponent<BeginDetectorScript>();
				beginDetector.sequenceName=transform.parent.gameObject.name;
			}
			// Reported even when newObject is null, so the parent's count can still reach its
			// child count.
			sequenceManager.ObjectHasBeenPlaced(newObject);
		}
		else
		{
			firstTime=false;
		}
	}
}
