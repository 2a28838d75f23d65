using UnityEngine;

/// <summary>
/// Static, so both states outlive a scene load.
/// </summary>
public class StateManager : MonoBehaviour
{
	//State of the game, read and set by the scripts of the levels
	public static GameState gameState = GameState.PLAYING;
	//State of the player's sword, set by the player's animation events
	public static SlashState slashState = SlashState.IDLE;
}
