/*
 * Plays game audio from clips and sources set in the inspector, reached through GetInstance on the
 * GameManager object. One-shot effects play at the camera position through PlayClipAtPoint and are
 * skipped when the soundEffect preference is 0. Background music starts only when the music
 * preference is 1, which is also the default. The dodge sound uses its own AudioSource and ignores
 * the effect preference.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	
	private static SoundManager instance;
	public AudioClip hitSound;
	public AudioClip jumpingSound;
	public AudioClip fallingSound;
	public AudioClip pickItemSound;
	public AudioSource dodgeSound;
	public AudioSource backgroundMusic;
	public AudioClip gameOverSound;
	public AudioClip explosionSound;
	public AudioClip revive;
	public AudioClip aimant;
	public AudioClip afterRamp;
	public AudioClip powerUp;
	private Transform cameraTransform;
	
	void Awake ()
	{
		// Caching the Transform rather than a position keeps each effect at wherever the camera is
		// when it plays.
		cameraTransform=Camera.main.transform;
	}

	void Start()
	{
		if (PlayerPrefs.GetInt("music", 1) == 1) {
			backgroundMusic.Play ();
		}
	}

	public void PlayHitSound ()
	{
		if(PlayerPrefs.GetInt("soundEffect", 1)==0)
		{
			return;
		}
		// The hit sound plays at 0.3 volume; every other effect uses 1.
		AudioSource.PlayClipAtPoint(hitSound, cameraTransform.position, 0.3f);
	}

	public void PlayJumpingSound ()
	{
		if(PlayerPrefs.GetInt("soundEffect", 1)==0)
		{
			return;
		}
		AudioSource.PlayClipAtPoint(jumpingSound, cameraTransform.position, 1f);
	}

	public void PlayFallingSound ()
	{
		if(PlayerPrefs.GetInt("soundEffect", 1)==0)
		{
			return;
		}
		AudioSource.PlayClipAtPoint(fallingSound, cameraTransform.position, 1f);
	}

	public void PlayPickItemSound ()
	{
		if(PlayerPrefs.GetInt("soundEffect", 1)==0)
		{
			return;
		}
		AudioSource.PlayClipAtPoint(pickItemSound, cameraTransform.position, 1f);
	}

	public void PlayRevive ()
	{
		if(PlayerPrefs.GetInt("soundEffect", 1)==0)
		{
			return;
		}
		AudioSource.PlayClipAtPoint(revive, cameraTransform.position, 1f);
	}

	public void PlayAimant()
	{
		if(PlayerPrefs.GetInt("soundEffect", 1)==0)
		{
			return;
		}
		AudioSource.PlayClipAtPoint(aimant, cameraTransform.position, 1f);
	}

	public void PlayAfterRamp()
	{
		if(PlayerPrefs.GetInt("soundEffect", 1)==0)
		{
			return;
		}
		AudioSource.PlayClipAtPoint(afterRamp, cameraTransform.position, 1f);
	}

	public void PlayPower()
	{
		if(PlayerPrefs.GetInt("soundEffect", 1)==0)
		{
			return;
		}
		AudioSource.PlayClipAtPoint(powerUp, cameraTransform.position, 1f);
	}

	public bool IsDodgeSoundPlaying ()
	{
		return dodgeSound.isPlaying;
	}

	/// <summary>
	/// Plays whatever the soundEffect preference is; callers can check IsDodgeSoundPlaying first,
	/// since Play restarts a clip already playing.
	/// </summary>
	public void PlayDodgeSound ()
	{
		dodgeSound.Play();
	}

	public void PlayExplosionSound ()
	{
		if(PlayerPrefs.GetInt("soundEffect", 1)==0)
		{
			return;
		}
		AudioSource.PlayClipAtPoint (explosionSound, cameraTransform.position, 1f);
	}

	public void PlayGameOverSound()
	{
		// Music stops even when effects are muted; with no music source assigned, no game-over
		// sound plays either.
		if(backgroundMusic!=null)
		{
			backgroundMusic.Stop();
			if(PlayerPrefs.GetInt("soundEffect", 1)==0)
			{
				return;
			}
			AudioSource.PlayClipAtPoint(gameOverSound, cameraTransform.position, 1f);
		}
	}
	
	/// <summary>
	/// Looks up the GameManager object by name once and caches its SoundManager component.
	/// </summary>
	public static SoundManager GetInstance () {
		if(instance==null)
		{
			instance=GameObject.Find("GameManager").GetComponent<SoundManager>();
		}
		return instance;
	}
}
