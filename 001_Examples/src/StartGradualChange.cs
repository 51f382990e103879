/*
 * Fades a black Image from alpha 1 by 0.005 per frame, which takes about 200 frames. It then
 * disables itself, hides its object and enables LinkScene.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartGradualChange : MonoBehaviour
{
    float Alpha = 1.0f;//背景Alpha值
    void Start()
    {
    }


    void Update()
    {
        transform.GetComponent<Image>().color = new Color(0, 0, 0, Alpha -= 0.005f);
        if (Alpha <= 0)
        {
            this.enabled = false;
            transform.gameObject.SetActive(false);
            transform.GetComponent<LinkScene>().enabled = true;

        }
    }
}
