/*
 * Stores a piece's quarter-turn index, which DetectionAndMov keeps in the range 1 to 4.
 */
using UnityEngine;

public class Direction : MonoBehaviour {
    public int DirectionMod;
}
