/*
 * Serializable options, numbered 0–3, for how movement carries over into a jump.
 */
using UnityEngine;
using System;

[System.Serializable]
public enum MovementTransferOnJump 
{
	None = 0,
	InitTransfer = 1,
	PermaTransfer = 2,
	PermaLocked = 3,
}
