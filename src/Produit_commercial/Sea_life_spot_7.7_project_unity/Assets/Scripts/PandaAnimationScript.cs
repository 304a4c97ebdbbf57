/*
 * Drives an Animator by names taken from the animations enum, used both as state names and as bool
 * parameter names. While enabled, a coroutine fires the random trigger every 5 to 10 seconds until
 * StopRandomAnim.
 */
using System.Collections;
using UnityEngine;

public class PandaAnimationScript : MonoBehaviour
{
	public enum animations { idle_peche, fish_launch, fish_tir, fish_victory, fish_defeat }

	Animator animator;

	void Awake()
	{
		animator = GetComponent<Animator>();
	}

	void OnEnable()
	{
		// Started by name because StopCoroutine(string) in StopRandomAnim only stops coroutines
		// started that way.
		StartCoroutine("RandomAnim");
	}

	// now and then the animator plays one of its idle variations
	IEnumerator RandomAnim()
	{
		while (true)
		{
			yield return new WaitForSeconds(Random.Range(5f, 10f));
			animator.SetTrigger("random");
		}
	}

	public void StopRandomAnim()
	{
		StopCoroutine("RandomAnim");
		animator.ResetTrigger("random");
	}

	public void PlayAnimation(animations anim, float fade, bool loop)
	{
		animator.CrossFade(anim.ToString(), fade);
		animator.SetBool(anim.ToString(), loop);
	}

	public void PlayLoop(animations anim)
	{
		animator.SetBool(anim.ToString(), true);
	}

	public void StopLoop(animations anim)
	{
		animator.SetBool(anim.ToString(), false);
	}
}
