/*
 * Plays ball-trail sprite animations by index: Awake stops, hides and hooks every one, Play shows
 * one at a speed-scaled frame rate and restarts it, and the end callback hides it again.
 */
using UnityEngine;

public class AI_BallTrail_Effect : MonoBehaviour {
    public UISpriteAnimation[] m_AniList;
    public float mFPS;
    void Awake()
    {
        for(int i =0 ; i < m_AniList.Length; i++)
        {
            m_AniList[i].stop();
            m_AniList[i].gameObject.SetActive(false);
            m_AniList[i].onAniEnd = OnAniEnd;
        }
        mFPS = m_AniList[0].framesPerSecond;
    }
    
    void start()
    {
    }

    public void Play(int Idx, float speed)
    {
        m_AniList[Idx].gameObject.SetActive(true);
        // Scales from the rate saved in Awake, so repeated calls don't compound: 20 fps at speed
        // 1.5 gives 30, truncated to int.
        m_AniList[Idx].framesPerSecond = (int)(mFPS * speed);
        m_AniList[Idx].Reset();
    }

    public void OnAniEnd(UISprite go)
    {
        go.gameObject.SetActive(false);
    }
}
