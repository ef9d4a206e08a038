/*
 * Serializable movement states numbered 0–4, from idle to jumping.
 */
using UnityEngine;

[System.Serializable]
public enum CharacterState
{
	Idle = 0,
	Walking = 1,
	Trotting = 2,
	Running = 3,
	Jumping = 4,
}
