using System;
using System.Collections.Generic;
using System.IO;
using System.Net.NetworkInformation;
using System.Text;

using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.Business.Wire;
using Cognex.GalnoRia.DataMan.Data;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UIBase
{
	/// <summary>
	/// The device's trees, handed to the receivers of ManagerBase.SetupsArrived once a connection
	/// has downloaded them.
	/// </summary>
	public class SetupEventArgs : EventArgs
	{
		private readonly SetupContainer mSetupContainer;

		public SetupEventArgs(SetupContainer setupContainer)
		{
			mSetupContainer = setupContainer;
		}

		public SetupContainer SetupContainer
		{
			get { return mSetupContainer; }
		}
	}

	/// <summary>Connection and session: connect and download, disconnect, connection loss, reboot.</summary>
	public partial class ManagerBase
	{
		#region Nested types

		/// <summary>
		/// Receives the downloaded trees on the UI thread; setting monitor.State to Cancelled
		/// (or a cancelled connect) drops the connection again.
		/// </summary>
		public delegate void SetupsArrivedHandler(SetupEventArgs e, TaskProgressMonitor monitor);

		public class ConnectAndDownloadWorker : DeviceWorker
		{
			internal ConnectAndDownloadWorker(ManagerBase manager, Action<DeviceWorker> work) : base(manager, work) { }
		}

		public class DisconnectWorker : DeviceWorker
		{
			internal DisconnectWorker(ManagerBase manager, Action<DeviceWorker> work) : base(manager, work) { }
		}

		public class NoAliveTimeoutWorker : DeviceWorker
		{
			internal NoAliveTimeoutWorker(ManagerBase manager, Action<DeviceWorker> work) : base(manager, work) { }
		}

		#endregion

		#region Fields

		/// <summary>Milliseconds of silence after which the connection is probed.</summary>
		private const int KeepAliveInterval = 5000;
		/// <summary>The device's USB communication mode (0: standard, the USB-COM port).</summary>
		private const string UsbCommunicationModePath = "/Communication/Interfaces/COM USB/Communication Mode";

		private static RebootReason mLastRebootReason = RebootReason.Unknown;
		private static bool mGlobalDeveloperMode;
		private ConnectionParameters mConnectionParameters = new ConnectionParameters();
		private volatile bool mConnected;
		private bool mParameterChangesRebootRequired;
		private bool mDeveloperMode;
		private int mGModemInputBufferSize;

		#endregion

		#region Events

		public event EventHandler ConnectedChanged;

		/// <summary>Raised when the connection closes without the program asking for it.</summary>
		public event HttpPutCodeHandler ConnectionLost;

		/// <summary>Raised after a connect has downloaded the device's trees (see SetupsArrivedHandler).</summary>
		public event SetupsArrivedHandler SetupsArrived;

		/// <summary>
		/// Asked on a worker thread when the device wants a login and no credentials are stored;
		/// the handler stores some with Authorization.Authorize and returns true, or returns false.
		/// </summary>
		public event AuthorizationRequiredHandler AuthorizationRequired_EventHandler;

		/// <summary>Told the device's realm by the next GetGetOneWorker, on its worker thread.</summary>
		public event AuthorizationRequiredHandler RealmRequired_EventHandler;

		/// <summary>Raised by FireRebootRequested: a change needs a reboot of the device.</summary>
		public event EventHandler RebootRequested;

		#endregion

		#region Properties

		public bool Connected
		{
			get { return mConnected; }
		}

		/// <summary>The parameters of the current (or last) connection.</summary>
		public ConnectionParameters ConnectionParameters
		{
			get { return mConnectionParameters; }
		}

		public static RebootReason LastRebootReason
		{
			get { return mLastRebootReason; }
			set { mLastRebootReason = value; }
		}

		/// <summary>True once a changed parameter takes effect only after a reboot.</summary>
		public bool ParameterChangesRebootRequired
		{
			get { return mParameterChangesRebootRequired; }
			set { mParameterChangesRebootRequired = value; }
		}

		/// <summary>Developer mode of this connection (set from the licensed emulator state).</summary>
		public bool DeveloperMode
		{
			set { mDeveloperMode = value; }
		}

		/// <summary>Bytes a serial link must buffer for one image (set once the imager size is known).</summary>
		public int GModemInputBufferSize
		{
			set { mGModemInputBufferSize = value; }
		}

		#endregion

		#region Public methods

		public static void SetGlobalDeveloperMode(bool developerMode)
		{
			mGlobalDeveloperMode = developerMode;
		}

		/// <summary>The address as pairs of upper-case hex digits joined by ':'; "" for none.</summary>
		public static string FormatMacAddress(PhysicalAddress address)
		{
			if (address == null)
				return string.Empty;
			StringBuilder text = new StringBuilder();
			foreach (byte b in address.GetAddressBytes())
			{
				if (text.Length > 0)
					text.Append(':');
				text.Append(b.ToString("X2"));
			}
			return text.ToString();
		}

		/// <summary>
		/// Connects as cp says, reads the device's identity, builds its trees from the parameter
		/// definitions of its device type, gets all values and raises SetupsArrived on the UI thread.
		/// A HID-to-COM connection type switches the HID device to USB-COM instead (SwitchHidToCom).
		/// </summary>
		public ConnectAndDownloadWorker GetConnectAndDownloadWorker(ConnectionParameters cp, DeviceConnectionType connectionType)
		{
			if (connectionType == DeviceConnectionType.hidToComDevice || connectionType == DeviceConnectionType.HidFirmwareSwitch)
				return new ConnectAndDownloadWorker(this, delegate(DeviceWorker worker) { SwitchHidToCom(cp); });
			return new ConnectAndDownloadWorker(this, delegate(DeviceWorker worker) { ConnectAndDownload(worker, cp); });
		}

		public DisconnectWorker GetDisconnectWorker()
		{
			return new DisconnectWorker(this, delegate(DeviceWorker worker) { CloseConnection(true); });
		}

		/// <summary>With noAliveTimeout set, a silent connection is no longer probed (and so never dropped for it).</summary>
		public NoAliveTimeoutWorker GetNoAliveTimeoutWorker(bool noAliveTimeout)
		{
			return new NoAliveTimeoutWorker(this, delegate(DeviceWorker worker)
			{
				RequireConnection().Wire.KeepAliveInterval = noAliveTimeout ? int.MaxValue : KeepAliveInterval;
			});
		}

		/// <summary>Tells whether the connected device is a wireless reader.</summary>
		public bool IsWiFiReader()
		{
			return DataManDevice.IsWiFiReader(DeviceID);
		}

		/// <summary>Reboots the device; the connection closes and ConnectionLost tells the reason set in LastRebootReason.</summary>
		public void TransmitRebootDevice()
		{
			SetupToolBusinessLayer layer = mBusinessLayer;
			if (layer == null)
				return;
			try
			{
				layer.Reboot();
			}
			catch (IOException)
			{
				// The device can drop the connection before its reply comes: it reboots all the same.
			}
			layer_ConnectionLost(layer, EventArgs.Empty);
		}

		/// <summary>Marks that the changes of sender need a reboot, and tells the listeners.</summary>
		public void FireRebootRequested(object sender)
		{
			mParameterChangesRebootRequired = true;
			EventHandler handler = RebootRequested;
			if (handler != null)
				handler(sender, EventArgs.Empty);
		}

		#endregion

		#region Private methods

		private void ConnectAndDownload(DeviceWorker worker, ConnectionParameters cp)
		{
			CloseConnection(true);
			mConnectionParameters = cp;
			worker.Progress(0, 4, 0, string.Empty);

			SetupToolBusinessLayer layer = new SetupToolBusinessLayer();
			layer.AskForCredentials = RaiseAuthorizationRequired;
			try
			{
				OpenConnection(layer, cp);
				worker.CheckCancel();
				worker.Progress(0, 4, 1, string.Empty);
				Download(layer);
				worker.CheckCancel();
				worker.Progress(0, 4, 3, string.Empty);
			}
			catch
			{
				layer.Dispose();
				throw;
			}

			layer.ConnectionLost += layer_ConnectionLost;
			layer.DeviceEventArrived += layer_DeviceEventArrived;
			mBusinessLayer = layer;
			mConnected = true;
			SubscribeParameters();
			RaiseOnUiThread(RaiseConnectedChanged);
			// Back after its firmware update, the device runs the new firmware: the receivers show the upgrade's outcome.
			if (mLastRebootReason == RebootReason.FirmwareUpdate)
				mLastRebootReason = RebootReason.FirmwareUpgrade;

			TaskProgressMonitor monitor = new TaskProgressMonitor();
			monitor.Cancel = worker.IsCancelRequested;
			worker.OnCallerThread(delegate
			{
				SetupsArrivedHandler handler = SetupsArrived;
				if (handler != null)
					handler(new SetupEventArgs(mSetupContainer), monitor);
			});
			if (monitor.State == TaskState.Cancelled || worker.IsCancelRequested)
			{
				CloseConnection(true);
				throw new OperationCanceledException();
			}
			worker.Progress(0, 4, 4, string.Empty);
		}

		/// <summary>
		/// Switches the HID device cp names to USB-COM over a HID connection: its USB communication
		/// mode is set to standard, stored, and the device reboots. The worker then ends as cancelled;
		/// the device comes back as a serial port.
		/// </summary>
		private void SwitchHidToCom(ConnectionParameters cp)
		{
			using (SetupToolBusinessLayer layer = new SetupToolBusinessLayer())
			{
				layer.AskForCredentials = RaiseAuthorizationRequired;
				OpenConnection(layer, cp);
				layer.SetParameter(UsbCommunicationModePath, "0");
				layer.Apply();
				layer.Reboot();
			}
			throw new OperationCanceledException();
		}

		/// <summary>Opens the link cp names: TCP to its address (its port, else the alternatives in order), its serial port, or its HID device.</summary>
		private void OpenConnection(SetupToolBusinessLayer layer, ConnectionParameters cp)
		{
			if (cp.ConnectionMethod == ConnectionMethod.Serial)
			{
				try
				{
					layer.ConnectSerial(cp.PortName, cp.PortSpeed);
				}
				catch (Exception ex)
				{
					throw new IOException("Could not open port", ex);
				}
				return;
			}
			if (cp.ConnectionMethod == ConnectionMethod.hid)
			{
				try
				{
					layer.Wire.ConnectHid(cp.HIDDevice.Path);
				}
				catch (Exception ex)
				{
					throw new IOException("Could not open HID device", ex);
				}
				return;
			}
			if (cp.IPAddress == null)
				throw new IOException("No address to connect to");

			List<int> ports = new List<int>();
			if (cp.HttpPortNumber > 0)
				ports.Add(cp.HttpPortNumber);
			else
				ports.AddRange(cp.AlternativeHttpPortNumbers);
			if (ports.Count == 0)
				ports.Add(WireClient.DefaultPort);

			for (int i = 0; ; i++)
			{
				try
				{
					layer.Connect(cp.IPAddress.ToString(), ports[i]);
					cp.HttpPortNumber = ports[i];
					return;
				}
				catch (Exception ex)
				{
					if (i == ports.Count - 1 || !(ex is IOException || ex is TimeoutException || ex is System.Net.Sockets.SocketException))
						throw;
				}
			}
		}

		/// <summary>
		/// Closes the connection (if any). With raiseEvents, ConnectedChanged tells the listeners
		/// when a connection was open.
		/// </summary>
		private void CloseConnection(bool raiseEvents)
		{
			SetupToolBusinessLayer layer = mBusinessLayer;
			mBusinessLayer = null;
			bool wasConnected = mConnected;
			mConnected = false;
			UnsubscribeParameters();
			if (layer != null)
			{
				layer.ConnectionLost -= layer_ConnectionLost;
				layer.DeviceEventArrived -= layer_DeviceEventArrived;
				layer.Dispose();
			}
			if (wasConnected && raiseEvents)
				RaiseOnUiThread(RaiseConnectedChanged);
		}

		/// <summary>The open connection; throws IOException when there is none.</summary>
		private SetupToolBusinessLayer RequireConnection()
		{
			SetupToolBusinessLayer layer = mBusinessLayer;
			if (layer == null || !layer.Connected)
				throw new IOException("Not connected");
			return layer;
		}

		private void RaiseConnectedChanged()
		{
			EventHandler handler = ConnectedChanged;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		/// <summary>Asks the AuthorizationRequired handlers for credentials of a realm (worker thread).</summary>
		private bool RaiseAuthorizationRequired(string address, string realm)
		{
			AuthorizationRequiredHandler handler = AuthorizationRequired_EventHandler;
			return handler != null && handler(this, new AuthorizationEventArgs(address, realm, null));
		}

		/// <summary>Tells the RealmRequired handlers the realm the device asks logins for (null when unknown).</summary>
		private void RaiseRealmRequired(SetupToolBusinessLayer layer)
		{
			AuthorizationRequiredHandler handler = RealmRequired_EventHandler;
			if (handler == null)
				return;
			string realm = null;
			try
			{
				realm = layer.GetRealm();
			}
			catch (Exception ex)
			{
				Debug.print(this, Debug.DebugLevel.Warning, ex);
			}
			handler(this, new AuthorizationEventArgs(layer.Wire.Address, realm, null));
		}

		private void layer_ConnectionLost(object sender, EventArgs e)
		{
			if (sender != mBusinessLayer)
				return;
			// ConnectionLost comes first: the listeners of ConnectedChanged let go of the manager.
			RaiseOnUiThread(delegate
			{
				HttpPutCodeHandler handler = ConnectionLost;
				if (handler != null)
					handler(this, new HttpPutCodeResult(HttpPutCodeResult.Result.ResultOk, "socket closed"));
			});
			CloseConnection(true);
		}

		private void layer_DeviceEventArrived(object sender, WireEventArgs e)
		{
			OnDeviceEventArrived(e);
		}

		#endregion
	}
}
