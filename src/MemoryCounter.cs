using UnityEngine;

public class MemoryCounter{
	public const float MEMORY_DIVIDER = 9.536743e-07f;
	public long totalReserved;
	public long allocated;
	public long monoMemory;
	
	private float preTime = -10;
	private float interval = 1;
	
	public MemoryCounter(){
		
	}

	public bool Update(int updateInterval)
	{
		// Samples at most once per updateInterval seconds of real time; preTime starts at -10 so
		// the first call samples for an interval of up to 10 seconds.
		if(Time.realtimeSinceStartup - preTime < updateInterval)
		{
			return false;
		}
		preTime = Time.realtimeSinceStartup;
		
		// Passing false reads the managed heap size without forcing a collection first.
		monoMemory = System.GC.GetTotalMemory(false);
		return true;
	}
	
	public new string ToString()
	{
		return string.Empty;
	}
}
