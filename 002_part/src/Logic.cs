/*
 * Cycles the scene skybox through skies and shows the current material's name in the GUI text.
 * Start applies the first sky and hides and locks the pointer; Update advances on Fire1 or Jump
 * and frees the pointer on Escape.
 */
using System;


[System.Serializable]
public class Logic : UnityEngine.MonoBehaviour {
	public UnityEngine.Material[] skies;
	public int currentMaterial;
	public UnityEngine.GUIText skyNameGuiText;
	public virtual void Start (){
		 currentMaterial = 0;
		UnityEngine.RenderSettings.skybox = skies[currentMaterial];
		skyNameGuiText.text = skies[currentMaterial].name;
		UnityEngine.Cursor.visible = false;
		UnityEngine.Screen.lockCursor = true;
	}
	public virtual void Update (){
		if(UnityEngine.Input.GetButtonDown ("Fire1")){
			ToggleMaterial();
		}
		if(UnityEngine.Input.GetButtonDown ("Jump")){
			ToggleMaterial();
		}
		if(UnityEngine.Input.GetKeyDown ("escape")){
			UnityEngine.Screen.lockCursor = false;
			UnityEngine.Cursor.visible = true;
		}
	}
	public virtual void ToggleMaterial (){
		currentMaterial++;
		// With three skies, index 3 wraps back to 0.
		if(currentMaterial == skies.Length){
			currentMaterial = 0;
		}
		UnityEngine.RenderSettings.skybox = skies[currentMaterial];
		skyNameGuiText.text = skies[currentMaterial].name;
	}
}
