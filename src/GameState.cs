/*
 * Names three game states: playing, paused and starting, with PLAYING as the default value.
 */
using UnityEngine;
	
public enum GameState
{
	PLAYING,
	PAUSED,
	STARTING
}
