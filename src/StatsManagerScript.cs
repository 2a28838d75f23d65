/*
 * Reads and updates the player's coins, health, tanto value, per-level kills and next level name
 * in PlayerPrefs, using a default when a key is absent.
 */
using UnityEngine;

//Player's stats, kept in PlayerPrefs
public class StatsManagerScript : MonoBehaviour
{
	public int GetPlayerCoins()
	{
		return PlayerPrefs.GetInt("PlayerCoins", 0);
	}

	public void UpdatePlayerCoins(int val)
	{
		PlayerPrefs.SetInt("PlayerCoins", GetPlayerCoins() + val);
	}

	public int GetPlayerHealth()
	{
		return PlayerPrefs.GetInt("PlayerHealth", 100);
	}

	public int GetPlayerTanto()
	{
		return PlayerPrefs.GetInt("PlayerTanto", 10);
	}

	//Kills in the level being played
	public void UpdatePlayerKillsByLevel(int val)
	{
		// Adding the loaded scene's name gives each level its own tally, e.g. PlayerKillsLevel-0
		// for a scene named Level-0.
		string key = "PlayerKills" + Application.loadedLevelName;
		PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 0) + val);
	}

	public string GetNextLevelNameToPlay()
	{
		return PlayerPrefs.GetString("lastLevelName", "Level-0");
	}
}
