/*
 * On-screen joystick built from two GUITextures. Update polls either the mouse or touches
 * depending on GlobalData.g_BRIRAFEN. A press inside the backboard circle moves the stick texture
 * to the pointer and maps the angle from the board centre to one of eight directions. Press,
 * release and direction-change callbacks fire through the delegates set by the three Set methods,
 * and a release snaps the stick back to the centre with direction none. AttachStick must be called
 * before Update, because every poll reads m_BackBoard.
 */
using UnityEngine;

//---------------------------------------------------------------------------------------------------------
public class RJoyStick
{
	//--Define-------------------------------------------------------------------------------
	public delegate	void		JoystickEvent( RJoyStick stick );

	//--Variable-----------------------------------------------------------------------------
	private	RSTICK_DIRECTION	m_currentDir	= RSTICK_DIRECTION.eRSD_NONE;

	public	UnityEngine.GUITexture	m_BackBoard;
	public	UnityEngine.GUITexture	m_Stick;

	/// <summary>
	/// When true, OnStickPosUpdate returns at once, so the stick neither moves nor changes
	/// direction while pressed.
	/// </summary>
	public	bool	m_bMoveLock;
	private bool	m_bPress;
	
	private	JoystickEvent			m_PressEvent;
	private	JoystickEvent			m_ReleaseEvent;
	private	JoystickEvent			m_SelectChangeEvent;

	//for iOS input
	protected	int[] 				activePointers;
	private		int 				numTouches;

	//--member-------------------------------------------------------------------------------
	public 	RJoyStick()
	{
	    // Caps how many touches PollTouchpad examines each frame.
	    numTouches		= 5;
	    activePointers 	= new int[numTouches];
	}
	~RJoyStick()
	{
	}

	private	void		SetDirection(RSTICK_DIRECTION stickDirection)
	{
		// The change callback fires only on an actual change, so repeated updates in the same
		// sector stay silent.
		if( m_currentDir != stickDirection )
		{
			m_currentDir = stickDirection;

			if( m_SelectChangeEvent != null )
				m_SelectChangeEvent( this );
		}
	}

	public	RSTICK_DIRECTION	GetDirection()
	{
		return m_currentDir;
	}
	
	public	void	AttachStick( GUITexture backBoard, GUITexture stick )
	{
		m_BackBoard = backBoard;
		m_Stick = stick;
	}

	public	void	SetInputPressDelegate(JoystickEvent stickEvent)
	{
		m_PressEvent = stickEvent;
	}
	public	void	SetInputReleaseDelegate(JoystickEvent stickEvent)
	{
		m_ReleaseEvent = stickEvent;
	}
	public	void	SetInputSelectChangeDelegate(JoystickEvent stickEvent)
	{
		m_SelectChangeEvent = stickEvent;
	}

	private bool	CheckStickOnMouse(GUITexture sticBack)
	{
		Vector2 initialPos = new Vector2( sticBack.pixelInset.x, sticBack.pixelInset.y );
		Vector2 endPos = new Vector2( sticBack.pixelInset.x+sticBack.pixelInset.width, sticBack.pixelInset.y+sticBack.pixelInset.height);
		Vector2 mousePos = new Vector2( Input.mousePosition.x, Input.mousePosition.y );

		if( initialPos.x < mousePos.x && initialPos.y < mousePos.y &&
			endPos.x > mousePos.x	&&	endPos.y > mousePos.y
			)
		{
			return true;
		}

		return false;
	}
	
	/// <summary>
	/// Treats the rect as a circle centred in it, with a radius of half its width. Height only
	/// shifts the centre, so a non-square board still uses its width for the radius.
	/// </summary>
	private bool	CheckStickOnMousebyCircle(Rect sticBack, Vector2	Pos)
	{
		//rect로 바꾸어다 구해왓으니 사용할 때 맞게끔 해줄 것.
		
		Vector2		LeftUp = new Vector2(sticBack.x , sticBack.y);
		
		float		LeftMid = LeftUp.x + sticBack.width * 0.5f;
		float		HeightMid = LeftUp.y + sticBack.height * 0.5f;
		
		float		Distance = Vector2.Distance(new Vector2(LeftMid, HeightMid), new Vector2(Pos.x, Pos.y));
		
		if( Distance > sticBack.width * 0.5f )
		{
			return false;
		}
		
		return true;		
	}
	
	private void	AdjustStickPos(Vector2 pos)
	{
		Rect DestStick = m_Stick.pixelInset;
		DestStick.x = pos.x - DestStick.width * 0.5f;
		DestStick.y = pos.y - DestStick.height * 0.5f;
		m_Stick.pixelInset = DestStick;
	}

	private void	AdjustStickRest()
	{
		float	posX = m_BackBoard.pixelInset.x + m_BackBoard.pixelInset.width * 0.5f;    
		float	posY = m_BackBoard.pixelInset.y + m_BackBoard.pixelInset.height * 0.5f;
		
		AdjustStickPos( new Vector2( posX, posY ) );

		SetDirection(RSTICK_DIRECTION.eRSD_NONE);
	}

	private void	OnPress()
	{
		if( m_PressEvent != null )
			m_PressEvent(this);
	}
	
	private void	OnRelease()
	{
		if( m_ReleaseEvent != null )
			m_ReleaseEvent(this);

		AdjustStickRest();
	}

