/*
 * Drives the pane's connect and disconnect cycle. It restores saved connection parameters and
 * turns button clicks or a preset port into calls to DoConnectDisconnect. DoConnectDisconnect acts
 * on connectionState. From Disconnected it builds ConnectionParameters from the selected tree node
 * and starts a connect-and-download worker. From Connected it may apply pending changes, then
 * waits for a finisher worker and closes the connection. From Connecting it cancels unless setups
 * have arrived. The Set* methods switch controls to match each state, and authorization prompts
 * are marshalled to the UI thread through Invoke.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Net.NetworkInformation;

using System.Net;
using System.Data;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.Data;
using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	public partial class ConnectionPane : PaneBase, IDeveloperMode
	{
		/// <summary>
		/// Backing delegates for ConnectClicked, ConnectedDeviceUpdated and ConnectFailed in that
		/// order, combined and split by the explicit add/remove accessors below.
		/// </summary>
		private EventHandler ay, az, ba;

		public event EventHandler ConnectClicked
		{
			add { ay += value; }
			remove { ay -= value; }
		}

		/// <summary>
		/// The null check skips the call when no handler is subscribed; the other two On* raisers
		/// follow the same pattern.
		/// </summary>
		protected virtual void OnConnectClicked(EventArgs e)
		{
			if (ay != null)
				ay(this, e);
		}


		public event EventHandler ConnectedDeviceUpdated
		{
			add { az += value; }
			remove { az -= value; }
		}

		protected virtual void OnConnectedDeviceUpdated(EventArgs e)
		{
			if (az != null)
				az(this, e);
		}

		/// <summary>
		/// Rebuilds the GUI from a binary-serialized SaveData file. If the file or its folder is
		/// missing, scp stays a fresh default SaveData. If Deserialize throws, scp becomes null,
		/// and that null is what SetGuiConnectionParameters receives.
		/// </summary>
		private void LoadStoredConnectionParameters()
		{
			this.mCurrentConnectionParameters = new SaveData();

			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			System.IO.FileStream fs = null;
			ConnectionPane.SaveData scp = new ConnectionPane.SaveData();

			try
			{
				// filePath is replaced only when the version-specific folder is known; otherwise
				// the value filePath already holds is used.
				if (!string.IsNullOrEmpty(this._MainGuiManager.VersionSpecificAppSettingsFolder))
				{
					filePath = System.IO.Path.Combine(this._MainGuiManager.VersionSpecificAppSettingsFolder, ConnectionPane.connectionParameterFileName);
				}

				if (System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(filePath)) && System.IO.File.Exists(filePath))
				{
					fs = new System.IO.FileStream(filePath, System.IO.FileMode.Open);
					try
					{
						// This inner catch handles every Deserialize failure, so the outer catches
						// see only errors from the path checks or from opening the stream.
						scp = (ConnectionPane.SaveData)bf.Deserialize(fs);
					}
					catch (Exception ex)
					{
						Cognex.GalnoRia.DataMan.Utils.Debug.print(this, Cognex.GalnoRia.DataMan.Utils.Criticality.eDebug, ex);
						scp = null;
					}
				}
			}
			catch (System.Runtime.Serialization.SerializationException ex)
			{
				Cognex.GalnoRia.DataMan.Utils.Debug.print(this, Cognex.GalnoRia.DataMan.Utils.Criticality.eModerate, ex);
			}
			catch (Exception ex)
			{
				Cognex.GalnoRia.DataMan.Utils.Debug.print(this, Cognex.GalnoRia.DataMan.Utils.Criticality.eModerate, ex);
			}
			finally
			{
				// The stream is closed here whether reading succeeded, failed or never started.
				if (fs != null)
					fs.Close();
			}

			SetGuiConnectionParameters(scp);
			// Only the label text depends on the non-standard check; whether the panel shows is
			// decided separately by DisplayWarning.
			if (DisplayNonStandardWarning())
			{
				labelWarning.Text = UIResources.GetString("lblWarning");
			}

			panelWarning.Visible = DisplayWarning();
			this.PerformLayout();
		}

		public void buttonConnectDisconnect_Click(object sender, System.EventArgs e)
		{
			DoConnectDisconnect(DeviceConnectionType.nothingSpecial);
		}

		private void buttonProcessMonitor_Click(object sender, EventArgs e)
		{
			DoConnectDisconnect(DeviceConnectionType.processMonitor);
		}

        private void buttonChangeToCDC_Click(object sender, EventArgs e)
        {
            NetworkDeviceInfo ndi;
            // Returns silently unless the selected node is an HID device carrying a
            // NetworkDeviceInfo.
            DeviceInterfaceType dit = GetSelectedDevice(out ndi);
            if (dit != DeviceInterfaceType.HID || ndi == null)
                return;
            DoConnectDisconnect(DeviceConnectionType.hidToComDevice);
		}

		private void buttonForceNetworkSettings_Click(object sender, EventArgs e)
		{

            // FriendlySetupTool: handle the case where the select node does not trigger the 
            // selected index changed event (e.g. SIM:-Connects)
			Cognex.GalnoRia.DataMan.DataObjects.NetworkDevice nd = null;

			// Looks up the listed NetworkDevice whose MAC address equals the selected node's,
			// taking the first match. With no match, nd stays null and the dialog keeps its own
			// defaults apart from the credentials.
			if (IsSelectedNodeNetwork())
			{
				lock (treeViewPortsAndDevices)
				{
					TreeNode tn = treeViewPortsAndDevices.SelectedNode;
					if (tn != null)
					{
						NetworkDeviceInfo ndi = tn.Tag as NetworkDeviceInfo;
						if (ndi != null)
						{
							PhysicalAddress pa = ndi.MacAddressProp;
							ICollection<NetworkDevice> lnd = ListedNetworkDevices();
							foreach (NetworkDevice nd2 in lnd)
							{
								if (nd2.MacAddress.Equals(pa))
								{
									nd = nd2;
									break;
								}
							}
						}
					}
				}
			}

			// can null here, override _FormForceNetworkSettings.OnShown to
			// set empty values for default settings
			ForceNetworkSettingsDialog settingsDialog = new ForceNetworkSettingsDialog(_MainGuiManager);

			// FriendlySetupTool: handle the case where the select node does not trigger the 
			// selected index changed event (e.g. SIM:-Connects)
			if (nd != null)
			{
				settingsDialog.MacAddress = ManagerBase.FormatMacAddress(nd.MacAddress);
				settingsDialog.UseDHCP = nd.IsDhcpEnabled;
				settingsDialog.IPAddress = nd.IPAddress;
				settingsDialog.SubnetMask = nd.SubnetMask;
				settingsDialog.DefaultGateway = nd.DefaultGateway;
			}

			// Credentials are reset to the default username and an empty password even when device
			// values were copied above.
			settingsDialog.Username = defaultUsername;
			settingsDialog.Password = "";

			settingsDialog.ShowDialog(this);
		}

		public void ConnectImmediate()
		{
			if (mFormMainParameters.mConnectionPort != null)
			{
				// A port matches a whole "COMn" name with one to three digits, or a /dev/tty... name. Any text that
				// contains a dotted quad counts as IPv4, and only the captured address part,
				// without any ":port" suffix, is parsed below.
				Regex reComPorts = new Regex("^(COM[0-9]{1,3}|/dev/tty.+)$");
				Match matchComPorts = reComPorts.Match(mFormMainParameters.mConnectionPort);
				bool isComPort = matchComPorts.Success;
				// The named port is the device to select (SelectChildNodeForDeviceKey selects only with a key set).
				if (isComPort)
					lastSelectedDeviceKey = mFormMainParameters.mConnectionPort;

				Regex reIPv4 = new Regex(@"(\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3})(((?:\:)(\d+))?)");
				Match matchIPv4 = reIPv4.Match(mFormMainParameters.mConnectionPort);
				bool isIPv4 = matchIPv4.Success;

				bool foundListedDevice = false;

				// Each pass that finds nothing sleeps 100 ms, so there are about 50 passes within
				// the five seconds. DoEvents lets pending window messages be handled between
				// passes.
				TimeSpan timeOut = new TimeSpan(0, 0, 5);
				DateTime start = System.DateTime.Now;

				do
				{
					System.Windows.Forms.Application.DoEvents();

					if (isComPort)
					{
						lock (treeViewPortsAndDevices)
						{
							TreeNode[] tns = FindNodeComPorts();
							if (tns.Length > 0)
							{
								// Only the first COM-port group node is searched; a non-null
								// result counts as found.
								TreeNode tn = SelectChildNodeForDeviceKey(tns[0], mFormMainParameters.mConnectionPort, true);

								if (tn != null)
								{
									foundListedDevice = true;
								}
							}
						}
					}
					else if (isIPv4)
					{
						IPAddress ipAddress;
						if (!IPAddress.TryParse(matchIPv4.Groups[1].Value, out ipAddress))
							return;

						lock (treeViewPortsAndDevices)
						{
							TreeNode[] tns = FindNodeNetworkDevices();
							if (tns.Length > 0)
							{
								TreeNode foundTn = tns[0];
								foreach (TreeNode tn in foundTn.Nodes)
								{
									NetworkDeviceInfo ndi = tn.Tag as NetworkDeviceInfo;

									// The first child whose parsed address equals ipAddress
									// becomes the selected node.
									if (ndi.IpAddressProp != null && ndi.IpAddressProp.Equals(ipAddress))
									{
										this.treeViewPortsAndDevices.SelectedNode = tn;
										foundListedDevice = true;
										break;
									}
								}
							}
						}
					}

					if (!foundListedDevice)
					{
						Thread.Sleep(100);
					}
				}
				while (!foundListedDevice && System.DateTime.Now - start < timeOut);

				if (foundListedDevice)
				{
					// When process monitor is requested but the selected node does not support it,
					// nothing is connected and no message is shown.
					if (!mFormMainParameters.mProcessMonitor || this.IsSelectedNodeSupportingProcessMonitor())
					{
						DoConnectDisconnect(mFormMainParameters.mProcessMonitor ? DeviceConnectionType.processMonitor : DeviceConnectionType.nothingSpecial);
					}
				}
			}
		}

		/// <summary>
		/// Detaches this pane's four handlers from the previous worker, the same four
		/// DoConnectAndDownload attaches, so that worker's later events no longer reach the pane.
		/// </summary>
		void CleanupLastConnectWorker()
		{
			if (lastConnectWorker != null)
			{
				lastConnectWorker.Failed -= new DataObjects.TaskMessageHandler(connectAndDownloadWorker_Failed);
				lastConnectWorker.Cancelled -= new EventHandler(connectAndDownloadWorker_Cancelled);
				lastConnectWorker.Completed -= new EventHandler(connectAndDownloadWorker_Completed);
				lastConnectWorker.ProgressChanged -= new DataObjects.ProgressReportHandler(connectAndDownloadWorker_ProgressChanged);

				lastConnectWorker = null;
			}
		}

		/// <summary>
		/// Works as a toggle on connectionState. Cancelling matches no case, so clicks in that
		/// state do nothing.
		/// </summary>
		internal void DoConnectDisconnect(DeviceConnectionType connectionType)
		{

			switch (this.connectionState)
			{
				case ConnectionState.Disconnected:

					// If the last selected device is not a device in the list and
					// no device is connected this is not sufficient to perform an auto-connect.
					bool skipAutoConnect = false;

					// Most cases that are important:
					if (!IsSelectedNodeComPort() && !IsSelectedNodeNetwork() && !IsSelectedNodeHID())
					{
						skipAutoConnect = true;
					}

					// A connect proceeds only when the selected node is a COM, network or HID
					// node, carries a NetworkDeviceInfo, and has a device key equal to
					// lastSelectedDeviceKey. Every other case logs and returns.
					string selectedDeviceKey = string.Empty;
					if (!skipAutoConnect)
					{
						NetworkDeviceInfo ndi = this.treeViewPortsAndDevices.SelectedNode.Tag as NetworkDeviceInfo;

						if (ndi == null)
						{
							skipAutoConnect = true;
						}
						else
						{
							selectedDeviceKey = ndi.GetDeviceKey();
						}
					}

					if (!skipAutoConnect && selectedDeviceKey != this.lastSelectedDeviceKey)
					{
						skipAutoConnect = true;
					}

					if (skipAutoConnect)
					{
						// skipping the auto-connect if the last selected device is not available in the list   
						Debug.print(this, Criticality.eDebug, string.Format("Skipping auto-connect: this.lastSelectedNodeName != this.treeViewPortsAndDevices.SelectedNode.Text ({0}!={1})", this.lastSelectedDeviceKey, this.treeViewPortsAndDevices.SelectedNode == null ? "<SelectedNode==null>" : this.treeViewPortsAndDevices.SelectedNode.Text));
						return;
					}

					Debug.print(this, Criticality.eDebug, "NEW state: Connecting");

					// directProcessMonitor must be set before SetConnecting, which picks the
					// button to relabel from it. It must also precede DoConnectAndDownload, which
					// copies it into cp.ProcessMonitor.
					this._MainGuiManager.CreateNewConnection();

					this.directProcessMonitor = connectionType == DeviceConnectionType.processMonitor;

					this.CleanupLastConnectWorker();

					// Clearing SetupsArrived keeps this connect cancellable through the Connecting
					// case until setups arrive.
					this.SetupsArrived = false;
					this.SetConnecting(connectionType);
					this.SaveConnectionParameters();
					// Holds null when mManager is null or the node type is unsupported.
					this.lastConnectWorker = this.DoConnectAndDownload(connectionType);

					this.OnConnectClicked(EventArgs.Empty);

					break;

				case ConnectionState.Connected:

					// With pending changes, Yes applies them and then disconnects, No discards
					// them and disconnects, and Cancel stays connected. Without pending changes
					// the pane disconnects at once.
					bool disconnect = false;

					WorkerThreadBase finisherWorker = null;
					ManagerBase.ApplyWorker applyWorker = null;

					try
					{
						if (this.mManager == null)
							return;

						if (mManager.AnyParameterChanges)
						{
							DialogResult dr = this.mManager.ParameterChangesRebootRequired
								? MessageBox.Show(this, UIResources.GetString("MessageBoxApplyChangesAndReboot"), UIResources.GetString("MessageBoxApplyChangesAndRebootCaption"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question)
								: MessageBox.Show(this, UIResources.GetString("MessageBoxApplySettings"), UIResources.GetString("MessageBoxApplySettingsCaption"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

							if (dr == DialogResult.Yes)
							{
								disconnect = true;
								mManager.AnyParameterChanges = false;
								finisherWorker = applyWorker = mManager.GetApplyWorker();
								// Subscribed before StartWorker, so the Completed event cannot
								// fire unobserved.
								applyWorker.Completed += new EventHandler(applyOnDisconnect_Completed);
								applyWorker.StartWorker();
							}
							else if (dr == DialogResult.Cancel)
							{
								// stay connected...
							}
							else
							{
								disconnect = true;
								mManager.AnyParameterChanges = false;
								mManager.ParameterChangesRebootRequired = false;
								finisherWorker = mManager.GetDisconnectWorker();
								finisherWorker.StartWorker();
							}
						}
						else
						{
							disconnect = true;
							finisherWorker = mManager.GetDisconnectWorker();
							finisherWorker.StartWorker();
						}
					}
					finally
					{
						// Also runs after the early return when mManager is null; disconnect is
						// still false then, so only the "cancelled" message is logged.
						if (disconnect)
						{
							mManager.ConnectionParameters.ProcessMonitor = false;

							if (finisherWorker != null)
							{
								Debug.print(this, Criticality.eDebug, "finisher_worker started");
								// Blocks this thread until the worker ends. The Completed handler
								// is removed only afterwards, and CloseConnection runs last.
								finisherWorker.WaitForFinish();
								Debug.print(this, Criticality.eDebug, "finisher_worker stopped");
							}

							if (applyWorker != null)
							{
								applyWorker.Completed -= new EventHandler(applyOnDisconnect_Completed);
							}

							Debug.print(this, Criticality.eDebug, "calling _MainGuiManager.CloseConnection");

							_MainGuiManager.CloseConnection();

							Debug.print(this, Criticality.eDebug, "NEW state: Disconnected");
						}
						else
						{
							Debug.print(this, Criticality.eDebug, "Disconnection cancelled, staying connected");
						}
					}

					break;

				case ConnectionState.Connecting:
					// Once setups have arrived, a click while Connecting does nothing.
					if (!SetupsArrived)
					{
						this.SetCancelling();
						Debug.print(this, Criticality.eDebug, "NEW state: Cancelling");

						if (this.lastConnectWorker != null)
						{
							this.lastConnectWorker.Cancel();
						}
					}
					break;
			}
		}

		/// <summary>
		/// After applying changes, sends the reboot command if one is required, then calls
		/// DoConnectDisconnect again. AnyParameterChanges was cleared before the apply started, so
		/// if the state is still Connected the re-entry takes the direct disconnect branch.
		/// </summary>
		void applyOnDisconnect_Completed(object sender, EventArgs e)
		{
			Debug.print(this, Criticality.eDebug, "applyOnDisconnect_Completed: started");

			if (mManager != null && mManager.ParameterChangesRebootRequired)
			{
				// The device is removed from the collection and the reboot reason recorded before
				// the reboot command is sent.
				this.RemoveCurrentDeviceFromCollection();

				Cognex.GalnoRia.DataMan.UIBase.ManagerBase.LastRebootReason =
					Cognex.GalnoRia.DataMan.UIBase.ManagerBase.RebootReason.APPLICATION_CHANGES_DETECTED;

				mManager.TransmitRebootDevice();
				mManager.ParameterChangesRebootRequired = false;
			}


			Debug.print(this, Criticality.eDebug, "applyOnDisconnect_Completed: calling DoConnectDisconnect");
			this.DoConnectDisconnect(DeviceConnectionType.nothingSpecial);
			Debug.print(this, Criticality.eDebug, "applyOnDisconnect_Completed: returned from call to DoConnectDisconnect");
		}

		/// <summary>
		/// Builds ConnectionParameters from the controls and the selected node, then starts a
		/// connect-and-download worker. The worker is returned, or null when mManager is null or
		/// the node type is unsupported.
		/// </summary>
		private ManagerBase.ConnectAndDownloadWorker DoConnectAndDownload(DeviceConnectionType connectionType)
		{
			ManagerBase.ConnectAndDownloadWorker connectAndDownloadWorker = null;

			if (this.mManager != null)
			{
				ConnectionParameters cp = null;
				{
					// The index of the checked radio button selects the matching
					// possibleConnParams entry. With three buttons and the second checked, the
					// index is 1. With none checked, the loop runs out at Count-1.
					int selectedIndex = -1;
					foreach (RadioButton rb in possibleConnParamsRB)
					{
						++selectedIndex;
						if (rb.Checked)
							break;
					}

					cp = (ConnectionParameters)possibleConnParams[selectedIndex];
				}

				cp.PortName = SelectedDeviceName();

				cp.ProcessMonitor = directProcessMonitor;

				cp.PacketSize = (int)comboBoxPacketSize.SelectedItem;

				cp.ForcePacketSizeUsage = this.checkBoxForcePacketSizeUsage.Checked;

				cp.PortSpeed = (int)comboBoxConnectionSpeed.SelectedItem;

				NetworkDeviceInfo ndi = null;

				if (IsSelectedNodeNetwork())
				{
					cp.ConnectionMethod = ConnectionMethod.tcpIp;

					lock (treeViewPortsAndDevices)
					{
						TreeNode tn = this.treeViewPortsAndDevices.SelectedNode;

						ndi = tn.Tag as NetworkDeviceInfo;

						cp.IPAddress = ndi.IpAddressProp;

						// Port precedence: the device's known port is used first. A user-added
						// device then takes the port box value when it is visible. Otherwise, when
						// cp has no port, a candidate list is built: the typed port, or
						// DefaultHttpPort if it is 0, followed by each LegacyHttpPorts entry.
						if (ndi.HttpPortProp > 0)
						{
							cp.HttpPortNumber = ndi.HttpPortProp;
						}
						else if (ndi.IsUserAddedProp)
						{
							int port = Convert.ToInt32(this.numericUpDownPort.Value);

							if (this.numericUpDownPort.Visible)
							{
								// override the http port setting if the special port control 
								// is visible (as as above the user may have specified the non-standard port
								// for this address, in which case we want forget the other legacy ports, all the more
								// so since the similar check is not performed at all when connecting to non-userAdded devices.

								cp.HttpPortNumber = port;

								// Persist the new value (the connection may fail, but it will still be read again later)
								ndi.HttpPortProp = cp.HttpPortNumber;
							}
							else if (cp.HttpPortNumber <= 0)
							{
								// No http port explicitly specified for that device, trying both the standard and the legacy ports:

								cp.AlternativeHttpPortNumbers.Clear();

								// First try the specified port or, if none, the standard 
								cp.AlternativeHttpPortNumbers.Add(port > 0 ? port : NetworkDeviceInfo.DefaultHttpPort);

								foreach (int alternativePort in NetworkDeviceInfo.LegacyHttpPorts)
									cp.AlternativeHttpPortNumbers.Add(alternativePort);
							}
						}

						cp.ModelName = ndi.NetworkDeviceProp.ModelNumber;

						cp.ModelFirmwareVersion = ndi.FirmwareVersionProp;

						cp.FirmwareDeviceTypeId = ndi.FirmwareDeviceTypeIdProp;
					}
				}
				else if (IsSelectedNodeComPort())
				{
					cp.ConnectionMethod = ConnectionMethod.comPort;

					lock (treeViewPortsAndDevices)
					{
						TreeNode tn = this.treeViewPortsAndDevices.SelectedNode;

						ndi = tn.Tag as NetworkDeviceInfo;

						cp.ModelName = ndi.ModelNameProp;
						cp.ModelFirmwareVersion = ndi.FirmwareVersionProp;
					}
				}
				else if (IsSelectedNodeHID())
				{
					cp.ConnectionMethod = ConnectionMethod.hid;

					lock (treeViewPortsAndDevices)
					{
						TreeNode tn = this.treeViewPortsAndDevices.SelectedNode;

						ndi = tn.Tag as NetworkDeviceInfo;

						cp.HIDDevice = ndi.HIDDeviceProp;
						cp.ModelName = ndi.ModelNameProp;
					}
				}
				else
				{
					return null;
				}

				// All four handlers are attached before StartWorker so no early event is missed.
				connectAndDownloadWorker = mManager.GetConnectAndDownloadWorker(cp, connectionType);
				connectAndDownloadWorker.Failed += new DataObjects.TaskMessageHandler(connectAndDownloadWorker_Failed);
				connectAndDownloadWorker.Cancelled += new EventHandler(connectAndDownloadWorker_Cancelled);
				connectAndDownloadWorker.Completed += new EventHandler(connectAndDownloadWorker_Completed);
				connectAndDownloadWorker.ProgressChanged += new DataObjects.ProgressReportHandler(connectAndDownloadWorker_ProgressChanged);
				connectAndDownloadWorker.StartWorker();
			}
			return connectAndDownloadWorker;
		}

		private void UpdateConnectionParams()
		{
			// Serial settings are editable only when nothing is selected or the selection is a COM
			// port.
			this.labelConnectionSpeed.Enabled
				= this.comboBoxConnectionSpeed.Enabled
				= this.labelPacketSize.Enabled
				= this.comboBoxPacketSize.Enabled
				= this.checkBoxForcePacketSizeUsage.Enabled
				= this.panelType.Enabled
				= treeViewPortsAndDevices.SelectedNode == null || IsSelectedNodeComPort();


			if (IsSelectedNodeNetwork())
			{
				TreeNode tn = this.treeViewPortsAndDevices.SelectedNode;
				NetworkDeviceInfo ndi = tn.Tag as NetworkDeviceInfo;

				bool selectedNodeIsUserAdded = false;
				// For network nodes, the port box shows the device's port, else mTcpIpPort, else
				// the default. For example, HttpPortProp 0 and mTcpIpPort 8080 give 8080. The box
				// is editable only for user-added devices.
				int forcedHttpPort = NetworkDeviceInfo.DefaultHttpPort;

				if (ndi != null)
				{
					selectedNodeIsUserAdded = ndi.IsUserAddedProp;

					if (ndi.HttpPortProp > 0)
						// apply the proper port value depending on the UL
						forcedHttpPort = ndi.HttpPortProp;
					else if (mFormMainParameters.mTcpIpPort > 0)
						forcedHttpPort = mFormMainParameters.mTcpIpPort;
					else
						forcedHttpPort = NetworkDeviceInfo.DefaultHttpPort;
				}

				this.labelPort.Enabled = this.numericUpDownPort.Enabled = selectedNodeIsUserAdded;
				this.numericUpDownPort.Value = forcedHttpPort;
			}
			else
			{
				this.numericUpDownPort.Value = NetworkDeviceInfo.DefaultHttpPort;
				// For non-network selections the box resets to the default and is editable only
				// when nothing is selected.
				this.labelPort.Enabled = this.numericUpDownPort.Enabled = this.treeViewPortsAndDevices.SelectedNode == null;
			}
		}

		private void SetConnecting(DeviceConnectionType connectionType)
		{
			this.connectionState = ConnectionState.Connecting;
			this.connectionType = connectionType;

			this.dropDownButtonRefreshDevices.Enabled = false;

			// These controls stay enabled during connecting only if panelType, panelPacketSize or
			// panelWarning is visible.
			this.buttonAddDevice.Enabled = this.panelType.Visible || this.panelPacketSize.Visible || this.panelWarning.Visible;
			this.buttonForceNetworkSettings.Enabled = this.panelType.Visible || this.panelPacketSize.Visible || this.panelWarning.Visible;

			this.panelPacketSize.Enabled = false;

			this.treeViewPortsAndDevices.Enabled = this.panelType.Visible || this.panelPacketSize.Visible || this.panelWarning.Visible;
			foreach (RadioButton rb in possibleConnParamsRB)
				rb.Enabled = false;

			if (this.mCurrentConnectionParameters != null)
				this.mCurrentConnectionParameters.PortName = this.SelectedDeviceKey();


			// The button not used for this connect is disabled, and the one used becomes the
			// Cancel button.
			Button buttonToDisable = this.directProcessMonitor ? this.buttonConnectDisconnect : this.buttonProcessMonitor;
			Button buttonToModify = this.directProcessMonitor ? this.buttonProcessMonitor : this.buttonConnectDisconnect;

			buttonToDisable.Enabled = false;
			buttonToModify.Text = UIResources.GetString("cancelString");

			this.Cursor = Cursors.Default;
			this.pictureBox2.BringToFront();
			this.actBlinkColor = Color.Yellow;

			this.timerBlink.Start();
		}



		/// <summary>
		/// Relabels the same button SetConnecting chose, so directProcessMonitor must not change
		/// between the two calls.
		/// </summary>
		private void SetConnected()
		{
			Button buttonToModify = this.directProcessMonitor ? this.buttonProcessMonitor : this.buttonConnectDisconnect;

			buttonToModify.Text = UIResources.GetString("disconnectString");

			this.timerBlink.Stop();
			this.pictureBox1.BringToFront();
			this.connectionState = ConnectionState.Connected;

			// An unassigned IsProgressDialogVisible delegate counts as no dialog shown, so
			// progress is cleared.
			if (this.IsProgressDialogVisible == null || !this.IsProgressDialogVisible())
			{
				this.OnProgressChanged(TaskProgressArgs.EmptyProgress);
			}

			if (DisplayUpdateMismatchWarning())
			{
				// The label text changes only when exactly one of firmware and startup is version
				// 3.5.
				if (IsFirmwareVersion3_5() && !IsStartupVersion3_5())
				{
					labelWarning.Text = UIResources.GetString("lblWarningObsoleteStartupFile");
				}
				else if (!IsFirmwareVersion3_5() && IsStartupVersion3_5())
				{
					labelWarning.Text = UIResources.GetString("lblWarningObsoleteFirmwareFile");
				}
			}

			panelWarning.Visible = DisplayWarning();
			this.PerformLayout();
		}


		/// <summary>
		/// Restores every control SetConnecting or SetCancelling disabled. UpdateConnectionParams
		/// runs after the tree and panels are re-enabled, and the state becomes Disconnected only
		/// near the end.
		/// </summary>
		private void SetDisconnected()
		{
			this.UninitConnection();
			this.timerBlink.Stop();

			this.buttonConnectDisconnect.Text = UIResources.GetString("connectString");
			this.buttonProcessMonitor.Text = UIResources.GetString("ProcessMonitorPaneName");
			this.pictureBox4.BringToFront();

			this.dropDownButtonRefreshDevices.Enabled = true;

			this.buttonAddDevice.Enabled = true;
			this.buttonForceNetworkSettings.Enabled = true;
			this.treeViewPortsAndDevices.Enabled = true;
			this.panelPacketSize.Enabled = true;

			this.UpdateConnectionParams();

			foreach (RadioButton rb in possibleConnParamsRB)
				rb.Enabled = true;

			this.connectionState = ConnectionState.Disconnected;
			this.connectionType = default(DeviceConnectionType);

			if (DisplayNonStandardWarning())
			{
				labelWarning.Text = UIResources.GetString("lblWarning");
			}

			panelWarning.Visible = DisplayWarning();
			this.PerformLayout();

			this.OnProgressChanged(TaskProgressArgs.EmptyProgress);

            // Update buttons states
            this.UpdateConnectionButtonStates();
		}


		/// <summary>
		/// Changes only the state and four buttons; the blink timer keeps running.
		/// </summary>
		private void SetCancelling()
		{
			this.connectionState = ConnectionState.Cancelling;

			this.buttonAddDevice.Enabled = false;
			this.buttonConnectDisconnect.Enabled = false;
			this.buttonProcessMonitor.Enabled = false;
			this.buttonForceNetworkSettings.Enabled = false;
		}

		/// <summary>
		/// Reacts only to losing the connection; becoming connected does not call SetConnected
		/// here.
		/// </summary>
		private void mManager_ConnectedChanged(object sender, System.EventArgs e)
		{
			if (!this.IsDisposed && mManager != null)
			{
				if (!this.mManager.Connected)
				{
					SetDisconnected();
				}
			}
		}

		private void mManager_ConnectionLost(object sender, HttpPutCodeResult e)
		{
			if (!this.IsDisposed)
				SetDisconnected();
		}

		/// <summary>
		/// OK stores the entered credentials for this address and realm as foreground credentials.
		/// Any other result removes stored credentials for them.
		/// </summary>
		private bool PromptUsernamePassword(string realm, string address, string message)
		{
			PasswordDialog passwordDialog = new PasswordDialog();
			passwordDialog.EnableUsername = true;
			passwordDialog.Address = address;
			passwordDialog.Message = message;
			passwordDialog.Username = defaultUsername;
			passwordDialog.LabelUsername = UIResources.GetString("lblPasswordDialogUsername");
			passwordDialog.LabelPassword = UIResources.GetString("lblPasswordDialogPassword");
			DialogResult dr = passwordDialog.ShowDialog(this);
			if (dr == DialogResult.OK)
			{
				Cognex.GalnoRia.DataMan.Utils.Authorization.Authorize(address, realm, passwordDialog.Username, passwordDialog.Password, Cognex.GalnoRia.DataMan.Utils.Authorization.AuthorizationSource.ForegroundRealm);
				return true;
			}
			else
			{
				Cognex.GalnoRia.DataMan.Utils.Authorization.Unauthorize(address, realm);
				return false;
			}
		}

		/// <summary>
		/// Invoke runs the prompt on the UI thread and blocks the caller until it closes. A null
		/// result or an exception yields false, and the exception text is shown to the user.
		/// </summary>
		private bool mManager_AuthorizationRequired(object sender, AuthorizationEventArgs e)
		{
			try
			{
				PromptUsernamePasswordDelegate pswDlgt = new PromptUsernamePasswordDelegate(PromptUsernamePassword);
				object dr = this.Invoke(pswDlgt, e.Realm, e.Address, e.Message);
				if (dr != null) return (bool)dr;
			}
			catch (Exception ex)
			{
				Debug.print(this, Criticality.eSevere, ex);
				MessageBox.Show(this, ex.Message);
			}
			return false;
		}

		public event EventHandler ConnectFailed
		{
			add { ba += value; }
			remove { ba -= value; }
		}

		protected virtual void OnConnectFailed(EventArgs e)
		{
			if (ba != null)
				ba(this, e);
		}
	}
}
