/*
 * Shows the enemy blood overlay by activating its assigned panel object.
 */
using UnityEngine;

public class LevelsUIManagerScript : MonoBehaviour
{
	public GameObject PanelBloodForEnemy;

	public void ShowBloodPanelForEnemy()
	{
		PanelBloodForEnemy.SetActive(true);
	}
}
