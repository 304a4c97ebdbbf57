/*
 * Pooled mine that explodes when the player enters its trigger. Unless the player is invincible, a
 * life point is removed with this mine passed to ObstacleManager and PlayerTouched is called. The
 * explosion child, sound and a 0.3-second delayed return to the pool follow either way, and
 * OnDisable hides the explosion for reuse.
 */
using UnityEngine;
using System.Collections;

public class MineBehavior : MonoBehaviour {
	private PlayerManager playerManager;
	private SoundManager soundManager;
	private PoolManager poolManager;
	private ObstacleManager obstacleManager;
	private GameObject explosion;

	void Awake () {
		playerManager= PlayerManager.GetInstance();
		soundManager= SoundManager.GetInstance();
		poolManager=PoolManager.GetInstance();
		obstacleManager=ObstacleManager.GetInstance();
		explosion=transform.FindChild("Explosion").gameObject;
	}

	void OnTriggerEnter(Collider collider)
	{
		if (collider.CompareTag("Player"))
		{
			if(!playerManager.IsPlayerInvincible())
			{
				obstacleManager.RemoveLifePoint(gameObject);
				playerManager.PlayerTouched(true, false);
			}
			explosion.SetActive(true);
			soundManager.PlayExplosionSound();
			StartCoroutine(Explosion());
		}
	}

	void OnDisable()
	{
		explosion.SetActive(false);
	}

	IEnumerator Explosion ()
	{
		yield return new WaitForSeconds (0.3f);
		if(transform.gameObject.activeSelf){
			poolManager.DeactivateObject(gameObject);}
	}
}
