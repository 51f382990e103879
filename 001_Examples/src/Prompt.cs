using UnityEngine;

public class Prompt : MonoBehaviour {
    public GameObject PuzzlePanelUp;    
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (PuzzlePanelUp.transform.childCount != 0)
        {
            PuzzlePanelUp.transform.GetChild(0).GetComponent<Fadeout>().enabled = true;
        }
	}
}
