/*
 * Adds up the ticks between paired Start and Stop calls, counting each Stop. All instances read
 * one stopwatch, which the static constructor starts.
 */
using System.Diagnostics;

namespace SelviZa.PrivateUtilities
{
	// Simple code to time the frequency and duration of certain execution paths.
	public class TimerAccumulator
	{
		static Stopwatch sw;
		long startTime;
		int callCount;
		long totalTicks;

		public int CallCount
		{
			get { return callCount; }
			set { callCount = value; }
		}

		public double TotalElapsedSeconds
		{
			// Ticks divided by Stopwatch.Frequency give seconds; for example, 5,000,000 ticks at a
			// frequency of 10,000,000 is 0.5 s.
			get { return totalTicks * (1.0 / Stopwatch.Frequency); }
		}

		public void Start()
		{
			startTime = sw.ElapsedTicks;
		}
		public void Stop()
		{
			long endTime = sw.ElapsedTicks;
			// Calling Stop without Start measures from startTime 0, meaning from when the
			// stopwatch started.
			totalTicks += (endTime - startTime);
			++callCount;
		}

		static TimerAccumulator()
		{
			sw = Stopwatch.StartNew();
		}
	}
}
