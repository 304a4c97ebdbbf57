/*
 * Tracks the run's speed, distance and difficulty, raising SpeedChanged on every speed change and
 * ResetPosition each time distance passes levelLength; the single instance is found by object
 * name.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	private static GameManager instance;
	public delegate void SpeedChangedHandler(object sender, SpeedChangedEventArgs e);
	public delegate void ResetPositionHandler(object sender, System.EventArgs e);
	public event SpeedChangedHandler SpeedChanged;
	public event ResetPositionHandler ResetPosition;
	public int difficultyLevel;
	public float gameSpeed = 8f;
	public float speedIncrease = 1f;
	public float levelLength = 200f;
	public GameObject gameOverScreen;
	public int sequencesSetUp;
	public int stars;
	private float distance;
	private bool gameOver;

	//Everything travels along z: every levelLength the whole world is moved back to keep the numbers small
	void Update ()
	{
		distance += gameSpeed * Time.deltaTime;
		if(distance >= levelLength)
		{
			// Subtracting keeps the overshoot: at speed 8 with length 200 a reset comes every 25
			// seconds, and a distance of 201.5 leaves 1.5.
			distance -= levelLength;
			ResetPosition?.Invoke(this, System.EventArgs.Empty);
		}
	}

	public int GetDifficultyLevel ()
	{
		return difficultyLevel;
	}

	public float GetGameSpeed ()
	{
		return gameSpeed;
	}

	public float GetLevelLength ()
	{
		return levelLength;
	}

	public bool IsGameOver ()
	{
		return gameOver;
	}

	public void IncreaseDifficulty ()
	{
		difficultyLevel++;
		// With the defaults, speed goes from 8 to 9 and SpeedChanged listeners receive 9.
		SetSpeed(gameSpeed + speedIncrease);
	}

	public void SequenceHasBeenSetUp ()
	{
		sequencesSetUp++;
	}

	public void GainStarLevel ()
	{
		stars++;
	}

	public void EndTutorial ()
	{
		SequenceSpawner.GetInstance().enabled = true;
	}

	public void EndGame ()
	{
		gameOver = true;
		SetSpeed(0f);
		SoundManager.GetInstance().PlayGameOverSound();
		gameOverScreen.SetActive(true);
	}

	void SetSpeed (float speed)
	{
		gameSpeed = speed;
		SpeedChanged?.Invoke(this, new SpeedChangedEventArgs(speed));
	}

	public static GameManager GetInstance ()
	{
		if(instance == null)
		{
			// Cached after the first call; with no object named GameManager, Find returns null and
			// this line throws.
			instance = GameObject.Find("GameManager").GetComponent<GameManager>();
		}
		return instance;
	}
}
