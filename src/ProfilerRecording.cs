/*
 * Adds up real time between paired Start and Stop calls and counts the Start calls. Calls out of
 * order go to BalanceError, which does nothing, and timing continues anyway.
 */
using UnityEngine;

internal class ProfilerRecording
{
	int count = 0;
	float startTime = 0;
	float accumulatedTime = 0;
	bool started = false;
	public string id;
	public ProfilerRecording(string id)
	{
		this.id = id;
	}
	
	public void Start()
	{
		if (started) BalanceError();
		count++;
		started = true;
		startTime = Time.realtimeSinceStartup;
	}
	
	public void Stop()
	{
		float endTime = Time.realtimeSinceStartup;
		
		if (!started) BalanceError();
		started = false;
		float deltaTime = (endTime - startTime);
		accumulatedTime += deltaTime;
	}
	
	public void Reset()
	{
		// Clears the total time, the count and the started flag.
		accumulatedTime = 0;
		count = 0;
		started = false;
	}
	
	void BalanceError()
	{
	}
	
	public float Seconds
	{
		get
		{
			return accumulatedTime;
		}
	}
	
	public int Count
	{
		get
		{
			return count;
		}
	}
}
