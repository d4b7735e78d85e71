using System;
using System.Diagnostics;
using System.Text;

namespace Cognex.GalnoRia.DataMan.Utils
{
	/// <summary>Runs an external program and collects what it writes.</summary>
	public static class ExternalBinary
	{
		/// <summary>
		/// Starts the program with the arguments, without a window, and waits for it to end. The
		/// output is what it wrote to standard output and standard error.
		/// </summary>
		/// <exception cref="TimeoutException">The program has not ended after the timeout; it is stopped.</exception>
		public static void CallExternalBinaryAndWaitForExit(string fileName, string arguments, out string output, int timeoutMilliseconds)
		{
			StringBuilder text = new StringBuilder();
			ProcessStartInfo startInfo = new ProcessStartInfo(fileName, arguments);
			startInfo.UseShellExecute = false;
			startInfo.CreateNoWindow = true;
			startInfo.RedirectStandardOutput = true;
			startInfo.RedirectStandardError = true;
			using (Process process = new Process())
			{
				process.StartInfo = startInfo;
				DataReceivedEventHandler append = delegate(object sender, DataReceivedEventArgs e)
				{
					if (e.Data != null)
					{
						lock (text) { text.AppendLine(e.Data); }
					}
				};
				process.OutputDataReceived += append;
				process.ErrorDataReceived += append;
				process.Start();
				process.BeginOutputReadLine();
				process.BeginErrorReadLine();
				if (!process.WaitForExit(timeoutMilliseconds))
				{
					try { process.Kill(); } catch (InvalidOperationException) { }
					lock (text) { output = text.ToString(); }
					throw new TimeoutException(fileName + " did not end within " + timeoutMilliseconds + " ms");
				}
				// The parameterless wait lets the redirected streams reach their end.
				process.WaitForExit();
			}
			lock (text) { output = text.ToString(); }
		}
	}
}
