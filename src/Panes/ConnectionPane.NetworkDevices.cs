using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.Data;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UI.Properties;
using Cognex.GalnoRia.DataMan.UIBase.Controls;

namespace Cognex.GalnoRia.DataMan.UI.Panes
	{
	/// <summary>
	/// Provide UI and functionality for connecting to a device.</summary>
	public partial class ConnectionPane : PaneBase, IDeveloperMode
		{
		#region Events

		private void connectAndDownloadWorker_Failed(object sender, TaskMessageArgs e)
			{
			// Worker events can arrive after the pane is closed; no UI is touched once it is
			// disposed.
			if (IsDisposed == false)
				{
				SetDisconnected();
				if (_MainGuiManager.ShowMessageBoxesEnabled)
					{
					// A localized message is shown as it is. The known English strings below are
					// mapped to resource text, and any other failure gets a generic message.
					if (e.Message != null && e.IsLocalized == true)
						{
						MessageBox.Show(this, e.Message,
							UIResources.GetString("ConnectFailedCaption"),
							MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					else if (e.Message != null && e.Message.Equals("Could not open port"))
						{
						MessageBox.Show(this, UIResources.GetString("PortOpenFailedText"),
							UIResources.GetString("ConnectFailedCaption"),
							MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					else if (e.Message != null && e.Message.Equals("Could not open HID device"))
						{
						MessageBox.Show(this, UIResources.GetString("HidDeviceOpenFailedText"),
							UIResources.GetString("ConnectFailedCaption"),
							MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					else if (e.Message != null && e.Message.Equals("wireless?reader&offline"))
						{
						MessageBox.Show(this, UIResources.GetString("WifiReaderOfflineText"),
							UIResources.GetString("ConnectFailedCaption"),
							MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					else
						{
						MessageBox.Show(this, UIResources.GetString("ConnectFailedText"),
							UIResources.GetString("ConnectFailedCaption"),
							MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
				CleanupLastConnectWorker();
				OnConnectFailed(EventArgs.Empty);
				}
			}

		private void connectAndDownloadWorker_Cancelled(object sender, EventArgs e)
			{
			if (IsDisposed == false)
				{
				bool hidSwitchPerformed = false;
				switch (connectionType)
					{
					// Cancelling a HID firmware switch means the reader has re-enumerated, so the
					// user is told and the HID list is scanned again.
					case DeviceConnectionType.HidFirmwareSwitch:
						hidSwitchPerformed = true;
						break;
					case DeviceConnectionType.CommandConsole:
					case DeviceConnectionType.Stream:
					default:
						break;
					}
					
				SetDisconnected();
				OnConnectFailed(EventArgs.Empty);
				if (hidSwitchPerformed)
					{
					MessageBox.Show(this, UIResources.GetString("MessageBoxHidToCdcSwitchPerformed"));
					RefreshHidDevices();
					}				
				}
			CleanupLastConnectWorker();
			}

		private void connectAndDownloadWorker_Completed(object sender, EventArgs e)
			{
			if (IsDisposed == false)
				{
				// A finished worker counts as connected only if the manager reports a connection
				// and no cancel was requested while it ran.
				if (mManager != null && (mManager.Connected == true) && connectionState != ConnectionState.Cancelling)
					{
					SetConnected();
					}
				else
					{
					SetDisconnected();
					}
				}
			CleanupLastConnectWorker();
			}

		private void connectAndDownloadWorker_ProgressChanged(object sender, TaskProgressArgs e)
			{
			if (IsDisposed == false)
				{
				// Clears UpdateMessage before passing the progress on, so listeners are told not
				// to replace the status text.
				e.UpdateMessage = false;
				OnProgressChanged(e);
				}
			}

		#endregion
		#region Public Properties

		public override ManagerBase Manager
			{
			set
				{
				// The manager can be set only once. Later assignments are ignored, so
				// InitWithConnection runs a single time.
				if (mManager != null)
					{
					return;
					}
				// Set the management class for this pane.
				mManager = value;

				if (mManager != null)
					{
					InitWithConnection();
					}
				}

			get
				{
				return (mManager);
				}
			}

		/// <summary>
		/// Gets the recemmend dock style for this control.
		/// </summary>
		public override System.Windows.Forms.DockStyle RecommendedDockStyle
			{ get { return DockStyle.None; }	}

		#endregion // Public Properties

		#region Pane Object Actions methods

		[Browsable(false)]
		[ReadOnly(true)]
		[Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		public override void Cut()
			{
			//since this is the default action for the edit menu's cut under some conditions, 
			//don't let anything get cut from treeview
			if (!this.Visible)
				return;
			if (Dialogs != null)
				foreach (PaneDialogBase dlg in Dialogs.Values)
					if (dlg.Visible)
						return;

			// The tree is also changed from discovery callbacks that lock on the same control.
			lock (treeViewPortsAndDevices)
				{
				if (treeViewPortsAndDevices.Focused == true && treeViewPortsAndDevices.SelectedNode != null)
					{
					string CutData = treeViewPortsAndDevices.SelectedNode.Text;
					if (treeViewPortsAndDevices.SelectedNode.ToolTipText.Length > 0)
						{
						// Tooltip lines are converted to "\r\n" so the clipboard text has Windows
						// line breaks.
						CutData += "\r\n" + treeViewPortsAndDevices.SelectedNode.ToolTipText.Replace("\n", "\r\n");
						}
					Clipboard.SetDataObject(CutData);

					// The node is removed only after its text has been placed on the clipboard.
					deleteSelectedItemFromTreeView();
					}
				}
			if (numericUpDownPort.SelectionLength > 0 && numericUpDownPort.Focused == true)
				{
				numericUpDownPort.Cut();
				}
			}


		[Browsable(false), 
		Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern."),
		ReadOnly(true)]
		public override void Copy()
			{
			if (!this.Visible)
				return;
			if (Dialogs != null)
				foreach (PaneDialogBase dlg in Dialogs.Values)
					if (dlg.Visible)
						return;

			// The combo boxes and the port box are checked separately; usually only one has focus.
			if (comboBoxConnectionSpeed.Focused == true)
				{
				Clipboard.SetDataObject(comboBoxConnectionSpeed.Text, true);
				}
			if (comboBoxPacketSize.Focused == true)
				{
				Clipboard.SetDataObject(comboBoxPacketSize.Text, true);
				}

			lock (treeViewPortsAndDevices)
				{
				if (treeViewPortsAndDevices.Focused == true && treeViewPortsAndDevices.SelectedNode != null)
					{
					string text = treeViewPortsAndDevices.SelectedNode.Text;
					if (treeViewPortsAndDevices.SelectedNode.ToolTipText.Length > 0)
						{
						text += "\r\n" + treeViewPortsAndDevices.SelectedNode.ToolTipText.Replace("\n", "\r\n");
						}
					Clipboard.SetDataObject(text);
					}
				}
			if (numericUpDownPort.SelectionLength > 0 && numericUpDownPort.Focused == true)
				{
				numericUpDownPort.Copy();
				}
			}

		[Browsable(false)]
		[ReadOnly(true)]
		[Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		public override void Paste()
			{
			//since this is the default action for the edit menu's paste under some conditions, 
			//don't let anything get pasted
			if (!this.Visible)
				return;
			if (Dialogs != null)
				foreach (PaneDialogBase dlg in Dialogs.Values)
					if (dlg.Visible)
						return;
			if (numericUpDownPort.Focused == true)
				{
				numericUpDownPort.Paste();
				}
			}

		#endregion    // Pane Object Actions methods

		//--------------------------------------------------------------------------

		private void NetworkDeviceSeeker_PacketReceived(object sender, EventArgs e)
			{	// this event is handled by the tread id we pass in the begin read method, 
				// which is not the same as the one that the treeview control is running on
			if (this.InvokeRequired)
				{
				this.Invoke(
					new EventHandler(NetworkDeviceSeeker_PacketReceived), 
					new object[] { sender, e });
				return;
				}
			try
				{
				// Before the handle exists there is nothing to draw into, so the update is
				// skipped.
				if (treeViewPortsAndDevices.IsHandleCreated)
					{
					updateTreeViewNetworkDevices();
					}
				}
			catch (Exception error)
				{
				Debug.print(this, (int) Cognex.GalnoRia.DataMan.DataObjects.TraceLevel.Error, error);
				}
			}

		private void NetworkDeviceSeeker_DeviceRemoved(object sender, NetworkDeviceInfoEventArgs e)
			{
			try
				{
				deleteNetworkItemFromTreeView(e.NetworkDeviceInfo);
				}
			catch (Exception error)
				{
				Debug.print(this, (int) Cognex.GalnoRia.DataMan.DataObjects.TraceLevel.Error, error);
				}
			}

		private void NetworkChange_NetworkAddressChanged(object sender, EventArgs e)
			{
			// the medium in which the host is connected to network has changed. 
			// Most probably the cable plug has been unplugged from the host or a different 
			// switch/router/cross-over cable.
			try
				{
				// Rediscovery happens only while some network is up; a lost link does nothing
				// here.
				if (NetworkInterface.GetIsNetworkAvailable() == true)
					{
					_MainGuiManager.DiscoveryManager.RefreshNetworkDevices();
					}
				}
			catch (Exception error)
				{
				Debug.print(this, (int) Cognex.GalnoRia.DataMan.DataObjects.TraceLevel.Error, error);
				// When discovery fails, each adapter's state is traced to help tell why.
				NetworkInterface[] adapters =
					NetworkInterface.GetAllNetworkInterfaces();

				foreach (NetworkInterface adapter in adapters)
					{
					Debug.print(this, (int) Cognex.GalnoRia.DataMan.DataObjects.TraceLevel.Error, "  " + adapter.Name + " is " + adapter.OperationalStatus.ToString());
					}
				}
			}

		private void mManager_HIDDeviceSeeker_AvailableDeviceListPopulated(object sender, HIDDeviceListPopulatedEventArgs e)
			{
			// The HID seeker also raises this event off the UI thread.
			if (this.InvokeRequired)
				{
				this.Invoke(
					new HIDDeviceListPopulatedHandler(mManager_HIDDeviceSeeker_AvailableDeviceListPopulated),
					new object[] { sender, e });
				return;
				}
			try
				{
				// Stores whether the HID scan has finished before the tree is rebuilt from it.
				hidDeviceListIsComplete = e.Complete;
				if (treeViewPortsAndDevices.IsHandleCreated)
					{
					updateTreeViewHIDDevices();
					}
				}
			catch (Exception error)
				{
				Debug.print(this, (int) Cognex.GalnoRia.DataMan.DataObjects.TraceLevel.Verbose, error);
				MessageBox.Show(this, error.Message);
				} 
			}

		/// <summary>
		///   - if both devices are not in any order, use id numbers
		///   - if either device is not in any order, return result to put it at the end, regardless of order values.
		///   - if both devices have order, subtract result to sort according toot he pattern order
		///   - if tehy are the same, sort alphabetically
		/// </summary>
		private static int CompareDevicesBySetupToolDeviceId(DeviceID deviceId1, DeviceID deviceId2)
			{
			if (deviceId1 == deviceId2)
				{
				return 0;
				}

			// first check the ordering patterns, if one is not in one put it at the end.
			int deviceId1Order = DataManDevice.GetDeviceOrder(deviceId1);
			int deviceId2Order = DataManDevice.GetDeviceOrder(deviceId2);
			if (DataManDevice.IsOrderValid(deviceId1Order) && DataManDevice.IsOrderValid(deviceId2Order))
				{
				// Order values are subtracted, so the sign shows which device comes first. For
				// example, orders 2 and 5 give -3, and the first device sorts earlier.
				return (deviceId1Order - deviceId2Order);
				}
			else if (!DataManDevice.IsOrderValid(deviceId1Order) && !DataManDevice.IsOrderValid(deviceId2Order))
				{
				// if no order defined for either, sort by product type value
				return (int) deviceId1 - (int) deviceId2;
				}
			else if (!DataManDevice.IsOrderValid(deviceId1Order) && DataManDevice.IsOrderValid(deviceId2Order))
				{
				// A device with no valid order sorts after any device that has one.
				return 1;
				}
			else
				{
				return -1;
				}
			}

		private static int CompareDevices(NetworkDeviceInfo device1, NetworkDeviceInfo device2)
			{
			// check for null
			if (device1 == null || device2 == null)
				{
				// A null device compares as equal, so InsertDeviceInTreeView leaves its position
				// to the other rules.
				return 0;
				}

			// check for type pattern id
			DataManFirmwareDeviceId deviceTypeId1 = 0;
			DataManFirmwareDeviceId deviceTypeId2 = 0;
			CommunicationInterface commInterface1 = 0;
			CommunicationInterface commInterface2 = 0;
			if (device1.NetworkDeviceProp != null)
				{
				deviceTypeId1 = device1.NetworkDeviceProp.FirmwareDeviceTypeId;
				commInterface1 = device1.NetworkDeviceProp.CommInterface;
				}
			if (device2.NetworkDeviceProp != null)
				{
				deviceTypeId2 = device2.NetworkDeviceProp.FirmwareDeviceTypeId;
				commInterface2 = device2.NetworkDeviceProp.CommInterface;
				}

			// get the setup tool product type id
			DeviceID setupToolDeviceTypeId1 = DataManDevice.DetermineSetupToolDeviceId(deviceTypeId1, commInterface1);
			DeviceID setupToolDeviceTypeId2 = DataManDevice.DetermineSetupToolDeviceId(deviceTypeId2, commInterface2);

			// The device type comes first. The name is compared only when both devices map to
			// equally ranked types.
			int typeOrder = CompareDevicesBySetupToolDeviceId(setupToolDeviceTypeId1, setupToolDeviceTypeId2);
			if (typeOrder != 0)
				{
				return typeOrder;
				}

			// compare by name
			int nameResult = device1.NameProp.CompareTo(device2.NameProp);
			return nameResult;
			}

		private static void InsertDeviceInTreeView(TreeNode bud, TreeNode branch)
			{
			// check if we are inserting to com ports
			bool inComPorts = (branch.Name == UIResources.GetString("nodeCOMPorts"));

			// if we are inserting to com ports, insert at the end
			if (inComPorts)
				{
				// COM ports are added in arrival order with no sorting.
				branch.Nodes.Add(bud);
				return;
				}

			// initialize results
			int insertIndex = 0;
			// If no later node is found, insertIndex stays one past the last node that sorts
			// before the new one, or 0 for an empty branch.
			bool mustInsert = false;

			// iterate per existing devices
			foreach (TreeNode node in branch.Nodes)
				{
				// get both as netwrok device info
				NetworkDeviceInfo newDevice = bud.Tag as NetworkDeviceInfo;
				NetworkDeviceInfo existingDevice = node.Tag as NetworkDeviceInfo;

				// compare network devices
				if (newDevice != null && existingDevice != null)
					{
					int result = CompareDevices(newDevice, existingDevice);
					// Discovered devices always come before user-added ones. A new user-added
					// device moves past every discovered node, and a new discovered device stops
					// at the first user-added node.
					if (newDevice.IsUserAddedProp && !existingDevice.IsUserAddedProp)
						{
						insertIndex = node.Index + 1;
						}
					else if (!newDevice.IsUserAddedProp && existingDevice.IsUserAddedProp)
						{
						mustInsert = true;
						}
					else if (result > 0)
						{
						insertIndex = node.Index + 1;
						}
					else if (result < 0)
						{
						// Stops at the first existing node that sorts after the new one, so the
						// new node goes in front of it. The list must already be in order for this
						// scan to place it correctly.
						mustInsert = true;
						}
					}

				// if must insert exit
				if (mustInsert)
					{
					break;
					}
				}

			// insert
			branch.Nodes.Insert(insertIndex, bud);
			}

		#region Treeview Item Management Methods

		private TreeNode AddNodeNetworkDevices()
			{
			TreeNode networkDevicesNode;
			networkDevicesNode = new TreeNode(UIResources.GetString("nodeNetworkDevices"));
			networkDevicesNode.Name = networkDevicesNode.Text;
			networkDevicesNode.ImageIndex = (int)MainGUI.ImagesIndices.lan;
			networkDevicesNode.SelectedImageIndex = (int)MainGUI.ImagesIndices.lan;
			treeViewPortsAndDevices.Nodes.Add(networkDevicesNode);

			return networkDevicesNode;
			}

		private TreeNode[] FindNodeNetworkDevices()
			{
			string key = UIResources.GetString("nodeNetworkDevices");
			TreeNode[] nodes = treeViewPortsAndDevices.Nodes.Find(key, false);
			if (nodes != null)
				{
				return nodes;
				}
			// Returns an empty array instead of null, so callers can check Length.
			return new TreeNode[]{};
			}

		private string GetCOMRootText()
			{
			string name = UIResources.GetString("nodeCOMPorts");
			// When COM ports have been deleted, the root text also shows how many, using a format
			// string with one placeholder.
			if (deletedCOMPorts.Count > 0)
				{
				name = UIResources.GetString("nodeCOMPortsWithDeletedItems");
				name = String.Format(name, deletedCOMPorts.Count);
				}
			return name;
			}

		private TreeNode AddNodeComPorts()
			{
			TreeNode comPortsNode;
			comPortsNode = new TreeNode(GetCOMRootText());
			// The COM root keeps a fixed Name while its Text changes, so finding it by key still
			// works.
			comPortsNode.Name = UIResources.GetString("nodeCOMPorts");
			comPortsNode.ImageIndex = (int)MainGUI.ImagesIndices.computer;
			comPortsNode.SelectedImageIndex = (int)MainGUI.ImagesIndices.computer;
			treeViewPortsAndDevices.Nodes.Add(comPortsNode);

			return comPortsNode;
			}

		private TreeNode[] FindNodeComPorts()
			{
			string key = UIResources.GetString("nodeCOMPorts");
			TreeNode[] nodes = treeViewPortsAndDevices.Nodes.Find(key, false);
			if (nodes != null)
				{
				return nodes;
				}
			return new TreeNode[] { };
			}

		private TreeNode AddNodeHidDevices()
			{
			TreeNode comPortsNode;
			comPortsNode = new TreeNode(UIResources.GetString("nodeHIDDevices"));
			comPortsNode.Name = comPortsNode.Text;
			comPortsNode.ImageIndex = (int)MainGUI.ImagesIndices.hidself;
			comPortsNode.SelectedImageIndex = (int)MainGUI.ImagesIndices.hidself;
			treeViewPortsAndDevices.Nodes.Add(comPortsNode);

			return comPortsNode;
			}

		private TreeNode[] FindNodeHidDevices()
			{
			string key = UIResources.GetString("nodeHIDDevices");
			TreeNode[] nodes = treeViewPortsAndDevices.Nodes.Find(key, false);
			if (nodes != null)
				{
				return nodes;
				}
			return null;
			}

		private void CheckForDupeIPandMac()
			{
			// NOTE: I'm just using the All Connected image for Dupe IPs no matter what error it is instead of adding another image that we probably don't need
			//			mixed with these settings that is used for the new data manager devices monitor
			int dupeIpAndMacImageIndex = (int)MainGUI.ImagesIndices.allconnected;

			lock (treeViewPortsAndDevices)
				{
				// first, find the network devices node.
				TreeNode[] nodes = FindNodeNetworkDevices();
				if (nodes.Length > 0)
					{
					TreeNode lanNode = nodes[0];
					for (int outerIndex = 0; outerIndex < lanNode.Nodes.Count; outerIndex++)
						{
						NetworkDeviceInfo outerInfo = (lanNode.Nodes[outerIndex].Tag as NetworkDeviceInfo);
						if (outerInfo != null && outerInfo.IpAddressProp != null)
							{
							bool foundDupe = false;
							for (int innerIndex = 0; innerIndex < lanNode.Nodes.Count; innerIndex++)
								{
								NetworkDeviceInfo innerInfo = (lanNode.Nodes[innerIndex].Tag as NetworkDeviceInfo);
								// A duplicate means the same IP with a different MAC, and both
								// devices must be discovered ones. A node never matches itself
								// because its MAC is equal to its own, and user-added entries
								// never count.
								if (outerInfo != null && innerInfo != null && outerInfo.IpAddressProp != null
									&& outerInfo.IpAddressProp.Equals(innerInfo.IpAddressProp)
									&& !outerInfo.MacAddressProp.Equals(innerInfo.MacAddressProp)
									&& !outerInfo.IsUserAddedProp && !innerInfo.IsUserAddedProp)
									{
									foundDupe = true;
									// Both nodes of the pair get the warning icon; the inner loop
									// visits every pair twice, so each node gets its own tooltip
									// too.
									lanNode.Nodes[outerIndex].ImageIndex = lanNode.Nodes[outerIndex].SelectedImageIndex = dupeIpAndMacImageIndex;
									lanNode.Nodes[innerIndex].ImageIndex = lanNode.Nodes[innerIndex].SelectedImageIndex = dupeIpAndMacImageIndex;

									for (int loopIndex = 0; loopIndex < 2; loopIndex++)
										{
										int nodeIndex = (loopIndex == 0) ? outerIndex : innerIndex;

										/*
										 there's got to be a simpler, better way to do this, but I could not get the MouseDown and HoverSelect events to get the new tooltip
										 to appear in the control.  This essentially is meant to do this:
										 1. get the first line of the node's tooltip  (at index 0)  
										 2. get the second line ( at index 1)
										 3. get an empty line
										 4. add the message from the node
										 5. repeat for the two nodes with the Dupe IP address
										*/

										TreeNode node = lanNode.Nodes[nodeIndex];
										// Splits the tooltip into its non-empty lines, so "\r\n"
										// and "\n" endings both work; a tooltip with fewer than
										// three lines is left as it is.
										MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(node.ToolTipText, "[^\r\n]+");
										if (matches.Count >= 3)
											{
											// Keeps only the first three lines and drops any
											// earlier duplicate message, so running the check
											// again replaces the warning instead of adding another
											// copy.
											string tooltipText = matches[0].Value + "\n" + matches[1].Value + "\n" + matches[2].Value + "\n";

											// second device's index for the dupe finding
											int index2 = ((loopIndex == 0) ? innerIndex : outerIndex);

											// second device node
											TreeNode node2 = lanNode.Nodes[index2];

											// second device info
											NetworkDeviceInfo info2 = node2.Tag as NetworkDeviceInfo;

											// compose tool tip
											string dupeMessage = UIResources.GetString("tttDupeIPAddress");
											tooltipText += String.Format(dupeMessage, 
												info2.NameProp, 
												ManagerBase.FormatMacAddress(info2.MacAddressProp));

											// add message for base stations
											if ((node.Tag as NetworkDeviceInfo).NetworkDeviceProp.ModelNumber == "DM8000Base")
												{
												tooltipText += "\n" + UIResources.GetString("tttBaseStationTryUseStatic");
												}

											node.ToolTipText = tooltipText;
											}
										}
									}
								}

							// check if we found dupe
							if (!foundDupe)
								{
								// set the icon for the outer
								lanNode.Nodes[outerIndex].ImageIndex = lanNode.Nodes[outerIndex].SelectedImageIndex = ImageListUtils.GetDeviceImageIndex(outerInfo.ModelNameProp);

								// ! the following was moved from NetworkDeviceInfo where it used to set the tooltip on new node creation
								string newToolTip = "";
								if (outerInfo.ModelNameProp != null && outerInfo.ModelNameProp.Length > 0)
									{
									newToolTip += outerInfo.ModelNameProp;
									}
								if (outerInfo.IpAddressProp != null && outerInfo.IpAddressProp.ToString().Length > 0)
									{
									if (newToolTip.Length > 0)
										{
										newToolTip += "\n";
										}
									newToolTip += outerInfo.IpAddressProp.ToString();
									if (outerInfo.HttpPortProp > 0 && outerInfo.HttpPortProp != NetworkDeviceInfo.DefaultHttpPort)
										{
										newToolTip += ":" + outerInfo.HttpPortProp.ToString();
										}
									}
								if (outerInfo.MacAddressProp != null && ManagerBase.FormatMacAddress(outerInfo.MacAddressProp).Length > 0)
									{
									if (newToolTip.Length > 0)
										{
										newToolTip += "\n";
										}
									newToolTip += ManagerBase.FormatMacAddress(outerInfo.MacAddressProp);
									}
								lanNode.Nodes[outerIndex].ToolTipText = newToolTip;
								}
							}
						}
					}
				}
			}

		/// <summary>
		/// Gets the list of network device nodes.
		/// </summary>
		public ICollection<NetworkDevice> ListedNetworkDevices()
			{
			List<NetworkDevice> networkDevices = new List<NetworkDevice>();

			lock (treeViewPortsAndDevices)
				{
				TreeNode[] nodes = FindNodeNetworkDevices();

				if (nodes.Length > 0)
					{
					TreeNode lanNode = nodes[0];
					// The list is sized to the number of nodes, since one entry is added per node.
					networkDevices.Capacity = lanNode.Nodes.Count;

					foreach (TreeNode networkDeviceNode in lanNode.Nodes)
						{
						NetworkDevice device = null;

						NetworkDeviceInfo deviceInfo = networkDeviceNode.Tag as NetworkDeviceInfo;
						if (deviceInfo != null)
							{
							device = deviceInfo.NetworkDeviceProp;
							}

						if (device == null)
							{
							// A node with no device info still gets an empty placeholder entry, so
							// the list count matches the node count.
							device = new NetworkDevice(
								PhysicalAddress.None,
								String.Empty,
								String.Empty,
								true,
								IPAddress.None,
								IPAddress.None,
								IPAddress.None,
								IPAddress.None,
								String.Empty,
								String.Empty,
								String.Empty,
								String.Empty,
								-1,
								-1,
								null,
								DataManFirmwareDeviceId.Invalid,
								CommunicationInterface.None);
							}

						networkDevices.Add(device);
						}
					}
				}
			return networkDevices;
			}

		private void updateTreeViewNetworkDevices()
			{
			lock (treeViewPortsAndDevices)
				{
				TreeNode[] nodes = FindNodeNetworkDevices();
				if (nodes.Length == 0)
					{
					AddNodeNetworkDevices();
					nodes = FindNodeNetworkDevices();
					}
				if (nodes.Length > 0)
					{
					TreeNode lanNode = nodes[0];
					// Works on a copy of the host list, so discovery can change the original while
					// this loop runs.
					ICollection<NetworkDeviceInfo> hosts = _MainGuiManager.DiscoveryManager.GetHostsClone();
					foreach (NetworkDeviceInfo networkDeviceInfo in hosts)
						{
						// Find out the which host name to use, user default or network discovered.
						string hostName = networkDeviceInfo.IsUserAddedProp
							? networkDeviceInfo.NameProp
							: networkDeviceInfo.NetworkDeviceProp.HostName;

						// Determine if this is known device
						bool userDeviceExists = false;
						bool hostDeviceExists = false;
						foreach (TreeNode existingHostInfo in lanNode.Nodes)
							{
							bool matchesMac = false;
							bool matchesIp = false;
							NetworkDeviceInfo existingNetworkDeviceInfo =
								existingHostInfo.Tag as NetworkDeviceInfo;

							// A node is the same device if the MAC matches. It can also match by
							// IP when the existing node has no MAC yet (PhysicalAddress.None),
							// which lets a discovered reply fill in an entry that had no MAC.
							if (existingNetworkDeviceInfo.MacAddressProp.Equals(networkDeviceInfo.NetworkDeviceProp.MacAddress) ||
								(existingNetworkDeviceInfo.IpAddressProp != null && 
								existingNetworkDeviceInfo.IpAddressProp.Equals(networkDeviceInfo.NetworkDeviceProp.IPAddress) && 
								existingNetworkDeviceInfo.MacAddressProp == PhysicalAddress.None))
								{
								// User-added entries are matched by display text as well, so one
								// MAC can appear under several user-chosen names. Discovered
								// entries match on address alone.
								if (existingNetworkDeviceInfo.IsUserAddedProp && networkDeviceInfo.IsUserAddedProp)
									{
									userDeviceExists = userDeviceExists || (existingHostInfo.Text == hostName);
									matchesMac = (existingHostInfo.Text == hostName);
									}
								else if (!existingNetworkDeviceInfo.IsUserAddedProp && !networkDeviceInfo.IsUserAddedProp)
									{
									hostDeviceExists = true;
									matchesIp = true;
									}
								}

							// If we found an IP match, update it's parameters.
							if (matchesIp || matchesMac)
								{
								if (matchesIp)
									{
									existingHostInfo.Name = hostName;
									}

								// Update the image (if changed)
								int imageIndex = ImageListUtils.GetDeviceImageIndex(networkDeviceInfo.NetworkDeviceProp.ModelNumber);
								// An index of 0 or less means no matching image, so the current
								// icon is kept.
								if (imageIndex > 0)
									{
									if (existingHostInfo.ImageIndex != imageIndex ||
										existingHostInfo.SelectedImageIndex != imageIndex)
										{
										existingHostInfo.ImageIndex = existingHostInfo.SelectedImageIndex =
											imageIndex;
										}
									}

								// Update the IP in tag (or other params that changed)
								if (existingNetworkDeviceInfo != null)
									{
									existingNetworkDeviceInfo.IpAddressProp = networkDeviceInfo.NetworkDeviceProp.IPAddress;
									existingNetworkDeviceInfo.MacAddressProp = networkDeviceInfo.NetworkDeviceProp.MacAddress;
									existingNetworkDeviceInfo.HttpPortProp = networkDeviceInfo.NetworkDeviceProp.HttpPort;
									existingNetworkDeviceInfo.TelnetPortProp = networkDeviceInfo.NetworkDeviceProp.TelnetPort;
									existingNetworkDeviceInfo.NetworkDeviceProp = networkDeviceInfo.NetworkDeviceProp;
									}

								// Update the ToolTip
								string newToolTip = networkDeviceInfo.ToolTipTextProp;
								if (existingHostInfo.ToolTipText != newToolTip)
									{
									existingHostInfo.ToolTipText = newToolTip;
									}

								// Update the text
								if (existingHostInfo.Text != hostName)
									{
									if (matchesIp)
										{
										// Setting a node's Text can change the tree's selection,
										// so the selected node is saved here and restored after
										// the rename.
										TreeNode currentNode = treeViewPortsAndDevices.SelectedNode;

										existingHostInfo.Text = hostName;

										treeViewPortsAndDevices.SelectedNode = currentNode;
										if (existingHostInfo.Equals(currentNode))
											{
											///this is to try to make the transition more seemlin when the ip address is recognized when the prog starts up
											NetworkDeviceInfo existingInfo = (existingHostInfo.Tag as NetworkDeviceInfo);
											if (existingInfo != null)
												{
												// Records the renamed device's key so
												// SelectChildNodeForDeviceKey can select it again
												// after the refresh at the end of
												// updateTreeViewNetworkDevices.
												lastSelectedDeviceKey = existingInfo.GetDeviceKey();
												}
											if (mManager != null && mManager.ConnectionParameters != null)
												{
												mManager.ConnectionParameters.PortName = hostName;
												}

											// Listeners hear about a rename only while a
											// connection to this device is being made, is open, or
											// is being cancelled.
											if (connectionState == ConnectionState.Connecting ||
												connectionState == ConnectionState.Connected ||
												connectionState == ConnectionState.Cancelling)
												{
												OnConnectedDeviceUpdated(EventArgs.Empty);
												}
											}
										}
									}
								}
							}

						// If this was doesn't exist in our tree, then insert into our tree.
						if ((networkDeviceInfo.IsUserAddedProp && !userDeviceExists) ||
							(!networkDeviceInfo.IsUserAddedProp && !hostDeviceExists))
							{
							TreeNode hostNode = new TreeNode(hostName);
							hostNode.Name = hostName;
							// Set the upper icon
							hostNode.ImageIndex = hostNode.SelectedImageIndex =
								ImageListUtils.GetDeviceImageIndex(networkDeviceInfo.NetworkDeviceProp.ModelNumber);

							// Set the tag
							hostNode.Tag = networkDeviceInfo.Clone();

							// Update the tooltip
							string newToolTip = networkDeviceInfo.ModelNameProp + "\n" +
								networkDeviceInfo.IpAddressProp.ToString();
							if (networkDeviceInfo.NetworkDeviceProp.HttpPort != -1 &&
								networkDeviceInfo.NetworkDeviceProp.HttpPort != NetworkDeviceInfo.DefaultHttpPort)
								{
								newToolTip = newToolTip + ":" +
									networkDeviceInfo.NetworkDeviceProp.HttpPort.ToString();
								}
							newToolTip = newToolTip + "\n" +
								ManagerBase.FormatMacAddress(networkDeviceInfo.MacAddressProp);
							hostNode.ToolTipText = newToolTip;

							InsertDeviceInTreeView(hostNode, lanNode);
							lanNode.Expand();
							// Once the first device shows up, the busy cursor changes to the
							// app-starting cursor.
							if (this.Cursor == Cursors.WaitCursor)
								{
								this.Cursor = Cursors.AppStarting;
								}
							}
						}
					// Runs after all hosts have been merged so that duplicate detection sees the
					// full list. It also rewrites tooltips and icons that were set above.
					CheckForDupeIPandMac();

					//when this method is called, it removes the old nodes and re-populates them, 
					//doing this, the senario of X changing from red to green and back to red 
					//confuses the treeview and it doesn't know which node was highlighted prior,
					//this will reselect that node if it was highlighted before
					if (!string.IsNullOrEmpty(lastSelectedDeviceKey))
						{
						SelectChildNodeForDeviceKey(lanNode, lastSelectedDeviceKey, true);
						}
					}
				}
			// This method was not resulting in dupe names in the menu like it should be.  Hence we put it here
			// outside of the lock.
			UpdateConnectionParams();
			}

		/// <summary>
		/// Find all nodes that have a matching DeviceKeyProp.
		/// </summary>
		private List<TreeNode> FindNodesForDeviceKey(
			TreeNodeCollection nodes, string deviceKey, bool searchAllChildren)
			{
			// short circuit
			List<TreeNode> results = new List<TreeNode>();
			// A null collection gives an empty list instead of null.
			if (nodes == null)
				{
				return results;
				}

			// iterate through our nodes
			foreach (TreeNode node in nodes)
				{
				// search per children
				List<TreeNode> childNodes = this.FindNodesForDeviceKey(
					node, deviceKey, searchAllChildren);

				if (childNodes != null && childNodes.Count > 0)
					{
					results.AddRange(childNodes);
					}
				}

			// return resutls
			return results;
			}

		#endregion // Treeview Item Management Methods



		}
	}
