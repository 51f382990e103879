/*
 * Sets the VR render scale once at startup from m_RenderScale; 1.5 renders eye textures at one and
 * a half times the default resolution.
 */
using UnityEngine;
using UnityEngine.VR;
namespace VRStandardAssets.Examples
{
    public class ExampleRenderScale : MonoBehaviour
    {
        [SerializeField] private float m_RenderScale = 1.5f;        

        private void Start()
        {
            VRSettings.renderScale = m_RenderScale;     
        }


        private void Update()
        {
            
        }
    }
}
