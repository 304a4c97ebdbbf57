/*
 * Pulls the player into a pooled vortex while they stay in its trigger. Each physics stay starts a
 * coroutine that, after the next fixed update, drowns a non-invincible player close to the centre
 * or nudges the raft 0.1 units toward it. playerDrown stops further checks until the vortex is
 * re-enabled.
 */
using UnityEngine;
using System.Collections;

public class VortexBehavior : MonoBehaviour {

	private GameObject raft;
	private PlayerManager playerManager;
	private ObstacleManager obstacleManager;
	private bool playerDrown;
	private Transform vortexTransform;
	private Transform raftTransform;

	void Awake () {
		raft=GameObject.Find("Raft");
		playerManager= PlayerManager.GetInstance();
		obstacleManager=ObstacleManager.GetInstance();
		vortexTransform=transform;
		raftTransform=playerManager.gameObject.transform;
	}

	void OnTriggerStay (Collider collider)
	{
		if(!playerDrown)
		{
			StartCoroutine("AspiratePlayer", collider);
		}
	}

	IEnumerator AspiratePlayer(Collider collider)
	{
		yield return new WaitForFixedUpdate();
		if (collider.CompareTag ("Player")) 
		{
			if(!playerManager.IsPlayerInvincible())
			{	
				Vector3 diff=raftTransform.position - transform.position;
				// The drown box is ±0.3 in x, ±0.4 in y and ±0.2 in z around the vortex; outside
				// it but within 0.4 in y, the raft is moved sideways toward the centre.
				if(Mathf.Abs(diff.x)<=0.3f && Mathf.Abs(diff.y)<=0.4f && Mathf.Abs(diff.z)<=0.2f)
				{
					playerDrown=true;
					playerManager.DrownThePlayer();
					obstacleManager.objectHurtBeforeDeath=this.gameObject;
				}
				else if(Mathf.Abs(diff.y)<=0.4f)
				{
					float sens=diff.x<0 ? 1 : -1;
					raft.transform.position=new Vector3(raftTransform.position.x+sens*0.1f, raftTransform.position.y, raftTransform.position.z);
				}
			}
		}
	}

	
	void OnEnable()
	{
		playerDrown=false;
	}
}
