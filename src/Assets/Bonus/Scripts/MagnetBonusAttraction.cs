using UnityEngine;

public class MagnetBonusAttraction : MonoBehaviour
{
	//Script that is applied to bonuses, whom the purpose is to be attracted towards the player

	private GameManager gameManager;	
	private GameObject playerRaft;
	private float attractionSpeed = 30f;//The initial speed at which objects are attracted to the player
	private bool attractedByPlayer;//True when the bonus is attracted by the player
	private float lerpTime;//Time needed to go from the initial position of the bonus to the position of the player raft
	private float lerpingStartTime;
	private float percentageComplete;
	private bool isLerping;//True when the lerping is not finished, false when it has arrived on the player raft
	private Vector3 startPosition;
	private Vector3 endPosition;

	void Awake ()
	{
		gameManager = GameManager.GetInstance();
		playerRaft = GameObject.FindWithTag("Player");
		gameManager.SpeedChanged += SpeedChanged;
	}

	void Update ()
	{
		//Attraction of the bonuses when the player has activated the magnet bonus
		if(attractedByPlayer)
		{
			bool lerpStartedThisFrame=false;
			
			//Lerping from the bonus position to the player raft position
			if(!isLerping || playerRaft.transform.position != endPosition)
			{
				//Getting the initial position of the bonus and final position by getting the player raft position
				startPosition = transform.position;
				// The lerp restarts from the current position whenever the raft has moved, so it
				// chases the raft. With 15 units left and a speed of 30, lerpTime is 0.5 seconds.
				endPosition = playerRaft.transform.position;

				//The lerp time is calculated based on the distance between the 2 points and the speed of the player
				//It's necessary so game elements travel at the same speed and don't create a sensation of jumping
				lerpTime = Vector3.Distance(endPosition, startPosition) / attractionSpeed;
				lerpingStartTime = Time.time;
				isLerping = true;
				lerpStartedThisFrame=true;
			}

			if(isLerping)
			{
				// On the frame a lerp (re)starts, elapsed time is zero, so one frame's deltaTime
				// is added to make the bonus move that frame instead of standing still at 0
				// percent.
				float timeToUse = Time.time - lerpingStartTime + (lerpStartedThisFrame ? Time.deltaTime : 0);
				float percentageComplete = timeToUse / lerpTime;
				transform.position = Vector3.Lerp(startPosition, endPosition, percentageComplete);
				// Lerp clamps at 1, so the bonus rests on the last target until the raft moves
				// again.
				if(percentageComplete >= 1f)
				{
					isLerping = false;
				}
			}
		}
	}

	//Enabling attraction
	public void OnTriggerEnter(Collider other)
	{
		if(!attractedByPlayer && other.CompareTag("Magnet"))
		{
			attractedByPlayer = true;
		}
	}

	//Disabling attraction
    void OnEnable ()
	{
		attractedByPlayer = false;
		isLerping = false;
		// Pooled bonuses are reset here on each enable. Attraction runs 6 above game speed, e.g.
		// 24 gives 30.
		attractionSpeed = gameManager.GetGameSpeed()+6f;
	}

	//Changing the attraction speed depending on the game speed
	public void SpeedChanged(object sender, SpeedChangedEventArgs e)
	{
		// Only raises the speed while enabled; a slowdown keeps the faster value.
		if(e.newSpeed + 6f > attractionSpeed)
		{
			attractionSpeed = e.newSpeed + 6f;
		}
	}
}
