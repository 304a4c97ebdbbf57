/*
 * Holds per-activation flags for a pooled obstacle: whether its bonus was taken and whether it was
 * touched. Both are cleared in OnEnable, so each reuse from the pool starts with neither set.
 */
using UnityEngine;

public class ObstacleBehavior : MonoBehaviour {
	bool bonusAlreadyTaken;
	bool alreadyTouched;
	public bool destroyable;
	public bool canDamage;
	public SmokeParticleType smokeType;

	void OnEnable () {
		bonusAlreadyTaken=false;
		alreadyTouched=false;
	}

	public bool HasBonusBeenTaken ()
	{
		return bonusAlreadyTaken;
	}

	public void BonusHasBeenTaken ()
	{
		bonusAlreadyTaken=true;
	}

	public void ObstacleHasBeenTouched ()
	{
		alreadyTouched=true;
	}

	public bool HasObstacleBeenTouched ()
	{
		return alreadyTouched;
	}

}
