/*
 * Destroys its own GameObject deadTime seconds after Awake runs.
 */
using System;


[System.Serializable]
public class DeadTime : UnityEngine.MonoBehaviour {
	public float deadTime;
	public virtual void Awake (){
		UnityEngine.GameObject.Destroy(gameObject, deadTime);
	}
}
