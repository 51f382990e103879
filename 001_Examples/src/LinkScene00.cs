/*
 * Fades a white Image in by 0.006 per frame, about 167 frames, then out by 0.005 per frame, about
 * 200 frames, and loads Scene0 when alpha reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.VR.WSA.Persistence;
using UnityEngine.VR.WSA;
using UnityEngine.SceneManagement;


/*与Scene0进行链接*/
public class LinkScene00 : MonoBehaviour {

    float Alpha;
    bool isBool;
    void Start()
    {
    }

    void Update()
    {
        if (isBool == false)
        {
            transform.GetComponent<Image>().color = new Color(1, 1, 1, Alpha += 0.006f);
            if (Alpha >= 1)
            {
                isBool = true;
            }
        }
        else
        {

            transform.GetComponent<Image>().color = new Color(1, 1, 1, Alpha -= 0.005f);
            Debug.Log(transform.GetComponent<Image>().color.a);
            if (Alpha <= 0)
            {
                SceneManager.LoadScene("Scene0");
            }
        }

    }
}
