using UnityEngine;
using UnityEngine.UI;

/* Script allowing management of character/player animations
 * 
 */ 

public class AnimationManager : MonoBehaviour
{

	private static AnimationManager instance;
	private Animator animalAnimator;
	private Animator raftAnimator;

	private AnimationManager(){}

	void Awake ()
	{
		instance = this;
		animalAnimator = GameObject.Find("Animal").GetComponent<Animator>();
		raftAnimator = GameObject.Find("RaftObject").GetComponent<Animator>();
	}


    public bool GetBool(string parameterName)
    {
		return animalAnimator.GetBool(parameterName);
	}

	public void PlayIdle()
	{
		animalAnimator.CrossFade("Idle",0.3f);
	}

	//Plays the swinging left animation, if it is not assigned as boosted, if the player loses balance, becomes permanenet
	public void SwingToTheLeft()
	{
		AnimatorStateInfo currentState = animalAnimator.GetCurrentAnimatorStateInfo(0);
		if(!animalAnimator.GetBool("isBoosted") && !currentState.IsName("LosingBalanceLeft") &&
			!currentState.IsName("LosingBalanceRight"))
		{
			animalAnimator.CrossFade("LeftSwing",0.2f);				
			animalAnimator.SetBool("isSwingingLeft",true);
		}
	}

	//Changing the bool of the animaltor to stop swinging and come back to the idle state
	public void StopSwingingToTheLeft()
	{
		animalAnimator.SetBool("isSwingingLeft",false);
	}

	//Plays the swinging right animation, if it is not assigned as boosted, if the player loses balance, becomes permanenet
	public void SwingToTheRight()
	{
		AnimatorStateInfo currentState = animalAnimator.GetCurrentAnimatorStateInfo(0);
		if(!animalAnimator.GetBool("isBoosted") && !currentState.IsName("LosingBalanceLeft") &&
			!currentState.IsName("LosingBalanceRight"))
		{
			animalAnimator.CrossFade("RightSwing",0.2f);				
			animalAnimator.SetBool("isSwingingRight",true);
		}
	}

	//Changing the bool of the animaltor to stop swinging and come back to the idle state
	public void StopSwingingToTheRight()
	{
		animalAnimator.SetBool("isSwingingRight",false);
	}

	//Changing the bools of the animaltor to stop swinging and come back to the idle state
	public void StopSwinging()
	{
		animalAnimator.SetBool("isSwingingLeft",false);
		animalAnimator.SetBool("isSwingingRight",false);
	}

	public void Fall()
	{
		animalAnimator.SetTrigger("isFalling");
	}

	public void GetBoosted()
	{
		animalAnimator.SetTrigger("startBoost");
		animalAnimator.SetBool("isBoosted",true);
	}

	public void StopBoost()
	{
		animalAnimator.SetBool("isBoosted", false);
	}

	//Once player gets hurt from the side, play the corresponding losing balance animation
	public void LoseBalance(bool isLeft)
	{
        if(isLeft)
        {
		    if(!animalAnimator.GetCurrentAnimatorStateInfo(0).IsName("isTouchedLeft"))
		    {
		    	animalAnimator.SetTrigger("isTouchedLeft");			
            }
		}
		else if(!isLeft)
		{
		    if(!animalAnimator.GetCurrentAnimatorStateInfo(0).IsName("isTouchedRight"))
        	{
		    	animalAnimator.SetTrigger("isTouchedRight");			
		    }		
		}
	}

	//Plays the dying animation where the player's facing becomes behond the raft
	public void Die()
	{
		StopSwinging();
		animalAnimator.ResetTrigger("isTouchedLeft");
		animalAnimator.ResetTrigger("isTouchedRight");
		animalAnimator.SetTrigger("isDead");
	}

	//Plays the animation where the player's raft disintegrates and the monkey stops moving (Extreme cases, only happens
	//when the player has no UAttck possessed
	public void Crushed()
	{
        animalAnimator.CrossFade("Crushed",0f);
		animalAnimator.ResetTrigger("isDead");
	}

	//Once the player chooses to revive itself via its UAttacks, it comes back to its original form,
	//where the raft is still and the player is facing the screen
	public void RevivePlayer()
	{
		raftAnimator.CrossFade("RaftIdle",0f);
		animalAnimator.CrossFade("Idle",0.1f);
	}

	//Plays the destroy raft animation, only when the player is revived or retries a new game
	public void DestroyRaft()
	{
		raftAnimator.SetTrigger("destroyRaft");		
	}

	public static AnimationManager GetInstance()
	{
		if(instance == null)
		{
			instance = GameObject.Find("Animator").GetComponent<AnimationManager>();
		}
		return instance;
	}
}
