using UnityEngine;

public class GameManager : MonoBehaviour
{
	public static GameManager Instance;

	//Name of the player object of the level, set in the scene
	public string playerName;

	void Start ()
	{
		Instance = this;
	}

	public string GetPlayerName ()
	{
		return playerName;
	}
}
