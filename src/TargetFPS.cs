using UnityEngine;
using System.Threading ;

/// <summary>
/// Sleeps the main thread each frame to hold the frame rate near m_GoalFPS.
/// </summary>
public class TargetFPS : MonoBehaviour {
	
	//Desired FPS
	public float m_GoalFPS = 30.0f;
	private int m_MillisecondsToWait;
	
	void Update () {
		//Amount Of Time (in Seconds) We Have To Process This Frame
		float timeForFrame = (1.0f / m_GoalFPS) - Time.deltaTime;
		
		if(timeForFrame > 0)
		{
			// The wait grows or shrinks by 1 ms per frame, so it settles gradually and does not
			// jump to the measured gap.
			m_MillisecondsToWait ++;
		}
		else
		{
			m_MillisecondsToWait --;
		}
			
		// The wait is kept between 0 and one frame's budget. At 30 FPS, that is 33 ms at most.
		Thread.Sleep(Mathf.Clamp(m_MillisecondsToWait,0,(int)((1.0f / m_GoalFPS)*1000)));
		
	
	}
}
