using UnityEngine;

public class CameraShake : MonoBehaviour {
//Script that allows the camera to shake

	private static CameraShake instance;
	private Vector3 originalCameraPosition; //The original camera position
	private bool shaking; //Defines is the camera is shaking or not
	private Transform mainCameraTransform;
	private float shakeTime; //The time the camera is shaking
	private bool hasMadeOneTurn;

	private CameraShake(){}

	//Called when the script is instantiated, assigning variables
	void Awake ()
	{
		mainCameraTransform = Camera.main.transform;
		// Only x and y are kept; z is always taken from the camera's current position.
		originalCameraPosition = new Vector3(mainCameraTransform.position.x,mainCameraTransform.position.y);
	}

	void Update ()
	{
		//Shakes from right to left a certain amount of time, then stops, bringing back the camera
		//to its original position
		if(shaking)
		{
			shakeTime+=Time.deltaTime;
			// PingPong(shakeTime/0.1, 0.5) reaches 0.5 at 0.05 s and is back at 0 by 0.1 s.
			mainCameraTransform.position = new Vector3(originalCameraPosition.x + Mathf.PingPong(shakeTime/.1f,.5f),
                mainCameraTransform.position.y,mainCameraTransform.position.z);

			float distanceFromOriginalPos = Mathf.Abs(mainCameraTransform.position.x - originalCameraPosition.x);

			// The offset starts near 0, so the shake may only stop after it has first passed 0.1.
			if(!hasMadeOneTurn && distanceFromOriginalPos > .1f)
            {
                hasMadeOneTurn=true;
            }

			if(distanceFromOriginalPos < .1f && hasMadeOneTurn)
			{
				shaking = false;
				mainCameraTransform.position = new Vector3(originalCameraPosition.x,
					originalCameraPosition.y, mainCameraTransform.position.z);
			}
		}
	}

	//Starting the shake
	public void StartShaking()
	{
		shakeTime = 0;
		mainCameraTransform.position = new Vector3(originalCameraPosition.x,
			originalCameraPosition.y, mainCameraTransform.position.z);
		shaking = true;
        hasMadeOneTurn=false;
	}

	public static CameraShake GetInstance()
	{
		if (instance == null)
		{
			// Assumes the component sits on the main camera.
			instance = Camera.main.GetComponent<CameraShake>();
		}
		return instance;
	}
}
