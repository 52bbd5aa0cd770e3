/*
 * Plays a sound when the UI event chosen by trigger arrives: hover enter, hover exit, press,
 * release or click. Each handler checks that the component is enabled and that the event matches
 * trigger. It then plays the assigned AudioClip at the set volume and pitch. With no clip
 * assigned, it falls back to the enum sound set through DefaultAudioClip, unless that is still
 * e_CSE_NONE.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Play Sound")]
public class UIPlaySound : MonoBehaviour
{
	public enum Trigger
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
	}

	/// <summary>
	/// Audio clip to play.
	/// </summary>
	public E_COMMON_SOUND_EFFECT DefaultAudioClip
	{
		set
		{
			defaultAudioClip = value;
		}
	}

    public AudioClip audioClip;
    /// <summary>
    /// Starts as e_CSE_NONE, so with no clip assigned nothing plays until a sound is set through
    /// DefaultAudioClip.
    /// </summary>
    E_COMMON_SOUND_EFFECT defaultAudioClip = E_COMMON_SOUND_EFFECT.e_CSE_NONE;

    [Range(0f, 1f)]
    public float volume = 1f;

    [Range(0f, 2f)]
    public float pitch = 1f;

	/// <summary>
	/// What triggers the sound to play.
	/// </summary>

	public Trigger trigger = Trigger.OnClick;

	/// <summary>
	/// Mouse hover event.
	/// </summary>

	void OnHover (bool isOver) { if (enabled && ((isOver && trigger == Trigger.OnMouseOver) || (!isOver && trigger == Trigger.OnMouseOut))) 
    { 
    	// An assigned clip always takes precedence, and the enum fallback is used only when
    	// audioClip is null.
    	if(audioClip != null)
    	{    
			NGUITools.PlaySound(audioClip, volume, pitch);   
    	}
    	else
    	{
    		if(defaultAudioClip != E_COMMON_SOUND_EFFECT.e_CSE_NONE)
    		{
    			CommonSoundManager.PlaySound(defaultAudioClip,true);
    		}
    	}
		
	}}

	/// <summary>
	/// Mouse press event.
	/// </summary>

	void OnPress (bool isPressed) { if (enabled && ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease))) 
    { 
    	if(audioClip != null)
    	{    
			NGUITools.PlaySound(audioClip, volume, pitch);   
    	}
    	else
    	{
    		if(defaultAudioClip != E_COMMON_SOUND_EFFECT.e_CSE_NONE)
    		{
    			CommonSoundManager.PlaySound(defaultAudioClip,true);
    		}
    	}
	}}

	/// <summary>
	/// Mouse click event.
	/// </summary>

	void OnClick ()
	{
		if (enabled && trigger == Trigger.OnClick) 
		{ 
			if(audioClip != null)
			{    
				NGUITools.PlaySound(audioClip, volume, pitch);    
			}
			else
			{
				if(defaultAudioClip != E_COMMON_SOUND_EFFECT.e_CSE_NONE)
				{
					CommonSoundManager.PlaySound(defaultAudioClip,true);
				}
			}
		}
	}
}
