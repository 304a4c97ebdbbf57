using UnityEngine;

public class Deactivator : MonoBehaviour
{
	//Script that spawns at the end of each side field and is used to deactivate the
	//bonuses and obstacles in the field when it is exited, deactivating and resetting them
	//to be ready for the pooling

	private PoolManager poolManager;
	private GameManager gameManager;

	//Assigning the variables when instantiated
	void Awake ()
	{
		poolManager=PoolManager.GetInstance();
		gameManager=GameManager.GetInstance();
	}

	//Deactivates and resets the bonuses and obstacles when they exit the field
	public void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Obstacle") || other.CompareTag("Bonus"))
		{
			poolManager.DeactivateObject(other.gameObject);
		}
	}
}
