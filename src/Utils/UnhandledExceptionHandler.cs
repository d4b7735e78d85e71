using System;
using System.Threading;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.Utils
{
	/// <summary>
	/// Reports exceptions nobody caught: on first use it listens to the user-interface thread's
	/// and the process's unhandled exceptions, logs each with the environment text, and shows the
	/// user-interface ones in a message box. While the program shuts down they are ignored.
	/// </summary>
	public static class UnhandledExceptionHandler
	{
		private static volatile bool mIgnoreExceptions;
		private static string mEnvironmentInfo = string.Empty;

		static UnhandledExceptionHandler()
		{
			Application.ThreadException += Application_ThreadException;
			AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
		}

		/// <summary>True while exceptions are to be ignored (set when the program closes).</summary>
		public static bool IgnoreExceptions
		{
			set { mIgnoreExceptions = value; }
		}

		/// <summary>Text about the program and machine written before each report.</summary>
		public static string EnvironmentInfo
		{
			set { mEnvironmentInfo = value ?? string.Empty; }
		}

		private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
		{
			if (mIgnoreExceptions)
			{
				return;
			}
			Report(e.Exception);
			MessageBox.Show(e.Exception.Message, UIResources.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			if (!mIgnoreExceptions)
			{
				Report(e.ExceptionObject as Exception);
			}
		}

		private static void Report(Exception exception)
		{
			Debug.print(typeof(UnhandledExceptionHandler), DebugLevels.Error, "Unhandled exception\r\n" + mEnvironmentInfo);
			Debug.print(typeof(UnhandledExceptionHandler), DebugLevels.Error, exception);
		}
	}
}
