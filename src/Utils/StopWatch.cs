using System;
using System.Diagnostics;

namespace Cognex.GalnoRia.DataMan.Utils
{
	/// <summary>
	/// Times a block: <c>using (new StopWatch(label, false)) { ... }</c> logs how long the block
	/// took when it ends.
	/// </summary>
	public class StopWatch : IDisposable
	{
		private readonly string mLabel;
		private readonly Stopwatch mStopwatch;

		/// <param name="label">Text the log lines start with.</param>
		/// <param name="logStart">Also log a line when the block starts.</param>
		public StopWatch(string label, bool logStart)
		{
			mLabel = label;
			if (logStart)
			{
				Debug.print(this, DebugLevels.Verbose, mLabel + " started");
			}
			mStopwatch = Stopwatch.StartNew();
		}

		/// <summary>Stops the timing and logs the elapsed time.</summary>
		public void Dispose()
		{
			if (mStopwatch.IsRunning)
			{
				mStopwatch.Stop();
				Debug.print(this, DebugLevels.Verbose, mLabel + " took " + mStopwatch.ElapsedMilliseconds + " ms");
			}
		}
	}
}
