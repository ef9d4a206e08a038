/*
 * Serializable choice of barrier look: normal, striped or blue.
 */
using UnityEngine;

[System.Serializable]
public enum BarrierSkin
{
    Normal,
    Stripes,
    Blue
};
