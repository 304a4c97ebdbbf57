/*
 * Makes a pooled barrel explode on player contact. It knocks a non-invincible player sideways,
 * shows the explosion child and plays sound and animation, then returns itself to the pool after
 * half a second. OnEnable resets the animator to Idle and OnDisable hides the explosion, so a
 * reused barrel starts unexploded.
 */
using UnityEngine;
using System.Collections;

public class BarrelBehavior : MonoBehaviour {
	private PlayerManager playerManager;
	private SoundManager soundManager;
	private PoolManager poolManager;
	private GameObject explosion;
	private Animator barrelAnimator;

	void Awake () {
		playerManager= PlayerManager.GetInstance();
		soundManager= SoundManager.GetInstance();
		poolManager=PoolManager.GetInstance();
		explosion=transform.FindChild("Explosion").gameObject;
		barrelAnimator=transform.GetComponent<Animator>();
	}
	
	void OnEnable () {
		barrelAnimator.CrossFade("Idle", 0);
	}

	void OnTriggerEnter(Collider collider)
	{
		if (collider.CompareTag("Player"))
		{
			if(!playerManager.IsPlayerInvincible())
			{
				float xDiff=playerManager.transform.position.x-transform.position.x;
				// Pushes the player away from the barrel's centre: a player left of it gets -1, a
				// player at or right of it gets 1.
				float xSens=xDiff<0 ? -1 : 1;
				playerManager.ThrowPlayerOnASide(xSens);
			}

			explosion.SetActive(true);
			soundManager.PlayExplosionSound();
			barrelAnimator.SetTrigger("explodingBarrel");
			StartCoroutine(Explosion());
		}
	}

	IEnumerator Explosion ()
	{
		yield return new WaitForSeconds (0.5f);
		if(transform.gameObject.activeSelf){
			poolManager.DeactivateObject(gameObject);}
	}

	void OnDisable () {
		explosion.SetActive(false);
	}
}
