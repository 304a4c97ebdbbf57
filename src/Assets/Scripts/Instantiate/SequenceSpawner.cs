/*
 * Spawns raft sequences ahead of the camera from pools filled in Awake, choosing normal, special
 * and transition sequences by counters. A coroutine reruns every 0.2 seconds and spawns only when
 * the farthest tracked object is less than 30 units ahead of the camera and no sequence is
 * mid-spawn. Spawned sequences report back through SetMostFarObject and SequenceFinishedSpawning,
 * which clears the spawning flag. SetTransitionSequence can supply the transition placed before
 * the next spawn. Every second special sequence, up to the sixth, raises difficulty and queues an
 * arrival line past the sequence.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class SequenceSpawner : MonoBehaviour {

	/// <summary>
	/// Filled lazily by GetInstance from the object named Spawner.
	/// </summary>
	private static SequenceSpawner instance;
	private GameManager gameManager;
	private PoolManager poolManager;
	private Transform cameraTransform;
	public RainManager rainManager;

	[SerializeField]
	private int numberOfNormalSequencesBeforeSpecial=5;
	/// <summary>
	/// Countdown of normal sequences left before the next special one; reset to
	/// numberOfNormalSequencesBeforeSpecial after each special.
	/// </summary>
	private int normalSequencesBeforeSpecial;
	/// <summary>
	/// Set to 0 after a bonus special (pool index 1) and to 1 after a hardcore special (index 2);
	/// -1 before any special, so the first special is always a bonus one.
	/// </summary>
	private int lastSpecialSequenceTypeUsed=-1;
	private float lastSequenceLength;
	private bool sequenceIsSpawning;
	private GameObject lastSequenceObject;
	/// <summary>
	/// Transition object placed at camera z + 31.5 on the next spawn; cleared after a special
	/// sequence and when the next sequence will be special.
	/// </summary>
	private GameObject transition;

	private int numberSpecialSequencesSpawned;
	[SerializeField]
	private int numberBonusSequencesBeforeHardcore;
	private bool hardcoreActivated;
	/// <summary>
	/// Set on every second special up to the sixth and consumed by SequenceFinishedSpawning.
	/// </summary>
	private bool needAnArrivalLine;

	private SequenceSpawner(){}

	void Awake () {
		gameManager=GameManager.GetInstance();
		poolManager=PoolManager.GetInstance();

        //objets de decors
        poolManager.InstantiateSpecificObject (PoolObjectType.LittleRock, 50);
        poolManager.InstantiateSpecificObject (PoolObjectType.MediumRock, 35);
        poolManager.InstantiateSpecificObject (PoolObjectType.BigRock, 15);
        poolManager.InstantiateSpecificObject (PoolObjectType.Trunk, 80);
        poolManager.InstantiateSpecificObject (PoolObjectType.RotatingTrunk, 15);
        poolManager.InstantiateSpecificObject (PoolObjectType.Shark, 18);

        //bonus
        poolManager.InstantiateSpecificObject (PoolObjectType.Diamond, 300);
        poolManager.InstantiateSpecificObject (PoolObjectType.Coin, 6);
        poolManager.InstantiateSpecificObject (PoolObjectType.Magnet, 6);
        poolManager.InstantiateSpecificObject (PoolObjectType.Ramp, 9);
        poolManager.InstantiateSpecificObject (PoolObjectType.Invincibility, 8);

        //speciaux
        poolManager.InstantiateSpecificObject (PoolObjectType.BonusArk, 2);
        poolManager.InstantiateSpecificObject (PoolObjectType.DangerSign, 3);
        poolManager.InstantiateSpecificObject (PoolObjectType.SpeedUp, 6);
        poolManager.InstantiateSpecificObject (PoolObjectType.SlowDown, 6);
        poolManager.InstantiateSpecificObject (PoolObjectType.Vortex, 9);

        //obstacles
        poolManager.InstantiateSpecificObject (PoolObjectType.Mine, 23);
        poolManager.InstantiateSpecificObject (PoolObjectType.Pillar, 35);
        poolManager.InstantiateSpecificObject (PoolObjectType.Barrel, 13);
        poolManager.InstantiateSpecificObject (PoolObjectType.MovingTrunk, 10);

        //autres
        poolManager.InstantiateSpecificObject (PoolObjectType.ArrivalLine, 3);
        poolManager.InstantiateSpecificObject (PoolObjectType.BeginDetector, 4);

        //Nouveaux objets de decors
        poolManager.InstantiateSpecificObject (PoolObjectType.Lotus, 20);
        poolManager.InstantiateSpecificObject (PoolObjectType.Bamboo, 100);

		poolManager.InstantiateRaftSequences();
		sequenceIsSpawning=false;
		// Starts the countdown full, so the first special comes after
		// numberOfNormalSequencesBeforeSpecial normal sequences.
		normalSequencesBeforeSpecial=numberOfNormalSequencesBeforeSpecial;
		numberSpecialSequencesSpawned=0;
		cameraTransform = Camera.main.transform;
	}

	void Start () {
		StartCoroutine (UpdateSequenceSpawner ());
	}

	/// <summary>
	/// Runs one spawn check, waits 0.2 seconds, then starts a fresh copy of itself, so the check
	/// repeats for the object's lifetime and keeps rescheduling even while the game is over.
	/// </summary>
	IEnumerator UpdateSequenceSpawner () {
		if(!gameManager.IsGameOver())
		{
			// Spawns when nothing is tracked yet or the farthest object is under 30 units ahead;
			// for example, with the camera at z 100 and the last object at 125 the gap is 25, so a
			// sequence spawns.
			if(lastSequenceObject==null || lastSequenceObject.transform.position.z-cameraTransform.position.z<30)
			{
				// Blocks a second spawn until the current sequence calls SequenceFinishedSpawning.
				if(!sequenceIsSpawning)
				{
					// The transition picked in the previous pass goes 31.5 units ahead, just in
					// front of the new sequence at 36 or more.
					if(transition)
					{
						transition.transform.position=new Vector3(0,0,cameraTransform.position.z+31.5f);
						transition.SetActive(true);
					}
					GameObject sequenceToSpawn=null;

					if(normalSequencesBeforeSpecial==0)
					{
						// special
						if(lastSpecialSequenceTypeUsed==0 && hardcoreActivated)
						{
							sequenceToSpawn=poolManager.PickARaftSequence(2);
							
							lastSpecialSequenceTypeUsed=1;

							if(!rainManager.enabled)
							{
								rainManager.enabled=true;
							}
						}
						else
						{
							sequenceToSpawn=poolManager.PickARaftSequence(1);
							
							lastSpecialSequenceTypeUsed=0;
							
							// With a starting value of 2, for example, the second bonus special
							// sets hardcoreActivated, so the special after it becomes hardcore.
							if(numberBonusSequencesBeforeHardcore!=0)
							{
								numberBonusSequencesBeforeHardcore--;
								
								if(numberBonusSequencesBeforeHardcore==0)
								{
									hardcoreActivated=true;
								}
							}
						}

						transition=null;
						normalSequencesBeforeSpecial=numberOfNormalSequencesBeforeSpecial;
						numberSpecialSequencesSpawned++;
						
						// Only counts 2, 4 and 6 pass, so difficulty rises at most three times
						// through this path.
						if(numberSpecialSequencesSpawned<=6 && numberSpecialSequencesSpawned%2==0)
						{
							needAnArrivalLine=true;
							
							gameManager.IncreaseDifficulty();
						}
					}
					else
					{
						sequenceToSpawn=poolManager.PickARaftSequence(0);
						normalSequencesBeforeSpecial--;

						// When this was the last normal sequence before a special, no transition
						// is picked, so none precedes the special.
						if(normalSequencesBeforeSpecial!=0)
						{
							transition=poolManager.PickARaftSequence(3);
						}
						else
						{
							transition=null;
						}
					}
					
					float gameSpeed=gameManager.GetGameSpeed();
					// Sequences spawn 36 units ahead, pushed farther by speed above 10: at speed
					// 14 the offset is 36 + 5 = 41.
					sequenceToSpawn.transform.position=new Vector3(0,0,cameraTransform.position.z+36+(gameSpeed>10 ? gameSpeed-9 : 0));
					sequenceToSpawn.SetActive(true);
					sequenceIsSpawning=true;
				}
			}
		}
		
		yield return new WaitForSeconds(0.2f);
		StartCoroutine(UpdateSequenceSpawner());
	}

	public void SetTransitionSequence (GameObject pickedTransition)
	{
		transition=pickedTransition;
	}

	public void SetMostFarObject (GameObject lastObject)
	{
		lastSequenceObject=lastObject;
	}

	/// <summary>
	/// Looks up the Spawner object by name once and caches its component.
	/// </summary>
	public static SequenceSpawner GetInstance () {
		if(instance==null)
		{
			instance=GameObject.Find("Spawner").GetComponent<SequenceSpawner>();
		}
		return instance;
	}

	public void SequenceFinishedSpawning ()
	{
		if(needAnArrivalLine)
		{
			// The arrival line sits 5 units past the farthest object and becomes the new farthest
			// object, so the next spawn waits until it is within 30 units of the camera.
			GameObject arrivalLine=poolManager.GetObjectFromPool(PoolObjectType.ArrivalLine);

			Vector3 lastSequenceObjectPosition=lastSequenceObject.transform.position;
			arrivalLine.transform.position=new Vector3(0,0,lastSequenceObjectPosition.z+5);

			SetMostFarObject(arrivalLine);
			needAnArrivalLine=false;
		}
		sequenceIsSpawning=false;
	}
}
