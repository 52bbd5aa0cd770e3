using UnityEngine;

/// <summary>
/// Relays an animation's end event to m_callback (set by CardEffect, CardLevelUpEffect and
/// CardOpenEffect). The clip's end event calls OnAnimationEnd on the animated object.
/// </summary>
public class animationMessage : MonoBehaviour
{
	public delegate void AnimationMessageDelegate(AnimationEvent aniEvent);
	public AnimationMessageDelegate m_callback;

	public void OnAnimationEnd(AnimationEvent aniEvent)
	{
		if (m_callback != null)
			m_callback(aniEvent);
	}
}
