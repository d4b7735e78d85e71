using System;

using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.DataObjects;

namespace Cognex.GalnoRia.DataMan.UIBase
{
	/// <summary>The main window's services a pane can reach (see MainGuiManager).</summary>
	public interface IMainGuiManager
	{
		/// <summary>True when every pane and dialog is shown, whatever the device.</summary>
		bool AllPanes { get; }

		/// <summary>Finds the devices on the network, serial ports and HID.</summary>
		DiscoveryManager DiscoveryManager { get; }

		/// <summary>The folder of this program version's settings (it may not exist yet).</summary>
		string VersionSpecificAppSettingsFolder { get; }

		/// <summary>The string table in use ("Strings_&lt;language&gt;").</summary>
		string CurrentResourceBase { get; }

		bool ShowMessageBoxesEnabled { get; }

		/// <summary>Progress of data coming from the selected device.</summary>
		event ProgressReportHandler IncomingDataProgressChanged;

		void CancelReconnect();

		/// <summary>Drops the connection's manager once it is disconnected.</summary>
		void CloseConnection();

		/// <summary>Makes a new manager for the next connection.</summary>
		void CreateNewConnection();
	}
}
