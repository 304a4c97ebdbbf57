/*
 * Plays clips by index from clips, either one-shot at this position or looped on the attached
 * AudioSource. Both do nothing when the soundEffect pref is 0, and an unset pref counts as on. The
 * instance is cached from the Sounds object.
 */
using UnityEngine;

public class SoundsScript : MonoBehaviour
{
	private static SoundsScript instance;
	public AudioClip[] clips;

	AudioSource longSource;

	void Awake()
	{
		longSource = GetComponent<AudioSource>();
	}

	public static SoundsScript GetInstance()
	{
		if (instance == null)
		{
			instance = GameObject.Find("Sounds").GetComponent<SoundsScript>();
		}
		return instance;
	}

	public void PlaySound(int index, float volume)
	{
		if (PlayerPrefs.GetInt("soundEffect", 1) == 0)
		{
			return;
		}
		AudioSource.PlayClipAtPoint(clips[index], transform.position, volume);
	}

	public void PlayLong(int index)
	{
		if (PlayerPrefs.GetInt("soundEffect", 1) == 0)
		{
			return;
		}
		longSource.clip = clips[index];
		longSource.loop = true;
		longSource.Play();
	}

	public void StopLong(int index)
	{
		// Stops only when the looping clip is the requested one, so asking to stop another index
		// leaves it playing.
		if (longSource.clip == clips[index])
		{
			longSource.Stop();
		}
	}
}
