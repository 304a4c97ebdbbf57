using UnityEngine;
using System.Collections;

public class AfterDeathBehavior : MonoBehaviour
{
	//Script that includes the behavior after an UAttack has been done

	private PlayerManager playerManager;
	private Rigidbody monkeyRigidbody;
	private BoxCollider boxCollider;
	private GameManager gameManager;
	private RaftRevivalManager raftRevivalManager;
	private AnimationManager animationManager;
	private ParticleSystem splashParticles;
	private Transform ownTransform;
	private Vector3 splashParticlesOriginalPosition;
	private bool isMoving;

	//Called when the player is first instantiated.
	//Assigns variables necessary
    void Awake ()
	{
		boxCollider = GetComponent<BoxCollider>();
		splashParticles = GetComponentInChildren<ParticleSystem>();
		gameManager = GameManager.GetInstance();
		animationManager = AnimationManager.GetInstance();
		playerManager = PlayerManager.GetInstance();
		raftRevivalManager = RaftRevivalManager.GetInstance();
		splashParticlesOriginalPosition = splashParticles.transform.localPosition;
		ownTransform = transform;
		boxCollider.enabled = false;
		// The fall sequence stays off until something enables this script.
		enabled = false;
    }

	//Called when the script is enabled
	//Activates the monkey's gravity
	void OnEnable ()
	{
		// Detached so the monkey falls on its own instead of following its parent.
		transform.parent = null;
		// A Rigidbody is added on each enable and destroyed only in ResetMonkey, so ResetMonkey
		// must run before the next enable.
		monkeyRigidbody = gameObject.AddComponent<Rigidbody>();
		boxCollider.enabled = true;
		// Impulse of 4 upward and 8 forward.
		monkeyRigidbody.AddForce(0, 4f, 8f,ForceMode.Impulse);
		isMoving = true;
	}

	void Update ()
	{
		//While the monkey is moving, if it hits the water (Y position of the water)
		//He will stop moving and the Splash method takes place
		if(isMoving)
		{
			// Clearing isMoving makes the coroutines start only once. A crush also clears it, so
			// only one of the two paths ends the fall.
			if(ownTransform.position.y < -0.34f)
			{
				isMoving = false;
				StartCoroutine(Splash());
				StartCoroutine(MonkeyStoppedMoving());
			}
		}
	}

	//Re-positions the monkey by destroying the rigidbody, resetting the particles.
	//This method is called when the player decides to go back into the game.
	public void ResetMonkey()
	{
		Destroy(monkeyRigidbody);
		// Splash detaches the particles, so they are reattached before restoring their local
		// position.
		splashParticles.transform.parent = gameObject.transform;
		splashParticles.transform.localPosition = splashParticlesOriginalPosition;
		boxCollider.enabled = false;
		enabled = false;
	}

	void OnTriggerEnter(Collider other)
	{
		//If the monkey hits an obstacle, given that it is not a rotating or moving trunk or
		//vortex, it will crush onto it.
		if(isMoving && other.CompareTag("Obstacle") && other.name != "RotatingTrunk"
			&& other.name!="MovingTrunk" && other.name != "Vortex")
		{
			// Frozen in place, so the monkey stays on the obstacle it crushed into.
			monkeyRigidbody.velocity = Vector3.zero;
			monkeyRigidbody.isKinematic = true;
			monkeyRigidbody.useGravity = false;
			isMoving = false;
			animationManager.Crushed();
			StartCoroutine(MonkeyStoppedMoving());
		}
	}

	//Once the monkey has stopped moving, if the player is allowed to revive itself,
	//he will do so, otherwise, it will go toward the game over screen.
	IEnumerator MonkeyStoppedMoving()
	{
		yield return new WaitForSeconds(1.5f);
		if(playerManager.isPlayerFirstDeath())
		{
			raftRevivalManager.CountDown();
		}
		else
		{
			gameManager.EndGame();
		}
	}
	
	//Plays a particle effect then stops it
	IEnumerator Splash()
	{
		// Detached and placed at y -0.1 so the splash shows at the water level wherever the monkey
		// is.
		splashParticles.transform.parent = null;
		splashParticles.transform.position = new Vector3(splashParticles.transform.position.x, -0.1f, splashParticles.transform.position.z);
		splashParticles.transform.rotation = Quaternion.identity;
		splashParticles.Play();
		yield return new WaitForSeconds(2f);
		splashParticles.Stop();
	}
}
