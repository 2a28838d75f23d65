/*
 * Names two states, idle and slashing, with IDLE as the default value.
 */
using UnityEngine;

public enum SlashState 
{
	IDLE,
	SLASHING
}
