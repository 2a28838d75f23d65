using UnityEngine;

public class SamuraiArmoredScript : MonoBehaviour
{
	public int health = 2;
	//The samurai whose death ends the level
	public bool endOfLevelSamurai;

	public void UpdateHealth(int val)
	{
		health += val;
	}

	public int GetHealth()
	{
		return health;
	}
}
