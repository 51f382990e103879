/*
 * Handles a quit prompt. A Fire1 press aimed from MainCamera at a Quit object saves through
 * Reserve2 and then quits, and one aimed at a NoQuit object hides this prompt.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class WaitQuit : MonoBehaviour
{
    public GameObject MainCamera;
    RaycastHit hit;

    void Update()
    {
        if (Input.GetButtonDown("Fire1") && Physics.Raycast(MainCamera.transform.position, MainCamera.transform.forward, out hit))
        {
            if (hit.transform.tag == "Quit")
            {
                MainCamera.transform.GetComponent<Reserve2>().thisReserve1();
                Application.Quit();
            }
            else if (hit.transform.tag == "NoQuit")
            {
                this.gameObject.SetActive(false);
            }
        }
    }

}
