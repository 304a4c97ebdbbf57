using UnityEngine;

public class InstantDeathChecker : MonoBehaviour
{
	//Script that is attached to an object that dies when an UAttck is lost

	private PlayerManager playerManager;
	private SoundManager soundManager;
	private ObstacleManager obstacleManager;
	private CameraShake cameraShake;

	//Called when the script is instantiated.
	//Assigning variables according to their value
	void Awake ()
	{
		playerManager = PlayerManager.GetInstance();
		soundManager = SoundManager.GetInstance();
		obstacleManager = ObstacleManager.GetInstance();
		cameraShake = CameraShake.GetInstance();
	}

	//Checks if the player has collided with a non-destroyable obstacle other than the Ramp bonus
	//It plays a sound hits, shakes the camera, registers the hurting object and kills the player
	public void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Obstacle") && other.name != "Ramp")
		{
			// The collider may be on a child of the obstacle, so the search walks up to the
			// parents.
			ObstacleBehavior obstacleBehaviour = other.GetComponentInParent<ObstacleBehavior>();
			// The invincible and dead checks keep one hit from killing the player twice.
			if(obstacleBehaviour != null && !obstacleBehaviour.destroyable && !playerManager.IsPlayerInvincible() &&
				!playerManager.IsPlayerDead())
			{
				soundManager.PlayHitSound();
				cameraShake.StartShaking();
				// Set before KillThePlayer so the hurting object is already recorded when the kill
				// runs.
				obstacleManager.objectHurtBeforeDeath = other.gameObject;
				playerManager.KillThePlayer();
			}
		}

	}
}
