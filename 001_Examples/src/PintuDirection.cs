/*
 * Component exposing one public integer, PintuDirectionMod, for other scripts.
 */
using UnityEngine;

public class PintuDirection : MonoBehaviour {
    public int PintuDirectionMod;
   
}
