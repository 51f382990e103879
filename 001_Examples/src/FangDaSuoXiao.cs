/*
 * Pulses the material's "_Transparency" value: it rises by Speed each frame for FangDaTime
 * seconds, then falls for SuoXiaoTime seconds, and repeats. Steps are per frame, so the range
 * depends on frame rate: at 60 fps, 2 s is 120 × 0.005 = 0.6.
 */
using UnityEngine;

public class FangDaSuoXiao : MonoBehaviour {

    private float m_Time;
    private bool isFangDa = true;
    private float Transparency;

    private int FangDaTime = 2;
    private int SuoXiaoTime = 2;
    private float Speed = 0.005f;

    void Start () {
        // Starts from the material's current value, not from zero.
        Transparency = transform.GetComponent<Renderer>().material.GetFloat("_Transparency");
    }
	
	void Update () {
        m_Time += Time.deltaTime;
        if (m_Time < FangDaTime && isFangDa == true)
        {
            // Steps stop once the value reaches 1 or 0, so it can pass either bound by at most one
            // step.
            if (Transparency < 1) {
                transform.GetComponent<Renderer>().material.SetFloat("_Transparency", Transparency += Speed);
            }
            
        }
        else if (isFangDa == true){ // 方大完毕
            isFangDa = false;
            m_Time = 0;
        }

        if (isFangDa == false) { // 缩小
            if (m_Time < SuoXiaoTime) {
                if (Transparency > 0) {
                    transform.GetComponent<Renderer>().material.SetFloat("_Transparency", Transparency -= Speed);
                }
                
            }
            else { // 缩小完成
                isFangDa = true;
                m_Time = 0;
            }
        }
    }
}