	private float Vector2Angle(Vector2 pos1, Vector2 pos2)
	{		
		Vector2 diff = pos2 - pos1;
		Vector2 right = new Vector2(1.0f, 0.0f);
		float angle = Vector2.Angle(diff, right);
		// Vector2.Angle gives 0 to 180. The cross-product z equals -diff.y, so points below the
		// centre are mirrored to 180 to 360, measured counterclockwise from the right. Straight
		// down gives 90, then 270.
		if (Vector3.Cross(diff, right).z > 0)
		{
			angle = 360 - angle;	
		}
		return angle;
	}

	private void	OnStickPosUpdate(Vector2 mousePos)
	{
		if( m_bMoveLock ) return;

		Vector2	pos = new Vector2(m_BackBoard.pixelInset.x , m_BackBoard.pixelInset.y);
		
		float	mid_widwth = m_BackBoard.pixelInset.width * 0.5f;
		float	mid_height = m_BackBoard.pixelInset.height * 0.5f;
		
		mid_widwth	 = pos.x + mid_widwth;
		mid_height = pos.y + mid_height;
		
		Vector2 mid = new Vector2(mid_widwth, mid_height);

		float	fAngle = Vector2Angle(mid, mousePos);

		// The stick texture follows the pointer even inside the dead zone below.
		AdjustStickPos(mousePos);				

		//distance 비교
		float	distance = Vector2.Distance(mid, mousePos);
		// The dead zone is 2.5% of the board width. On a 200-pixel board, pointers within 5 pixels
		// of the centre give eRSD_NONE.
		if( distance > m_BackBoard.pixelInset.width * 0.025f )
		{

			// 45-degree sectors are centred on multiples of 45, so 100 degrees maps to up and 200
			// to left.
			if( fAngle > 337.5f	|| fAngle <22.5f )			// R
				SetDirection(RSTICK_DIRECTION.eRSD_RIGHT);			
			else if ( fAngle >= 22.5f && fAngle < 67.5f )	// RU
				SetDirection(RSTICK_DIRECTION.eRSD_RIGHT_UP);			
			else if ( fAngle >= 67.5f && fAngle < 112.5f )	// U
				SetDirection(RSTICK_DIRECTION.eRSD_UP);									
			else if ( fAngle >= 112.5f && fAngle < 157.5f )	// LU
				SetDirection(RSTICK_DIRECTION.eRSD_LEFT_UP);					
			else if ( fAngle >= 157.5f && fAngle < 202.5f )	// L
				SetDirection(RSTICK_DIRECTION.eRSD_LEFT);					
			else if ( fAngle >= 202.5f  && fAngle < 247.5f )	// LD
				SetDirection(RSTICK_DIRECTION.eRSD_LEFT_DOWN);					
			else if ( fAngle >= 247.5f && fAngle < 292.5f )	// D
				SetDirection(RSTICK_DIRECTION.eRSD_DOWN);					
			else if ( fAngle >= 292.5f && fAngle < 337.5f )	// RD
				SetDirection(RSTICK_DIRECTION.eRSD_RIGHT_DOWN);					
		}
		else
		{
			SetDirection(RSTICK_DIRECTION.eRSD_NONE);
		}

	}

	protected	void	PollTouchpad()
	{
		int nTouchCount = Mathf.Min (numTouches, Input.touchCount);
		
	    bool	bTouched = false;

		for(int i = 0 ; i < nTouchCount ; i++)
		{
			Touch touch = Input.GetTouch(i);		
		
			if( true == CheckStickOnMousebyCircle( m_BackBoard.pixelInset, touch.position ))
			{									
				// Moved only updates the stick after a press has been recorded. Began fires the
				// press callback before m_bPress is set, whereas PollMouse sets the flag first.
				switch ( touch.phase )
				{
				case TouchPhase.Moved :
					{
						if( m_bPress == true )
							OnStickPosUpdate( touch.position );
					}
					break;
				case TouchPhase.Began :
					{
						OnPress();
						m_bPress = true;
					}
					break;
				case TouchPhase.Ended :
				case TouchPhase.Canceled :
					{
						m_bPress = false;
						OnRelease();
					}
					break;
				}
				bTouched = true;
			}
	    }
		// If no touch lies inside the circle this frame while pressed, a release is issued, so
		// sliding the finger off the board ends the press.
		if( bTouched == false && m_bPress == true)
		{
			m_bPress = false;
			OnRelease();
		}

	}
	private void	PollMouse()
	{		
		if(Input.GetMouseButton(0))
		{
			Vector2 MousePos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

			if( CheckStickOnMousebyCircle( m_BackBoard.pixelInset, MousePos ) )
			{				
				if(m_bPress == false)
				{					
					m_bPress = true;
					OnPress();
				}
					
				// Updates on every held frame inside the circle, including the first. Holding the
				// button outside the circle keeps the last stick position and issues no release
				// until the button goes up.
				OnStickPosUpdate( MousePos );
			}
		}
		else
		{
			if( m_bPress == true)
			{
				m_bPress = false;
				OnRelease();
				
			}
		}	
	}

	public void		Update()
	{
		if(GlobalData.g_BRIRAFEN == true)
			PollMouse();
		else
			PollTouchpad();
	}
};
