/*
 * Logs two sample values at start and runs an integer arithmetic check.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Test : MonoBehaviour
{
    void Start()
    {
        int red = 2;
        float blue = 2.75f;
        Debug.Log(red);
        Debug.Log(blue);

        int a = 9;
        int b = 4;
        // With a = 9 and b = 4: 9 / 4 is 2, (2 + 1) % 2 is 1, 2 < 3, and 9 % 4 is 1, so every
        // condition holds and Yes is logged.
        if ((a / b + 1) % 2 != 0 && a / b != 0 && a / b < 3 && a % b == 1)
        {
            Debug.Log("Yes");
        }
    }

    // Update is called once per frame
    void Update()
    {

    }


  
}
