/*
 * Handles the raft player's bonuses, hits, death and revival. Die lets only one kill or drowning
 * count while dead, and deaths keeps counting across revivals, so only the first drowning starts
 * the revival countdown and any later one ends the game.
 */
using System.Collections;
using UnityEngine;

public class PlayerManager : MonoBehaviour
{
	private static PlayerManager instance;
	public float throwDistance = 1f;
	public float invincibilityTime = 3f;
	public float magnetTime = 5f;
	public GameObject magnet;
	private AfterDeathBehavior monkey;
	private Vector3 monkeyPosition;
	private bool dead;
	private int deaths;
	private float invincibleUntil;
	private float cameraDistance;

	void Awake ()
	{
		monkey = GetComponentInChildren<AfterDeathBehavior>();
		// Saved so RevivePlayer can put the monkey back at this local position after re-parenting
		// it.
		monkeyPosition = monkey.transform.localPosition;
	}

	void Start ()
	{
		// With the raft at z 0 and the camera at z -6 this is 6, and RevivePlayer puts the raft 6
		// ahead of the camera.
		cameraDistance = transform.position.z - Camera.main.transform.position.z;
	}

	public bool IsPlayerDead ()
	{
		return dead;
	}

	public bool isPlayerFirstDeath ()
	{
		return deaths == 1;
	}

	public bool IsPlayerInvincible ()
	{
		return Time.time < invincibleUntil;
	}

	public void ThrowPlayerOnASide (float xSens)
	{
		// Moves sideways by xSens times throwDistance, so -1 moves one unit left, and passes xSens
		// > 0 to LoseBalance.
		transform.position = new Vector3(transform.position.x + xSens * throwDistance, transform.position.y, transform.position.z);
		AnimationManager.GetInstance().LoseBalance(xSens > 0);
	}

	//A bonus not taken yet is taken: particle, sound, back to the pool; a magnet attracts the others for a while
	public void OnTriggerEnter (Collider other)
	{
		ObstacleBehavior bonus = other.GetComponent<ObstacleBehavior>();
		if(!other.CompareTag("Bonus") || bonus == null || bonus.HasBonusBeenTaken())
		{
			return;
		}
		// Marked as taken first, so a second trigger on the same bonus returns early.
		bonus.BonusHasBeenTaken();
		ParticleSystem particle = RaftParticlesPoolManager.GetInstance().GetPickUpParticle();
		particle.transform.position = other.transform.position;
		particle.Play();
		if(other.name == "Magnet")
		{
			SoundManager.GetInstance().PlayAimant();
			// Stopping first restarts the timer: a second magnet within magnetTime gets the full
			// time again instead of being switched off by the first coroutine.
			StopCoroutine("Magnetize");
			StartCoroutine("Magnetize");
		}
		else
		{
			SoundManager.GetInstance().PlayPickItemSound();
		}
		PoolManager.GetInstance().DeactivateObject(other.gameObject);
	}

	IEnumerator Magnetize ()
	{
		magnet.SetActive(true);
		yield return new WaitForSeconds(magnetTime);
		magnet.SetActive(false);
	}

	public void PlayerTouched (bool shakeCamera, bool isLeft)
	{
		SoundManager.GetInstance().PlayHitSound();
		if(shakeCamera)
		{
			CameraShake.GetInstance().StartShaking();
		}
		AnimationManager.GetInstance().LoseBalance(isLeft);
	}

	//The monkey is thrown off the raft: AfterDeathBehavior does the rest
	public void KillThePlayer ()
	{
		if(Die())
		{
			AnimationManager.GetInstance().Die();
			monkey.enabled = true;
		}
	}

	public void DrownThePlayer ()
	{
		if(!Die())
		{
			return;
		}
		AnimationManager.GetInstance().Fall();
		SoundManager.GetInstance().PlayFallingSound();
		// Switched off by hand because deactivating the raft stops its coroutines, so Magnetize
		// would never finish.
		magnet.SetActive(false);
		gameObject.SetActive(false);
		if(isPlayerFirstDeath())
		{
			RaftRevivalManager.GetInstance().CountDown();
		}
		else
		{
			GameManager.GetInstance().EndGame();
		}
	}

	//A dead player can't die again
	bool Die ()
	{
		if(dead)
		{
			return false;
		}
		dead = true;
		deaths++;
		return true;
	}

	public void RevivePlayer ()
	{
		dead = false;
		transform.position = new Vector3(transform.position.x, transform.position.y, Camera.main.transform.position.z + cameraDistance);
		monkey.ResetMonkey();
		monkey.transform.SetParent(transform);
		monkey.transform.localPosition = monkeyPosition;
		AnimationManager.GetInstance().RevivePlayer();
		SoundManager.GetInstance().PlayRevive();
		// deaths is not reset, so after a revival the next drowning ends the game; invincibility
		// lasts invincibilityTime, 3 seconds by default.
		invincibleUntil = Time.time + invincibilityTime;
	}

	public static PlayerManager GetInstance ()
	{
		if(instance == null)
		{
			instance = GameObject.Find("Raft").GetComponent<PlayerManager>();
		}
		return instance;
	}
}
