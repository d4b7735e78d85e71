namespace Cognex.GalnoRia.DataMan.UI
{
	using System;
	using System.Windows.Forms;

	using Cognex.GalnoRia.DataMan.UIBase;
	using Cognex.GalnoRia.DataMan.Utils;

	/// <summary>
	/// Start of the program: reads the command line and runs the main window.
	/// Options (each may be given once, in any order):
	///   -connect COMn|/dev/ttyX|a.b.c.d   connect at start to this serial port or IPv4 address
	///   -tcpport n              HTTP port of a network device
	///   -baud n                 baud rate preselected for serial connections
	///   -packetsize n           packet size preselected (and forced) for serial connections
	///   -processmonitor         connect as process monitor
	///   -devmodekey k           key of the Ctrl+Alt developer-mode switch
	///   -devmodedialog          allow the developer-mode dialog
	///   -allpanes               show every pane and dialog
	/// </summary>
	public static class Program
	{
		/// <summary>The application-wide manager behind the main window (set by the main window).</summary>
		public static MainGuiManager MainGuiManager { get; internal set; }

		[STAThread]
		public static void Main(string[] args)
		{
			// The first use of the handler hooks the unhandled-exception events.
			UnhandledExceptionHandler.IgnoreExceptions = false;
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new FormMain(ParseCommandLine(args)));
			UnhandledExceptionHandler.IgnoreExceptions = true;
		}

		/// <summary>Fills the main window's parameters from the command line; unknown words are ignored.</summary>
		public static FormMain.FormMainParameters ParseCommandLine(string[] args)
		{
			FormMain.FormMainParameters parameters = new FormMain.FormMainParameters();
			parameters.mConnectionSpeed = -1;
			parameters.mPacketSize = -1;
			for (int i = 0; i < args.Length; i++)
			{
				string value = i + 1 < args.Length ? args[i + 1] : null;
				switch (args[i].ToLowerInvariant())
				{
					case "-connect": parameters.mConnectionPort = value; i++; break;
					case "-tcpport": parameters.mTcpIpPort = Int32.Parse(value); i++; break;
					case "-baud": parameters.mConnectionSpeed = Int32.Parse(value); i++; break;
					case "-packetsize": parameters.mPacketSize = Int32.Parse(value); i++; break;
					case "-devmodekey": parameters.mDevModeKey = value; i++; break;
					case "-processmonitor": parameters.mProcessMonitor = true; break;
					case "-devmodedialog": parameters.mDevModeDialog = true; break;
					case "-allpanes": parameters.mAllPanes = true; break;
				}
			}
			return parameters;
		}
	}
}
