/*
 * Estimates frames per second by averaging Time.timeScale divided by Time.deltaTime over each
 * half-second window. Update must run once per frame and returns true when current is refreshed.
 */
using UnityEngine;

public class FPSCounter
{
	public float current;
	private float accum;
	private float timeleft;
	private float delta;
	public float updateInterval = .5F;
	private int frames = 0;
	
	public FPSCounter()
	{
		timeleft = updateInterval;
	}
	
	public bool Update()
	{
		delta = Time.deltaTime;	
		timeleft -= delta;

		accum += Time.timeScale / delta;
		++frames;
		
		// Interval ended - start new interval
		if( timeleft <= 0.0 )
		{
		    current = accum / frames;
			
			timeleft = updateInterval;
			accum = 0;
			frames = 0;
			return true;
		}
		return false;
	}
	
}
