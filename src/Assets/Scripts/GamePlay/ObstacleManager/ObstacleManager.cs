using UnityEngine;

public class ObstacleManager : MonoBehaviour
{
	private static ObstacleManager instance;
	public int lifePoints = 1;
	[HideInInspector]
	public GameObject objectHurtBeforeDeath;
	private int remainingLifePoints;

	void Awake ()
	{
		remainingLifePoints = lifePoints;
	}

	public void RemoveLifePoint (GameObject obstacle)
	{
		remainingLifePoints--;
		if(remainingLifePoints <= 0)
		{
			objectHurtBeforeDeath = obstacle;
			PlayerManager.GetInstance().KillThePlayer();
		}
	}

	//Full life again, and the obstacle that killed the player goes back to the pool so it can't kill again
	public void ResetPlayerLife ()
	{
		remainingLifePoints = lifePoints;
		if(objectHurtBeforeDeath != null)
		{
			PoolManager.GetInstance().DeactivateObject(objectHurtBeforeDeath);
		}
	}

	public static ObstacleManager GetInstance ()
	{
		if(instance == null)
		{
			instance = GameObject.Find("GameManager").GetComponent<ObstacleManager>();
		}
		return instance;
	}
}
