/*
 * Hosts the settings pane for a reader's group-triggering protocol. It binds the connected
 * device's mode, group name, response timeout and synchronized-acquisition parameters to form
 * controls. It also shows two lists of discovered readers: those in the current group and all the
 * others. The Manager setter calls Init, which looks up each parameter path, subscribes to its
 * ValueChanged event, fills both lists and queries master state; UnInit detaches those handlers.
 * Moving readers between lists, or ticking a per-device master checkbox, starts remote get or
 * update workers against that device's HTTP port. Their Completed handlers find the pending
 * parameter clone by the worker's key and update the list checkboxes.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Net;
using System.Net.NetworkInformation;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// This Dialog handles the settings in the protocol [Communication\Protocols\MST]
	/// </summary>
	public class MasterSlaveDialog : Cognex.GalnoRia.DataMan.UI.Panes.PaneDialogBase
	{
        #region Private methods

		/// <summary>
		/// Set true by the Refresh button and reset to false by Init and UnInit. It is passed as
		/// the forceAuthentication flag to master-status queries started by list updates and
		/// parameter changes, so after a refresh every remote query asks for authentication.
		/// </summary>
		private bool ForceAuthenticationForAllDevices = false;
		#region Handle Synchronized Acquisition
		/// <summary>
		/// Pending remote mode reads, keyed "ip:n". Each entry holds the parameter clone that the
		/// worker fills in. GetMasterSlaveModeWorker_Completed looks up the entry by the worker's
		/// Key and removes it; when the dictionary becomes empty it runs the one-master check.
		/// </summary>
		private Dictionary<string, EnumerationParameter> masterSlaveModeGetDict = new Dictionary<string, EnumerationParameter>();
		/// <summary>
		/// Pending remote mode writes, keyed the same way as the read dictionary.
		/// SetMasterSlaveMode_Completed reads back the mode it sent from here, so it can update the
		/// device's checkbox without a second query.
		/// </summary>
		private Dictionary<string, EnumerationParameter> masterSlaveModeSetDict = new Dictionary<string, EnumerationParameter>();
		/// <summary>
		/// Pending remote default-group-name reads. SetGroupName also probes this dictionary when
		/// it picks a free "ip:n" key.
		/// </summary>
		private Dictionary<string, DisplayParameter> masterSlaveDefaultGroupNameDict = new Dictionary<string, DisplayParameter>();

		#region category=Synchronized Acquisition

		/// <summary>
		/// Parameter paths passed to mManager.CurrentParameter in Init. A path that returns null
		/// hides the controls bound to it.
		/// </summary>
		private string masterSlaveModePathId = "/Communication/Protocols/MST/Mode";
		private string masterSlaveDefaultGroupNamePathId = "/Communication/Protocols/MST/Default groupname";
		private string masterSlaveMasterIpAddress = "/Communication/Protocols/MST/Master IP address";
		private string masterSlaveGroupNamePathId = "/Communication/Protocols/MST/Groupname";
		private string masterSlaveResponseTimeoutPathId = "/Communication/Protocols/MST/Response timeout [ms]";
		/// <summary>
		/// This operation mode lives outside the protocol subtree. Throughout the class, a Value of
		/// 1 or 4 is what the code treats as synchronized acquisition: it shows the master column
		/// and allows master-status queries.
		/// </summary>
		private string triggerTypePathId = "/Communication/Interfaces/Input/Operation mode";

		private string synchronizedAcquisitionEnablePathId = "/Communication/Protocols/MST/Synchronized Acquisition/Enable";
		private string synchronizedAcquisitionTriggerDelayPathId = "/Communication/Protocols/MST/Synchronized Acquisition/Acquisition delay [us]";
		private string synchronizedAcquisitionMasterPathId = "/Communication/Protocols/MST/Synchronized Acquisition/Master";
		private string synchronizedAcquisitionTerminationPathId = "/Communication/Protocols/MST/Synchronized Acquisition/Termination";

		#endregion
		/// <summary>
		/// The code casts parameter Values to this type directly. Integers read from the device
		/// therefore map onto these names by number. Unknown has no case in SetCheckBoxFromMode, so
		/// it leaves a checkbox unchanged.
		/// </summary>
		private enum MasterSlaveMode
		{
			Unknown = -1,
			Off = 0,
			On = 1,
			Collector = 2,
		};

		/// <summary>
		/// Reads a device's mode and mirrors it onto that device's master checkbox in the group
		/// list. The connected device is read from the local parameter right away. Any other device
		/// gets an asynchronous remote read.
		/// </summary>
		private void GetMasterSlaveMode(NetworkDeviceInfo deviceInfo, bool forceAuthentication)
		{
			IPAddress ipAddress = deviceInfo.IpAddressProp;
			// Matching the connection's IP address is how the code recognises the device this pane
			// is already bound to.
			if (ipAddress.Equals(mManager.ConnectionParameters.IPAddress))
			{
				MasterSlaveMode mode = (MasterSlaveMode)masterSlaveModeParameter.Value;
				Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, "GetMasterSlaveMode (" + ipAddress.ToString() + ")");
				SetCheckBoxFromIpAddresssMode(ipAddress, mode);
			}
			else
			{
				string key = ipAddress.ToString();
				for (int i = 0; i >= 0; i++)
				{
					string tmpKey = key + ":" + i.ToString();
					if (!masterSlaveModeGetDict.ContainsKey(tmpKey))
					{
						key = tmpKey;
						break;
					}
				}
				Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, "GetMasterSlaveMode (" + key + ")");
				// A device that reports no positive HTTP port is contacted on
				// NetworkDeviceInfo.DefaultHttpPort.
				int httpPort = (deviceInfo.HttpPortProp > 0) ? deviceInfo.HttpPortProp : NetworkDeviceInfo.DefaultHttpPort;
				// The worker fills a copy, so the local parameter keeps its own value. The copy is
				// stored under the key before the worker starts, so the Completed handler can
				// always find it.
				EnumerationParameter parameter = new EnumerationParameter(masterSlaveModeParameter);
				masterSlaveModeGetDict[key] = parameter;
				DeviceVersion version = new DeviceVersion(deviceInfo.FirmwareVersionProp);
				ManagerBase.GetOneRemoteWorker remoteWorker = mManager.GetGetOneRemoteWorker(ipAddress, httpPort, version, key, parameter, 
					null, forceAuthentication);
				remoteWorker.Completed += new EventHandler(GetMasterSlaveModeWorker_Completed);
				remoteWorker.Failed += new TaskMessageHandler(GetMasterSlaveModeWorker_Failed);
				remoteWorker.StartWorker();
			}
		}

		private void GetMasterSlaveModeWorker_Completed(object sender, EventArgs e)
		{
			try
			{
				// The worker's Key and IPAddress identify which request finished and which list
				// item to update.
				ManagerBase.GetOneRemoteWorker remoteWorker = sender as ManagerBase.GetOneRemoteWorker;
				if (remoteWorker != null)
				{
					string key = remoteWorker.Key;
					// The dictionary indexer throws if the key is missing. That case ends in the
					// catch below and is only logged.
					EnumerationParameter enumPar = masterSlaveModeGetDict[key];
					masterSlaveModeGetDict.Remove(key);
					if (enumPar != null)
					{
						MasterSlaveMode mode = (MasterSlaveMode)enumPar.Value;
						// Checkboxes are only updated while the pane is connected over the
						// network. For other connection methods the reply is dropped.
						bool doUpdate = mManager.ConnectionParameters.ConnectionMethod == ConnectionMethod.NETWORK;
						if (doUpdate)
						{
							Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, "GetMasterSlaveMode (" + key + ") = " + mode.ToString());
							SetCheckBoxFromIpAddresssMode(remoteWorker.IPAddress, mode);
						}
					}
					// Once no remote mode reads are outstanding, the group's checkbox states are
					// complete enough to enforce a single master.
					if (masterSlaveModeGetDict.Count == 0)
					{
						checkOneMasterInGroup();
					}
				}
			}
			catch (Exception ex)
			{
				Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, ex);
			}
		}

		/// <summary>
		/// A device whose mode cannot be read is dropped from the discovery collection. This
		/// happens by IP address, using the first matching group-list item.
		/// </summary>
		private void GetMasterSlaveModeWorker_Failed(object sender, TaskMessageArgs e)
		{
			Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, "MasterSlaveModeWorker_Failed: " + e.Message);

			try
			{
				ManagerBase.GetOneRemoteWorker remoteWorker = sender as ManagerBase.GetOneRemoteWorker;
				if (remoteWorker != null)
				{
					IPAddress ipAddress = remoteWorker.IPAddress;
					foreach(ReaderListViewItem lvItem in readerListViewGroup.Items)
					{
						NetworkDeviceInfo nwItem = lvItem.Tag as NetworkDeviceInfo;
						if (nwItem.IpAddressProp != null && nwItem.IpAddressProp.Equals(ipAddress))
						{
							NetworkDeviceInfo deviceInfo = lvItem.Tag as NetworkDeviceInfo;
							if (deviceInfo != null)
							{
								_MainGuiManager.DiscoveryManager.RemoveNetworkDeviceFromCollection(deviceInfo);
							}
							break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, ex);
			}
		}

		/// <summary>
		/// Writes a mode to one device. The connected device is written through the local
		/// parameter. Any other device gets a cloned parameter carrying the new value, sent by an
		/// update worker whose completion updates the checkbox.
		/// </summary>
		private void SetMasterSlaveMode(NetworkDeviceInfo deviceInfo, MasterSlaveMode mode)
		{
			IPAddress ipAddress = deviceInfo.IpAddressProp;
			if (ipAddress.Equals(mManager.ConnectionParameters.IPAddress))
			{
				Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, "SetMasterSlaveMode (" + ipAddress.ToString() + ") = " + mode.ToString());
				masterSlaveModeParameter.Value = (int)mode;
			}
			else
			{
				string key = ipAddress.ToString();
				for (int i = 0; i >= 0; i++)
				{
					string tmpKey = key + ":" + i.ToString();
					if (!masterSlaveModeSetDict.ContainsKey(tmpKey))
					{
						key = tmpKey;
						break;
					}
				}
				Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, "SetMasterSlaveMode (" + key + ") = " + mode.ToString());
				int httpPort = (deviceInfo.HttpPortProp > 0) ? deviceInfo.HttpPortProp : NetworkDeviceInfo.DefaultHttpPort;
				EnumerationParameter enumParameter = new EnumerationParameter(masterSlaveModeParameter);
				// The clone is given the target mode before it is stored, so
				// SetMasterSlaveMode_Completed can read back exactly what was sent.
				enumParameter.Value = (int)mode;
				masterSlaveModeSetDict[key] = enumParameter;
				DeviceVersion version = new DeviceVersion(deviceInfo.FirmwareVersionProp);
				ManagerBase.ParameterValueUpdateRemoteWorker remoteWorker = mManager.GetParameterValueUpdateRemoteWorker(ipAddress, httpPort, version, key, enumParameter);
				remoteWorker.Completed += new EventHandler(SetMasterSlaveMode_Completed);
				remoteWorker.Failed += new TaskMessageHandler(SetMasterSlaveMode_Failed);
				remoteWorker.StartWorker();
			}
		}

		/// <summary>
		/// Demotes a competing master. It walks the group list and sets the first other device
		/// whose checkbox is ticked to On, then stops. At most one device is changed per call.
		/// </summary>
		private void SetMasterSlaveModeOthers(IPAddress ipAddress)
		{
			Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, "SetMasterSlaveModeOthers (" + ipAddress.ToString() + ")");
			foreach (ReaderListViewItem lvItem in readerListViewGroup.Items)
			{
				CheckBox checkBox = lvItem.CheckBox;
				NetworkDeviceInfo nwDeviceInfo = checkBox.Tag as NetworkDeviceInfo;
				if (nwDeviceInfo != null)
				{
					if (!nwDeviceInfo.IpAddressProp.Equals(ipAddress))
					{
						if (checkBox.Checked)
						{
							MasterSlaveMode mode = MasterSlaveMode.On;
							SetMasterSlaveMode(nwDeviceInfo, mode);
							// Only one other master is expected at a time, because each Collector
							// write triggers this demotion.
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// After a remote mode write succeeds, this mirrors the mode onto that device's checkbox.
		/// If the device became Collector, it demotes whichever other device was still ticked.
		/// </summary>
		private void SetMasterSlaveMode_Completed(object sender, EventArgs e)
		{
			try
			{
				ManagerBase.ParameterValueUpdateRemoteWorker remoteWorker = sender as ManagerBase.ParameterValueUpdateRemoteWorker;
				if (remoteWorker != null)
				{
					string key = remoteWorker.Key;
					IPAddress ipAddress = remoteWorker.IPAddress;
					EnumerationParameter enumPar = masterSlaveModeSetDict[key];
					masterSlaveModeSetDict.Remove(key);
					if (enumPar != null)
					{
						MasterSlaveMode mode = (MasterSlaveMode)enumPar.Value;
						bool doUpdate = mManager.ConnectionParameters.ConnectionMethod == ConnectionMethod.NETWORK;
						if (doUpdate)
						{
							foreach (ReaderListViewItem lvItem in readerListViewGroup.Items)
							{
								NetworkDeviceInfo nwItem = lvItem.Tag as NetworkDeviceInfo;
								if (nwItem != null)
								{
									if (nwItem.IpAddressProp.Equals(ipAddress))
									{
										Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, "SetMasterSlaveMode_Completed (" + ipAddress.ToString() + ") = " + mode.ToString());
										var chBox = lvItem.CheckBox;
										SetCheckBoxFromMode(chBox, mode);
										if (mode == MasterSlaveMode.Collector)
											SetMasterSlaveModeOthers(ipAddress);
										break;
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, ex);
			}
		}

		/// <summary>
		/// A failed mode write is only logged. The checkbox keeps whatever state the user gave it.
		/// </summary>
		private void SetMasterSlaveMode_Failed(object sender, TaskMessageArgs e)
		{
			Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, e.Message);
		}

		/// <summary>
		/// First step of moving a device out of the group. It fetches that device's default group
		/// name so the prompt can offer it. The connected device is skipped entirely. Without the
		/// parameter locally, the prompt opens at once with no default.
		/// </summary>
		private void GetMasterSlaveDefaultGroupName(NetworkDeviceInfo deviceInfo, bool forceAuthentication)
		{
			IPAddress ipAddress = deviceInfo.IpAddressProp;
			if (!ipAddress.Equals(mManager.ConnectionParameters.IPAddress))
			{
				int httpPort = (deviceInfo.HttpPortProp > 0) ? deviceInfo.HttpPortProp : NetworkDeviceInfo.DefaultHttpPort;
				if (masterSlaveDefaultGroupNameParameter != null)
				{
					string key = ipAddress.ToString();
					for (int i = 0; i >= 0; i++)
					{
						string tmpKey = key + ":" + i.ToString();
						if (!masterSlaveDefaultGroupNameDict.ContainsKey(tmpKey))
						{
							key = tmpKey;
							break;
						}
					}
					Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, "GetMasterSlaveDefaultGroupName (" + key + ")");
					DisplayParameter parameter = new DisplayParameter(masterSlaveDefaultGroupNameParameter);
					masterSlaveDefaultGroupNameDict[key] = parameter;
					DeviceVersion version = new DeviceVersion(deviceInfo.FirmwareVersionProp);
					ManagerBase.GetOneRemoteWorker remoteWorker = mManager.GetGetOneRemoteWorker(ipAddress, httpPort, version, key, parameter, null, forceAuthentication);
					remoteWorker.Completed += new EventHandler(GetMasterSlaveDefaultGroupNameWorker_Completed);
					remoteWorker.Failed += new TaskMessageHandler(GetMasterSlaveDefaultGroupNameWorker_Failed);
					remoteWorker.StartWorker();
				}
				else
				{
					promptForNewGroupName(deviceInfo, null);					
				}
			}
		}

		/// <summary>
		/// Asks the user for the group a removed device should join, and writes the chosen name
		/// with SetGroupName if they confirm. The dialog's default comes from the caller when not
		/// empty. Otherwise it is built from the connected device's ID and MAC address.
		/// </summary>
		private void promptForNewGroupName(NetworkDeviceInfo deviceInfo, string defaultGroupName)
		{
			RemoveReaderDialog frDialog = new RemoveReaderDialog();
			frDialog.Text += " - " + deviceInfo.NameProp;
			if (!string.IsNullOrEmpty(defaultGroupName))
			{
				frDialog.DefaultGroupName = defaultGroupName;
			}
			else
			{
				TextParameter tmpMACparam = mManager.CurrentParameter("/Communication/Interfaces/EN0/MAC address") as TextParameter;
				if (tmpMACparam != null && tmpMACparam.ValueString.Length >= 6)
				{
					string mac = tmpMACparam.ValueString;
					// Keeps the last three two-hex-digit pairs of the MAC, allowing one separator
					// between them. For example, "AA-BB-CC-DD-EE-FF" becomes "DDEEFF", giving a
					// default of "<DeviceID>_DDEEFF". The length check above skips values shorter
					// than six characters.
					string last6Cahracters = System.Text.RegularExpressions.Regex.Replace(mac, ".*([0-9A-Fa-f]{2,2}).?([0-9A-Fa-f]{2,2}).?([0-9A-Fa-f]{2,2})$", "$1$2$3");
					frDialog.DefaultGroupName = mManager.DeviceID.ToString() + "_" + last6Cahracters;
				}
			}
			// The dialog offers all known group names and starts on the connected device's current
			// group.
			frDialog.GroupNames = _MainGuiManager.DiscoveryManager.GroupNames;
			frDialog.GroupName = masterSlaveGroupNameParameter.ValueString;
			if (frDialog.ShowDialog(this) == DialogResult.OK)
			{
				string groupName = frDialog.GroupName;
				SetGroupName(deviceInfo, groupName);
			}
		}

        /// <summary>
        /// Maps an IP address back to its group-list item before prompting. Nothing happens unless
        /// the connection is over the network, or when no group item has that address.
        /// </summary>
        private void findTreeNodeAndPromptForNewGroupName(IPAddress ipAddress, string defaultGroupName)
        {
            bool doUpdate = mManager.ConnectionParameters.ConnectionMethod == ConnectionMethod.NETWORK;
            if (doUpdate)
            {
                foreach (ReaderListViewItem lvItem in readerListViewGroup.Items)
                {
                    NetworkDeviceInfo nwItem = lvItem.Tag as NetworkDeviceInfo;
                    if (nwItem != null)
                    {
                        if (nwItem.IpAddressProp.Equals(ipAddress))
                        {
							promptForNewGroupName(nwItem, defaultGroupName);										
                            break;
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Completion of the default-group-name read. The fetched name becomes the prompt's
		/// default.
		/// </summary>
		private void GetMasterSlaveDefaultGroupNameWorker_Completed(object sender, EventArgs e)
		{
			try
			{
				ManagerBase.GetOneRemoteWorker remoteWorker = sender as ManagerBase.GetOneRemoteWorker;
				if (remoteWorker != null)
				{
					string key = remoteWorker.Key;
					DisplayParameter enumPar = masterSlaveDefaultGroupNameDict[key];
					masterSlaveDefaultGroupNameDict.Remove(key);
					if (enumPar != null)
					{
						string defaultGroupName = enumPar.ValueString;
						Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, "GetMasterSlaveDefaultGroupName (" + key + ") = " + defaultGroupName.ToString());
                        findTreeNodeAndPromptForNewGroupName(remoteWorker.IPAddress, defaultGroupName);
					}
				}
			}
			catch (Exception ex)
			{
				Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, ex);
			}
		}

		/// <summary>
		/// If the default name cannot be read, the prompt still opens, falling back to the
		/// MAC-based default.
		/// </summary>
		private void GetMasterSlaveDefaultGroupNameWorker_Failed(object sender, TaskMessageArgs e)
		{
			Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, "GetMasterSlaveDefaultGroupNameWorker_Failed: " + e.Message);
			
			try
			{
				ManagerBase.GetOneRemoteWorker remoteWorker = sender as ManagerBase.GetOneRemoteWorker;
				if (remoteWorker != null)
				{
					IPAddress ipAddress = remoteWorker.IPAddress;
					findTreeNodeAndPromptForNewGroupName(ipAddress, null);
				}
			}
			catch (Exception ex)
			{
				Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, ex);
			}
		}

		/// <summary>
		/// Writes a group name to one device. For the connected device, the local parameter is set
		/// and read back. For others, an update worker sends a TextParameter copy, and on success
		/// the device's mode is re-read.
		/// </summary>
		private void SetGroupName(NetworkDeviceInfo deviceInfo, string groupName)
		{
			IPAddress ipAddress = deviceInfo.IpAddressProp;
			if (ipAddress.Equals(mManager.ConnectionParameters.IPAddress))
			{
				Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, "SetGroupName (" + ipAddress.ToString() + ")");
				// Setting the local group-name parameter raises its ValueChanged handler, which
				// rebuilds both lists around the new group.
				masterSlaveGroupNameParameter.ValueString = groupName;
				groupName = masterSlaveGroupNameParameter.ValueString;
			}
			else
			{
				string key = ipAddress.ToString();
				// Picks a unique "ip:n" key for the worker, using the same probing as the other
				// request starters.
				for (int i = 0; i >= 0; i++)
				{
					string tmpKey = key + ":" + i.ToString();
					if (!masterSlaveDefaultGroupNameDict.ContainsKey(tmpKey))
					{
						key = tmpKey;
						break;
					}
				}
				Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, "SetGroupName (" + key + ")");
				int httpPort = (deviceInfo.HttpPortProp > 0) ? deviceInfo.HttpPortProp : NetworkDeviceInfo.DefaultHttpPort;
				TextParameter textParameter = new TextParameter(masterSlaveGroupNameParameter);
				textParameter.Value = groupName;
				DeviceVersion version = new DeviceVersion(deviceInfo.FirmwareVersionProp);
				ManagerBase.ParameterValueUpdateRemoteWorker remoteWorker = mManager.GetParameterValueUpdateRemoteWorker(ipAddress, httpPort, version, key, textParameter);
				remoteWorker.Completed += new EventHandler(SetGroupName_Completed);
				remoteWorker.Failed += new TaskMessageHandler(SetGroupName_Failed);
				remoteWorker.StartWorker();
			}
		}

		/// <summary>
		/// After a remote device accepts a new group name, its mode is re-read with authentication
		/// forced. This lets its checkbox reflect its role in the new group.
		/// </summary>
		private void SetGroupName_Completed(object sender, EventArgs e)
		{
			try
			{
				ManagerBase.ParameterValueUpdateRemoteWorker remoteWorker = sender as ManagerBase.ParameterValueUpdateRemoteWorker;
				IPAddress ipAddress = remoteWorker.IPAddress;
				if (remoteWorker != null)
				{
					bool doUpdate = mManager.ConnectionParameters.ConnectionMethod == ConnectionMethod.NETWORK;
					if (doUpdate)
					{
						foreach (ReaderListViewItem lvItem in readerListViewGroup.Items)
						{
							NetworkDeviceInfo nwItem = lvItem.Tag as NetworkDeviceInfo;
							if (nwItem != null)
							{
								if (nwItem.IpAddressProp.Equals(ipAddress))
								{
									Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, "SetGroupName_Completed on " + ipAddress.ToString());
									bool forceAuthentication = true;
									GetMasterSlaveMode(nwItem, forceAuthentication);
									break;
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, ex);
			}
		}

		/// <summary>
		/// Unlike most failures in this class, a failed group-name write is reported to the user in
		/// a message box, not only logged.
		/// </summary>
		private void SetGroupName_Failed(object sender, TaskMessageArgs e)
		{
			Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, e.Message);
			MessageBox.Show(this, UIResources.GetString("MessageBoxSetGroupNameFailed"), UIResources.GetString("MessageBoxErrorCaption"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		#endregion


		// Called by SetMasterSlaveMode_Completed and SetCheckBoxFromIpAddresssMode
		private static void SetCheckBoxFromMode(CheckBox checkBox, MasterSlaveMode mode)
		{
			// Off and On both mean non-master: unticked and editable. Collector means master:
			// ticked and locked, so the master can only change when another device is ticked.
			// Changing Checked raises the item's CheckedChanged handler, which writes the matching
			// mode back to the device. WinForms raises that event only when the value actually
			// differs.
			switch (mode)
			{
				case MasterSlaveMode.Off:
					checkBox.Checked = false;
					checkBox.Enabled = true;
					break;
				case MasterSlaveMode.On:
					checkBox.Checked = false;
					checkBox.Enabled = true;
					break;
				case MasterSlaveMode.Collector:
					checkBox.Checked = true;
					checkBox.Enabled = false;
					break;
			}
		}
        #endregion

        #region Super interface commands

		/// <summary>
		/// Reverses Init's subscriptions. Removing a newly constructed delegate works because
		/// delegates compare equal by target and method. It then drops dependent-parameter
		/// subscriptions and the table-view nodes.
		/// </summary>
		public void UnInit()
		{
			ForceAuthenticationForAllDevices = false;
			if (masterSlaveMasterIpAddressParameter != null)
			{
				masterSlaveMasterIpAddressParameter.ValueChanged -= new ParameterValueChangedHandler(masterSlaveMasterIpAddressParameter_ValueChanged);
			}
			if (masterSlaveModeParameter != null)
			{
				masterSlaveModeParameter.ValueChanged -= new ParameterValueChangedHandler(masterSlaveModeParameter_ValueChanged);
			}
			if (masterSlaveGroupNameParameter != null)
			{
				masterSlaveGroupNameParameter.ValueChanged -= new ParameterValueChangedHandler(masterSlaveGroupNameParameter_ValueChanged);
			}
			if (masterSlaveResponseTimeoutParameter != null)
			{
				masterSlaveResponseTimeoutParameter.ValueChanged -= new ParameterValueChangedHandler(masterSlaveResponseTimeoutParameter_ValueChanged);
			}
			if (triggerTypeParameter != null)
			{
				triggerTypeParameter.ValueChanged -= new ParameterValueChangedHandler(triggerTypeParameter_ValueChanged);
			}
			if (synchronizedAcquisitionEnableParameter != null)
			{
				synchronizedAcquisitionEnableParameter.ValueChanged -= new ParameterValueChangedHandler(synchronizedAcquisitionEnableParameter_ValueChanged);
			}
			if (synchronizedAcquisitionTriggerDelayParameter != null)
			{
				synchronizedAcquisitionTriggerDelayParameter.ValueChanged -= new ParameterValueChangedHandler(synchronizedAcquisitionTriggerDelayParameter_ValueChanged);
			}
			if (synchronizedAcquisitionMasterParameter != null)
			{
				synchronizedAcquisitionMasterParameter.ValueChanged -= new ParameterValueChangedHandler(synchronizedAcquisitionMasterParameter_ValueChanged);
			}
			if (synchronizedAcquisitionTerminationParameter != null)
			{
				synchronizedAcquisitionTerminationParameter.ValueChanged -= new ParameterValueChangedHandler(synchronizedAcquisitionTerminationParameter_ValueChanged);
			}
			UnSubscribeDependentParams();
			ClearTableViewNodes();
		}

		#endregion

		/// <summary>
		/// Assigning a non-null manager binds the pane, but Init runs only once a setup container
		/// exists. Assigning null unbinds through UnInit, and only if a manager was bound before.
		/// </summary>
		public override ManagerBase Manager
		{
			get
			{
				return mManager;
			}
			set
			{
				if (value != null)
				{
					mManager = value;
					if (mManager.SetupContainer != null)
					{
						Init();
					}
				}
				else if (mManager != null)
				{
					UnInit();
					mManager = null;
				}
			}
		}

		/// <summary>
		/// Raised by the discovery manager, possibly off the UI thread. Invoke marshals the list
		/// refresh onto the list control's thread. The refresh is incremental, because clearLists
		/// is false.
		/// </summary>
		private void NetworkDeviceSeeker_PacketReceived(object sender, EventArgs e)
		{
			try
			{
				// Before the handle exists, Invoke would fail. Without a manager there is no group
				// name to sort devices by.
				if (this.Manager != null && readerListViewNetwork.IsHandleCreated)
				{
					bool clearLists = false;
					UpdateListControlsDelegate updateListControlsDelegate = new UpdateListControlsDelegate(updateListControls);
					readerListViewNetwork.Invoke(updateListControlsDelegate, new object[] { clearLists });
				}
			}
			catch (Exception ex)
			{
				Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, ex);
			}
		}

		private void mManager_NetworkDeviceSeeker_DeviceRemoved(object sender, NetworkDeviceInfoEventArgs e)
		{
			try
			{
				// Passing the removed device only as "unlisted", with nothing listed, makes
				// updateReaderListView delete its item from both lists without adding anything.
				var emptyList = new List<NetworkDeviceInfo>();
				var itemsToRemove = new List<NetworkDeviceInfo>(1);
				itemsToRemove.Add(e.NetworkDeviceInfo);
				updateReaderListView(readerListViewNetwork, emptyList, itemsToRemove);
				updateReaderListView(readerListViewGroup, emptyList, itemsToRemove);
			}
			catch (Exception ex)
			{
				Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, ex);
			}
		}

		private delegate void UpdateListControlsDelegate(bool clearLists);

		/// <summary>
		/// Sorts discovered hosts into those in the connected device's group and the rest. Each
		/// list then shows one set and drops the other. With clearLists true both lists are emptied
		/// first, so every item is rebuilt.
		/// </summary>
		private void updateListControls(bool clearLists)
		{
			updateGroupNameComboBox();
			if (masterSlaveGroupNameParameter != null)
			{
				try
				{
					string currentGroupName = masterSlaveGroupNameParameter.ValueString;
					ICollection<NetworkDeviceInfo> unlistedList;
					ICollection<NetworkDeviceInfo> listedList;
					_MainGuiManager.DiscoveryManager.DivideHostsByGroupName(mManager, currentGroupName, out unlistedList, out listedList);

					if (clearLists)
					{
						ClearReaderListView(readerListViewGroup);
						ClearReaderListView(readerListViewNetwork);
					}

					// The two calls swap roles: the network list shows unlisted hosts and removes
					// listed ones, and the group list does the opposite.
					updateReaderListView(readerListViewNetwork, unlistedList, listedList);
					updateReaderListView(readerListViewGroup, listedList, unlistedList);
				}
				catch (Exception ex)
				{
					Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, ex);
				}
			}
		}

		/// <summary>
		/// Refreshes the group-name drop-down from the discovery manager. Items are only replaced
		/// when the count or order differs, so an unchanged list keeps its items. The current group
		/// is then selected again.
		/// </summary>
		private void updateGroupNameComboBox()
		{
			try
			{
				lock (comboBoxGroupName)
				{
					string[] groupNames = _MainGuiManager.DiscoveryManager.GroupNames;
					bool groupNamesChanged = groupNames.Length != comboBoxGroupName.Items.Count;
					if (!groupNamesChanged)
					{
						for (int i = 0; i < groupNames.Length; i++)
						{
							if (groupNames[i] != (string)comboBoxGroupName.Items[i])
							{
								groupNamesChanged = true;
								break;
							}
						}
					}
					if (groupNamesChanged)
					{
						comboBoxGroupName.Items.Clear();
						comboBoxGroupName.Items.AddRange(_MainGuiManager.DiscoveryManager.GroupNames);
					}
					if (masterSlaveGroupNameParameter != null)
					{
						string currentGroupName = masterSlaveGroupNameParameter.ValueString;
						comboBoxGroupName.SelectedItem = currentGroupName;
					}
				}
			}
			catch (Exception ex)
			{
				Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, ex);
			}
		}

		/// <summary>
		/// Queries one device's master state, but only in synchronized-acquisition mode over a
		/// network connection. Otherwise it returns without touching the checkbox.
		/// </summary>
		private void updateMasterStatusInGroup(NetworkDeviceInfo deviceInfo, bool forceAuthentication)
		{
			try
			{
				bool synchronizedAcquisition = triggerTypeParameter != null && (triggerTypeParameter.Value == 1 || triggerTypeParameter.Value == 4);
				if (!synchronizedAcquisition)
					return;
				lock (readerListViewGroup)
				{
					// remote connection is used
					bool doConnect = mManager.ConnectionParameters.ConnectionMethod == ConnectionMethod.NETWORK;
					if (doConnect && deviceInfo != null)
					{
						GetMasterSlaveMode(deviceInfo, forceAuthentication);
					}
				}
			}
			catch (Exception ex)
			{
				Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, ex);
			}
		}

		/// <summary>
		/// Refreshes master state for the whole group list. Without a network connection every
		/// checkbox is disabled. Items without device info get an enabled checkbox; the rest are
		/// queried one by one.
		/// </summary>
		private void updateMasterStatusInGroup(bool forceAuthentication)
		{
			try
			{
				bool synchronizedAcquisition = triggerTypeParameter != null && (triggerTypeParameter.Value == 1 || triggerTypeParameter.Value == 4);
				if (!synchronizedAcquisition)
					return;
				lock (readerListViewGroup)
				{
					// remote connection is used
					bool doConnect = mManager.ConnectionParameters.ConnectionMethod == ConnectionMethod.NETWORK;
					foreach (ReaderListViewItem lvItem in readerListViewGroup.Items)
					{
						if (doConnect)
						{
							NetworkDeviceInfo nwItem = lvItem.Tag as NetworkDeviceInfo;
							if (nwItem != null)
								updateMasterStatusInGroup(nwItem, forceAuthentication);
							else
								lvItem.CheckBox.Enabled = true;
						}
						else
						{
							lvItem.CheckBox.Enabled = false;
						}
					}
				}
			}
			catch (Exception ex)
			{
				Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, ex);
			}
		}

		// After a device has changed the group, or been newly discovered in the group,
		// make sure it's the only one in the group configured as the master
		private void checkOneMasterInGroup()
		{
			try
			{
				// Returns at once unless the trigger mode is 1 or 4, the values this class treats
				// as synchronized acquisition.
				bool synchronizedAcquisition = triggerTypeParameter != null && (triggerTypeParameter.Value == 1 || triggerTypeParameter.Value == 4);
				if (!synchronizedAcquisition)
					return;
				lock (readerListViewGroup)
				{
					// remote connection is used
					bool doConnect = mManager.ConnectionParameters.ConnectionMethod == ConnectionMethod.NETWORK;
					if (!doConnect) return;
					// First pass: count the ticked devices and pick the one to keep. The connected
					// device wins if it is ticked; otherwise the first ticked device found is
					// kept.
					int itemCount = 0;
					ReaderListViewItem firstItem = null;
					foreach (ReaderListViewItem lvItem in readerListViewGroup.Items)
					{
						NetworkDeviceInfo nwItem = lvItem.Tag as NetworkDeviceInfo;
						if (nwItem != null)
						{
							if (lvItem.CheckBox.Checked)
							{
								itemCount++;
								if (nwItem.IpAddressProp.Equals(mManager.ConnectionParameters.IPAddress) || firstItem == null)
									firstItem = lvItem;
							}
						}
					}
					// Second pass: every other ticked device is written back to On. With devices A
					// and B ticked and neither connected, A is kept and B is demoted.
					if (itemCount > 1)
					{
						foreach (ReaderListViewItem lvItem in readerListViewGroup.Items)
						{
							NetworkDeviceInfo nwItem = lvItem.Tag as NetworkDeviceInfo;
							if (nwItem != null && lvItem.CheckBox.Checked && lvItem != firstItem)
							{
								Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, "More than one master! Setting " + nwItem.IpAddressProp.ToString() + " to non-master.");
								SetMasterSlaveMode(nwItem, MasterSlaveMode.On);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, ex);
			}
		}

		/// <summary>
		/// Adds or refreshes list items for listedDevices, then removes items matching
		/// unlistedDevices. Items are matched by MAC address, or by IP when the existing item has
		/// no MAC. A discovered device always matches another discovered one. A user-added device
		/// matches only a user-added item with the same text.
		/// </summary>
		private void updateReaderListView(ReaderListView listView, ICollection<NetworkDeviceInfo> listedDevices, ICollection<NetworkDeviceInfo> unlistedDevices)
		{
			lock (listView)
			{
				foreach (NetworkDeviceInfo nwDeviceInfo in listedDevices)
				{
					// Only devices with network data and a group name appear. The network list
					// also shows devices whose model name is null, empty or one specific model
					// string.
					bool show = nwDeviceInfo.NetworkDeviceProp != null && nwDeviceInfo.NetworkDeviceProp.GroupName != null;
					show = show || (listView == readerListViewNetwork && (nwDeviceInfo.ModelNameProp == null || nwDeviceInfo.ModelNameProp == "" || nwDeviceInfo.ModelNameProp == "DM500"));
					if (show)
					{
						// create new name for list item, including possible added device serial number
						string name = nwDeviceInfo.IsUserAddedProp ? nwDeviceInfo.NameProp : nwDeviceInfo.NetworkDeviceProp.HostName;
						bool containsSameDeviceAndName = false;
						bool containsSameDevice = false;

						foreach (ReaderListViewItem lvItem in listView.Items)
						{
							bool foundExistingDevice = false;
							bool foundExistingDeviceUsingMacAddress = false;
							NetworkDeviceInfo nwDeviceInfoOld = lvItem.Tag as NetworkDeviceInfo;							
							// we are looking for the same device, so we'll try to match using identity
							// which means if both devices have mac address then is is matched as first.
							// However if android device with local ip address is added, then we would need to match using IP address
							// but in this case, we can't have mac address
                            if (nwDeviceInfoOld.MacAddressProp.Equals(nwDeviceInfo.NetworkDeviceProp.MacAddress) ||
                                (nwDeviceInfoOld.IpAddressProp != null && nwDeviceInfoOld.IpAddressProp.Equals(nwDeviceInfo.NetworkDeviceProp.IPAddress)        
                                  && nwDeviceInfoOld.MacAddressProp == PhysicalAddress.None))
                            {
								// Two user-added entries count as the same only if the item text
								// equals the new name.
								if (nwDeviceInfoOld.IsUserAddedProp && nwDeviceInfo.IsUserAddedProp)
								{
									containsSameDeviceAndName = containsSameDeviceAndName || (lvItem.Text == name); // handling this particular case should be unnecessary, since it should never happen that the name is duplicated in our tool
									foundExistingDevice = (lvItem.Text == name);                                    // we found existing faked/user added device that will likely match the information from realdevice which arrived from network
								}
								else if (!nwDeviceInfoOld.IsUserAddedProp && !nwDeviceInfo.IsUserAddedProp)
								{
									// Two discovered entries with matching identity are one
									// device. It is refreshed in place and no new item is added. A
									// user-added entry and a discovered one never match here, so
									// each keeps its own item.
									containsSameDevice = true;
									foundExistingDeviceUsingMacAddress = true;
								}
                            }
                            if (foundExistingDevice || foundExistingDeviceUsingMacAddress)
							{
								if (foundExistingDeviceUsingMacAddress)
								{
									// this device was found. First update its name, but keep its index
									lvItem.Name = name;
								}
								// update the existing device info portion
								// only if device was found update its model number
								int deviceImageIndex = ImageListUtils.GetDeviceImageIndex(nwDeviceInfo.NetworkDeviceProp.ModelNumber);
								if (deviceImageIndex > 0 && lvItem.ImageIndex != deviceImageIndex)
								{ 
									lvItem.ImageIndex = deviceImageIndex;
								}
                                // The existing item's info is updated in place rather than
                                // replaced. Its checkbox Tag refers to the same object, so the
                                // checkbox handler keeps working.
                                if (nwDeviceInfoOld != null)
                                {
                                    nwDeviceInfoOld.IpAddressProp = nwDeviceInfo.NetworkDeviceProp.IPAddress;
                                    nwDeviceInfoOld.MacAddressProp = nwDeviceInfo.NetworkDeviceProp.MacAddress;
                                    nwDeviceInfoOld.NameProp = name;
                                    nwDeviceInfoOld.HttpPortProp = nwDeviceInfo.NetworkDeviceProp.HttpPort;
                                    nwDeviceInfoOld.TelnetPortProp = nwDeviceInfo.NetworkDeviceProp.TelnetPort;
                                    nwDeviceInfoOld.NetworkDeviceProp = nwDeviceInfo.NetworkDeviceProp;
                                }

                                string tooltip = nwDeviceInfo.ModelNameProp + "\n" + nwDeviceInfo.IpAddressProp.ToString();
								if (nwDeviceInfo.NetworkDeviceProp.HttpPort != -1
									&& nwDeviceInfo.NetworkDeviceProp.HttpPort != NetworkDeviceInfo.DefaultHttpPort)
								{
									tooltip += ":" + nwDeviceInfo.NetworkDeviceProp.HttpPort.ToString();
								}
								tooltip += "\n" + ManagerBase.FormatMacAddress(nwDeviceInfo.MacAddressProp);
								if (lvItem.ToolTipText != tooltip)
								{
									lvItem.ToolTipText = tooltip;
								}
								if (lvItem.Text != name)
								{
									if (foundExistingDeviceUsingMacAddress)
									{
										// Renaming an item can lose its selection, so the
										// previously selected items are captured first.
										// Afterwards, every item whose text matches one of them is
										// selected again.
										IList selected = listView.SelectedItems;
										lvItem.Text = name;
										if (selected != null)
										{
											foreach (ListViewItem listViewItem in selected)
											{
												foreach (ListViewItem newItem in listView.Items)
												{
													if (newItem.Text == listViewItem.Text)
													{
														newItem.Selected = true;
													}
												}
											}
										}
									}
								}
							}
						}

						// A new item is added only if no matching item was found in the scan
						// above. User-added devices are checked by identity plus name, discovered
						// ones by identity alone.
						if ((nwDeviceInfo.IsUserAddedProp && !containsSameDeviceAndName) ||
							(!nwDeviceInfo.IsUserAddedProp && !containsSameDevice))
						{
							ReaderListViewItem lvi = new ReaderListViewItem();
							lvi.Text = name;
							lvi.Name = name;
							lvi.ItemBold = nwDeviceInfo.IsUserAddedProp;
							// The connected device's own item is shown disabled.
							// AreAllSelectedItemsEnabled then keeps it from being moved between
							// lists.
							lvi.ItemEnabled = !nwDeviceInfo.IpAddressProp.Equals(mManager.ConnectionParameters.IPAddress);
							lvi.ImageIndex = ImageListUtils.GetDeviceImageIndex(nwDeviceInfo.NetworkDeviceProp.ModelNumber);
							// The item gets its own NetworkDeviceInfo built from the discovery
							// data, named with the list name, instead of sharing the discovery
							// manager's object.
							NetworkDeviceInfo nwDeviceInfoClone = new NetworkDeviceInfo(DeviceInterfaceType.NETWORK, name, nwDeviceInfo.NetworkDeviceProp.ModelNumber, nwDeviceInfo.NetworkDeviceProp, null, nwDeviceInfo.IsUserAddedProp, nwDeviceInfo.TimeDiscoveredProp);
							lvi.Tag = nwDeviceInfoClone;
							lvi.SubItems.Add("");
							string tooltip = nwDeviceInfo.ModelNameProp + "\n" + nwDeviceInfo.IpAddressProp.ToString();
							if (nwDeviceInfo.NetworkDeviceProp.HttpPort != -1
								&& nwDeviceInfo.NetworkDeviceProp.HttpPort != NetworkDeviceInfo.DefaultHttpPort)
							{
								tooltip += ":" + nwDeviceInfo.NetworkDeviceProp.HttpPort.ToString();
							}
							tooltip += "\n" + ManagerBase.FormatMacAddress(nwDeviceInfo.MacAddressProp);
							lvi.ToolTipText = tooltip;
							// The checkbox carries the same device info as the item, because
							// readerListViewItemCheckBox_CheckedChanged finds the device through
							// the checkbox's Tag.
							lvi.CheckBox.Tag = lvi.Tag;
							lvi.CheckBox.CheckedChanged += new EventHandler(readerListViewItemCheckBox_CheckedChanged);
							InsertDeviceInListView(lvi, listView);
							if (listView == readerListViewGroup)
							{
								// Newly listed group members have their master state fetched right
								// away.
								updateMasterStatusInGroup(nwDeviceInfoClone, ForceAuthenticationForAllDevices);
							}
						}
					}
				}

				foreach (NetworkDeviceInfo nwDeviceInfo in unlistedDevices)
				{
					// Only devices with network data and a group name are considered for
					// removal.
					bool show = nwDeviceInfo.NetworkDeviceProp != null && nwDeviceInfo.NetworkDeviceProp.GroupName != null;
					if (show)
					{
						// create new name for list item, including possible added device serial number
						string name = nwDeviceInfo.IsUserAddedProp ? nwDeviceInfo.NameProp : nwDeviceInfo.NetworkDeviceProp.HostName;

						foreach (ReaderListViewItem lvItem in listView.Items)
						{
							// Unlike the add loop, these flags are reset for each existing item,
							// so the decision to remove is made per item.
							bool containsSameDeviceAndName = false;
							bool containsSameDevice = false;
							NetworkDeviceInfo nwDeviceInfoOld = lvItem.Tag as NetworkDeviceInfo;
                            if (nwDeviceInfoOld.MacAddressProp.Equals(nwDeviceInfo.NetworkDeviceProp.MacAddress) ||
                                (nwDeviceInfoOld.IpAddressProp != null && nwDeviceInfoOld.IpAddressProp.Equals(nwDeviceInfo.NetworkDeviceProp.IPAddress)
                                  && nwDeviceInfoOld.MacAddressProp == PhysicalAddress.None))
                            {
                                if (nwDeviceInfoOld.IsUserAddedProp && nwDeviceInfo.IsUserAddedProp)
								{
									containsSameDeviceAndName = containsSameDeviceAndName || (lvItem.Text == name);
								}
								// discovered devices with the same ip and mac are the same device
								else if (!nwDeviceInfoOld.IsUserAddedProp && !nwDeviceInfo.IsUserAddedProp)
								{
									containsSameDevice = true;
								}
							}
							if ((nwDeviceInfo.IsUserAddedProp && containsSameDeviceAndName) ||
								(!nwDeviceInfo.IsUserAddedProp && containsSameDevice))
							{
								RemoveDeviceFromReaderListView(lvItem, listView);
							}
						}
					}
				}
			}
		}

		// Insert the list item (implemented to maintain alphabetical order)
		private static void InsertDeviceInListView(ListViewItem bud, ListView branch)
		{
			// Scans the list to find the insertion index. User-added items come before discovered
			// ones, and within each kind items are ordered by model name and then device name.
			// indexInList moves past every item that sorts before the new one, and the scan stops
			// at the first item that sorts after it.
			int indexInList = 0;
			bool found = false;
			foreach (ListViewItem listItem in branch.Items)
			{
				int modelDiff = -1;
				int nameDiff = -1;
				NetworkDeviceInfo newNwDeviceInfo = bud.Tag as NetworkDeviceInfo;
				NetworkDeviceInfo curNwDeviceInfo = listItem.Tag as NetworkDeviceInfo;
				if (newNwDeviceInfo != null && curNwDeviceInfo != null)
				{
					// Example: existing discovered items with models A, B("w") and C, and a new
					// discovered item B("x"). A sets the index to 1, B("w") sets it to 2, and C
					// stops the scan, so the new item goes in at index 2.
					modelDiff = newNwDeviceInfo.ModelNameProp.CompareTo(curNwDeviceInfo.ModelNameProp);
					nameDiff = newNwDeviceInfo.NameProp.CompareTo(curNwDeviceInfo.NameProp);
					if (newNwDeviceInfo.IsUserAddedProp && !curNwDeviceInfo.IsUserAddedProp)
					{
						// new device is user added and old device is discovered, add user added at the end of the list
						found = true;
					}
					else if (!newNwDeviceInfo.IsUserAddedProp && curNwDeviceInfo.IsUserAddedProp)
					{
						// new device is discovered and old device is user added, add user added at the end of the list
						indexInList = listItem.Index + 1;
					}
					else if (modelDiff > 0)
					{
						indexInList = listItem.Index + 1;
					}
					else if (modelDiff == 0)
					{
						if (nameDiff == 0)
						{
							// update instead of insert
							continue;
						}
						else if (nameDiff > 0)
						{
							indexInList = listItem.Index + 1;
						}
						else
						{
							found = true;
						}
					}
					else
					{
						found = true;
					}
				}
				if (found)
					break;
			}
			// If the scan never stops, the index points after the last item that sorted earlier,
			// which is the end when every item sorts before the new one.
			branch.Items.Insert(indexInList, bud);
		}

		/// <summary>
		/// Detaches the item before removal. The checkbox is hidden, its Tag and the item's Tag are
		/// cleared, and the CheckedChanged handler is removed, so a removed row cannot send mode
		/// writes.
		/// </summary>
		private void RemoveDeviceFromReaderListView(ReaderListViewItem item, ReaderListView listView)
		{
			lock (listView)
			{
				item.CheckBox.Visible = false;
				item.CheckBox.Tag = null;
				item.CheckBox.CheckedChanged -= new EventHandler(readerListViewItemCheckBox_CheckedChanged);
				item.Tag = null;
				listView.Items.Remove(item);
			}
		}

		private void ClearReaderListView(ReaderListView listView)
		{
			lock (listView)
			{
				foreach (ReaderListViewItem item in listView.Items)
				{
					RemoveDeviceFromReaderListView(item, listView);
				}
			}
		}

		/// <summary>
		/// Maps the mode parameter's description onto the two radio buttons. Group modes enable the
		/// group panel. Holding the lock shared with SetModeParameterFromRadioButtons means the
		/// CheckedChanged raised here cannot write the mode back.
		/// </summary>
		private void SetRadioButtonsFromModeParameter()
		{
			using (NonreentrantLock.NonreentrantLocker locker = setRadioButtonsFromModeParameterLock.TryLock())
			{
				// Acquired is false when the shared lock is already held. This happens when the
				// call is nested inside the opposite direction of the radio/parameter sync.
				if (locker.Acquired && masterSlaveModeParameter != null)
				{
					// Descriptions other than these three leave the radios as they are.
					switch (masterSlaveModeParameter.ValueDescription)
					{
						case "Off":
							radioButtonIndependentTriggering.Checked = true;
							panelGroupTriggering.Enabled = false;
							break;
						case "On":
							radioButtonGroupTriggering.Checked = true;
							panelGroupTriggering.Enabled = true;
							break;
						case "Collector":
							radioButtonGroupTriggering.Checked = true;
							panelGroupTriggering.Enabled = true;
							break;
					}
				}
			}
		}

		/// <summary>
		/// Writes the mode chosen by the radio buttons into the parameter. Nothing is written
		/// before Init has finished, so Init's own radio setup cannot change the device. Each write
		/// happens only if the enumeration defines that item name.
		/// </summary>
		private void SetModeParameterFromRadioButtons()
		{
			using (NonreentrantLock.NonreentrantLocker locker = setRadioButtonsFromModeParameterLock.TryLock())
			{
				if (locker.Acquired && initialized && masterSlaveModeParameter != null)
				{
					if (radioButtonIndependentTriggering.Checked)
					{
						if (masterSlaveModeParameter.Items2Val.Contains("Off"))
							masterSlaveModeParameter.Value = (int)masterSlaveModeParameter.Items2Val["Off"];
					}
					else if (radioButtonGroupTriggering.Checked)
					{
						if (triggerTypeParameter != null)
						{
							// In synchronized-acquisition mode, choosing group triggering makes
							// the connected device Collector; otherwise it becomes On.
							bool synchronizedAcquisition = triggerTypeParameter != null && (triggerTypeParameter.Value == 1 || triggerTypeParameter.Value == 4);
							if (synchronizedAcquisition)
							{
								if (masterSlaveModeParameter.Items2Val.Contains("Collector"))
									masterSlaveModeParameter.Value = (int)masterSlaveModeParameter.Items2Val["Collector"];
							}
							else
							{
								if (masterSlaveModeParameter.Items2Val.Contains("On"))
									masterSlaveModeParameter.Value = (int)masterSlaveModeParameter.Items2Val["On"];
							}
						}
						else
						{
							if (masterSlaveModeParameter.Items2Val.Contains("On"))
								masterSlaveModeParameter.Value = (int)masterSlaveModeParameter.Items2Val["On"];
						}
					}
				}
			}
		}

		/// <summary>
		/// Applies a mode to the first group-list item whose IP matches. Devices not in the group
		/// list are ignored.
		/// </summary>
		private void SetCheckBoxFromIpAddresssMode(IPAddress ipAddress, MasterSlaveMode mode)
		{
			foreach (ReaderListViewItem lvItem in readerListViewGroup.Items)
			{
				NetworkDeviceInfo nwItem = lvItem.Tag as NetworkDeviceInfo;
				if (nwItem != null)
				{
					if (nwItem.IpAddressProp.Equals(ipAddress))
					{
						Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, "SetCheckBoxFromMode (" + ipAddress.ToString() + ") = " + mode.ToString());
						SetCheckBoxFromMode(lvItem.CheckBox, mode);
						break;
					}
				}
			}
		}
		/// <summary>
		/// Set only at the end of Init. While false, radio-button changes are not written to the
		/// mode parameter.
		/// </summary>
		private bool initialized = false;

		#region Controls

		/// <summary>
		/// Shared by both directions of the radio-button/mode-parameter sync, so neither can
		/// re-enter the other.
		/// </summary>
		private NonreentrantLock setRadioButtonsFromModeParameterLock = new NonreentrantLock();
		private Cognex.GalnoRia.DataMan.UIBase.IMainGuiManager _MainGuiManager;
		private ManagerBase mManager;
		/// <summary>
		/// Each parameter stays null when its path does not exist on the connected device. The code
		/// checks for null before using any of them outside the UI handlers.
		/// </summary>
		private EnumerationParameter masterSlaveModeParameter = null;
		private DisplayParameter masterSlaveDefaultGroupNameParameter = null;
		private DisplayParameter masterSlaveMasterIpAddressParameter = null;
		private TextParameter masterSlaveGroupNameParameter = null;
		private IntegerParameter masterSlaveResponseTimeoutParameter = null;
		private EnumerationParameter triggerTypeParameter = null;

		private BooleanParameter synchronizedAcquisitionEnableParameter = null;
		private IntegerParameter synchronizedAcquisitionTriggerDelayParameter = null;
		private BooleanParameter synchronizedAcquisitionMasterParameter = null;
		private BooleanParameter synchronizedAcquisitionTerminationParameter = null;

		// Keep track of original sizes because of the rather complex weighting
		// of resizing the two lists
		private Rectangle originalListViewGroupBounds;
		private Rectangle originalListViewNetworkBounds;

		/// <summary>
		/// The mainGuiManager supplies the discovery manager that provides hosts, group names and
		/// device events.
		/// </summary>
		public MasterSlaveDialog(Cognex.GalnoRia.DataMan.UIBase.IMainGuiManager mainGuiManager)
		{
			// Required designer scope.
			InitializeComponent();
			_MainGuiManager = mainGuiManager;

			// Bounds are captured right after InitializeComponent, so they are the designer layout
			// that MasterSlaveDialog_Layout falls back to and splits.
			originalListViewGroupBounds = readerListViewGroup.Bounds;
			originalListViewNetworkBounds = readerListViewNetwork.Bounds;

			buttonRemoveReaderFromGroup.Image = ImageListUtils.ImageFromResourceBitmap("Cognex.GalnoRia.DataMan.UI.Images.Icons.dialogs.arrowPrevious.bmp", true);
			buttonAddReaderToGroup.Image = ImageListUtils.ImageFromResourceBitmap("Cognex.GalnoRia.DataMan.UI.Images.Icons.dialogs.arrowNext.bmp", true);

			// The chained assignment gives Text and TitleText the same localized name.
			Text =
			TitleText = UIResources.GetString("MasterSlaveDialogName");
			Name = UIResources.GetString("MasterSlaveDialogNameEnglish");
		}

		/// <summary>
		/// Reapplies every localized string. Columns are relabelled only if they exist, since Init
		/// and updateColumnsForDevicesInGroup create them at runtime.
		/// </summary>
		public override void SetLanguage()
		{

			Text =
			TitleText = UIResources.GetString("MasterSlaveDialogName");
			Name = UIResources.GetString("MasterSlaveDialogNameEnglish");

			radioButtonIndependentTriggering.Text = UIResources.GetString("rbIndependentTriggering");
			radioButtonGroupTriggering.Text = UIResources.GetString("rbGroupTriggering");
			labelGroupName.Text = UIResources.GetString("lblGroupName");
			buttonAddNew.Text = UIResources.GetString("btnAddNewGroup");
			labelTriggerTimeout.Text = UIResources.GetString("lblTriggerTimout");
			buttonAddReaderToGroup.Text = UIResources.GetString("btnAddReaderToGroup");
			buttonRemoveReaderFromGroup.Text = UIResources.GetString("btnRemoveReaderFromGroup");
			buttonRefresh.Text = UIResources.GetString("btnScanPorts");
			buttonAddDevice.Text = UIResources.GetString("btnAddDevice");
			if (readerListViewNetwork.Columns.Count > 0)
			{
				readerListViewNetwork.Columns[0].Text = UIResources.GetString("lvcOtherReaders");
			}
			if (readerListViewGroup.Columns.Count > 0)
			{
				// The trailing spaces match the header text set in Init.
				readerListViewGroup.Columns[0].Text = UIResources.GetString("lvcReadersThisGroup") + "    ";
			}
			if (readerListViewGroup.Columns.Count > 1)
			{
				readerListViewGroup.Columns[1].Text = UIResources.GetString("lvcMaster");
			}

			groupBoxSynchronizedAcquisition.Text = UIResources.GetString("gbSychronizedExposure");
			checkBoxEnabled.Text = UIResources.GetString("cbEnabled");
			groupBoxAcquisitionDelay.Text = UIResources.GetString("gbAcquisitionDelay");
			checkBoxMaster.Text = UIResources.GetString("lvcMaster");
			checkBoxBusTerminator.Text = UIResources.GetString("cbBusTerminator");
		}


		/// <summary>
		/// This property denotes in which part of the Windows Form is the content of this Dialog supposed to be docked
		/// </summary>
		[Browsable(true), Description("This is the dockstyle that the dialog was designed to have")]		
		[Category("Layout")]
		public override DockStyle RecommendedDockStyle
		 { get { return DockStyle.None; } }

		/// <summary>
		/// Lays out the two lists. Without the master column they share the space equally. With it
		/// they return to their designer bounds. In both cases the four buttons are centred in the
		/// gap between the lists.
		/// </summary>
		private void MasterSlaveDialog_Layout(object sender, LayoutEventArgs e)
		{
			bool listViewChanged = false;
			lock (readerListViewGroup)
			{
				// Distribute the width of the listviews
				if (readerListViewGroup.Columns.Count < 2)
				{
					// With the designer bounds (network 3..145, group 255..448) the width is (448
					// - 3 - 110) / 2 = 167. The group list then starts at 281, and the buttons at
					// (281 - 170 - 98) / 2 + 170 = 176.
					int newWidth = (originalListViewGroupBounds.Right - originalListViewNetworkBounds.Left - (originalListViewGroupBounds.Left - originalListViewNetworkBounds.Right)) / 2;
					if (readerListViewGroup.Width != newWidth)
					{
						readerListViewGroup.Width = readerListViewNetwork.Width = newWidth;
						readerListViewGroup.Left = originalListViewGroupBounds.Right - newWidth;
						int newLeft = (readerListViewGroup.Left - readerListViewNetwork.Right - buttonAddDevice.Width) / 2 + readerListViewNetwork.Right;
						buttonAddReaderToGroup.Left = buttonRemoveReaderFromGroup.Left = buttonRefresh.Left = buttonAddDevice.Left = newLeft;
						listViewChanged = true;
					}
				}
				else if (readerListViewGroup.Columns.Count > 1)
				{
					if (readerListViewGroup.Bounds != originalListViewGroupBounds)
					{
						readerListViewGroup.Bounds = originalListViewGroupBounds;
						readerListViewNetwork.Bounds = originalListViewNetworkBounds;
						int newLeft = (readerListViewGroup.Left - readerListViewNetwork.Right - buttonAddDevice.Width) / 2 + readerListViewNetwork.Right;
						buttonAddReaderToGroup.Left = buttonRemoveReaderFromGroup.Left = buttonRefresh.Left = buttonAddDevice.Left = newLeft;
						listViewChanged = true;
					}
				}

				if (listViewChanged)
				{
					foreach (ColumnHeader col in readerListViewGroup.Columns)
					{
						// A width of -2 asks WinForms to size each column to its header; the last
						// column fills the remaining width.
						col.Width = -2;
					}
					foreach (ColumnHeader col in readerListViewNetwork.Columns)
					{
						col.Width = -2;
					}
				}
			}
		}

		/// <summary>
		/// Adds the master column when the trigger mode is 1 or 4, and removes it otherwise. The
		/// column is found by name, which is the same resource string used when it was added.
		/// </summary>
		private void updateColumnsForDevicesInGroup()
		{
			// In a get-all handshake group, there is no master checkbox displayed
			bool synchronizedAcquisition = triggerTypeParameter != null && (triggerTypeParameter.Value == 1 || triggerTypeParameter.Value == 4); 
			lock (readerListViewGroup)
			{
				if (synchronizedAcquisition)
				{
					if (readerListViewGroup.Columns.Count < 2)
					{
						ColumnHeader columnName = new ColumnHeader();
						columnName.Text = columnName.Name = UIResources.GetString("lvcMaster");
						readerListViewGroup.Columns.Add(columnName);
						// HasCheckBoxColumn is kept in step with the column, so the list shows
						// per-row master checkboxes only when that column exists.
						readerListViewGroup.HasCheckBoxColumn = true;
						foreach (ColumnHeader col in readerListViewGroup.Columns)
						{
							col.Width = -2;
						}
					}
				}
				else
				{
					if (readerListViewGroup.Columns.Count > 1)
					{
						String columnNameKey = UIResources.GetString("lvcMaster");
						ColumnHeader column = readerListViewGroup.Columns[columnNameKey];
						if (column != null)
						{
							readerListViewGroup.Columns.Remove(column);
						}
						readerListViewGroup.HasCheckBoxColumn = false;
						foreach (ColumnHeader col in readerListViewGroup.Columns)
						{
							col.Width = -2;
						}
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Ticking a device's master checkbox writes Collector to it; unticking writes On. The
		/// device is identified through the checkbox's Tag.
		/// </summary>
		private void readerListViewItemCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				CheckBox checkBox = sender as CheckBox;
				if (checkBox != null)
				{
					lock (readerListViewGroup)
					{
						NetworkDeviceInfo nwDeviceInfo = checkBox.Tag as NetworkDeviceInfo;
						if (nwDeviceInfo != null)
						{
							IPAddress ipAddress = nwDeviceInfo.IpAddressProp;
							// checkBox.Checked true gives Collector, false gives On.
							MasterSlaveMode mode = checkBox.Checked ? MasterSlaveMode.Collector : MasterSlaveMode.On;
							SetMasterSlaveMode(nwDeviceInfo, mode);
						}
					}
				}
			}
			catch (Exception ex)
			{
				Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, ex);
			}
		}
		/// <summary>
		/// Callback for radioButtonIndependentTriggering. This callback is also called
		/// when either of the two radio buttons turn off.
		/// </summary>
		private void radioButtonIndependentTriggering_CheckedChanged(object sender, EventArgs e)
		{
			// Only this radio button has a handler. Because the two buttons share a container,
			// toggling either one changes this button's state and triggers the sync.
			SetModeParameterFromRadioButtons();
		}
		/// <summary>
		/// Callback for comboBox.
		/// </summary>
		private void comboBoxGroupName_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Writing the selection into the parameter raises its ValueChanged handler, which
			// rebuilds both lists for the chosen group.
			masterSlaveGroupNameParameter.ValueString = comboBoxGroupName.SelectedItem as string;
		}

		/// <summary>
		/// Callback for trackBarTriggerTimeout. Causes the to be set into the parameter.
		/// </summary>
		private void trackBarTriggerTimeout_KeyUp(object sender, KeyEventArgs e)
		{
			// The timeout is written on key release, on mouse release and on every value change,
			// so the parameter follows the slider while dragging.
			masterSlaveResponseTimeoutParameter.Value = trackBarTriggerTimeout.Value;
		}
		private void trackBarTriggerTimeout_MouseUp(object sender, MouseEventArgs e)
		{
			masterSlaveResponseTimeoutParameter.Value = trackBarTriggerTimeout.Value;
		}
		private void trackBarTriggerTimeout_ValueChanged(object sender, EventArgs e)
		{
			masterSlaveResponseTimeoutParameter.Value = trackBarTriggerTimeout.Value;
		}
		/// <summary>
		/// Callback for textBoxTriggerTimeout. Causes the text to be set into the parameter.
		/// </summary>
		private void textBoxTriggerTimeout_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				try
				{
					// A non-numeric entry throws in Convert.ToInt32, and the text box is reset to
					// the parameter's current value.
					masterSlaveResponseTimeoutParameter.Value = Convert.ToInt32(textBoxTriggerTimeout.Text);
				}
				catch (Exception)
				{
					textBoxTriggerTimeout.Text = masterSlaveResponseTimeoutParameter.ValueString;
				}
			}
		}
		private void textBoxTriggerTimeout_Leave(object sender, EventArgs e)
		{
			// Leaving the box applies the text the same way as pressing Return.
			try
			{
				masterSlaveResponseTimeoutParameter.Value = Convert.ToInt32(textBoxTriggerTimeout.Text);
			}
			catch (Exception)
			{
				textBoxTriggerTimeout.Text = masterSlaveResponseTimeoutParameter.ValueString;
			}
		}
		/// <summary>
		/// Callback for buttonAddNew. Adds a new group name to the "Group name" ComboBox.
		/// </summary>
		private void buttonAddNew_Click(object sender, EventArgs e)
		{
			try
			{
				// A confirmed new name becomes the current group at once through the group-name
				// parameter.
				AddNewGroupDialog dialog = new AddNewGroupDialog();
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					masterSlaveGroupNameParameter.ValueString = dialog.GroupName;
				}
			}
			catch (Exception ex)
			{
				Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, ex);
			}
		}
		/// <summary>
		/// The Remove button is enabled only over a network connection, with something selected and
		/// no disabled item among the selection. Selecting here clears the other list's selection,
		/// so only one list ever has a selection.
		/// </summary>
		private void readerListViewGroup_SelectedIndexChanged(object sender, EventArgs e)
		{
			bool doBrowse = mManager.ConnectionParameters.ConnectionMethod == ConnectionMethod.NETWORK;
			lock (readerListViewGroup)
			{
				buttonRemoveReaderFromGroup.Enabled = doBrowse && readerListViewGroup.SelectedIndices.Count > 0 && AreAllSelectedItemsEnabled(readerListViewGroup);
				if (readerListViewGroup.SelectedIndices.Count > 0)
					readerListViewNetwork.SelectedIndices.Clear();
			}
		}
		private void readerListViewNetwork_SelectedIndexChanged(object sender, EventArgs e)
		{
			bool doBrowse = mManager.ConnectionParameters.ConnectionMethod == ConnectionMethod.NETWORK;
			lock (readerListViewNetwork)
			{
				buttonAddReaderToGroup.Enabled = doBrowse && readerListViewNetwork.SelectedIndices.Count > 0 && AreAllSelectedItemsEnabled(readerListViewNetwork);
				if (readerListViewNetwork.SelectedIndices.Count > 0)
					readerListViewGroup.SelectedIndices.Clear();
			}
		}

		/// <summary>
		/// Returns false as soon as a selected ReaderListViewItem has ItemEnabled false. An empty
		/// selection, or items of another type, give true.
		/// </summary>
		private bool AreAllSelectedItemsEnabled(ListView listView)
		{
			bool allSelectedItemsEnabled = true;
			lock (listView)
			{
				ListView.SelectedListViewItemCollection selectedItemsCollection = listView.SelectedItems;
				foreach (ListViewItem listViewItem in selectedItemsCollection)
				{
					ReaderListViewItem readerListViewItem = listViewItem as ReaderListViewItem;
					if (readerListViewItem != null)
					{
						if (!readerListViewItem.ItemEnabled)
						{
							allSelectedItemsEnabled = false;
							break;
						}
					}
				}
			}
			return allSelectedItemsEnabled;
		}

		/// <summary>
		/// Leaving the group list disables Remove, unless focus went to the Remove button itself or
		/// to one of the row checkboxes.
		/// </summary>
		private void readerListViewGroup_Leave(object sender, EventArgs e)
		{
			bool checkingDevicesInGroup = false;
			foreach (ReaderListViewItem item in readerListViewGroup.Items)
			{
				if (item.CheckBox.Focused)
				{
					checkingDevicesInGroup = true;
				}
			}
			if (checkingDevicesInGroup == false && buttonRemoveReaderFromGroup.Focused == false)
			{
				buttonRemoveReaderFromGroup.Enabled = false;
			}
		}
		/// <summary>
		/// Keeps Add enabled only when focus moved to the Add button.
		/// </summary>
		private void readerListViewNetwork_Leave(object sender, EventArgs e)
		{
			if (buttonAddReaderToGroup.Focused == false)
			{
				buttonAddReaderToGroup.Enabled = false;
			}
		}
		private void readerListViewGroup_Enter(object sender, EventArgs e)
		{
			bool doBrowse = mManager.ConnectionParameters.ConnectionMethod == ConnectionMethod.NETWORK;
			lock (readerListViewGroup)
			{
				buttonRemoveReaderFromGroup.Enabled = doBrowse && readerListViewGroup.SelectedIndices.Count > 0 && AreAllSelectedItemsEnabled(readerListViewGroup);
				if (readerListViewGroup.SelectedIndices.Count > 0)
					readerListViewNetwork.SelectedIndices.Clear();
			}
		}
		private void readerListViewNetwork_Enter(object sender, EventArgs e)
		{
			bool doBrowse = mManager.ConnectionParameters.ConnectionMethod == ConnectionMethod.NETWORK;
			lock (readerListViewNetwork)
			{
				buttonAddReaderToGroup.Enabled = doBrowse && readerListViewNetwork.SelectedIndices.Count > 0 && AreAllSelectedItemsEnabled(readerListViewNetwork);
				if (readerListViewNetwork.SelectedIndices.Count > 0)
					readerListViewGroup.SelectedIndices.Clear();
			}
		}
		/// <summary>
		/// Entering the button recomputes its state with the same rule as the list's selection
		/// handler.
		/// </summary>
		private void buttonAddReaderToGroup_Enter(object sender, EventArgs e)
		{
			bool doBrowse = mManager.ConnectionParameters.ConnectionMethod == ConnectionMethod.NETWORK;
			lock (readerListViewNetwork)
			{
				buttonAddReaderToGroup.Enabled = doBrowse && readerListViewNetwork.SelectedIndices.Count > 0 && AreAllSelectedItemsEnabled(readerListViewNetwork);
			}
		}
		/// <summary>
		/// Leaving the button disables it unless focus went back to its list.
		/// </summary>
		private void buttonAddReaderToGroup_Leave(object sender, EventArgs e)
		{
			if (readerListViewNetwork.Focused == false)
			{
				buttonAddReaderToGroup.Enabled = false;
			}
		}
		private void buttonRemoveReaderFromGroup_Enter(object sender, EventArgs e)
		{
			bool doBrowse = mManager.ConnectionParameters.ConnectionMethod == ConnectionMethod.NETWORK;
			lock (readerListViewGroup)
			{
				buttonRemoveReaderFromGroup.Enabled = doBrowse && readerListViewGroup.SelectedIndices.Count > 0 && AreAllSelectedItemsEnabled(readerListViewGroup);
			}
		}
		private void buttonRemoveReaderFromGroup_Leave(object sender, EventArgs e)
		{
			if (readerListViewGroup.Focused == false)
			{
				buttonRemoveReaderFromGroup.Enabled = false;
			}
		}

		private void buttonAddReaderToGroup_Click(object sender, EventArgs e)
		{
			AddReaderToGroup();
		}

		/// <summary>
		/// Adds each selected network-list device to the group shown in the combo box by writing
		/// that group name to it. The lists update once discovery reports the new group names.
		/// </summary>
		private void AddReaderToGroup()
		{
			try
			{
				lock (readerListViewNetwork)
				{
					string groupName = comboBoxGroupName.Text;
					ListView.SelectedListViewItemCollection selectedItemsCollection = readerListViewNetwork.SelectedItems;
					foreach (ReaderListViewItem listViewItem in selectedItemsCollection)
					{
						NetworkDeviceInfo nwDeviceInfo = listViewItem.Tag as NetworkDeviceInfo;
						if (nwDeviceInfo != null)
						{
							SetGroupName(nwDeviceInfo, groupName);
						}
					}
				}
			}
			catch (Exception ex)
			{
				Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, ex);
			}
		}

		private void buttonRemoveReaderFromGroup_Click(object sender, EventArgs e)
		{
			RemoveReaderFromGroup();
		}

		/// <summary>
		/// Removing does not write immediately. Each selected group device first has its default
		/// group name fetched, and the user is then prompted for the group it should move to.
		/// </summary>
		private void RemoveReaderFromGroup()
		{
			try
			{
				lock (readerListViewGroup)
				{
					ListView.SelectedListViewItemCollection selectedItemsCollection = readerListViewGroup.SelectedItems;
					if (selectedItemsCollection.Count > 0)
					{
						foreach (ReaderListViewItem listViewItem in selectedItemsCollection)
						{
							NetworkDeviceInfo nwDeviceInfo = listViewItem.Tag as NetworkDeviceInfo;
							if (nwDeviceInfo != null)
							{
								bool forceAuthentication = true;
								GetMasterSlaveDefaultGroupName(nwDeviceInfo, forceAuthentication);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, ex);
			}
		}

		private void readerListViewNetwork_DoubleClick(object sender, EventArgs e)
		{
			this.AddReaderToGroup();
		}

		private void readerListViewGroup_DoubleClick(object sender, EventArgs e)
		{
			this.RemoveReaderFromGroup();
		}

		private void buttonRefresh_Click(object sender, EventArgs e)
		{
			try
			{
				// Clearing the network list and rediscovering rebuilds it from fresh replies. The
				// flag makes later master-status queries force authentication.
				ForceAuthenticationForAllDevices = true;
				ClearReaderListView(readerListViewNetwork);
				_MainGuiManager.DiscoveryManager.DiscoverMisconfiguredDevices = false;
				_MainGuiManager.DiscoveryManager.RefreshNetworkDevices();
			}
			catch (Exception ex)
			{
				Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, ex);
			}
		}

		/// <summary>
		/// Adds a user-entered device to discovery. It rejects addresses outside the connected
		/// device's subnet. If a known host shares the name or IP, the user is asked whether to
		/// continue.
		/// </summary>
		private void buttonAddDevice_Click(object sender, EventArgs e)
		{
			try
			{
				AddDeviceDialog dialog = new AddDeviceDialog();
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					string name = dialog.DeviceName.Trim();
					string ipAddressString = dialog.IPAddress.Trim();
					// IPAddress.Parse throws on malformed input. The exception is caught below and
					// the device is not added.
					IPAddress inputIpAddress = IPAddress.Parse(ipAddressString);
					// IPAddress.Any is the netmask used unless the connected device's EN0 netmask
					// can be read.
					IPAddress netMask = IPAddress.Any;
					if (mManager.SetupContainer != null && mManager.SetupContainer.MainSetup != null && !mManager.SetupContainer.MainSetup.ContentDataObjectsIsNull)
					{
						String paramPath = "/Communication/Interfaces/EN0/Netmask";
						TextParameter netMaskParameter = mManager.CurrentParameter(paramPath) as TextParameter;
						if (netMaskParameter != null && netMaskParameter.Value.Length > 0)
						{
							IPAddress tmp;
							// If the netmask text does not parse, TryParse leaves tmp null and
							// null is used as the mask.
							IPAddress.TryParse(netMaskParameter.Value, out tmp);
							netMask = tmp;
						}
					}
					// The subnet test is done against the connected device's address. A device
					// outside it is refused with an error message.
					bool inCommonSubnet = mManager.ConnectionParameters.IPAddress.IsInSameSubnet(inputIpAddress, netMask);
					if (!inCommonSubnet)
					{
						MessageBox.Show(this, UIResources.GetString("MessageBoxNewDeviceNotInSameSubnet"), UIResources.GetString("MessageBoxErrorCaption"),
								MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					bool addThisDevice = true;
					bool agreeToName = false;
					bool agreeToIp = false;
					var hostList = _MainGuiManager.DiscoveryManager.GetHostsClone();
					foreach (NetworkDeviceInfo nwDeviceInfo in hostList)
					{
						var hostInfo = nwDeviceInfo as NetworkDeviceInfo;
						if (hostInfo != null)
						{
							inCommonSubnet = hostInfo.IpAddressProp.IsInSameSubnet(inputIpAddress, netMask);
							// Each conflict type is asked about once. Answering anything but Yes
							// stops the scan and leaves addThisDevice false; Yes lets the scan
							// continue.
							if (!agreeToName && hostInfo.NameProp == name)
							{
								addThisDevice = false;
								agreeToName = true;
								DialogResult result = MessageBox.Show(inCommonSubnet ?
										UIResources.GetString("MessageBoxAskAddDeviceSameName") :
										UIResources.GetString("MessageBoxAskAddDeviceSameNameOtherSubnet"),
										UIResources.GetString("MessageBoxCaptionDeviceExists"),
										MessageBoxButtons.YesNo, MessageBoxIcon.Question);
								if (result != DialogResult.Yes)
									break;
								addThisDevice = true;
							}
							if (!agreeToIp && hostInfo.IpAddressProp != null && hostInfo.IpAddressProp.Equals(inputIpAddress))
							{
								addThisDevice = false;
								agreeToIp = true;
								DialogResult result = MessageBox.Show(inCommonSubnet ?
										UIResources.GetString("MessageBoxAskAddDeviceSameIP") :
										UIResources.GetString("MessageBoxAskAddDeviceSameIPOtherSubnet"),
										UIResources.GetString("MessageBoxCaptionDeviceExists"),
										MessageBoxButtons.YesNo, MessageBoxIcon.Question);
								if (result != DialogResult.Yes)
									break;
								addThisDevice = true;
							}
						}
					}
					{
						if (addThisDevice)
						{
							// The new device has no MAC, only the typed address, and ports of -1.
							// updateReaderListView therefore matches it by IP, and its tooltip
							// shows no port.
							NetworkDevice device = new NetworkDevice(PhysicalAddress.None, string.Empty, string.Empty, true, 
								inputIpAddress,
								IPAddress.None, IPAddress.None, IPAddress.None, string.Empty, string.Empty, string.Empty, string.Empty,
								-1, -1, null);
							// The info is marked user-added with DateTime.MinValue as discovery
							// time, so it is listed in bold among the user-added items.
							NetworkDeviceInfo info = new NetworkDeviceInfo(DeviceInterfaceType.NETWORK, name, string.Empty, device, null, true, DateTime.MinValue);
							info.ToolTipTextProp = ipAddressString;
							_MainGuiManager.DiscoveryManager.AddDeviceToCollection(info, true);
						}
					}
				}
			}
			catch (Exception ex)
			{
				Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, ex);
			}
		}

		#region Drag and Drop
		private void readerListView_ItemDrag(object sender, ItemDragEventArgs e)
		{
			try
			{
				ReaderListView senderListView = sender as ReaderListView;
				lock (senderListView)
				{
					// Drag data is the source list's selection under a custom format name. Only
					// that format is accepted on drop.
					senderListView.DoDragDrop(new DataObject("ListView.SelectedListViewItemCollection", senderListView.SelectedItems), DragDropEffects.Move);
				}
			}
			catch (Exception ex)
			{
				Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, ex);
			}
		}

		private void readerListView_DragEnter(object sender, DragEventArgs e)
		{
			try
			{
				// Any other payload is refused by setting the effect to None.
				if (e.Data.GetDataPresent("ListView.SelectedListViewItemCollection"))
				{
					e.Effect = DragDropEffects.Move;
				}
				else
				{
					e.Effect = DragDropEffects.None;
				}
			}
			catch (Exception ex)
			{
				Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, ex);
			}
		}

		private void readerListView_DragDrop(object sender, DragEventArgs e)
		{
			try
			{
				ReaderListView readerListView = sender as ReaderListView;
				// A drop acts on the current selections, not on the dragged data. Dropping on the
				// group list adds the selected network devices, and dropping anywhere else removes
				// the selected group devices.
				if (readerListView == readerListViewGroup)
				{
					buttonAddReaderToGroup_Click(sender, e);
				}
				else
				{
					buttonRemoveReaderFromGroup_Click(sender, e);
				}
			}
			catch (Exception ex)
			{
				Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, ex);
			}
		}
		#endregion

		#region Supersource
		/// <summary>
		/// Makes sure Super Source has all parameters it needed
		/// </summary>
		public void Init()
		{
			// initialized stays false until the end, so radio and control updates made during
			// setup are not written back to the device.
			initialized = false;

			ForceAuthenticationForAllDevices = false;

			mContentParameters.Clear();
            ClearTableViewNodes();

            // The table-view nodes mirror the pane's controls; they are rebuilt from empty on
            // every Init.
            AddTableViewNode(new TableViewHeaderNode(this, 1));

			#region Triggeing

			// The direct cast throws if the path holds another parameter type. A missing path
			// gives null and hides the triggering controls.
			masterSlaveModeParameter = (EnumerationParameter)mManager.CurrentParameter(masterSlaveModePathId);
			if (masterSlaveModeParameter == null)
			{
				radioButtonIndependentTriggering.Visible = false;
				radioButtonGroupTriggering.Visible = false;
				groupBoxGroupTriggering.Visible = false;
			}
			else
			{
				mContentParameters.Add(masterSlaveModeParameter);
                AddTableViewNode(new TableViewEnumerationNode(radioButtonGroupTriggering, masterSlaveModeParameter));

				radioButtonIndependentTriggering.Visible = true;
				radioButtonGroupTriggering.Visible = true;
				groupBoxGroupTriggering.Visible = true;
				SetRadioButtonsFromModeParameter();
				masterSlaveModeParameter.ValueChanged += new ParameterValueChangedHandler(masterSlaveModeParameter_ValueChanged);
			}

			masterSlaveDefaultGroupNameParameter = (DisplayParameter)mManager.CurrentParameter(masterSlaveDefaultGroupNamePathId);
			if (masterSlaveDefaultGroupNameParameter != null)
			{
				mContentParameters.Add(masterSlaveDefaultGroupNameParameter);
			}

			// The master IP address is optional. Any failure looking it up is ignored and leaves
			// the field as it was.
			try
			{
				masterSlaveMasterIpAddressParameter = (DisplayParameter)mManager.CurrentParameter(masterSlaveMasterIpAddress);
				if (masterSlaveMasterIpAddressParameter != null)
				{
					mContentParameters.Add(masterSlaveMasterIpAddressParameter);
					masterSlaveMasterIpAddressParameter.ValueChanged += masterSlaveMasterIpAddressParameter_ValueChanged;
				}
			}
			catch { }

			masterSlaveGroupNameParameter = (TextParameter)mManager.CurrentParameter(masterSlaveGroupNamePathId);
			if (masterSlaveGroupNameParameter == null)
			{
				labelGroupName.Visible = false;
				comboBoxGroupName.Visible = false;
				buttonAddNew.Visible = false;
			}
			else
			{
				mContentParameters.Add(masterSlaveGroupNameParameter);
                AddTableViewNode(new TableViewTextNode(labelGroupName, masterSlaveGroupNameParameter));

				labelGroupName.Visible = true;
				comboBoxGroupName.Visible = true;
				buttonAddNew.Visible = true;
				masterSlaveGroupNameParameter.ValueChanged += new ParameterValueChangedHandler(masterSlaveGroupNameParameter_ValueChanged);
			}

			masterSlaveResponseTimeoutParameter = (IntegerParameter)mManager.CurrentParameter(masterSlaveResponseTimeoutPathId);
			if (masterSlaveResponseTimeoutParameter == null)
			{
				labelTriggerTimeout.Visible = false;
				trackBarTriggerTimeout.Visible = false;
				labelTriggerTimeoutMin.Visible = false;
				labelTriggerTimeoutMax.Visible = false;
				textBoxTriggerTimeout.Visible = false;
			}
			else
			{
				mContentParameters.Add(masterSlaveResponseTimeoutParameter);
                AddTableViewNode(new TableViewIntegerNode(labelTriggerTimeout, masterSlaveResponseTimeoutParameter));

				labelTriggerTimeout.Visible = true;
				trackBarTriggerTimeout.Visible = true;
				labelTriggerTimeoutMin.Visible = true;
				labelTriggerTimeoutMax.Visible = true;
				textBoxTriggerTimeout.Visible = true;
				// Minimum and Maximum are set before Value because TrackBar throws when Value is
				// outside its range. Large steps are five small steps; for example, a step of 10
				// gives 10 and 50.
				trackBarTriggerTimeout.Minimum = masterSlaveResponseTimeoutParameter.Min;
				trackBarTriggerTimeout.Maximum = masterSlaveResponseTimeoutParameter.Max;
				trackBarTriggerTimeout.Value = masterSlaveResponseTimeoutParameter.Value;
				labelTriggerTimeoutMin.Text = masterSlaveResponseTimeoutParameter.Min.ToString();
				labelTriggerTimeoutMax.Text = masterSlaveResponseTimeoutParameter.Max.ToString();
				textBoxTriggerTimeout.Text = masterSlaveResponseTimeoutParameter.ValueString;
				trackBarTriggerTimeout.SmallChange = masterSlaveResponseTimeoutParameter.Step;
				trackBarTriggerTimeout.LargeChange = 5 * masterSlaveResponseTimeoutParameter.Step;
				masterSlaveResponseTimeoutParameter.ValueChanged += new ParameterValueChangedHandler(masterSlaveResponseTimeoutParameter_ValueChanged);
			}

			// Only when at least one group-triggering parameter exists are the trigger mode,
			// device lists and discovery subscriptions set up.
			if (mContentParameters.Count > 0)
			{
				triggerTypeParameter = (EnumerationParameter)mManager.CurrentParameter(triggerTypePathId);
				if (triggerTypeParameter != null)
				{
					mContentParameters.Add(triggerTypeParameter);
					triggerTypeParameter.ValueChanged += new ParameterValueChangedHandler(triggerTypeParameter_ValueChanged);
				}
				readerListViewNetwork.SmallImageList = ImageListUtils.InitializeDeviceImageList();
				readerListViewGroup.SmallImageList = ImageListUtils.InitializeDeviceImageList();

				if (readerListViewNetwork.Columns.Count == 0)
				{
					ColumnHeader colNetwork = new ColumnHeader();
					colNetwork.Text = UIResources.GetString("lvcOtherReaders");
					readerListViewNetwork.Columns.Add(colNetwork);
				}
				if (readerListViewGroup.Columns.Count == 0)
				{
					ColumnHeader colGroup = new ColumnHeader();
					colGroup.Text = UIResources.GetString("lvcReadersThisGroup") + "    ";
					readerListViewGroup.Columns.Add(colGroup);
				}
				updateColumnsForDevicesInGroup();
				foreach (ColumnHeader col in readerListViewNetwork.Columns)
				{
					col.Width = -2;
				}
				foreach (ColumnHeader col in readerListViewGroup.Columns)
				{
					col.Width = -2;
				}
				// Unsubscribing before subscribing keeps repeated Init calls from attaching the
				// discovery handlers twice.
				_MainGuiManager.DiscoveryManager.NetworkDeviceSeeker_PacketReceived -= NetworkDeviceSeeker_PacketReceived;
				_MainGuiManager.DiscoveryManager.NetworkDeviceSeeker_DeviceRemoved -= new NetworkDeviceInfoHandler(mManager_NetworkDeviceSeeker_DeviceRemoved);
				_MainGuiManager.DiscoveryManager.NetworkDeviceSeeker_PacketReceived += NetworkDeviceSeeker_PacketReceived;
				_MainGuiManager.DiscoveryManager.NetworkDeviceSeeker_DeviceRemoved += new NetworkDeviceInfoHandler(mManager_NetworkDeviceSeeker_DeviceRemoved);
				// The first fill clears both lists and then queries master state, without forced
				// authentication.
				bool clearLists = true;
				updateListControls(clearLists);
				bool forceAuthentication = false;
				updateMasterStatusInGroup(forceAuthentication);
			}

			{
				// Refresh and Add Device only work over a network connection.
				bool doBrowse = mManager.ConnectionParameters.ConnectionMethod == ConnectionMethod.NETWORK;
				buttonRefresh.Enabled = doBrowse;
				buttonAddDevice.Enabled = doBrowse;
			}

			#endregion

			#region Handle Synchronized Acquisition
			// This is additional for the Cognex DataMan Barcode Reader

			synchronizedAcquisitionEnableParameter = (BooleanParameter)mManager.CurrentParameter(synchronizedAcquisitionEnablePathId);
			synchronizedAcquisitionTriggerDelayParameter = (IntegerParameter)mManager.CurrentParameter(synchronizedAcquisitionTriggerDelayPathId);
			synchronizedAcquisitionMasterParameter = (BooleanParameter)mManager.CurrentParameter(synchronizedAcquisitionMasterPathId);
			synchronizedAcquisitionTerminationParameter = (BooleanParameter)mManager.CurrentParameter(synchronizedAcquisitionTerminationPathId);
			if (synchronizedAcquisitionEnableParameter != null || synchronizedAcquisitionTriggerDelayParameter != null ||
			    synchronizedAcquisitionMasterParameter != null || synchronizedAcquisitionTerminationParameter != null)
			{
				groupBoxSynchronizedAcquisition.Visible = true;
				// The pane's height ends at whichever group box is last visible. With the designer
				// sizes this gives 350 + 161 + 32 = 543 with synchronized acquisition and 29 + 315
				// + 32 = 376 without.
				Height = groupBoxSynchronizedAcquisition.Bottom + panelBack.Top;
                AddTableViewNode(new TableViewHeaderNode(groupBoxSynchronizedAcquisition, 2));

				if (synchronizedAcquisitionEnableParameter == null)
				{
					checkBoxEnabled.Visible = false;
				}
				else
				{
					ContentParameters.Add(synchronizedAcquisitionEnableParameter);
					tableViewNodes.Add(new TableViewBooleanNode(checkBoxEnabled, synchronizedAcquisitionEnableParameter));

					checkBoxEnabled.Visible = true;
					checkBoxEnabled.Checked = synchronizedAcquisitionEnableParameter.Value;
					synchronizedAcquisitionEnableParameter.ValueChanged += new ParameterValueChangedHandler(synchronizedAcquisitionEnableParameter_ValueChanged);
				}
				if (synchronizedAcquisitionTriggerDelayParameter == null)
				{
					groupBoxAcquisitionDelay.Visible = false;
				}
				else
				{
					ContentParameters.Add(synchronizedAcquisitionTriggerDelayParameter);
					tableViewNodes.Add(new TableViewIntegerNode(groupBoxAcquisitionDelay, synchronizedAcquisitionTriggerDelayParameter));

					groupBoxAcquisitionDelay.Visible = true;
					// As with the timeout slider, the range is set before Value so the assignment
					// stays in range.
					trackBarAcquisitionDelay.Minimum = synchronizedAcquisitionTriggerDelayParameter.Min;
					trackBarAcquisitionDelay.Maximum = synchronizedAcquisitionTriggerDelayParameter.Max;
					trackBarAcquisitionDelay.SmallChange = synchronizedAcquisitionTriggerDelayParameter.Step;
					trackBarAcquisitionDelay.LargeChange = 5 * synchronizedAcquisitionTriggerDelayParameter.Step;
					trackBarAcquisitionDelay.Value = synchronizedAcquisitionTriggerDelayParameter.Value;
					textBoxAcquisitionDelay.Text = synchronizedAcquisitionTriggerDelayParameter.ValueString;
					labelAcquisitionDelayMin.Text = synchronizedAcquisitionTriggerDelayParameter.Min.ToString();
					labelAcquisitionDelayMax.Text = synchronizedAcquisitionTriggerDelayParameter.Max.ToString();
					synchronizedAcquisitionTriggerDelayParameter.ValueChanged += new ParameterValueChangedHandler(synchronizedAcquisitionTriggerDelayParameter_ValueChanged);
				}
				if (synchronizedAcquisitionMasterParameter == null)
				{
					checkBoxMaster.Visible = false;
				}
				else
				{
					ContentParameters.Add(synchronizedAcquisitionMasterParameter);
					tableViewNodes.Add(new TableViewBooleanNode(checkBoxMaster, synchronizedAcquisitionMasterParameter));

					checkBoxMaster.Visible = true;
					checkBoxMaster.Checked = synchronizedAcquisitionMasterParameter.Value;
					synchronizedAcquisitionMasterParameter.ValueChanged += new ParameterValueChangedHandler(synchronizedAcquisitionMasterParameter_ValueChanged);
				}
				if (synchronizedAcquisitionTerminationParameter == null)
				{
					checkBoxBusTerminator.Visible = false;
				}
				else
				{
					ContentParameters.Add(synchronizedAcquisitionTerminationParameter);
					tableViewNodes.Add(new TableViewBooleanNode(checkBoxBusTerminator, synchronizedAcquisitionTerminationParameter));

					checkBoxBusTerminator.Visible = true;
					checkBoxBusTerminator.Checked = synchronizedAcquisitionTerminationParameter.Value;
					synchronizedAcquisitionTerminationParameter.ValueChanged += new ParameterValueChangedHandler(synchronizedAcquisitionTerminationParameter_ValueChanged);
				}
			}
			else
			{
				groupBoxSynchronizedAcquisition.Visible = false;
				Height = groupBoxGroupTriggering.Bottom + panelBack.Top;
			}
			#endregion
			// SubscribeDependentParams runs after all parameters are known, so
			// paramToSubscribe_ValueChanged can evaluate each one's Show and State expressions.
			SubscribeDependentParams();

			initialized = true;
		}

		/// <summary>
		/// A change of master address re-queries every group member's master state.
		/// </summary>
		private void masterSlaveMasterIpAddressParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			bool forceAuthentication = ForceAuthenticationForAllDevices;
			updateMasterStatusInGroup(forceAuthentication);
		}

		/// <summary>
		/// Keeps the radios and the connected device's checkbox in step with the mode. Becoming
		/// Collector demotes one other ticked device; any other mode triggers a fresh master-status
		/// query of the whole group.
		/// </summary>
		private void masterSlaveModeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			try
			{
				SetRadioButtonsFromModeParameter();
				bool synchronizedAcquisition = triggerTypeParameter != null && (triggerTypeParameter.Value == 1 || triggerTypeParameter.Value == 4);
				if (synchronizedAcquisition)
				{
					lock (readerListViewGroup)
					{
						// remote connection is used
						IPAddress ipAddress = mManager.ConnectionParameters.IPAddress;
						MasterSlaveMode mode = (MasterSlaveMode)masterSlaveModeParameter.Value;
						Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, "SetMasterSlaveMode_ValueChanged (" + ipAddress.ToString() + ") = " + mode.ToString());
						SetCheckBoxFromIpAddresssMode(ipAddress, mode);
						if (mode == MasterSlaveMode.Collector)
						{
							SetMasterSlaveModeOthers(ipAddress);
						}
						else
						{
							bool forceAuthentication = ForceAuthenticationForAllDevices;
							updateMasterStatusInGroup(forceAuthentication);
						}
					}
				}
			}
			catch (Exception ex)
			{
				Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, ex);
			}
		}

		private void masterSlaveGroupNameParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			try
			{
				// The discovery manager is told about the connected device's new group before the
				// lists are rebuilt, so the division by group name sees it.
				comboBoxGroupName.Text = masterSlaveGroupNameParameter.ValueString;
				_MainGuiManager.DiscoveryManager.UpdateConnectedDeviceInfo(mManager);
				bool clearLists = true;
				updateListControls(clearLists);
				bool forceAuthentication = ForceAuthenticationForAllDevices;
				updateMasterStatusInGroup(forceAuthentication);
			}
			catch (Exception ex)
			{
				Debug.print(this, Debug.DiagnosticsVerbosityLevels.DEBUG, ex);
			}
		}

		private void masterSlaveResponseTimeoutParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			trackBarTriggerTimeout.Value = masterSlaveResponseTimeoutParameter.Value;
			textBoxTriggerTimeout.Text = masterSlaveResponseTimeoutParameter.ValueString;
		}

		/// <summary>
		/// Switching trigger mode adds or removes the master column, then re-queries master state;
		/// that query returns early outside synchronized acquisition.
		/// </summary>
		private void triggerTypeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			updateColumnsForDevicesInGroup();
			bool forceAuthentication = ForceAuthenticationForAllDevices;
			updateMasterStatusInGroup(forceAuthentication);
		}

		private void synchronizedAcquisitionEnableParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// Each of these handlers copies a device-side change back into its control. Setting
			// the control raises its own change handler, which writes the same value to the
			// parameter again.
			checkBoxEnabled.Checked = synchronizedAcquisitionEnableParameter.Value;
		}

		private void synchronizedAcquisitionTriggerDelayParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			trackBarAcquisitionDelay.Value = synchronizedAcquisitionTriggerDelayParameter.Value;
			textBoxAcquisitionDelay.Text = synchronizedAcquisitionTriggerDelayParameter.ValueString;
		}

		private void synchronizedAcquisitionMasterParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			checkBoxMaster.Checked = synchronizedAcquisitionMasterParameter.Value;
		}

		private void synchronizedAcquisitionTerminationParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			checkBoxBusTerminator.Checked = synchronizedAcquisitionTerminationParameter.Value;
		}

		private void checkBoxEnabled_CheckedChanged(object sender, EventArgs e)
		{
			// The control handlers below write straight into their parameters; each is reached
			// only when Init has shown its control.
			synchronizedAcquisitionEnableParameter.Value = checkBoxEnabled.Checked;
		}

		private void trackBarAcquisitionDelay_KeyUp(object sender, KeyEventArgs e)
		{
			synchronizedAcquisitionTriggerDelayParameter.Value = trackBarAcquisitionDelay.Value;
		}

		private void trackBarAcquisitionDelay_MouseUp(object sender, MouseEventArgs e)
		{
			synchronizedAcquisitionTriggerDelayParameter.Value = trackBarAcquisitionDelay.Value;
		}

		private void trackBarAcquisitionDelay_ValueChanged(object sender, EventArgs e)
		{
			// As with the timeout, the delay follows the slider on every value change as well as
			// on key and mouse release.
			synchronizedAcquisitionTriggerDelayParameter.Value = trackBarAcquisitionDelay.Value;
		}

		private void textBoxAcquisitionDelay_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				try
				{
					// Text that does not parse is replaced by the parameter's current value.
					synchronizedAcquisitionTriggerDelayParameter.Value = Convert.ToInt32(textBoxAcquisitionDelay.Text);
				}
				catch (Exception)
				{
					textBoxAcquisitionDelay.Text = synchronizedAcquisitionTriggerDelayParameter.ValueString;
				}
			}
		}

		private void textBoxAcquisitionDelay_Leave(object sender, EventArgs e)
		{
			try
			{
				synchronizedAcquisitionTriggerDelayParameter.Value = Convert.ToInt32(textBoxAcquisitionDelay.Text);
			}
			catch (Exception)
			{
				textBoxAcquisitionDelay.Text = synchronizedAcquisitionTriggerDelayParameter.ValueString;
			}
		}

		private void checkBoxMaster_CheckedChanged(object sender, EventArgs e)
		{
			this.synchronizedAcquisitionMasterParameter.Value = checkBoxMaster.Checked;
		}

		private void checkBoxBusTerminator_CheckedChanged(object sender, EventArgs e)
		{
			this.synchronizedAcquisitionTerminationParameter.Value = checkBoxBusTerminator.Checked;
		}
		#endregion

		#region IDisposable
		/// <summary>
		/// The discovery events are detached here too, because the discovery manager holds
		/// references to this pane's handlers.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
				// The packet and device-removed handlers are detached here.
				if (_MainGuiManager != null && _MainGuiManager.DiscoveryManager != null)
				{
					_MainGuiManager.DiscoveryManager.NetworkDeviceSeeker_PacketReceived -= NetworkDeviceSeeker_PacketReceived;
					_MainGuiManager.DiscoveryManager.NetworkDeviceSeeker_DeviceRemoved -= new NetworkDeviceInfoHandler(mManager_NetworkDeviceSeeker_DeviceRemoved);
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelBack;
		private System.Windows.Forms.RadioButton radioButtonGroupTriggering;
		private System.Windows.Forms.RadioButton radioButtonIndependentTriggering;
		private System.Windows.Forms.GroupBox groupBoxGroupTriggering;
		private System.Windows.Forms.Label labelGroupName;
		private System.Windows.Forms.ComboBox comboBoxGroupName;
		private System.Windows.Forms.Label labelTriggerTimeout;
		private System.Windows.Forms.Button buttonAddNew;
		private System.Windows.Forms.TextBox textBoxTriggerTimeout;
		private System.Windows.Forms.Label labelTriggerTimeoutMax;
		private System.Windows.Forms.Label labelTriggerTimeoutMin;
		private System.Windows.Forms.TrackBar trackBarTriggerTimeout;
		private Cognex.GalnoRia.DataMan.UIBase.Controls.ReaderListView readerListViewGroup;
		private Cognex.GalnoRia.DataMan.UIBase.Controls.ReaderListView readerListViewNetwork;
		private System.Windows.Forms.Button buttonRefresh;
		private System.Windows.Forms.Button buttonAddDevice;
		private System.Windows.Forms.Button buttonRemoveReaderFromGroup;
		private System.Windows.Forms.Button buttonAddReaderToGroup;
		private System.Windows.Forms.ImageList imageListReaders;
		private System.Windows.Forms.Panel panelGroupTriggering;
		private System.Windows.Forms.GroupBox groupBoxSynchronizedAcquisition;
		private System.Windows.Forms.GroupBox groupBoxAcquisitionDelay;
		private System.Windows.Forms.CheckBox checkBoxEnabled;
		private System.Windows.Forms.CheckBox checkBoxBusTerminator;
		private System.Windows.Forms.CheckBox checkBoxMaster;
		private System.Windows.Forms.TextBox textBoxAcquisitionDelay;
		private System.Windows.Forms.Label labelAcquisitionDelayMax;
		private System.Windows.Forms.Label labelAcquisitionDelayMin;
		private System.Windows.Forms.TrackBar trackBarAcquisitionDelay;

		/// <summary>
		/// Builds the control tree and wires each control's events. The designer bounds of the
		/// lists and group boxes are what the constructor records and what Init uses to compute the
		/// pane's height.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MasterSlaveDialog));
			this.panelBack = new System.Windows.Forms.Panel();
			this.groupBoxSynchronizedAcquisition = new System.Windows.Forms.GroupBox();
			this.checkBoxBusTerminator = new System.Windows.Forms.CheckBox();
			this.checkBoxMaster = new System.Windows.Forms.CheckBox();
			this.groupBoxAcquisitionDelay = new System.Windows.Forms.GroupBox();
			this.textBoxAcquisitionDelay = new System.Windows.Forms.TextBox();
			this.labelAcquisitionDelayMax = new System.Windows.Forms.Label();
			this.labelAcquisitionDelayMin = new System.Windows.Forms.Label();
			this.trackBarAcquisitionDelay = new System.Windows.Forms.TrackBar();
			this.checkBoxEnabled = new System.Windows.Forms.CheckBox();
			this.radioButtonGroupTriggering = new System.Windows.Forms.RadioButton();
			this.radioButtonIndependentTriggering = new System.Windows.Forms.RadioButton();
			this.groupBoxGroupTriggering = new System.Windows.Forms.GroupBox();
			this.panelGroupTriggering = new System.Windows.Forms.Panel();
			this.buttonRefresh = new System.Windows.Forms.Button();
			this.buttonAddDevice = new System.Windows.Forms.Button();
			this.buttonRemoveReaderFromGroup = new System.Windows.Forms.Button();
			this.buttonAddReaderToGroup = new System.Windows.Forms.Button();
			this.readerListViewGroup = new Cognex.GalnoRia.DataMan.UIBase.Controls.ReaderListView();
			this.readerListViewNetwork = new Cognex.GalnoRia.DataMan.UIBase.Controls.ReaderListView();
			this.textBoxTriggerTimeout = new System.Windows.Forms.TextBox();
			this.labelTriggerTimeoutMax = new System.Windows.Forms.Label();
			this.labelTriggerTimeoutMin = new System.Windows.Forms.Label();
			this.trackBarTriggerTimeout = new System.Windows.Forms.TrackBar();
			this.labelTriggerTimeout = new System.Windows.Forms.Label();
			this.buttonAddNew = new System.Windows.Forms.Button();
			this.labelGroupName = new System.Windows.Forms.Label();
			this.comboBoxGroupName = new System.Windows.Forms.ComboBox();
			this.imageListReaders = new System.Windows.Forms.ImageList(this.components);
			this.panelBack.SuspendLayout();
			this.groupBoxSynchronizedAcquisition.SuspendLayout();
			this.groupBoxAcquisitionDelay.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarAcquisitionDelay)).BeginInit();
			this.groupBoxGroupTriggering.SuspendLayout();
			this.panelGroupTriggering.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarTriggerTimeout)).BeginInit();
			this.SuspendLayout();
			// 
			// panelBack
			// 
			this.panelBack.Controls.Add(this.groupBoxSynchronizedAcquisition);
			this.panelBack.Controls.Add(this.radioButtonGroupTriggering);
			this.panelBack.Controls.Add(this.radioButtonIndependentTriggering);
			this.panelBack.Controls.Add(this.groupBoxGroupTriggering);
			this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBack.Location = new System.Drawing.Point(0, 32);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(464, 511);
			this.panelBack.TabIndex = 1;
			// 
			// groupBoxSynchronizedAcquisition
			// 
			this.groupBoxSynchronizedAcquisition.Controls.Add(this.checkBoxBusTerminator);
			this.groupBoxSynchronizedAcquisition.Controls.Add(this.checkBoxMaster);
			this.groupBoxSynchronizedAcquisition.Controls.Add(this.groupBoxAcquisitionDelay);
			this.groupBoxSynchronizedAcquisition.Controls.Add(this.checkBoxEnabled);
			this.groupBoxSynchronizedAcquisition.ForeColor = System.Drawing.SystemColors.ControlText;
			this.groupBoxSynchronizedAcquisition.Location = new System.Drawing.Point(4, 350);
			this.groupBoxSynchronizedAcquisition.Name = "groupBoxSynchronizedAcquisition";
			this.groupBoxSynchronizedAcquisition.Size = new System.Drawing.Size(457, 161);
			this.groupBoxSynchronizedAcquisition.TabIndex = 6;
			this.groupBoxSynchronizedAcquisition.TabStop = false;
			this.groupBoxSynchronizedAcquisition.Text = "synchronized acquisition";
			// 
			// checkBoxBusTerminator
			// 
			this.checkBoxBusTerminator.AutoSize = true;
			this.checkBoxBusTerminator.Location = new System.Drawing.Point(40, 138);
			this.checkBoxBusTerminator.Name = "checkBoxBusTerminator";
			this.checkBoxBusTerminator.Size = new System.Drawing.Size(92, 17);
			this.checkBoxBusTerminator.TabIndex = 3;
			this.checkBoxBusTerminator.Text = "bus terminator";
			this.checkBoxBusTerminator.UseVisualStyleBackColor = true;
			this.checkBoxBusTerminator.CheckedChanged += new System.EventHandler(this.checkBoxBusTerminator_CheckedChanged);
			// 
			// checkBoxMaster
			// 
			this.checkBoxMaster.AutoSize = true;
			this.checkBoxMaster.Location = new System.Drawing.Point(40, 115);
			this.checkBoxMaster.Name = "checkBoxMaster";
			this.checkBoxMaster.Size = new System.Drawing.Size(57, 17);
			this.checkBoxMaster.TabIndex = 2;
			this.checkBoxMaster.Text = "master";
			this.checkBoxMaster.UseVisualStyleBackColor = true;
			this.checkBoxMaster.CheckedChanged += new System.EventHandler(this.checkBoxMaster_CheckedChanged);
			// 
			// groupBoxAcquisitionDelay
			// 
			this.groupBoxAcquisitionDelay.Controls.Add(this.textBoxAcquisitionDelay);
			this.groupBoxAcquisitionDelay.Controls.Add(this.labelAcquisitionDelayMax);
			this.groupBoxAcquisitionDelay.Controls.Add(this.labelAcquisitionDelayMin);
			this.groupBoxAcquisitionDelay.Controls.Add(this.trackBarAcquisitionDelay);
			this.groupBoxAcquisitionDelay.Location = new System.Drawing.Point(40, 42);
			this.groupBoxAcquisitionDelay.Name = "groupBoxAcquisitionDelay";
			this.groupBoxAcquisitionDelay.Size = new System.Drawing.Size(235, 67);
			this.groupBoxAcquisitionDelay.TabIndex = 1;
			this.groupBoxAcquisitionDelay.TabStop = false;
			this.groupBoxAcquisitionDelay.Text = "acquisition delay (us)";
			// 
			// textBoxAcquisitionDelay
			// 
			this.textBoxAcquisitionDelay.Location = new System.Drawing.Point(166, 19);
			this.textBoxAcquisitionDelay.Name = "textBoxAcquisitionDelay";
			this.textBoxAcquisitionDelay.Size = new System.Drawing.Size(42, 20);
			this.textBoxAcquisitionDelay.TabIndex = 23;
			this.textBoxAcquisitionDelay.Text = "0";
			this.textBoxAcquisitionDelay.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxAcquisitionDelay_KeyDown);
			this.textBoxAcquisitionDelay.Leave += new System.EventHandler(this.textBoxAcquisitionDelay_Leave);
			// 
			// labelAcquisitionDelayMax
			// 
			this.labelAcquisitionDelayMax.Location = new System.Drawing.Point(118, 51);
			this.labelAcquisitionDelayMax.Name = "labelAcquisitionDelayMax";
			this.labelAcquisitionDelayMax.Size = new System.Drawing.Size(42, 13);
			this.labelAcquisitionDelayMax.TabIndex = 25;
			this.labelAcquisitionDelayMax.Text = "label1";
			this.labelAcquisitionDelayMax.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelAcquisitionDelayMin
			// 
			this.labelAcquisitionDelayMin.Location = new System.Drawing.Point(30, 51);
			this.labelAcquisitionDelayMin.Name = "labelAcquisitionDelayMin";
			this.labelAcquisitionDelayMin.Size = new System.Drawing.Size(35, 13);
			this.labelAcquisitionDelayMin.TabIndex = 24;
			this.labelAcquisitionDelayMin.Text = "label1";
			// 
			// trackBarAcquisitionDelay
			// 
			this.trackBarAcquisitionDelay.LargeChange = 20;
			this.trackBarAcquisitionDelay.Location = new System.Drawing.Point(27, 19);
			this.trackBarAcquisitionDelay.Maximum = 255;
			this.trackBarAcquisitionDelay.Name = "trackBarAcquisitionDelay";
			this.trackBarAcquisitionDelay.Size = new System.Drawing.Size(133, 45);
			this.trackBarAcquisitionDelay.TabIndex = 22;
			this.trackBarAcquisitionDelay.TickFrequency = 50;
			this.trackBarAcquisitionDelay.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBarAcquisitionDelay.ValueChanged += new System.EventHandler(this.trackBarAcquisitionDelay_ValueChanged);
			this.trackBarAcquisitionDelay.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarAcquisitionDelay_KeyUp);
			this.trackBarAcquisitionDelay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarAcquisitionDelay_MouseUp);
			// 
			// checkBoxEnabled
			// 
			this.checkBoxEnabled.AutoSize = true;
			this.checkBoxEnabled.Location = new System.Drawing.Point(13, 19);
			this.checkBoxEnabled.Name = "checkBoxEnabled";
			this.checkBoxEnabled.Size = new System.Drawing.Size(64, 17);
			this.checkBoxEnabled.TabIndex = 0;
			this.checkBoxEnabled.Text = "enabled";
			this.checkBoxEnabled.UseVisualStyleBackColor = true;
			this.checkBoxEnabled.CheckedChanged += new System.EventHandler(this.checkBoxEnabled_CheckedChanged);
			// 
			// radioButtonGroupTriggering
			// 
			this.radioButtonGroupTriggering.AutoSize = true;
			this.radioButtonGroupTriggering.ForeColor = System.Drawing.SystemColors.ControlText;
			this.radioButtonGroupTriggering.Location = new System.Drawing.Point(17, 27);
			this.radioButtonGroupTriggering.Name = "radioButtonGroupTriggering";
			this.radioButtonGroupTriggering.Size = new System.Drawing.Size(98, 17);
			this.radioButtonGroupTriggering.TabIndex = 1;
			this.radioButtonGroupTriggering.TabStop = true;
			this.radioButtonGroupTriggering.Text = "group triggering";
			this.radioButtonGroupTriggering.UseVisualStyleBackColor = true;
			// 
			// radioButtonIndependentTriggering
			// 
			this.radioButtonIndependentTriggering.AutoSize = true;
			this.radioButtonIndependentTriggering.Location = new System.Drawing.Point(17, 6);
			this.radioButtonIndependentTriggering.Name = "radioButtonIndependentTriggering";
			this.radioButtonIndependentTriggering.Size = new System.Drawing.Size(130, 17);
			this.radioButtonIndependentTriggering.TabIndex = 0;
			this.radioButtonIndependentTriggering.TabStop = true;
			this.radioButtonIndependentTriggering.Text = "independent triggering";
			this.radioButtonIndependentTriggering.UseVisualStyleBackColor = true;
			this.radioButtonIndependentTriggering.CheckedChanged += new System.EventHandler(this.radioButtonIndependentTriggering_CheckedChanged);
			// 
			// groupBoxGroupTriggering
			// 
			this.groupBoxGroupTriggering.Controls.Add(this.panelGroupTriggering);
			this.groupBoxGroupTriggering.ForeColor = System.Drawing.SystemColors.ControlText;
			this.groupBoxGroupTriggering.Location = new System.Drawing.Point(3, 29);
			this.groupBoxGroupTriggering.Name = "groupBoxGroupTriggering";
			this.groupBoxGroupTriggering.Size = new System.Drawing.Size(457, 315);
			this.groupBoxGroupTriggering.TabIndex = 5;
			this.groupBoxGroupTriggering.TabStop = false;
			// 
			// panelGroupTriggering
			// 
			this.panelGroupTriggering.Controls.Add(this.buttonRefresh);
			this.panelGroupTriggering.Controls.Add(this.buttonAddDevice);
			this.panelGroupTriggering.Controls.Add(this.buttonRemoveReaderFromGroup);
			this.panelGroupTriggering.Controls.Add(this.buttonAddReaderToGroup);
			this.panelGroupTriggering.Controls.Add(this.readerListViewGroup);
			this.panelGroupTriggering.Controls.Add(this.readerListViewNetwork);
			this.panelGroupTriggering.Controls.Add(this.textBoxTriggerTimeout);
			this.panelGroupTriggering.Controls.Add(this.labelTriggerTimeoutMax);
			this.panelGroupTriggering.Controls.Add(this.labelTriggerTimeoutMin);
			this.panelGroupTriggering.Controls.Add(this.trackBarTriggerTimeout);
			this.panelGroupTriggering.Controls.Add(this.labelTriggerTimeout);
			this.panelGroupTriggering.Controls.Add(this.buttonAddNew);
			this.panelGroupTriggering.Controls.Add(this.labelGroupName);
			this.panelGroupTriggering.Controls.Add(this.comboBoxGroupName);
			this.panelGroupTriggering.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelGroupTriggering.Location = new System.Drawing.Point(3, 16);
			this.panelGroupTriggering.Name = "panelGroupTriggering";
			this.panelGroupTriggering.Size = new System.Drawing.Size(451, 296);
			this.panelGroupTriggering.TabIndex = 28;
			// 
			// buttonRefresh
			// 
			this.buttonRefresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonRefresh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonRefresh.Location = new System.Drawing.Point(151, 212);
			this.buttonRefresh.Name = "buttonRefresh";
			this.buttonRefresh.Size = new System.Drawing.Size(98, 36);
			this.buttonRefresh.TabIndex = 6;
			this.buttonRefresh.Text = "Refresh";
			this.buttonRefresh.UseVisualStyleBackColor = true;
			this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
			// 
			// buttonAddDevice
			// 
			this.buttonAddDevice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonAddDevice.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonAddDevice.Location = new System.Drawing.Point(151, 254);
			this.buttonAddDevice.Name = "buttonAddDevice";
			this.buttonAddDevice.Size = new System.Drawing.Size(98, 36);
			this.buttonAddDevice.TabIndex = 7;
			this.buttonAddDevice.Text = "Add Device";
			this.buttonAddDevice.UseVisualStyleBackColor = true;
			this.buttonAddDevice.Click += new System.EventHandler(this.buttonAddDevice_Click);
			// 
			// buttonRemoveReaderFromGroup
			// 
			this.buttonRemoveReaderFromGroup.Enabled = false;
			this.buttonRemoveReaderFromGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonRemoveReaderFromGroup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonRemoveReaderFromGroup.Location = new System.Drawing.Point(151, 147);
			this.buttonRemoveReaderFromGroup.Name = "buttonRemoveReaderFromGroup";
			this.buttonRemoveReaderFromGroup.Size = new System.Drawing.Size(98, 36);
			this.buttonRemoveReaderFromGroup.TabIndex = 5;
			this.buttonRemoveReaderFromGroup.Text = "Remove";
			this.buttonRemoveReaderFromGroup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonRemoveReaderFromGroup.UseVisualStyleBackColor = true;
			this.buttonRemoveReaderFromGroup.Click += new System.EventHandler(this.buttonRemoveReaderFromGroup_Click);
			this.buttonRemoveReaderFromGroup.Enter += new System.EventHandler(this.buttonRemoveReaderFromGroup_Enter);
			this.buttonRemoveReaderFromGroup.Leave += new System.EventHandler(this.buttonRemoveReaderFromGroup_Leave);
			// 
			// buttonAddReaderToGroup
			// 
			this.buttonAddReaderToGroup.Enabled = false;
			this.buttonAddReaderToGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonAddReaderToGroup.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonAddReaderToGroup.Location = new System.Drawing.Point(151, 105);
			this.buttonAddReaderToGroup.Name = "buttonAddReaderToGroup";
			this.buttonAddReaderToGroup.Size = new System.Drawing.Size(98, 36);
			this.buttonAddReaderToGroup.TabIndex = 4;
			this.buttonAddReaderToGroup.Text = "Add";
			this.buttonAddReaderToGroup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonAddReaderToGroup.UseVisualStyleBackColor = true;
			this.buttonAddReaderToGroup.Click += new System.EventHandler(this.buttonAddReaderToGroup_Click);
			this.buttonAddReaderToGroup.Enter += new System.EventHandler(this.buttonAddReaderToGroup_Enter);
			this.buttonAddReaderToGroup.Leave += new System.EventHandler(this.buttonAddReaderToGroup_Leave);
			// 
			// readerListViewGroup
			// 
			this.readerListViewGroup.AllowDrop = true;
			this.readerListViewGroup.CausesValidation = false;
			this.readerListViewGroup.FullRowSelect = true;
			this.readerListViewGroup.HasCheckBoxColumn = true;
			this.readerListViewGroup.HideSelection = false;
			this.readerListViewGroup.Location = new System.Drawing.Point(255, 105);
			this.readerListViewGroup.Name = "readerListViewGroup";
			this.readerListViewGroup.OwnerDraw = true;
			this.readerListViewGroup.ShowItemToolTips = true;
			this.readerListViewGroup.Size = new System.Drawing.Size(193, 185);
			this.readerListViewGroup.TabIndex = 9;
			this.readerListViewGroup.UseCompatibleStateImageBehavior = false;
			this.readerListViewGroup.View = System.Windows.Forms.View.Details;
			this.readerListViewGroup.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.readerListView_ItemDrag);
			this.readerListViewGroup.SelectedIndexChanged += new System.EventHandler(this.readerListViewGroup_SelectedIndexChanged);
			this.readerListViewGroup.DragDrop += new System.Windows.Forms.DragEventHandler(this.readerListView_DragDrop);
			this.readerListViewGroup.DragEnter += new System.Windows.Forms.DragEventHandler(this.readerListView_DragEnter);
			this.readerListViewGroup.DoubleClick += new System.EventHandler(this.readerListViewGroup_DoubleClick);
			this.readerListViewGroup.Enter += new System.EventHandler(this.readerListViewGroup_Enter);
			this.readerListViewGroup.Leave += new System.EventHandler(this.readerListViewGroup_Leave);
			// 
			// readerListViewNetwork
			// 
			this.readerListViewNetwork.AllowDrop = true;
			this.readerListViewNetwork.CausesValidation = false;
			this.readerListViewNetwork.FullRowSelect = true;
			this.readerListViewNetwork.HasCheckBoxColumn = false;
			this.readerListViewNetwork.HideSelection = false;
			this.readerListViewNetwork.Location = new System.Drawing.Point(3, 105);
			this.readerListViewNetwork.Name = "readerListViewNetwork";
			this.readerListViewNetwork.OwnerDraw = true;
			this.readerListViewNetwork.ShowItemToolTips = true;
			this.readerListViewNetwork.Size = new System.Drawing.Size(142, 185);
			this.readerListViewNetwork.TabIndex = 8;
			this.readerListViewNetwork.UseCompatibleStateImageBehavior = false;
			this.readerListViewNetwork.View = System.Windows.Forms.View.Details;
			this.readerListViewNetwork.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.readerListView_ItemDrag);
			this.readerListViewNetwork.SelectedIndexChanged += new System.EventHandler(this.readerListViewNetwork_SelectedIndexChanged);
			this.readerListViewNetwork.DragDrop += new System.Windows.Forms.DragEventHandler(this.readerListView_DragDrop);
			this.readerListViewNetwork.DragEnter += new System.Windows.Forms.DragEventHandler(this.readerListView_DragEnter);
			this.readerListViewNetwork.DoubleClick += new System.EventHandler(this.readerListViewNetwork_DoubleClick);
			this.readerListViewNetwork.Enter += new System.EventHandler(this.readerListViewNetwork_Enter);
			this.readerListViewNetwork.Leave += new System.EventHandler(this.readerListViewNetwork_Leave);
			// 
			// textBoxTriggerTimeout
			// 
			this.textBoxTriggerTimeout.Location = new System.Drawing.Point(270, 49);
			this.textBoxTriggerTimeout.Name = "textBoxTriggerTimeout";
			this.textBoxTriggerTimeout.Size = new System.Drawing.Size(42, 20);
			this.textBoxTriggerTimeout.TabIndex = 3;
			this.textBoxTriggerTimeout.Text = "25000";
			this.textBoxTriggerTimeout.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxTriggerTimeout_KeyDown);
			this.textBoxTriggerTimeout.Leave += new System.EventHandler(this.textBoxTriggerTimeout_Leave);
			// 
			// labelTriggerTimeoutMax
			// 
			this.labelTriggerTimeoutMax.Location = new System.Drawing.Point(222, 81);
			this.labelTriggerTimeoutMax.Name = "labelTriggerTimeoutMax";
			this.labelTriggerTimeoutMax.Size = new System.Drawing.Size(42, 13);
			this.labelTriggerTimeoutMax.TabIndex = 21;
			this.labelTriggerTimeoutMax.Text = "label1";
			this.labelTriggerTimeoutMax.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelTriggerTimeoutMin
			// 
			this.labelTriggerTimeoutMin.Location = new System.Drawing.Point(134, 81);
			this.labelTriggerTimeoutMin.Name = "labelTriggerTimeoutMin";
			this.labelTriggerTimeoutMin.Size = new System.Drawing.Size(35, 13);
			this.labelTriggerTimeoutMin.TabIndex = 20;
			this.labelTriggerTimeoutMin.Text = "label1";
			// 
			// trackBarTriggerTimeout
			// 
			this.trackBarTriggerTimeout.LargeChange = 20;
			this.trackBarTriggerTimeout.Location = new System.Drawing.Point(131, 49);
			this.trackBarTriggerTimeout.Maximum = 255;
			this.trackBarTriggerTimeout.Name = "trackBarTriggerTimeout";
			this.trackBarTriggerTimeout.Size = new System.Drawing.Size(133, 45);
			this.trackBarTriggerTimeout.TabIndex = 2;
			this.trackBarTriggerTimeout.TickFrequency = 50;
			this.trackBarTriggerTimeout.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBarTriggerTimeout.ValueChanged += new System.EventHandler(this.trackBarTriggerTimeout_ValueChanged);
			this.trackBarTriggerTimeout.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarTriggerTimeout_KeyUp);
			this.trackBarTriggerTimeout.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarTriggerTimeout_MouseUp);
			// 
			// labelTriggerTimeout
			// 
			this.labelTriggerTimeout.Location = new System.Drawing.Point(17, 52);
			this.labelTriggerTimeout.Name = "labelTriggerTimeout";
			this.labelTriggerTimeout.Size = new System.Drawing.Size(103, 44);
			this.labelTriggerTimeout.TabIndex = 17;
			this.labelTriggerTimeout.Text = "trigger timeout (ms)";
			// 
			// buttonAddNew
			// 
			this.buttonAddNew.Location = new System.Drawing.Point(324, 11);
			this.buttonAddNew.Name = "buttonAddNew";
			this.buttonAddNew.Size = new System.Drawing.Size(106, 24);
			this.buttonAddNew.TabIndex = 1;
			this.buttonAddNew.Text = "add new";
			this.buttonAddNew.Click += new System.EventHandler(this.buttonAddNew_Click);
			// 
			// labelGroupName
			// 
			this.labelGroupName.AutoSize = true;
			this.labelGroupName.Location = new System.Drawing.Point(17, 16);
			this.labelGroupName.Name = "labelGroupName";
			this.labelGroupName.Size = new System.Drawing.Size(63, 13);
			this.labelGroupName.TabIndex = 15;
			this.labelGroupName.Text = "group name";
			// 
			// comboBoxGroupName
			// 
			this.comboBoxGroupName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxGroupName.Location = new System.Drawing.Point(139, 13);
			this.comboBoxGroupName.Name = "comboBoxGroupName";
			this.comboBoxGroupName.Size = new System.Drawing.Size(173, 21);
			this.comboBoxGroupName.TabIndex = 0;
			this.comboBoxGroupName.SelectedIndexChanged += new System.EventHandler(this.comboBoxGroupName_SelectedIndexChanged);
			// 
			// imageListReaders
			// 
			this.imageListReaders.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListReaders.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListReaders.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// MasterSlaveDialog
			// 
			this.Controls.Add(this.panelBack);
			this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
			this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
			this.Name = "MasterSlaveDialog";
			this.Size = new System.Drawing.Size(464, 543);
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.MasterSlaveDialog_Layout);
			this.Controls.SetChildIndex(this.panelBack, 0);
			this.panelBack.ResumeLayout(false);
			this.panelBack.PerformLayout();
			this.groupBoxSynchronizedAcquisition.ResumeLayout(false);
			this.groupBoxSynchronizedAcquisition.PerformLayout();
			this.groupBoxAcquisitionDelay.ResumeLayout(false);
			this.groupBoxAcquisitionDelay.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarAcquisitionDelay)).EndInit();
			this.groupBoxGroupTriggering.ResumeLayout(false);
			this.panelGroupTriggering.ResumeLayout(false);
			this.panelGroupTriggering.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarTriggerTimeout)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		#region ClipBoard
		/// <summary>
		/// Cuts the selected text of the focused text box to the clipboard.
		/// </summary>
		[Browsable(false), ReadOnly(true)]
		[Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		public override void Cut()
		{
			// Cut, Copy and Paste do nothing while the pane is hidden, and otherwise act only on
			// the focused control.
			if (!this.Visible)
				return;
			if (textBoxTriggerTimeout.SelectionLength > 0 && textBoxTriggerTimeout.Focused)
			{
				textBoxTriggerTimeout.Cut();
			}
			if (textBoxAcquisitionDelay.SelectionLength > 0 && textBoxAcquisitionDelay.Focused)
			{
				textBoxAcquisitionDelay.Cut();
			}
		}
		/// <summary>
		/// Copies the selected portion of the pane to the clipboard.
		/// </summary>
		[Browsable(false), ReadOnly(true)]
		[Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		public override void Copy()
		{
			if (!this.Visible)
				return;
			if (textBoxTriggerTimeout.SelectionLength > 0 && textBoxTriggerTimeout.Focused)
			{
				textBoxTriggerTimeout.Copy();
			}
			if (comboBoxGroupName.Focused)
			{
				Clipboard.SetDataObject(comboBoxGroupName.Text, true);
			}
			lock (readerListViewNetwork)
			{
				if (readerListViewNetwork.Focused)
				{
					System.Windows.Forms.ListView.SelectedListViewItemCollection selectedItems = readerListViewNetwork.SelectedItems;
					if (selectedItems.Count > 0)
					{
						// Copying from a focused list joins the texts of the selected items with
						// CRLF; for example, two selected readers become "a\r\nb".
						string selectedText = "";
						foreach (ListViewItem lvItem in selectedItems)
						{
							if (selectedText.Length > 0)
								selectedText += "\r\n";
							selectedText += lvItem.Text;
						}
						Clipboard.SetDataObject(selectedText, true);
					}
				}
			}
			lock (readerListViewGroup)
			{
				if (readerListViewGroup.Focused)
				{
					System.Windows.Forms.ListView.SelectedListViewItemCollection selectedItems = readerListViewGroup.SelectedItems;
					if (selectedItems.Count > 0)
					{
						string selectedText = "";
						foreach (ListViewItem lvItem in selectedItems)
						{
							if (selectedText.Length > 0)
								selectedText += "\r\n";
							selectedText += lvItem.Text;
						}
						Clipboard.SetDataObject(selectedText, true);
					}
				}
			}
			if (textBoxAcquisitionDelay.SelectionLength > 0 && textBoxAcquisitionDelay.Focused)
			{
				textBoxAcquisitionDelay.Copy();
			}
		}
		/// <summary>
		/// Pastes the content of the clipboard into the focused text box.
		/// </summary>
		[Browsable(false), ReadOnly(true)]
		[Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		public override void Paste()
		{
			if (!this.Visible)
				return;
			// Pasting is offered only when the clipboard holds text, and only into the two numeric
			// text boxes.
			if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
			{
				if (textBoxTriggerTimeout.Focused)
				{
					textBoxTriggerTimeout.Paste();
				}
				if (textBoxAcquisitionDelay.Focused)
				{
					textBoxAcquisitionDelay.Paste();
				}
			}
		}
		#endregion

		#region Expression evaluation
		///<summary>
		/// Method that listens to all value changed events from parameters this pane is subscribed to.
		/// </summary>
		/// <param name="sender"> sender of params change event </param>
		/// <param name="e"> dispatched event arguments </param>
		protected override void paramToSubscribe_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
		{
			// Each parameter's Show expression sets the visibility of its controls and its State
			// expression sets whether they are enabled. Parameters that are null are skipped.
			if (mManager == null)
				return;
			if (masterSlaveModeParameter != null)
			{
				radioButtonIndependentTriggering.Visible = radioButtonGroupTriggering.Visible = groupBoxGroupTriggering.Visible =
					mManager.EvaluateExpression(masterSlaveModeParameter.Show, masterSlaveModeParameter);
				radioButtonIndependentTriggering.Enabled = radioButtonGroupTriggering.Enabled = groupBoxGroupTriggering.Enabled =
					mManager.EvaluateExpression(masterSlaveModeParameter.State, masterSlaveModeParameter);
			}
			if (masterSlaveGroupNameParameter != null)
			{
				// The group name governs the whole group panel, including both lists and their
				// buttons.
				panelGroupTriggering.Visible =
					mManager.EvaluateExpression(masterSlaveGroupNameParameter.Show, masterSlaveGroupNameParameter);
				panelGroupTriggering.Enabled =
					mManager.EvaluateExpression(masterSlaveGroupNameParameter.State, masterSlaveGroupNameParameter);
			}
			if (masterSlaveResponseTimeoutParameter != null)
			{
				labelTriggerTimeout.Visible = trackBarTriggerTimeout.Visible = labelTriggerTimeoutMin.Visible =
					labelTriggerTimeoutMax.Visible = textBoxTriggerTimeout.Visible =
					mManager.EvaluateExpression(masterSlaveResponseTimeoutParameter.Show, masterSlaveResponseTimeoutParameter);
				labelTriggerTimeout.Enabled = trackBarTriggerTimeout.Enabled = labelTriggerTimeoutMin.Enabled =
					labelTriggerTimeoutMax.Enabled = textBoxTriggerTimeout.Enabled =
					mManager.EvaluateExpression(masterSlaveResponseTimeoutParameter.State, masterSlaveResponseTimeoutParameter);
			}
			if (synchronizedAcquisitionEnableParameter != null)
			{
				checkBoxEnabled.Visible = mManager.EvaluateExpression(synchronizedAcquisitionEnableParameter.Show, synchronizedAcquisitionEnableParameter);
				checkBoxEnabled.Enabled = mManager.EvaluateExpression(synchronizedAcquisitionEnableParameter.State, synchronizedAcquisitionEnableParameter);
			}
			if (synchronizedAcquisitionTriggerDelayParameter != null)
			{
				groupBoxAcquisitionDelay.Visible =
					mManager.EvaluateExpression(synchronizedAcquisitionTriggerDelayParameter.Show, synchronizedAcquisitionTriggerDelayParameter);
				groupBoxAcquisitionDelay.Enabled =
					mManager.EvaluateExpression(synchronizedAcquisitionTriggerDelayParameter.State, synchronizedAcquisitionTriggerDelayParameter);
			}
			if (synchronizedAcquisitionMasterParameter != null)
			{
				checkBoxMaster.Visible = mManager.EvaluateExpression(synchronizedAcquisitionMasterParameter.Show, synchronizedAcquisitionMasterParameter);
				checkBoxMaster.Enabled = mManager.EvaluateExpression(synchronizedAcquisitionMasterParameter.State, synchronizedAcquisitionMasterParameter);
			}
			if (synchronizedAcquisitionTerminationParameter != null)
			{
				checkBoxBusTerminator.Visible =
					mManager.EvaluateExpression(synchronizedAcquisitionTerminationParameter.Show, synchronizedAcquisitionTerminationParameter);
				checkBoxBusTerminator.Enabled =
					mManager.EvaluateExpression(synchronizedAcquisitionTerminationParameter.State, synchronizedAcquisitionTerminationParameter);
			}
		}
		#endregion
	}
}
