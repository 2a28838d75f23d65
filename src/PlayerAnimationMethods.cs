/*
 * Writes the shared StateManager.slashState as the player goes idle or starts slashing, and plays
 * a sound effect when pushing.
 */
using UnityEngine;

public class PlayerAnimationMethods : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
		
	}


	//============= SET PLAYER STATE METHODS ================
	private void PlayerIdle()
	{
		StateManager.slashState = SlashState.IDLE;
		// Going idle also resets the controller's cut-completed trigger flag.
		GetComponent<PlayerControllerScript>().SetCutCompletedButInTriggerStayForEnemiesFALSE();
	}

	private void PlayerSlashing()
	{
		StateManager.slashState = SlashState.SLASHING;
	}

	private void PlayerPushing()
	{ 
		GameObject.Find("_SoundManager").GetComponent<SoundEffectManagerScript>().PlaySpecificEffect(20, false);
	}
	
}
