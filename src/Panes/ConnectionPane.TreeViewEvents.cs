/*
 * Keeps the connection pane's device tree in step with port discovery and with what the user does
 * in it. Category nodes sit at level 0 and device nodes at level 1. Each device node carries a
 * NetworkDeviceInfo in its Tag. COM port nodes are keyed by port name, kept in sorted order, and
 * refreshed, added or removed as scans report. Network devices can also be added by hand after
 * duplicate checks. Each handler that edits the tree locks the tree view, and a device the user
 * selects is remembered in lastSelectedDeviceKey so several of these methods can reselect it after
 * a change. Selection, double-click, key and mouse handlers drive connect and disconnect, deletion
 * and a context menu, while timers and search events blink a connecting indicator and re-enable
 * refreshing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.Data;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Cognex.GalnoRia.DataMan.DmccFirmwareUpdate;
using System.Windows.Forms.VisualStyles;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    public partial class ConnectionPane : PaneBase, IDeveloperMode
    {
        /// <summary>Process connected devices</summary>
        /// <param name="scanResult">Scan result</param>
        private void updateTreeViewComPorts(ComPortScanResult scanResult)
        {
            // Skipped entirely once the tree view is disposed, so a late scan result never touches
            // a destroyed control.
            if (!treeViewPortsAndDevices.IsDisposed)
            {
                // Every tree edit in this file locks the tree view object, so the searches and
                // changes made here do not interleave with the other methods that take the same
                // lock.
                lock (treeViewPortsAndDevices)
                {
                    // Get reference to ComPorts node. Its assumed to be first in list.
                    TreeNode[] rootComport = FindNodeComPorts();
                    // If FindNodeComPorts returns no node, there is no COM category and the scan
                    // result is dropped.
                    if (rootComport.Length > 0)
                    {
                        TreeNode rootTreeNode = rootComport[0];

                        // Search in IDReader nodes whether IDREader exists which belongs to found IDReader in network.
                        TreeNode[] foundNodes = rootTreeNode.Nodes.Find(scanResult.Port, true);
                        // COM nodes are keyed by port name (insertTreeViewComPort sets Name to the
                        // port), and Find searches the whole subtree. A port without a node is not
                        // added here; only existing nodes are refreshed.
                        if (foundNodes.Length > 0)
                        {
                            TreeNode existingTreeNodeToUpdate = foundNodes[0];

                            // Update name of found IDReader (User may change name).
                            existingTreeNodeToUpdate.ToolTipText = scanResult.Name;

                            // Update model name, firmware version and image of found IDReader.
                            NetworkDeviceInfo networkDeviceInfo = existingTreeNodeToUpdate.Tag as NetworkDeviceInfo;
                            // The cast result is used without a check, so this relies on the
                            // node's Tag being a NetworkDeviceInfo, as insertTreeViewComPort
                            // creates it.
                            networkDeviceInfo.ModelNameProp = scanResult.Device;
                            networkDeviceInfo.FirmwareVersionProp = scanResult.FirmwareVersion;
                            // The display text gains the model in brackets, e.g. port COM3 with
                            // device Model becomes "COM3 (Model)". The Name key stays the bare
                            // port, so later Find and RemoveByKey calls still match.
                            existingTreeNodeToUpdate.Text = scanResult.Port + " (" + scanResult.Device + ")";

                            // The chained assignment gives the node the same model-based image
                            // whether or not it is selected.
                            existingTreeNodeToUpdate.ImageIndex = existingTreeNodeToUpdate.SelectedImageIndex = ImageListUtils.GetDeviceImageIndex(scanResult.Device);
                        }

                        // Select last selected IDReader if exists.
                        if (!String.IsNullOrEmpty(lastSelectedDeviceKey))
                        {
                            // lastSelectedDeviceKey is recorded in
                            // treeViewPortsAndDevices_AfterSelect. Searching under the COM root
                            // restores that selection after the update.
                            List<TreeNode> deviceNodes = FindNodesForDeviceKey(rootTreeNode, lastSelectedDeviceKey, true);
                            if (deviceNodes.Count > 0)
                            {
                                // Only the first match is used if several nodes carry the same
                                // key.
                                TreeNode deviceNode = deviceNodes[0];
                                // Clearing the selection first turns the next assignment into a
                                // change from no selection to the node, even if that node was
                                // already selected.
                                treeViewPortsAndDevices.SelectedNode = null;
                                treeViewPortsAndDevices.SelectedNode = deviceNode;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>Insert new device to treeview with device list</summary>
        /// <param name="portName">Port name of new device</param>
        /// <param name="select">Select the node</param>
        public void insertTreeViewComPort(string portName, bool select)
        {
            //check whether device should be skipped
            foreach (string port in GetPortsToSkip())
            {
                // The comparison ignores case, so "com5" in the skip list also skips "COM5".
                if (port.ToLowerInvariant() == portName.ToLowerInvariant())
                    return;
            }

            // These are the port names discovery currently reports. They are used below to drop a
            // selected port node whose port is no longer available.
            var availablePorts = _MainGuiManager.DiscoveryManager.AvailableComPorts;
            var availablePortsNames = new string[availablePorts.Length];
            for (int i = 0; i < availablePorts.Length; i++)
                availablePortsNames[i] = availablePorts[i].Port;

            if (!treeViewPortsAndDevices.IsDisposed)
            {
                lock (treeViewPortsAndDevices)
                {

                    // Get reference to com port nodes. Its assumed to be first node in list.
                    TreeNode[] rootComPorts = FindNodeComPorts();
                    if (rootComPorts.Length > 0)
                    {
                        TreeNode rootNode = rootComPorts[0];

                        // If node is root node and port doesn't have device (have wrong name port) delete it.
                        TreeNode selectedNode = treeViewPortsAndDevices.SelectedNode;
                        if (selectedNode != null)
                        {
                            // Only a selected node that is a direct child of the COM root is
                            // checked. If its name is not among the available ports, it is removed
                            // before the new port is added. Example: COM7 is selected but
                            // discovery lists only COM1 and COM3, so COM7's node goes.
                            if (selectedNode.Parent == rootNode)
                            {
                                string thisPort = selectedNode.Name;
                                if ((Array.IndexOf(availablePortsNames, thisPort)) < 0)
                                    rootNode.Nodes.Remove(selectedNode);
                            }
                        }
                        
                        // Add only node which not exists.
                        TreeNode[] rootNodeFound = rootNode.Nodes.Find(portName, true);
                        // Looking up the port name first makes the insert idempotent: an existing
                        // node for the port is left as it is.
                        if (rootNodeFound.Length == 0)
                        {
                            TreeNode treeNode = new TreeNode(portName);
                            // Name is the key that Find and RemoveByKey use in the other COM
                            // methods, so it must be the bare port name.
                            treeNode.Name = portName;
                            treeNode.ImageIndex = treeNode.SelectedImageIndex = 0; // Default non-device image
                            // Each COM node gets a ComPort NetworkDeviceInfo with an empty second
                            // string and no device object, stamped with the current time. Other
                            // handlers cast Tag to this type.
                            treeNode.Tag = new NetworkDeviceInfo(DeviceInterfaceType.ComPort, portName, "", null, null, false, DateTime.Now);

                            // Insert node into sorted position.
                            int i = 0;
                            // This keeps the children ordered by SortableComPort.CompareTo. The
                            // loop stops at the first child that the new port sorts before, and
                            // the new node is inserted in that child's place.
                            SortableComPort newPort = new SortableComPort(portName);
                            for (; i < rootNode.Nodes.Count; ++i)
                            {
                                TreeNode child = rootNode.Nodes[i];
                                if (newPort.CompareTo(new SortableComPort(child.Text)) < 0)
                                {
                                    // IndexOf(child) equals i here, so the new node lands just
                                    // before the first child that sorts after it.
                                    rootNode.Nodes.Insert(rootNode.Nodes.IndexOf(child), treeNode);
                                    // With select false, the node is inserted but the selection
                                    // does not move.
                                    if (!select)
                                        break;
                                    treeViewPortsAndDevices.SelectedNode = treeNode;
                                    treeNode.EnsureVisible();
                                    break;
                                }
                            }
                            // If the loop found no child that sorts after the new port, i equals
                            // Count and the node is appended. After an insert inside the loop,
                            // Count has grown past i, so this branch is skipped and the node is
                            // not added twice.
                            if (i >= rootNode.Nodes.Count)
                            {
                                rootNode.Nodes.Insert(rootNode.Nodes.Count, treeNode);
                                if (select)
                                {
                                    treeViewPortsAndDevices.SelectedNode = treeNode;
                                    treeNode.EnsureVisible();
                                }
                            }
                        }

                        // Select last selected sensor if exists.
                        if (!select && !String.IsNullOrEmpty(lastSelectedDeviceKey))
                        {
                            // When the caller did not ask to select the new port, the remembered
                            // device is reselected instead, so adding a port does not take the
                            // selection away from it.
                            List<TreeNode> deviceNodes = FindNodesForDeviceKey(rootNode, lastSelectedDeviceKey, true);
                            if (deviceNodes.Count > 0)
                            {
                                TreeNode deviceNode = deviceNodes[0];
                                treeViewPortsAndDevices.SelectedNode = deviceNode;
                                if(deviceNode != null)
                                    deviceNode.EnsureVisible();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>Remove device from treeview with device list</summary>
        /// <param name="portName">Port name of device</param>
        public void removeTreeViewComPort(string portName)
        {
            // As in the other COM methods, nothing happens once the tree view is disposed.
            if (!treeViewPortsAndDevices.IsDisposed)
            {
                lock (treeViewPortsAndDevices)
                {
                    // Get reference to com port nodes. Its assumed to be first node in list.
                    TreeNode[] rootComPorts = FindNodeComPorts();
                    // Without a COM category node there is nothing to remove or reselect.
                    if (rootComPorts.Length > 0)
                    {
                        TreeNode rootNode = rootComPorts[0];

                        // Search in IDReader nodes whether IDREader exists which belongs to found IDReader in network.
                        TreeNode[] foundNodes = rootNode.Nodes.Find(portName, true);
                        // RemoveByKey removes the first direct child of the COM root whose Name
                        // equals the port. A port that has no node leaves the tree unchanged.
                        if (foundNodes.Length >= 0)
                            rootNode.Nodes.RemoveByKey(portName);

                        // Select last selected IDReader if exists.
                        if (!String.IsNullOrEmpty(lastSelectedDeviceKey))
                        {
                            // Restores the remembered device selection after the removal. If the
                            // removed port was that device, no match is found and no node is
                            // selected here.
                            List<TreeNode> deviceNodes = FindNodesForDeviceKey(rootNode, lastSelectedDeviceKey, true);
                            if (deviceNodes.Count > 0)
                            {
                                TreeNode deviceNode = deviceNodes[0];
                                treeViewPortsAndDevices.SelectedNode = deviceNode;
                            }
                        }
                    }
                }
            }            
        }

        //==== Blinking ===============================================================
        /// <summary>Handler for timerBlink timer ticks</summary>
        /// <param name="sender">Handler parameter</param>
        /// <param name="e">Handler parameter</param>
        private void timerBlink_Tick(object sender, EventArgs e)
        {
            // actBlinkColor holds the blink phase. Yellow means pictureBox2 is in front, so this
            // tick brings pictureBox3 forward and stores the back color; any other value switches
            // back. Both boxes paint the connecting text, so the swap shows as a blink.
            if (actBlinkColor == Color.Yellow)
            {
                pictureBox3.BringToFront();
                actBlinkColor = this.BackColor;
            }
            else
            {
                pictureBox2.BringToFront();
                actBlinkColor = Color.Yellow;
            }
            // Pending window messages are processed so the z-order change is painted on this tick.
            Application.DoEvents();
        }

        /// <summary>Handler for timerSignalNewDevices timer ticks</summary>
        /// <param name="sender">Handler parameter</param>
        /// <param name="e">Handler parameter</param>
        private void timerSignalNewDevices_Tick(object sender, EventArgs e)
        {
            // The timer is one-shot: it stops itself on its first tick and then sets the flag that
            // allows new devices to be signalled.
            timerSignalNewDevices.Stop();
            signalNewDevices = true;
        }

        /// <summary>Handler for buttonRefreshPorts button clicks</summary>
        /// <param name="sender">Handler parameter</param>
        /// <param name="e">Handler parameter</param>
        private void buttonRefreshPorts_Click(object sender, EventArgs e)
        {
            // The refresh button stays disabled and signalling stays off until
            // mManager_ComPortSearchingFinished turns them back on.
            dropDownButtonRefreshDevices.Enabled = false;
            signalNewDevices = false;

            refreshPortsAndDevices(); // Do instant start of searching.

            // This blocks the UI thread for half a second between the refresh and the restarted
            // COM search.
            System.Threading.Thread.Sleep(500); // Wait for searching to stop.

            // Do restart searching.
            _MainGuiManager.DiscoveryManager.SearchAvailableComPorts(true, GetPortsToSkip());
            // The wait cursor stays until the search-finished handler resets it.
            this.Cursor = Cursors.WaitCursor;
        }

        /// <summary>Handler for mManager_ComPortSearchingFinished events</summary>
        /// <param name="sender">Handler parameter</param>
        /// <param name="e">Handler parameter</param>
        private void mManager_ComPortSearchingFinished(object sender, EventArgs e)
        {
            // The cursor is always reset. The refresh button and signalling come back only when
            // the pane is not connecting, connected or cancelling.
            this.Cursor = Cursors.Default;
            if (connectionState == ConnectionState.Connecting || connectionState == ConnectionState.Connected || connectionState == ConnectionState.Cancelling)
                return;
            dropDownButtonRefreshDevices.Enabled = true;
            this.signalNewDevices = true;
        }

        /// <summary>
        /// Shared paint routine: it draws the localized text for resourceKey centred in a 270 by 40
        /// area at the control's top-left corner, in 16-point Tahoma with the system text color.
        /// </summary>
        private void pictureBox_Paint(string resourceKey, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            SolidBrush brush = new SolidBrush(SystemColors.ControlText);
            Font drawFont = new Font("Tahoma", 16);
            RectangleF drawRect = new RectangleF(new PointF(0, 0), new SizeF(270, 40));
            StringFormat sFormat = new StringFormat();
            sFormat.Alignment = StringAlignment.Center;
            sFormat.LineAlignment = StringAlignment.Center;
            g.DrawString(UIResources.GetString(resourceKey), drawFont, brush, drawRect, sFormat);
        }
        private void pictureBox4_Paint(object sender, PaintEventArgs e)
        {
            pictureBox_Paint("DisconnectedString", e);
        }

        /// <summary>
        /// pictureBox3 and pictureBox2 show the same connecting text; timerBlink_Tick alternates
        /// which of them is on top.
        /// </summary>
        private void pictureBox3_Paint(object sender, PaintEventArgs e)
        {
            pictureBox_Paint("connectingString", e);
        }

        private void pictureBox2_Paint(object sender, PaintEventArgs e)
        {
            pictureBox_Paint("connectingString", e);
        }

        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            pictureBox_Paint("connectedString", e);
        }

        //==== Device management ===============================================================
        private void treeViewPortsAndDevices_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Resets the custom highlight colors on the node that is losing the selection.
            // AfterSelect applies them to the new node, so only one node keeps them.
            lock (treeViewPortsAndDevices)
            {
                // Deselect previously selected device
                if (treeViewPortsAndDevices.SelectedNode != null)
                {
                    treeViewPortsAndDevices.SelectedNode.BackColor = Color.Empty;
                    treeViewPortsAndDevices.SelectedNode.ForeColor = Color.Empty;
                }
            }
        }

        /// <summary>Handler for AfterSelect events in the treeViewPortsAndDevices member</summary>
        /// <param name="sender">Handler parameter</param>
        /// <param name="e">Handler parameter</param>
        private void treeViewPortsAndDevices_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                lock (treeViewPortsAndDevices)
                {
                    // Is selected node a device
                    TreeNode selectedDevice = treeViewPortsAndDevices.SelectedNode;
                    // Level 1 nodes are devices under a category. Selecting a category node at
                    // level 0 leaves lastSelectedDeviceKey unchanged.
                    if (selectedDevice.Level == 1)
                    {
                        NetworkDeviceInfo info = selectedDevice.Tag as NetworkDeviceInfo;
                        if (info != null)
                            lastSelectedDeviceKey = info.GetDeviceKey();
                    }
                    
                    // Try to update connection settings
                    UpdateConnectionParams();

                    // When the pane is not Disconnected, the connection parameters above are still
                    // updated, but the new node is not highlighted and button states are left
                    // alone.
                    if (connectionState != ConnectionState.Disconnected)
                        return;

                    // Select newly selected device
                    e.Node.BackColor = SystemColors.Highlight;
                    e.Node.ForeColor = SystemColors.HighlightText;

                    // Enable/disable controls depending on whether we have selection or not
                    UpdateConnectionButtonStates();
                }
            }
            catch (Exception ex)
            {
                // Any failure while handling the selection is logged and leaves both the connect
                // and process monitor buttons disabled.
                Debug.print(this, Debug.DebugLevel.Error, ex);
                buttonConnectDisconnect.Enabled = false;
                buttonProcessMonitor.Enabled = false;
            }
        }

        private void treeViewPortsAndDevices_Click(object sender, EventArgs e)
        {
            // Any click on the tree cancels a pending reconnect.
            _MainGuiManager.CancelReconnect();
        }

        /// <summary>Handler for DoubleClick events in the treeViewPortsAndDevices member</summary>
        /// <param name="sender">Handler parameter</param>
        /// <param name="e">Handler parameter</param>
        private void treeViewPortsAndDevices_DoubleClick(object sender, EventArgs e)
        {
            // Only double-clicks that carry mouse data and use the left button go on.
            MouseEventArgs mouseEventArgs = e as MouseEventArgs;
            if (mouseEventArgs == null)
                return;

            if (mouseEventArgs.Button != MouseButtons.Left)
                return;
        
            try
            {
                // Connected asks before disconnecting, and No ends the handler. Connecting and
                // Cancelling ignore the double-click. Disconnected cancels any pending reconnect
                // first.
                switch (connectionState)
                {
                    case ConnectionState.Connected:
                        if (MessageBox.Show(UIResources.GetString("MessageBoxAskCloseConnection"),
                            UIResources.GetString("ProgressDialogCancelButtonCloseText"),
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // After a confirmed disconnect the code carries on below, so the same
                            // double-click can then connect to the selected node if the connect
                            // button is enabled.
                            DoConnectDisconnect(DeviceConnectionType.BySelectedDevice);
                        } else
                        {
                            return;
                        }
                        break;

                    case ConnectionState.Cancelling:
                        return;

                    case ConnectionState.Connecting:
                        return;

                    case ConnectionState.Disconnected:
                        _MainGuiManager.CancelReconnect();
                        break;
                    default:
                        break;
                }

                // The highlight is applied here directly because AfterSelect skips it whenever the
                // state was not Disconnected.
                lock (treeViewPortsAndDevices)
                {
                    // Select newly selected device
                    TreeNode treeNode = treeViewPortsAndDevices.SelectedNode;
                    treeNode.BackColor = SystemColors.Highlight;
                    treeNode.ForeColor = SystemColors.HighlightText;

                    // Enable/disable controls depending on whether we have selection or not
                    UpdateConnectionButtonStates();

                    // Do connect
                    if (buttonConnectDisconnect.Enabled)
                    {
                        // The process monitor button is turned off before the connect starts.
                        buttonProcessMonitor.Enabled = false;
                        DoConnectDisconnect(DeviceConnectionType.BySelectedDevice);
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.print(this, Debug.DebugLevel.Error, ex);
                buttonConnectDisconnect.Enabled = false;
                buttonProcessMonitor.Enabled = false;
            }
        }

        /// <summary>
        /// Decides whether a manual network device with this name and IP may be added or edited.
        /// editedNetworkNode is left out of the comparison so an edited device does not clash with
        /// itself; null compares against every child.
        /// </summary>
        private bool CheckIfManualDeviceMayBeAdded(string deviceName, System.Net.IPAddress ipAddress, TreeNode editedNetworkNode)
        {
            lock (treeViewPortsAndDevices)
            {
                // Creates the network category if it is missing. If it still cannot be found, the
                // result is false.
                TreeNode[] nodes = FindNodeNetworkDevices();
                if (nodes.Length == 0)
                {
                    AddNodeNetworkDevices();
                    nodes = FindNodeNetworkDevices();
                }
                if(nodes.Length > 0)
                {
                    TreeNode nodeNetWorkdDevices = nodes[0];
                    bool allow = true;
                    bool sameNameFound = false;
                    bool sameIPFound = false;
                    // Each kind of clash is asked about at most once. A name clash answered No
                    // returns false at once. An IP clash answered No leaves allow false and ends
                    // the scan. Example: one node shares the name (Yes) and another shares the IP
                    // (No), so the result is false.
                    foreach (TreeNode tn in nodeNetWorkdDevices.Nodes)
                    {
                        if (tn != editedNetworkNode)
                        {
                            NetworkDeviceInfo info = tn.Tag as NetworkDeviceInfo;
                            if (info != null)
                            {
                                if (!sameNameFound && info.NameProp == deviceName)
                                {
                                    allow = false;
                                    sameNameFound = true;
                                    DialogResult res =
                                        MessageBox.Show(
                                            UIResources.GetString("MessageBoxAskAddDeviceSameName"),
                                            UIResources.GetString("MessageBoxCaptionDeviceExists"),
                                            MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Question);
                                    if (res == DialogResult.Yes)
                                    {
                                        allow = true;
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }

                                // Stored devices with no IP are skipped, so Equals is never called
                                // on null.
                                if (!sameIPFound && info.IpAddressProp != null && info.IpAddressProp.Equals(ipAddress))
                                {
                                    allow = false;
                                    sameIPFound = true;
                                    DialogResult res =
                                        MessageBox.Show(
                                            UIResources.GetString("MessageBoxAskAddDeviceSameIP"),
                                            UIResources.GetString("MessageBoxCaptionDeviceExists"),
                                            MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Question);
                                    if (res == DialogResult.Yes)
                                    {
                                        allow = true;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // True when there was no clash, or when every clash found was confirmed with
                    // Yes.
                    return allow;
                }
                return false;
            }
        }




        /// <summary>
        /// Ask user for adding manual device.
        /// </summary>
        /// <param name="sender">Handler parameter</param>
        /// <param name="e">Handler parameter</param>
        private void buttonAddDevice_Click(object sender, EventArgs e)
        {
            // These buttons stay disabled while the dialog is open. UpdateConnectionButtonStates
            // at the end restores them for the current connection state, whatever the dialog
            // returns.
            buttonConnectDisconnect.Enabled = false;
            buttonProcessMonitor.Enabled = false;
            buttonForceNetworkSettings.Enabled = false;

            AddDeviceDialog dlg = new AddDeviceDialog();

            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                lock (treeViewPortsAndDevices)
                {
                    // Get Device name and IP address.
                    string name = dlg.DeviceName.Trim();
                    // The name and IP text are trimmed before the checks and before the IP is
                    // parsed.
                    System.Net.IPAddress ip = System.Net.IPAddress.Parse(dlg.IPAddress.Trim());

                    // Check from collection if the same device is already there.
                    if (CheckIfManualDeviceMayBeAdded(name, ip, null))
                    {
                        // Create and store information to collections.
                        NetworkDevice networkDevice = new NetworkDevice(System.Net.NetworkInformation.PhysicalAddress.None,
                            String.Empty, String.Empty, true, ip, System.Net.IPAddress.None, System.Net.IPAddress.None,
                             System.Net.IPAddress.None, String.Empty, String.Empty, String.Empty, String.Empty, -1, -1, null,
                            DataManFirmwareDeviceId.Invalid, CommunicationInterface.Unknown);
                        // Only the IP is known for a manual device: it has no MAC, an invalid
                        // firmware device id and an unknown interface. It is stamped with
                        // DateTime.MinValue, whereas COM nodes get the current time.
                        NetworkDeviceInfo networkDeviceInfo = new NetworkDeviceInfo(DeviceInterfaceType.EthernetNetwork, name, String.Empty, networkDevice, null, true, DateTime.MinValue);
                        
                        // The device goes into the discovery collection first, and its key is
                        // stored before the tree is refreshed, so it is the remembered selection
                        // when the network nodes are rebuilt.
                        _MainGuiManager.DiscoveryManager.AddDeviceToCollection(networkDeviceInfo, true);
                        lastSelectedDeviceKey = networkDeviceInfo.GetDeviceKey();
                        
                        // Update treeview.
                        updateTreeViewNetworkDevices();
                    }
                }
            }

            // Restore buttons context with connection state.
            UpdateConnectionButtonStates();
            // Keyboard focus returns to the tree, where the Delete and Return keys act on the
            // selection.
            treeViewPortsAndDevices.Focus();
        }

        /// <summary>
        /// Delete one network device from tree view.
        /// </summary>
        /// <param name="deleteDeviceInfo"></param>
        private void deleteNetworkItemFromTreeView(NetworkDeviceInfo deleteDeviceInfo)
        {
            // Removes the first level-1 node whose Tag equals the given info. The direct cast
            // expects every child of every category to carry a NetworkDeviceInfo.
            lock (treeViewPortsAndDevices)
            {
                TreeNode selectedItem = treeViewPortsAndDevices.SelectedNode;
                foreach (TreeNode treeNode in treeViewPortsAndDevices.Nodes)
                {
                    foreach (TreeNode childNode in treeNode.Nodes)
                    {
                        if (((NetworkDeviceInfo)childNode.Tag).Equals(deleteDeviceInfo))
                        {
                            // If that node is selected, the selection is cleared and a neighbour
                            // (the previous one first, else the next) is scrolled into view
                            // without being selected.
                            if (selectedItem != null && selectedItem == childNode)
                            {
                                treeViewPortsAndDevices.SelectedNode = null;
                                TreeNode prevNode = selectedItem.PrevNode;
                                TreeNode nextNode = selectedItem.NextNode;

                                if (prevNode != null)
                                {
                                    prevNode.EnsureVisible();
                                }
                                else if (nextNode != null)
                                {
                                    nextNode.EnsureVisible();
                                }
                            }
                            treeNode.Nodes.Remove(childNode);
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Delete current selected device from tree view.
        /// </summary>
        private void deleteSelectedItemFromTreeView()
        {
            // Handles both levels. A category node removes the whole category and clears the
            // discovery collection; a device node is handled by its type.
            lock (treeViewPortsAndDevices)
            {
                TreeNode selectedItem = treeViewPortsAndDevices.SelectedNode;
                if (selectedItem != null)
                {
                    foreach (TreeNode treeNode in treeViewPortsAndDevices.Nodes)
                    {
                        if (treeNode == selectedItem)
                        {
                            // A neighbouring category is selected before removal, with the
                            // previous one preferred over the next.
                            TreeNode prevNode = selectedItem.PrevNode;
                            TreeNode nextNode = selectedItem.NextNode;

                            if (prevNode != null)
                            {
                                treeViewPortsAndDevices.SelectedNode = prevNode;
                                prevNode.EnsureVisible();
                            }
                            else if (nextNode != null)
                            {
                                treeViewPortsAndDevices.SelectedNode = nextNode;
                                nextNode.EnsureVisible();
                            }

                            _MainGuiManager.DiscoveryManager.ClearDeviceCollection();
                            treeViewPortsAndDevices.Nodes.Remove(selectedItem);
                            return;
                        }

                        foreach (TreeNode childNode in treeNode.Nodes)
                        {
                            // A device node: a sibling is selected first, again with the previous
                            // one preferred over the next.
                            if (childNode == selectedItem)
                            {
                                TreeNode prevNode = selectedItem.PrevNode;
                                TreeNode nextNode = selectedItem.NextNode;

                                if (prevNode != null)
                                {
                                    treeViewPortsAndDevices.SelectedNode = prevNode;
                                    prevNode.EnsureVisible();
                                }
                                else if (nextNode != null)
                                {
                                    treeViewPortsAndDevices.SelectedNode = nextNode;
                                    nextNode.EnsureVisible();
                                }

                                // The type checks read the current selection. That is now the
                                // sibling under the same category, or the item itself if it had no
                                // sibling.
                                if (IsSelectedNodeNetwork())
                                {
                                    NetworkDeviceInfo selectedDeviceInfo = selectedItem.Tag as NetworkDeviceInfo;
                                    if (selectedDeviceInfo != null)
                                    {
                                        // Network devices are removed from the discovery
                                        // collection; this branch does not remove the tree node
                                        // itself.
                                        _MainGuiManager.DiscoveryManager.RemoveNetworkDeviceFromCollection(selectedDeviceInfo);
                                    }
                                }
                                else
                                {
                                    if (IsSelectedNodeComPort())
                                    {
                                        // The COM node is removed, its info is added to
                                        // deletedCOMPorts and saved, and the COM category text is
                                        // rebuilt with GetCOMRootText.
                                        treeViewPortsAndDevices.Nodes.Remove(selectedItem);
                                        deletedCOMPorts.Add((NetworkDeviceInfo)selectedItem.Tag);
                                        SaveDeletedComPorts();
                                        TreeNode[] nodeComPorts = FindNodeComPorts();
                                        if (nodeComPorts.Length > 0)
                                        {
                                            nodeComPorts[0].Text = GetCOMRootText();
                                        }
                                    }

                                    if (IsSelectedNodeHID())
                                    {
                                        // HID nodes are only removed from the tree.
                                        treeViewPortsAndDevices.Nodes.Remove(selectedItem);
                                    }

                                }
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ask user for delete current selected device from tree view.
        /// </summary>
        private void askDeleteItemFromTreeView()
        {
            lock (treeViewPortsAndDevices)
            {
                // With no selection there is nothing to delete.
                if (treeViewPortsAndDevices.SelectedNode == null)
                    return;
                string question = UIResources.GetString("MessageBoxAskRemoveDevice");
                // Level 0 means a whole category is selected, which needs a different warning
                // text.
                if (treeViewPortsAndDevices.SelectedNode.Level == 0)
                {
                    // Removing a level 0 node takes a whole category with it, so the question text
                    // differs.
                    question = UIResources.GetString("MessageBoxAskRemoveDeviceClass");
                }

                // Deletion runs only after Yes, and the dialog is shown while the tree lock is
                // held.
                if (MessageBox.Show(question, UIResources.GetString("btnRemove"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    deleteSelectedItemFromTreeView();
                }
            }
        }

        private void treeViewPortsAndDevices_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key press cancels a pending reconnect and clears ensureVisible, as mouse down
            // and wheel scrolling also do.
            _MainGuiManager.CancelReconnect();
            ensureVisible = false;
            if (e.KeyCode == Keys.Delete)
            {
                askDeleteItemFromTreeView();
                return;
            }

            // Return toggles the connection for the selected device.
            if (e.KeyCode == Keys.Return)
            {
                DoConnectDisconnect(DeviceConnectionType.BySelectedDevice);
            }
        }

        /// <summary>
        /// Show only context menu if suitable.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Parameters of event.</param>
        private void treeViewPortsAndDevices_MouseClick(object sender, MouseEventArgs e)
        {
            // Every mouse click cancels a pending reconnect. Only a single right click on a node
            // selects it and builds the context menu.
            _MainGuiManager.CancelReconnect();
            lock (treeViewPortsAndDevices)
            {
                // Get tree view node at point.
                TreeNode retrievedNode = treeViewPortsAndDevices.GetNodeAt(e.Location);
              
                // Test whether mouse event belongs to node item.
                if (e.Button == MouseButtons.Right && e.Clicks == 1 && retrievedNode != null)
                {
                    // Select searched node.
                    treeViewPortsAndDevices.SelectedNode = retrievedNode;

                    // Set context menu settings.
                    bool flashSelected = false;
                    bool editSelected = false;
                    bool deleteSelected = false;
                    bool undeleteSelected = false;

                    // Get information about node.
                    NetworkDeviceInfo info = retrievedNode.Tag as NetworkDeviceInfo;
                    // Device nodes choose menu items by interface type. Untagged nodes are
                    // categories, and only the COM category offers Undelete.
                    if (info != null)
                    {
                        switch (info.InterfaceType)
                        {
                            // An Ethernet node is matched to a listed network device by MAC
                            // address. If none matches, every item stays hidden and no menu opens.
                            case DeviceInterfaceType.EthernetNetwork:
                                {
                                    // Flash
                                    System.Net.NetworkInformation.PhysicalAddress deviceMAC = info.MacAddressProp;
                                    var network = ListedNetworkDevices();
                                    foreach (NetworkDevice nd in network)
                                    {
                                        if (nd.MacAddress.Equals(deviceMAC))
                                        {
                                            // Edit/Delete
                                            if (info.IsUserAddedProp)
                                            {
                                                // Edit and Delete are offered only for devices the
                                                // user added by hand.
                                                editSelected = true;
                                                deleteSelected = true;
                                            }

                                            // Flash
                                            DataManDeviceDetails ddd = new DataManDeviceDetails();
                                            ddd.Init("0.0", nd.FirmwareVersion, nd.FirmwareDeviceTypeId, nd.CommInterface, ConnectionMethod.Ethernet);
                                            // Flash is offered when the device details report
                                            // flashing support for this firmware and device type,
                                            // or when the firmware version starts with
                                            // "Development".
                                            if (ddd.Supports(ApplicationFeature.Flashing) ||
                                                nd.FirmwareVersion.StartsWith("Development"))
                                            {
                                                flashSelected = true;
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }

                            // COM nodes allow Delete only; HID nodes allow no item.
                            case DeviceInterfaceType.ComPort:
                                {
                                    // Flash
                                    flashSelected = false;
                                    // Edit
                                    editSelected = false;
                                    // Delete
                                    deleteSelected = true;
                                    break;
                                }

                            case DeviceInterfaceType.HID:
                                {
                                    // Flash
                                    flashSelected = false;
                                    // Edit
                                    editSelected = false;
                                    // Delete
                                    deleteSelected = false;
                                    break;
                                }
                        }
                    }
                    else if (treeViewPortsAndDevices.SelectedNode.Level == 0 && 
                        treeViewPortsAndDevices.SelectedNode.Name == UIResources.GetString("nodeCOMPorts")
                        )
                    {
                        // A level 0 node whose Name equals the localized nodeCOMPorts string is
                        // the COM category, and Undelete is its only item.
                        undeleteSelected = true;
                    }

                    deleteToolStripMenuItem.Visible = deleteSelected;
                    undeleteToolStripMenuItem.Visible = undeleteSelected;
                    flashToolStripMenuItem.Visible = flashSelected;
                    editToolStripMenuItem.Visible = editSelected;

                    // Counts the visible items; the menu opens only if at least one is shown.
                    // Example: a user-added Ethernet device with flashing support shows three
                    // items (Delete, Edit and Flash).
                    int itemCounter = 0;
                    if (deleteSelected) itemCounter++;
                    if (undeleteSelected) itemCounter++;
                    if (flashSelected) itemCounter++;
                    if (editSelected) itemCounter++;

                    if (itemCounter > 0)
                    {
                        // The device tooltip is hidden before the menu appears.
                        toolTipDevice.Hide();
                        // Show context menu.
                        Point p = treeViewPortsAndDevices.PointToScreen(e.Location);
                        // The menu opens below and to the right of the click, offset by the node
                        // height on both axes. A node 18 pixels high clicked at screen point (100,
                        // 200) opens the menu at (118, 218).
                        p.Offset(retrievedNode.Bounds.Height, retrievedNode.Bounds.Height);
                        contextMenuStripDeleteItem.Show(p);
                    }
                }
            }
        }

        private void treeViewPortsAndDevices_MouseDown(object sender, MouseEventArgs e)
        {
            // Pressing a mouse button clears ensureVisible, as key presses and wheel scrolling do.
            ensureVisible = false;
        }

        private void treeViewPortsAndDevices_MouseWheel(object sender, MouseEventArgs e)
        {
            ensureVisible = false;
        }

    }
}
