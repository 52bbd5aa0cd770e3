/*
 * Drives a UISprite's image from the button state and forwards click and press events to
 * delegates. UpdateImage picks disabledSprite when the collider is missing or off, and otherwise
 * hoverSprite or normalSprite according to UICamera.IsHighlighted. OnHover and OnPress swap
 * sprites directly. While Lock is true, UpdateImage and OnHover leave the sprite alone. With
 * bCheck set, each press toggles Lock, so the pressed sprite stays after release until the next
 * press. The setters for the sprites, the lock and the enabled state re-run UpdateImage so the
 * image follows the change.
 */
using UnityEngine;

[AddComponentMenu("NGUI/UI/Image Button")]
public class UIImageButton : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void PressDelegate(bool bPressed);
    public delegate void DataDelegate(GameObject go, object data);
    public delegate void CommonDelegate(object data);

    public UISprite target;
    public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;
	public string disabledSprite;
	public VoidDelegate onClick;                            //没有参数的按钮
	public PressDelegate onPress;                           //按下状态
	public DataDelegate onClickData;                        //带参数的按钮
	public CommonDelegate onCommonClickEvent;               //通用事件                
	public object parameter;                                //按钮参数
    public bool bCheck;										//是否有按下状态
	public bool Lock;
    public E_COMMON_SOUND_EFFECT DefaultClickSound
    {
        set
        {    eDefaultClickSound               = value;
             // Forwards the sound to the UIPlaySound on this object, which plays it only when that
             // component has no AudioClip of its own.
             transform.GetComponent<UIPlaySound>().DefaultAudioClip = eDefaultClickSound;
        }
    }


    private E_COMMON_SOUND_EFFECT eDefaultClickSound;  

    /// <summary>
    /// Pushes the stored sound into the object's UIPlaySound, when it has one, replacing its
    /// initial e_CSE_NONE.
    /// </summary>
    void Awake()
    {
        if (GetComponent<UIPlaySound>() != null)
            DefaultClickSound = eDefaultClickSound;
    }
	
	void UpdateImage()
	{		
        if (target != null && !Lock)
        { 
            // An enabled, unlocked button shows hoverSprite while UICamera reports it highlighted
            // and normalSprite otherwise; pressedSprite is never chosen here.
            if (isEnabled) target.spriteName = UICamera.IsHighlighted(gameObject) ? hoverSprite : normalSprite;
            else target.spriteName = disabledSprite;
            // Resizes the widget to the pixel size of the newly chosen sprite.
            target.MakePixelPerfect();
        }    
	}

    public bool _lock
	{
		set
		{	
			// Redraws only on a real change, so releasing the lock brings the image back to the
			// current state at once.
			if(Lock != value)
			{
                Lock = value;
                UpdateImage();
			}
			else
			{
				Lock = value;
			}
		}
     
	}

    public bool bcheck
    {
        set
        {
            if (bCheck != value)
            {
                bCheck = value;
                UpdateImage();
            }
            else
            {
                bCheck = value;
            }
        }        
    }
	
	public bool isEnabled
	{
		get
		{
			Collider col = collider;
			// Without a collider, the button counts as disabled.
			return col && col.enabled;
		}
		set
		{
			Collider col = collider;
			// With no collider, the setter does nothing and the image keeps its state.
			if (!col) return;
			
			if (col.enabled != value)
			{
				col.enabled = value;
				UpdateImage();
			}
		}
	}
	
	public string Text
	{
		set
		{
			Transform t = transform.FindChild("Label");
			if(t!=null)
			{
				t.GetComponent<UILabel>().text = value;
			}
		}
	}
	
	public Color TextColor
	{
		set
		{
			Transform t = transform.FindChild("Label");
            if (t != null)
			{
				t.GetComponent<UILabel>().color = value;
			}
		}
	}

    public string normalsprite
    {
        get
        {
            return normalSprite;
        }
        set
        {
            normalSprite = value;
            UpdateImage();
        }
    }

    public string hoversprite
    {
        get
        {
            return hoverSprite;
        }
        set
        {
            hoverSprite = value;
            UpdateImage();
        }
    }

    public string pressedsprite
    {
        get
        {
            return pressedSprite;
        }
        set
        {
            pressedSprite = value;
            UpdateImage();
        }
    }
	
	
	void OnEnable () 
	{
		// Falls back to the first UISprite found on this object or its children when none was
		// assigned.
		if (target == null) target = GetComponentInChildren<UISprite>();
		UpdateImage();
	}

	void OnHover (bool isOver) 
	{
        if (isEnabled && target != null && !Lock)
        {            
            target.spriteName = isOver ? hoverSprite : normalSprite;
            target.MakePixelPerfect();            
        }
	}

	void OnPress (bool pressed) 
	{
		if (pressed)
        {
            target.spriteName = pressedSprite;
            target.MakePixelPerfect();            
            if(bCheck)
            { 
                Lock = !Lock;             
            }      

        }
		else
        {
            UpdateImage();
        }
        if (onPress != null)
		{
			onPress(pressed);
		}		
	}

    void OnClick()
    {     
        // Handlers run in a fixed order: the common event, then the plain click, then the data
        // click, each only when assigned. The parameter goes to the first and the third.
        if (onCommonClickEvent != null) 
		{
			onCommonClickEvent(parameter);
		}	
        if (onClick != null)
        {
            onClick(gameObject);
        }
        if (onClickData != null)
        {
            onClickData(gameObject, parameter);
        }
        
    }


}
