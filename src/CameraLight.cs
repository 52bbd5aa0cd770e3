/*
 * Each time the component is enabled, it sets the scene light named Light_sajik, which Start looks
 * up, to the configured intensity and colour. The first OnEnable runs before Start, so that light
 * is not yet set then.
 */
using UnityEngine;

public class CameraLight : MonoBehaviour
{
    public Light m_LightObject;
    public float fLightIntensity = 0.4f;
    public Color cLightColor = Color.white;

    void Start()
    {
        m_LightObject = GameObject.Find("Light_sajik").GetComponent<Light>();
    }

    void OnEnable()
    {        
        if (m_LightObject != null)
        {
            m_LightObject.intensity = fLightIntensity;
            m_LightObject.color = cLightColor;
        }
    }
}
