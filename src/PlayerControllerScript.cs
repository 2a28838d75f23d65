using UnityEngine;

public class PlayerControllerScript : MonoBehaviour
{
	public bool facingRight = true;
	//Set when a cut has been made while an enemy stays in the sword's trigger
	public bool cutCompletedButInTriggerStayForEnemies;

	public bool GetFacingRight()
	{
		return facingRight;
	}

	public void SetCutCompletedButInTriggerStayForEnemiesFALSE()
	{
		cutCompletedButInTriggerStayForEnemies = false;
	}
}
