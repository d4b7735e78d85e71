using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO.Ports;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.Data;
using Cognex.GalnoRia.DataMan.Data.Serial;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    public partial class ConnectionPane
        : PaneBase, Cognex.GalnoRia.DataMan.UI.Panes.IDeveloperMode
    {
        /// <summary>
        /// Looks only at the direct children of parentNode, not deeper levels, and compares each
        /// child's device key with deviceKey. Children whose Tag is not a NetworkDeviceInfo are
        /// skipped. A null or empty key yields an empty list and no search, and callers can always
        /// test Count without checking for null.
        /// </summary>
        private List<TreeNode> FindNodesForDeviceKey(TreeNode parentNode, string deviceKey, bool searchAllChildren)
        {
            List<TreeNode> nodes = new List<TreeNode>();
            if (string.IsNullOrEmpty(deviceKey))
            {
                return nodes;
            }

            foreach (TreeNode node in parentNode.Nodes)
            {
                NetworkDeviceInfo comNodeInfo = node.Tag as NetworkDeviceInfo;
                if (comNodeInfo != null)
                {
                    if (comNodeInfo.GetDeviceKey() == deviceKey)
                    {
                        nodes.Add(node);
                    }
                }
            }
            
            return nodes;
        }

        /// <summary>
        /// Tries each node of the collection in turn through the TreeNode overload and stops at the
        /// first node that yields a selection. A null collection or an empty key returns null
        /// without touching the selection.
        /// </summary>
        private TreeNode SelectChildNodeForDeviceKey(TreeNodeCollection nodes, string deviceKey, bool searchAllChildren)
        {
            if (nodes == null || string.IsNullOrEmpty(deviceKey))
            {
                return null;
            }

            foreach (TreeNode parentNode in nodes)
            {
                TreeNode foundNode = SelectChildNodeForDeviceKey(parentNode, deviceKey, searchAllChildren);
                if (foundNode != null)
                {
                    return foundNode;
                }
            }

            return null;
        }

        /// <summary>
        /// Runs only when lastSelectedDeviceKey is set. The first child whose key matches becomes
        /// the tree's selected node. It is scrolled into view only while the ensureVisible field is
        /// true, which refreshPortsAndDevices sets after a full rebuild. Returns the selected node,
        /// or null when nothing matched.
        /// </summary>
        private TreeNode SelectChildNodeForDeviceKey(TreeNode parentNode, string deviceKey, bool searchAllChildren)
        {
            TreeNode selectedNode = null;

            if (!string.IsNullOrEmpty(lastSelectedDeviceKey))
            {
                List<TreeNode> nodes = FindNodesForDeviceKey(parentNode, deviceKey, searchAllChildren);

                if (nodes.Count > 0)
                {
                    selectedNode = nodes[0];
                    treeViewPortsAndDevices.SelectedNode = selectedNode;

                    if (selectedNode != null && ensureVisible)
                    {
                        selectedNode.EnsureVisible();
                    }
                }
            }

            return selectedNode;
        }

        public void RemoveTreeViewNetworkDevice(PhysicalAddress macAddress)
        {
            // This lock and the others on the same tree object keep discovery updates and
            // selection queries in this file from interleaving.
            lock (treeViewPortsAndDevices)
            {
                TreeNode[] nodes = FindNodeNetworkDevices();
                if (nodes.Length > 0)
                {
                    List<TreeNode> nodesToRemove = new List<TreeNode>();
                    // Only the first network-devices branch is searched; at most one node is
                    // taken, because the loop breaks on the first MAC match.
                    TreeNode networkNode = nodes[0];

                    foreach (TreeNode node in networkNode.Nodes)
                    {
                        NetworkDeviceInfo info = node.Tag as NetworkDeviceInfo;

                        if (info.MacAddressProp.Equals(macAddress))
                        {
                            // The branch node is selected before the device goes, so the selection
                            // does not stay on a node that is being removed.
                            treeViewPortsAndDevices.SelectedNode = networkNode;
                            _MainGuiManager.DiscoveryManager.RemoveNetworkDeviceFromCollection(info);
                            nodesToRemove.Add(node);
                            break;
                        }
                    }

                    // Removal waits until the loop has finished so the child collection is not
                    // changed while it is being enumerated.
                    foreach (TreeNode nodeToRemove in nodesToRemove)
                    {
                        treeViewPortsAndDevices.Nodes.Remove(nodeToRemove);
                    }
                }
            }

        }

        /// <summary>
        /// Acts only when a node under the network-devices branch is selected and carries a
        /// NetworkDeviceInfo. It remembers that node's device key in lastSelectedDeviceKey so a
        /// later refresh can select the same device again through SelectChildNodeForDeviceKey.
        /// </summary>
        public void RemoveCurrentDeviceFromCollection()
        {
            lock (treeViewPortsAndDevices)
            {
                if (IsSelectedNodeNetwork())
                {
                    TreeNode selectedNode = treeViewPortsAndDevices.SelectedNode;

                    NetworkDeviceInfo info = selectedNode.Tag as NetworkDeviceInfo;

                    if (info != null)
                    {
                        _MainGuiManager.DiscoveryManager.RemoveDeviceFromCollection(mManager);
                        lastSelectedDeviceKey = info.GetDeviceKey();
                    }
                }
            }
        }

        /// <summary>
        /// Merges the DiscoveryManager's current HID list into the HID branch. Nothing happens
        /// unless the pane is disconnected and HID listing is enabled for the current
        /// DeveloperMode. Known nodes are updated in place, new devices get new nodes, and once the
        /// list is marked complete, nodes for vanished devices are dropped. The last selected
        /// device is reselected at the end.
        /// </summary>
        private void updateTreeViewHIDDevices()
        {
            if (this.connectionState != ConnectionState.Disconnected ||
                !_MainGuiManager.DiscoveryManager.IsHidDeviceListingEnabled(DeveloperMode))
            {
                return;
            }

            lock (treeViewPortsAndDevices)
            {
                TreeNode nodeHidDevices = null;

                TreeNode[] ParentNodes = FindNodeHidDevices();
                ICollection<HIDDevice> hidDevices = _MainGuiManager.DiscoveryManager.HIDDevices;

                // With no HID branch and no HID devices there is nothing to show, so the method
                // returns early and no empty branch is created.
                if (ParentNodes == null || ParentNodes.Length <= 0)
                {
                    if (hidDevices.Count <= 0)
                    {
                        return;
                    }

                    nodeHidDevices = AddNodeHidDevices(); // Add the HID branch node.
                }
                else
                {
                    nodeHidDevices = ParentNodes[0];
                }

                // Stale nodes are pruned only once hidDeviceListIsComplete is set, so a partial
                // list is not mistaken for devices that have gone away.
                if (this.hidDeviceListIsComplete)
                {
                    // The children are copied into an ArrayList first because
                    // removeTreeViewHIDDevice changes the branch's collection during the loop.
                    foreach (TreeNode node in new ArrayList(nodeHidDevices.Nodes))
                    {
                        NetworkDeviceInfo nodeInfo = node.Tag as NetworkDeviceInfo;
                        if (!hidDevices.Contains(nodeInfo.HIDDeviceProp))
                        {
                            removeTreeViewHIDDevice(nodeInfo.HidPathProp);
                        }
                    }
                }

                foreach (HIDDevice dev in hidDevices)
                {
                    string devTextStr = dev.Name;
                    bool foundHidDevice = false;
                    // The tooltip has two lines: the model number, then the serial number.
                    String devTooltip = dev.ModelNumber + "\n" + dev.SerialNumber;

                    foreach (TreeNode node in nodeHidDevices.Nodes)
                    {
                        bool uniqueNode = false;
                        NetworkDeviceInfo nodeInfo = node.Tag as NetworkDeviceInfo;
                        // A device matches a node only by HID path, and user-added nodes are never
                        // matched here. A device with no matching node falls through to the insert
                        // branch below.
                        if (nodeInfo != null && !nodeInfo.IsUserAddedProp &&
                            nodeInfo.HidPathProp.Equals(dev.Path))
                        {
                            uniqueNode = true;
                            foundHidDevice = true;
                        }

                        if (uniqueNode)
                        {
                            int imageIndex = ImageListUtils.GetDeviceImageIndex(dev.ModelNumber);
                            // GetDeviceImageIndex's result is applied only when it is above zero,
                            // so an unrecognised model keeps its current icon.
                            if (imageIndex > 0)
                            {
                                if (node.ImageIndex != imageIndex ||
                                    node.SelectedImageIndex != imageIndex)
                                {
                                    node.ImageIndex = node.SelectedImageIndex = imageIndex;
                                }
                            }

                            if (null != nodeInfo)
                            {
                                nodeInfo.NameProp = devTextStr;
                            }

                            node.ToolTipText = devTooltip;

                            // The Text is changed only when the name differs. The selection is
                            // saved and restored around the change so renaming the node does not
                            // leave a different node selected.
                            if (node.Text != devTextStr && !nodeInfo.IsUserAddedProp)
                            {
                                TreeNode oldSelectedNode = treeViewPortsAndDevices.SelectedNode;
                                node.Text = devTextStr;
                                treeViewPortsAndDevices.SelectedNode = oldSelectedNode;
                                // When the renamed node is the selected one, the live connection
                                // parameters get the fresh HIDDevice object. The connected-device
                                // event is raised only in the Connecting, Connected or Cancelling
                                // states.
                                if (node.Equals(oldSelectedNode))
                                {
                                    if ((mManager != null) && (mManager.ConnectionParameters != null))
                                    {
                                        mManager.ConnectionParameters.HIDDevice = dev;
                                    }

                                    if (this.connectionState == ConnectionState.Connecting ||
                                        this.connectionState == ConnectionState.Connected ||
                                        this.connectionState == ConnectionState.Cancelling)
                                    {
                                        OnConnectedDeviceUpdated(EventArgs.Empty);
                                    }
                                }
                            }
                        }
                    }

                    if (!foundHidDevice)
                    {
                        // Text and Name are both the device name. The Tag records a Usb interface,
                        // the model number, no network device, the HIDDevice itself, not
                        // user-added, and the current time as discovery time.
                        TreeNode hidNode = new TreeNode(devTextStr);
                        hidNode.Name = devTextStr;
                        hidNode.ImageIndex = hidNode.SelectedImageIndex = ImageListUtils.GetDeviceImageIndex(dev.ModelNumber);
                        hidNode.Tag = new NetworkDeviceInfo(DeviceInterfaceType.Usb, devTextStr, dev.ModelNumber, null, dev, false, DateTime.Now);
                        hidNode.ToolTipText = devTooltip;

                        InsertDeviceInTreeView(hidNode, nodeHidDevices);

                        nodeHidDevices.Expand();

                        // A WaitCursor is switched to AppStarting once a new device appears; any
                        // other cursor is left as it is.
                        if (this.Cursor == Cursors.WaitCursor)
                        {
                            this.Cursor = Cursors.AppStarting;
                        }
                    }
                }

                // Passing true tries to reselect the remembered device among the HID branch's
                // children after the merge.
                if (!string.IsNullOrEmpty(lastSelectedDeviceKey)) 
                {
                    SelectChildNodeForDeviceKey(nodeHidDevices, lastSelectedDeviceKey, true);
                }
            }
        }

        /// <summary>
        /// Adds the HID root branch only if no root node has its resource-string key yet, so
        /// repeated calls do not duplicate it. Then it asks the DiscoveryManager to refresh HID
        /// devices; that call is outside the lock.
        /// </summary>
        private void AddTreeViewHIDBranch()
        {
            lock (treeViewPortsAndDevices)
            {
                string nodeHidDevices = UIResources.GetString("nodeHIDDevices");
                if (!treeViewPortsAndDevices.Nodes.ContainsKey(nodeHidDevices))
                {
                    TreeNode nodeHidDevicesNode = new TreeNode(nodeHidDevices);
                    // Name is set to the Text so the ContainsKey and RemoveByKey lookups keyed by
                    // the same resource string find this node.
                    nodeHidDevicesNode.Name = nodeHidDevicesNode.Text;
                    nodeHidDevicesNode.ImageIndex = 10;
                    nodeHidDevicesNode.SelectedImageIndex = 10;

                    treeViewPortsAndDevices.Nodes.Add(nodeHidDevicesNode);
                }
            }
            _MainGuiManager.DiscoveryManager.RefreshHID(false);
        }

        /// <summary>
        /// Clears the HID device nodes first, through their own removal path, and then deletes the
        /// branch node by its resource-string key. Layout is suspended around both steps so the
        /// tree is laid out once afterwards.
        /// </summary>
        public void RemoveTreeViewEntireHIDBranch()
        {
            lock (treeViewPortsAndDevices)
            {
                treeViewPortsAndDevices.SuspendLayout();

                removeTreeViewAllHIDDevices();

                string nodeHidDevices = UIResources.GetString("nodeHIDDevices");
                treeViewPortsAndDevices.Nodes.RemoveByKey(nodeHidDevices);

                treeViewPortsAndDevices.ResumeLayout();
            }
        }

        /// <summary>
        /// Removes every HID device by passing the sentinel path "all" to removeTreeViewHIDDevice,
        /// with layout suspended for the bulk change.
        /// </summary>
        public void removeTreeViewAllHIDDevices()
        {
            lock (treeViewPortsAndDevices)
            {
                treeViewPortsAndDevices.SuspendLayout();

                removeTreeViewHIDDevice("all");

                treeViewPortsAndDevices.ResumeLayout();
            }
        }

        /// <summary>
        /// The path "all" removes every child of the first HID branch; any other path removes only
        /// the first child whose HidPathProp equals it. Each removed device is also taken out of
        /// the DiscoveryManager's collection. A missing branch returns at once.
        /// </summary>
        public void removeTreeViewHIDDevice(string path)
        {
            lock (treeViewPortsAndDevices)
            {
                TreeNode[] HidDevices = FindNodeHidDevices();
                if (HidDevices == null)
                {
                    return;
                }

                if (HidDevices.Length > 0)
                {
                    List<TreeNode> nodesToRemove = new List<TreeNode>();
                    
                    TreeNode HidNode = HidDevices[0];

                    foreach (TreeNode node in HidNode.Nodes)
                    {
                        
                        NetworkDeviceInfo info = node.Tag as NetworkDeviceInfo;

                        // No break here, because every node must be collected. The path branch
                        // below breaks after its first match.
                        if (path == "all")
                        {
                            treeViewPortsAndDevices.SelectedNode = HidNode;
                            _MainGuiManager.DiscoveryManager.RemoveNetworkDeviceFromCollection(info);
                            nodesToRemove.Add(node);
                        }
                        else if (info.HidPathProp.Equals(path))
                        {
                            treeViewPortsAndDevices.SelectedNode = HidNode;
                            _MainGuiManager.DiscoveryManager.RemoveNetworkDeviceFromCollection(info);
                            nodesToRemove.Add(node);
                            break;
                        }
                    }

                    foreach (TreeNode nodeToRemove in nodesToRemove)
                    {
                        treeViewPortsAndDevices.Nodes.Remove(nodeToRemove);
                    }
                }
            }
        }

        /// <summary>
        /// Updates the node for a COM port once the reader's model is known. The node is looked up
        /// by name anywhere under the COM ports branch, and an unknown port is left alone. The
        /// tooltip shows the device name, and the node text becomes the port followed by the model
        /// in brackets, so port "COM3" with model "X" reads "COM3 (X)". The icon is taken from the
        /// model name.
        /// </summary>
        public void SetDeviceName(string comPort, string modelName, string deviceName)
        {
            lock (treeViewPortsAndDevices)
            {
                TreeNode[] comPortsNodes = FindNodeComPorts();
                if (comPortsNodes.Length > 0)
                {
                    TreeNode comPortsNode = comPortsNodes[0];

                    TreeNode[] deviceNodeFound = comPortsNode.Nodes.Find(comPort, true);

                    if (deviceNodeFound.Length > 0)
                    {
                        TreeNode deviceNode = deviceNodeFound[0];
                        deviceNode.ToolTipText = deviceName;

                        NetworkDeviceInfo nodeInfo = deviceNode.Tag as NetworkDeviceInfo;
                        nodeInfo.ModelNameProp = modelName;

                        deviceNode.Text = comPort + " (" + modelName + ")";
                        deviceNode.ImageIndex = deviceNode.SelectedImageIndex = ImageListUtils.GetDeviceImageIndex(modelName);
                    }
                }

            }
        }

        /// <summary>
        /// Refreshes network device nodes that match a reader whose details were just read. It
        /// rebuilds each match's NetworkDevice with the new MAC, IP and ports and stores it both in
        /// the node and in the DiscoveryManager. It then re-inserts the changed nodes, restores the
        /// selection and checks for duplicate IP or MAC entries.
        /// </summary>
        public void SetDeviceName(IPAddress ipAddress, string modelName, PhysicalAddress macAddress, int httpPort, int telnetPort)
        {
            lock (treeViewPortsAndDevices)
            {
                List<TreeNode> nodesToRemove = new List<TreeNode>();

                TreeNode[] networkDeviceNodes = FindNodeNetworkDevices();
                if (networkDeviceNodes.Length > 0)
                {
                    bool removedUserAdded = false;
                    TreeNode networkDeviceNode = networkDeviceNodes[0];

                    foreach (TreeNode node in networkDeviceNode.Nodes)
                    {
                        NetworkDeviceInfo nodeInfo = node.Tag as NetworkDeviceInfo;

                        // The match key depends on the managed reader. Wi-Fi readers are matched
                        // by MAC address; all others by IP address. Nodes with a null address of
                        // the chosen kind never match.
                        if ((!mManager.IsWiFiReader() && nodeInfo.IpAddressProp != null && nodeInfo.IpAddressProp.Equals(ipAddress)) ||
                            (mManager.IsWiFiReader() && nodeInfo.MacAddressProp != null && nodeInfo.MacAddressProp.Equals(macAddress)))
                        {
                            // Extra filter on the MAC. A user-added node passes when its MAC is
                            // None or equals macAddress, so a hand-entered IP with no known MAC is
                            // accepted. A discovered node passes only when its MAC equals
                            // macAddress. A discovered node at the same IP but with a different
                            // MAC is left unchanged.
                            if ((!nodeInfo.IsUserAddedProp || nodeInfo.MacAddressProp == PhysicalAddress.None || nodeInfo.MacAddressProp.Equals(macAddress)) &&
                                (nodeInfo.IsUserAddedProp || nodeInfo.MacAddressProp.Equals(macAddress)))
                            {
                                removedUserAdded = removedUserAdded || nodeInfo.IsUserAddedProp;

                                NetworkDevice netDev = nodeInfo.NetworkDeviceProp;

                                // A node without a NetworkDevice gets a minimal one: the given
                                // MAC, IP and ports, DHCP marked on, and IPAddress.None or empty
                                // strings for every other field.
                                if (null == netDev)
                                {
                                    netDev = new NetworkDevice(
                                        macAddress, string.Empty,
                                        string.Empty, true,
                                        ipAddress,
                                        IPAddress.None, IPAddress.None,
                                        IPAddress.None, string.Empty,
                                        string.Empty, string.Empty,
                                        string.Empty, httpPort,
                                        telnetPort, null, 0, 0);
                                }
                                else
                                {
                                    // For a Wi-Fi reader the stored IP replaces the ipAddress
                                    // parameter, which also changes the IP shown in the tooltip
                                    // below.
                                    if (mManager.IsWiFiReader())
                                    {
                                        ipAddress = netDev.IPAddress;
                                    }

                                    // NetworkDevice is rebuilt instead of edited. Every stored
                                    // field is copied, and only the MAC, IP and the two ports take
                                    // the new values.
                                    netDev = new NetworkDevice(
                                        macAddress, netDev.SerialNumber,
                                        netDev.ModelNumber,
                                        netDev.IsDhcpEnabled, ipAddress,
                                        netDev.SubnetMask, netDev.DefaultGateway,
                                        netDev.DnsServer, netDev.DomainName,
                                        netDev.HostName, netDev.Description,
                                        netDev.FirmwareVersion, httpPort,
                                        telnetPort, netDev.GroupName,
                                        netDev.FirmwareDeviceTypeId,
                                        netDev.CommInterface);
                                }

                                // The replacement info keeps the node's name, its user-added flag
                                // and its original discovery time, so only the model and the
                                // device data change.
                                NetworkDeviceInfo newNodeInfo = new NetworkDeviceInfo(DeviceInterfaceType.Ethernet, node.Name, modelName, netDev, null, nodeInfo.IsUserAddedProp, nodeInfo.TimeDiscoveredProp);
                                _MainGuiManager.DiscoveryManager.UpdateDeviceInCollection(newNodeInfo);
                                node.Tag = newNodeInfo;
                                int iconImageIndex = ImageListUtils.GetDeviceImageIndex(modelName);
                                if (iconImageIndex > 0)
                                {
                                    node.ImageIndex = node.SelectedImageIndex = iconImageIndex;
                                }

                                // The tooltip has three lines: model, IP, MAC. The HTTP port is
                                // appended to the IP only when it is set and not the default; for
                                // example, httpPort 8080 adds ":8080", while -1 or DefaultHttpPort
                                // adds nothing.
                                string toolTipText = modelName + "\n" + ipAddress.ToString();
                                if (httpPort != -1 && httpPort != NetworkDeviceInfo.DefaultHttpPort)
                                {
                                    toolTipText += ":" + httpPort.ToString();
                                }
                                toolTipText += "\n" + ManagerBase.FormatMacAddress(macAddress);
                                node.ToolTipText = toolTipText;

                                // Changed nodes are collected so they can be re-inserted after the
                                // loop, because the loop is still enumerating this collection.
                                nodesToRemove.Add(node);
                            }
                        }
                    }


                    // The selection is saved before the changed nodes are detached, then restored
                    // and scrolled into view, so re-inserting a selected node does not lose the
                    // selection.
                    TreeNode selectedNode = treeViewPortsAndDevices.SelectedNode;
                    foreach (TreeNode nodeToRemove in nodesToRemove)
                    {
                        networkDeviceNode.Nodes.Remove(nodeToRemove);
                        // Each changed node is detached and handed back to InsertDeviceInTreeView,
                        // which places it again using its updated data.
                        InsertDeviceInTreeView(nodeToRemove, networkDeviceNode);
                    }

                    if (selectedNode != null)
                    {
                        treeViewPortsAndDevices.SelectedNode = selectedNode;
                        selectedNode.EnsureVisible();
                    }

                    CheckForDupeIPandMac();
                }
            }
        }

        /// <summary>
        /// Returns the selected node's Name, which for devices added in this file is the port or
        /// device name. Branch nodes and an empty selection give an empty string.
        /// </summary>
        public string SelectedDeviceName()
        {
            string portOrDevice = "";

            lock (treeViewPortsAndDevices)
            {
                TreeNode selectedNode = treeViewPortsAndDevices.SelectedNode;

                // only return values for device nodes
                if (selectedNode != null && selectedNode.Level == 1)
                {
                    portOrDevice = selectedNode.Name;
                }
            }
            return portOrDevice;
        }

        /// <summary>
        /// Returns the selected device's HID path, or an empty string when the selection is not a
        /// level-1 node or has no NetworkDeviceInfo. Non-HID device nodes return whatever
        /// HidPathProp holds for them.
        /// </summary>
        public string SelectedDeviceHIDPath()
        {
            string portOrDevice = "";

            lock (treeViewPortsAndDevices)
            {
                TreeNode selectedNode = treeViewPortsAndDevices.SelectedNode;

                // only return values for device nodes
                if (selectedNode != null && selectedNode.Level == 1)
                {
                    NetworkDeviceInfo nodeInfo = selectedNode.Tag as NetworkDeviceInfo;

                    if (nodeInfo != null)
                    {
                        portOrDevice = nodeInfo.HidPathProp;
                    }
                    else
                    {
                        portOrDevice = string.Empty; 
                    }
                }
            }

            return portOrDevice;
        }

        /// <summary>
        /// Returns the device key of a selected level-1 node whose Tag is a NetworkDeviceInfo, and
        /// an empty string otherwise. Callers can therefore test the result with
        /// string.IsNullOrEmpty.
        /// </summary>
        public string SelectedDeviceKey()
        {
            string deviceKey = "";

            lock (treeViewPortsAndDevices)
            {
                TreeNode selectedNode = treeViewPortsAndDevices.SelectedNode;

                // only return values for device nodes
                if (selectedNode != null && selectedNode.Level == 1 && selectedNode.Tag is NetworkDeviceInfo)
                {
                    NetworkDeviceInfo nodeInfo = selectedNode.Tag as NetworkDeviceInfo;
                    deviceKey = nodeInfo.GetDeviceKey();
                }
            }
            return deviceKey;
        }

        /// <summary>
        /// True only for a non-root node whose parent's Name equals the COM ports resource string;
        /// branch nodes and an empty selection are false.
        /// </summary>
        public bool IsSelectedNodeComPort()
        {
            lock (treeViewPortsAndDevices)
            {
                TreeNode selectedNode = treeViewPortsAndDevices.SelectedNode;

                if (selectedNode == null)
                {
                    return false;
                }

                if (selectedNode.Level == 0)
                {
                    return false;
                }

                TreeNode parentNode = selectedNode.Parent;
                string parentNodeName = parentNode.Name;
                if (parentNodeName == UIResources.GetString("nodeCOMPorts"))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same test as IsSelectedNodeComPort, against the network devices branch name.
        /// </summary>
        public bool IsSelectedNodeNetwork()
        {
            lock (treeViewPortsAndDevices)
            {
                TreeNode selectedNode = treeViewPortsAndDevices.SelectedNode;

                if (selectedNode == null)
                {
                    return false;
                }

                if (selectedNode.Level == 0)
                {
                    return false;
                }

                TreeNode parentNode = selectedNode.Parent;
                string parentNodeName = parentNode.Name;
                if (parentNodeName == UIResources.GetString("nodeNetworkDevices"))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same test as IsSelectedNodeComPort, against the HID devices branch name.
        /// </summary>
        public bool IsSelectedNodeHID()
        {
            lock (treeViewPortsAndDevices)
            {
                TreeNode selectedNode = treeViewPortsAndDevices.SelectedNode;

                if (selectedNode == null)
                {
                    return false;
                }

                if (selectedNode.Level == 0)
                {
                    return false;
                }

                TreeNode parentNode = selectedNode.Parent;
                string parentNodeName = parentNode.Name;
                if (parentNodeName == UIResources.GetString("nodeHIDDevices"))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Maps the selected level-1 node's parent branch to an interface type and returns its
        /// NetworkDeviceInfo through Device. Device is null whenever the result is None: no
        /// selection, a branch selected, a Tag that is not a NetworkDeviceInfo, or a parent that is
        /// none of the three known branches.
        /// </summary>
        public DeviceInterfaceType GetSelectedDevice(out NetworkDeviceInfo Device)
        {
            Device = null;

            lock (treeViewPortsAndDevices)
            {
                TreeNode selectedNode = treeViewPortsAndDevices.SelectedNode;

                if (selectedNode == null)
                {
                    return DeviceInterfaceType.None;
                }

                if (selectedNode.Level != 1)
                {
                    return DeviceInterfaceType.None;
                }

                NetworkDeviceInfo nodeInfo = selectedNode.Tag as NetworkDeviceInfo;
                if (nodeInfo == null)
                {
                    return DeviceInterfaceType.None;
                }

                TreeNode parentNode = selectedNode.Parent;
                string parentNodeName = parentNode.Name;
                Device = nodeInfo;

                if (parentNodeName == UIResources.GetString("nodeNetworkDevices"))
                {
                    return DeviceInterfaceType.Ethernet;
                }

                if (parentNodeName == UIResources.GetString("nodeCOMPorts"))
                {
                    return DeviceInterfaceType.Serial;
                }

                if (parentNodeName == UIResources.GetString("nodeHIDDevices"))
                {
                    return DeviceInterfaceType.Usb;
                }

                // Clears the out value set just above, so callers never get a device together with
                // a None result.
                Device = null;

                return DeviceInterfaceType.None;
            }
        }

        /// <summary>
        /// Maps the selected device's model name to a DeviceID and asks DataManDeviceDetails
        /// whether that device supports the process monitor feature. Anything other than a level-1
        /// node with a NetworkDeviceInfo reports false.
        /// </summary>
        private bool IsSelectedNodeSupportingProcessMonitor()
        {
            lock (treeViewPortsAndDevices)
            {
                TreeNode selectedNode = treeViewPortsAndDevices.SelectedNode;

                if (selectedNode != null && selectedNode.Level == 1)
                {
                    NetworkDeviceInfo nodeInfo = selectedNode.Tag as NetworkDeviceInfo;

                    if (nodeInfo != null)
                    {
                        DeviceID deviceId = DataManDeviceDetails.GetDeviceIDFromModelName(nodeInfo.ModelNameProp);
                        bool isSupported = DataManDeviceDetails.DeviceSupports(ApplicationFeature.ProcessMonitor, deviceId);
                        return isSupported;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Rebuilds the whole tree. All nodes are cleared, then the COM ports, network devices and
        /// HID devices are refilled in that order, with the duplicate IP/MAC check run after the
        /// network devices. ensureVisible is set so later reselection scrolls the chosen node into
        /// view. The DiscoveryManager is told to stop discovering misconfigured devices.
        /// </summary>
        private void refreshPortsAndDevices()
        {
            treeViewPortsAndDevices.Nodes.Clear();

            RefreshComPorts();

            RefreshNetworkDevices();

            CheckForDupeIPandMac();

            RefreshHidDevices();

            ensureVisible = true;

            _MainGuiManager.DiscoveryManager.DiscoverMisconfiguredDevices = false;
        }

        /// <summary>
        /// Ports are sorted outside the lock, using SortableComPort's ordering, before any node is
        /// added.
        /// </summary>
        private void RefreshComPorts()
        {
            ComPortInfo[] comPorts = _MainGuiManager.DiscoveryManager.AvailableComPorts;

            // sort the comports now
            ArrayList sortedPorts = new ArrayList(comPorts.Length);
            foreach (ComPortInfo comPort in comPorts)
            {
                sortedPorts.Add(new SortableComPort(comPort.Port));
            }
            sortedPorts.Sort();

            lock (treeViewPortsAndDevices)
            {
                // Both buttons are disabled while the list is rebuilt, because the selection they
                // depend on is about to change.
                buttonConnectDisconnect.Enabled = false;
                buttonProcessMonitor.Enabled = false;

                // The serial branch node is obtained from AddNodeComPorts before the loop adds
                // child nodes to it.
                TreeNode comPortNode = AddNodeComPorts();

                foreach (SortableComPort port in sortedPorts)
                {
                    // Ports recorded in deletedCOMPorts are left out, so a port the user removed
                    // stays hidden across refreshes.
                    if (deletedCOMPorts.Find(info => info.NameProp == port.Value) == null)
                    {
                        TreeNode comNode = new TreeNode(port.Value);
                        comNode.Name = port.Value;
                        comNode.ImageIndex = comNode.SelectedImageIndex = 0;
                        // A COM node starts with image 0 and an empty model name. SetDeviceName
                        // fills in the model and the icon once a reader answers on that port.
                        comNode.Tag = new NetworkDeviceInfo(DeviceInterfaceType.Serial, port.Value, "", null, null, false, DateTime.Now);

                        InsertDeviceInTreeView(comNode, comPortNode);

                        comPortNode.Expand();
                    }
                }
            }
        }

        /// <summary>
        /// User-added network nodes are kept: they are collected, every network branch is emptied,
        /// and they are put back under the first branch, or under a newly created branch if none
        /// exists. The DiscoveryManager is then asked to refresh network devices.
        /// </summary>
        private void RefreshNetworkDevices()
        {
            lock (treeViewPortsAndDevices)
            {
                List<TreeNode> nodesToSave = new List<TreeNode>();

                TreeNode[] networkDeviceNodes = FindNodeNetworkDevices();
                if (networkDeviceNodes.Length > 0)
                {
                    TreeNode networkDeviceNode = networkDeviceNodes[0];
                    foreach(TreeNode node in networkDeviceNode.Nodes)
                    {
                        NetworkDeviceInfo nodeInfo = node.Tag as NetworkDeviceInfo;
                        if (nodeInfo.IsUserAddedProp)
                        {
                            nodesToSave.Add(node);
                        }
                    }
                }
                    
                    
                // The branches are looked up again before clearing, and every matching branch is
                // emptied, not only the first.
                TreeNode[] networkDeviceNodes2 = FindNodeNetworkDevices();
                if (networkDeviceNodes2.Length > 0)
                {
                    foreach (TreeNode networkDeviceNode in networkDeviceNodes2)
                    {
                        networkDeviceNode.Nodes.Clear();
                    }
                    networkDeviceNodes2[0].Nodes.AddRange(nodesToSave.ToArray());
                }
                else
                {
                    TreeNode networkDeviceNode = AddNodeNetworkDevices();

                    TreeNode[] nodes = nodesToSave.ToArray();
                    networkDeviceNode.Nodes.AddRange(nodes);
                }

                _MainGuiManager.DiscoveryManager.RefreshNetworkDevices();
            }
        }

        /// <summary>
        /// Runs only when HID listing is enabled for the current DeveloperMode. It drops the HID
        /// branch with all its device nodes and then asks the DiscoveryManager for a fresh HID
        /// scan.
        /// </summary>
        private void RefreshHidDevices()
        {
            if (_MainGuiManager.DiscoveryManager.IsHidDeviceListingEnabled(DeveloperMode))
            {
                lock (treeViewPortsAndDevices)
                {
                    RemoveTreeViewEntireHIDBranch(); // remove the HID branch and device list.

                    _MainGuiManager.DiscoveryManager.RefreshHID(false);
                }
            }
        }

        /// <summary>
        /// The availability event may arrive on a thread other than the tree's, so the update is
        /// marshalled onto the UI thread with Invoke. It is skipped until the tree's window handle
        /// exists, because Invoke needs one.
        /// </summary>
        private void mManager_ComPortAvailabilityChanged(object sender, DeviceNameEventArgs e)
        {
            try
            {
                if (treeViewPortsAndDevices.IsHandleCreated)
                {
                    UpdateTreeViewComPortsDelegate aDelegate = new UpdateTreeViewComPortsDelegate(updateTreeViewComPorts);
                    object[] arguments = new object[] { e.Data };
                    treeViewPortsAndDevices.Invoke(aDelegate, arguments);
                }
            }
            catch (System.Exception ex)
            {
                // Any failure, including one thrown inside the invoked update, is logged and shown
                // to the user in a message box, so it does not propagate back to the event raiser.
                Debug.print(this, LogLevel.ERROR, ex);
                System.Windows.Forms.MessageBox.Show(this, ex.Message);
            }
        }
    }
}
