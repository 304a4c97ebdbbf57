using UnityEngine;

public class ForwardMovement : MonoBehaviour
{
	//Script attached to each object present at the site (e.g Obstacles, bonuses, background elements)
	//This movement comes to simulate a forward movement of a player.
	//If the speed of the player changes, so the speed of this movement will change and will apply to all the objects
	//Thus creating the sensation of a speedup or slowdown.

	private GameManager gameManager;
	private float speed;
	
	void Awake ()
	{
		gameManager = GameManager.GetInstance();
		gameManager.SpeedChanged += SpeedChanged;
	}
	
	//Gets the initial speed of the game first time the game is launched
	void Start ()
	{
		speed = gameManager.GetGameSpeed();
	}
	
	//Moves the object toward the player
	void Update()
	{
		transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + (speed * Time.deltaTime));
	}

	//Gets the new speed if it changes
	public void SpeedChanged (object sender, SpeedChangedEventArgs e)
	{
		speed = e.newSpeed;
	}
}
