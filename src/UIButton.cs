using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Simple button that can be pressed and send notifications to the list of EventDelegates.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button")]
public class UIButton : UIButtonColor
{
	public string DelName ;
	/// <summary>
	/// Current button in the UI focus, if any. Only set at the time of the OnHover event.
	/// </summary>

	static public UIButton current;

	public ClickDelegate ClickDelegate ;

	/// <summary>
	/// Whether the collider is enabled and the button can be interacted with.
	/// </summary>

	public bool isEnabled
	{
		get
		{
			// Interaction needs both this component and an enabled collider; with no collider the
			// button counts as disabled.
			if (!enabled) return false;
			Collider col = collider;
			return col && col.enabled;
		}
		set
		{
			// Collider and component are switched together so the getter agrees with the value
			// set.
			Collider col = collider;
			if (col != null) col.enabled = value;
			enabled = value;
		}
	}

	/// <summary>
	/// What color the button will be when disabled.
	/// </summary>

	public Color disabledColor = Color.grey;

	/// <summary>
	/// List of delegates that will be called when something happens on this button.
	/// </summary>

	public List<EventDelegate> onClick = new List<EventDelegate>();

	/// <summary>
	/// Call this when enabling or disabling the button.
	/// </summary>

	public void UpdateColor (bool shouldBeEnabled, bool immediate)
	{
		if (tweenTarget)
		{
			// Init runs at most once, before defaultColor is read below.
			if (!mStarted) { mStarted = true; Init(); }
			Color c = shouldBeEnabled ? defaultColor : disabledColor;
			TweenColor tc = TweenColor.Begin(tweenTarget, 0.15f, c);
			// Jumps straight to the target colour and stops the tween instead of fading over 0.15
			// seconds.
			if (immediate) { tc.color = c; tc.enabled = false; }
		}
	}

	protected override void OnEnable ()
	{		
		// A disabled button is greyed at once without a fade; an enabled one only restores its
		// colour after it has started.
		if( isEnabled ){
			if (mStarted) {
				if (mHighlighted) base.OnEnable();
				else UpdateColor(true, false);
			}
		}
		else {
			UpdateColor(false, true);
		}
	}

	protected override void OnDisable ()
	{
		if (mStarted) UpdateColor(false, false);
	}

	public override void OnHover (bool isOver)
	{
		// Ignored while disabled, so the colour stays disabledColor.
		if ( isEnabled ) base.OnHover(isOver);
	}

	public override void OnPress (bool isPressed)
	{
		if ( isEnabled ) base.OnPress(isPressed);
	}

	void OnClick ()
	{
		if ( isEnabled ){
			// current is set only while onClick runs; ClickDelegate is called after it is cleared.
			current = this;
			EventDelegate.Execute(onClick);
			current = null;

			if (this.ClickDelegate != null){
				this.ClickDelegate() ;
			}
		}
	}
	public string Text {
		set {
			// Needs a direct child named "Label"; nothing happens without one.
			Transform t = transform.FindChild ("Label");
			if (t != null)
			{
				t.GetComponent<UILabel> ().text = value;
			}
		}
	}

	public Color Color
	{
		get {
			return Color.white ;
		}
		
		set {
		}
	}

	public void SetTexture (Texture texture)
	{
	}
	public void SetTexture (string texturename)
	{
	}
}
