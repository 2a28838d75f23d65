/*
 * Holds an enemy's health, which UpdateHealth shifts by a signed amount.
 */
using UnityEngine;

public class BlackNinjaScript : MonoBehaviour
{
	public int health = 2;

	public void UpdateHealth(int val)
	{
		health += val;
	}

	public int GetHealth()
	{
		return health;
	}
}
