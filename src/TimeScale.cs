/*
 * Shows Time.timeScale on the attached UILabel and offers hooks that step it by 0.01 or set it to
 * 1.25, logging each new value.
 */
using UnityEngine;

public class TimeScale : MonoBehaviour {
    UILabel m_Text;
    float m_fTimeScale = 1.0f;

    // Use this for initialization
    void Start () {
        
        m_fTimeScale = Time.timeScale;
        m_Text = GetComponent<UILabel>();
    }

    public void IncTimeScale()
    {
        Time.timeScale += 0.01f;
        Debug.LogError(" IncTimeScale TimeScale = " + Time.timeScale);
    }

    public void DecTimeScale()
    {
        Time.timeScale -= 0.01f;
        Debug.LogError(" DecTimeScale TimeScale = " + Time.timeScale);
    }

    public void ResetTimeScale()
    {
        Time.timeScale = 1.25f;
        Debug.LogError(" ResetTimeScale TimeScale = " + Time.timeScale);
    }
	// Update is called once per frame
	void Update () {
        // Start caches the live scale, so the label keeps its own text until the scale first
        // changes; a scale of 1.25 then shows as "1.25TSL".
        if (m_fTimeScale != Time.timeScale)
        {
            m_fTimeScale = Time.timeScale;
            if (m_Text != null)
            {
                m_Text.text = m_fTimeScale.ToString() + "TSL";
            }
        }
	}
}
