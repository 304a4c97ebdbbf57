/*
 * Lets a segment be filled or emptied with real prefabs, in edit mode as well as play mode.
 * OnEnable stores the positioners, managers and object name in static fields that every instance
 * shares, so the static methods act on whichever instance was enabled last. GOInstantiate reads
 * each positioner's type at the current difficulty level and clones a matching prefab under it.
 * DeleteOBJ later removes the first child of each positioner.
 */
using UnityEngine;

[ExecuteInEditMode]
public class InstantiateGOBJ : MonoBehaviour
{
	//Editor helper that places a copy of the matching prefab under each object positioner of a segment

	private static ObjectPositioner[] positioners;
	public static PoolManager poolManager;
	public static GameManager gameManager;
	private static string objName;

	public void OnEnable ()
	{
		// GetComponentsInChildren also returns this object's own ObjectPositioner if it has one,
		// and it replaces the shared array.
		positioners = transform.GetComponentsInChildren<ObjectPositioner>();
		poolManager = PoolManager.GetInstance();
		gameManager = GameManager.GetInstance();
		objName = gameObject.name;
	}

	//Removes the object placed under each positioner
	public static void DeleteOBJ()
	{
		// Every positioner must have at least one child, or GetChild(0) throws. Only one child is
		// removed, so after two GOInstantiate calls one copy stays under each positioner.
		foreach(ObjectPositioner positioner in positioners)
		{
			// DestroyImmediate removes the object at once, which edit-mode code needs because
			// Destroy is not processed outside play mode.
			Object.DestroyImmediate(positioner.transform.GetChild(0).gameObject);
		}
	}

	//Places the prefab matching the positioner's type at the current difficulty level under each positioner
	public static void GOInstantiate()
	{
		GameObject newObject = null;
		foreach(ObjectPositioner positioner in positioners)
		{
			// The positioner's objectType array needs an entry at the current difficultyLevel
			// index.
			switch(positioner.objectType[gameManager.difficultyLevel])
			{
				case PoolObjectType.LittleRock:
					// Every case clones element 0 of its pool's prefab array, so other variants in
					// that array are never placed.
					newObject = Object.Instantiate<GameObject>(poolManager.littleRockPrefabs[0]);
					break;
				case PoolObjectType.MediumRock:
					newObject = Object.Instantiate<GameObject>(poolManager.mediumRockPrefabs[0]);
					break;
				case PoolObjectType.BigRock:
					newObject = Object.Instantiate<GameObject>(poolManager.bigRockPrefabs[0]);
					break;
				case PoolObjectType.Diamond:
					newObject = Object.Instantiate<GameObject>(poolManager.diamondPrefabs[0]);
					break;
				case PoolObjectType.Coin:
					newObject = Object.Instantiate<GameObject>(poolManager.coinPrefabs[0]);
					break;
				case PoolObjectType.Trunk:
					newObject = Object.Instantiate<GameObject>(poolManager.trunkPrefabs[0]);
					break;
				case PoolObjectType.RotatingTrunk:
					newObject = Object.Instantiate<GameObject>(poolManager.rotatingTrunkPrefabs[0]);
					break;
				case PoolObjectType.Magnet:
					newObject = Object.Instantiate<GameObject>(poolManager.magnetPrefabs[0]);
					break;
				case PoolObjectType.Ramp:
					newObject = Object.Instantiate<GameObject>(poolManager.rampPrefabs[0]);
					break;
				case PoolObjectType.Invincibility:
					newObject = Object.Instantiate<GameObject>(poolManager.invincibilityPrefabs[0]);
					break;
				case PoolObjectType.Ark:
					newObject = Object.Instantiate<GameObject>(poolManager.arkPrefabs[0]);
					break;
				case PoolObjectType.BonusArk:
					newObject = Object.Instantiate<GameObject>(poolManager.bonusArkPrefabs[0]);
					break;
				case PoolObjectType.Shark:
					newObject = Object.Instantiate<GameObject>(poolManager.sharkPrefabs[0]);
					break;
				case PoolObjectType.DangerSign:
					newObject = Object.Instantiate<GameObject>(poolManager.dangerSignPrefabs[0]);
					break;
				case PoolObjectType.SpeedUp:
					newObject = Object.Instantiate<GameObject>(poolManager.speedUpPrefabs[0]);
					break;
				case PoolObjectType.SlowDown:
					newObject = Object.Instantiate<GameObject>(poolManager.slowDownPrefabs[0]);
					break;
				case PoolObjectType.Vortex:
					newObject = Object.Instantiate<GameObject>(poolManager.vortexPrefabs[0]);
					break;
				case PoolObjectType.Mine:
					newObject = Object.Instantiate<GameObject>(poolManager.minePrefabs[0]);
					break;
				case PoolObjectType.Pillar:
					newObject = Object.Instantiate<GameObject>(poolManager.pillarPrefabs[0]);
					break;
				case PoolObjectType.Barrel:
					newObject = Object.Instantiate<GameObject>(poolManager.barrelPrefabs[0]);
					break;
				case PoolObjectType.MovingTrunk:
					newObject = Object.Instantiate<GameObject>(poolManager.movingTrunkPrefabs[0]);
					break;
				case PoolObjectType.Lotus:
					newObject = Object.Instantiate<GameObject>(poolManager.flowerLotusPrefabs[0]);
					break;
				case PoolObjectType.Bamboo:
					newObject = Object.Instantiate<GameObject>(poolManager.bambooPrefabs[0]);
					break;
				default:
					// Types with no case get an empty GameObject, so every positioner still
					// receives one child for DeleteOBJ to remove.
					newObject = new GameObject();
					break;
			}

			//Attaching the new object to its positioner and resetting its local transform
			newObject.transform.SetParent(positioner.transform);
			// For example, an object named Segment3 and a clone named Coin(Clone) give
			// Segment3_Coin(Clone).
			newObject.name = objName + "_" + newObject.name;
			// SetParent keeps the world position by default, so the local transform is reset
			// afterwards to seat the object exactly on its positioner.
			newObject.transform.localPosition = Vector3.zero;
			newObject.transform.localRotation = Quaternion.identity;
			newObject.transform.localScale = Vector3.one;
		}
	}
}
