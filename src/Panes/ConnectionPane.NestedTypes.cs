/*
 * Defines the helpers and event handlers behind the connection pane's tree of COM ports and
 * devices. A double-buffered tree view subclass turns scrollbar drags into mouse-wheel events.
 * Owner drawing shows user-added devices in bold and shows newly found devices in green, fading
 * out over three seconds. Control handlers copy the HTTP port, packet size, speed and chosen
 * connection method into mCurrentConnectionParameters. The list of deleted COM ports is written to
 * and read from disk with BinaryFormatter, and the undelete action empties it back into the tree.
 * Handlers that touch the tree lock on treeViewPortsAndDevices, and newDeviceList is shared
 * between the draw handler and the fade timer.
 */
using System;
using System.Net;
using System.IO;
using System.Net.Sockets;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using Cognex.GalnoRia.DataMan.Utils;
using Debug = Cognex.GalnoRia.DataMan.Utils.Debug;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UIBase.Controls;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    //========================================================================================
    public partial class ConnectionPane : PaneBase, IDeveloperMode
    {
        //========================================================================================
        #region TreeViewDoubleBuffered class
        private class TreeViewDoubleBuffered : System.Windows.Forms.TreeView
        {
            /// <summary>
            /// Win32 message and scroll-code values that OnNotifyMessage compares against incoming
            /// messages.
            /// </summary>
            public const int WM_ERASEBKGND = 0x0014;
            private const int WM_VSCROLL = 0x0115;
            private const int SB_THUMBTRACK = 5;
            private const int SB_ENDSCROLL = 8;

            public TreeViewDoubleBuffered()
            {
                // DoubleBuffered paints into an off-screen buffer to cut flicker.
                // EnableNotifyMessage makes WinForms call OnNotifyMessage for each message the
                // control receives, which the override below relies on.
                DoubleBuffered = true;
                SetStyle(ControlStyles.EnableNotifyMessage, true);
            }
            protected override void OnNotifyMessage(Message m)
            {
                //Filter out the WM_ERASEBKGND message
                if (m.Msg != WM_ERASEBKGND)
                {
                    // Every message except WM_ERASEBKGND is passed on to the base notification.
                    base.OnNotifyMessage(m);
                }

                if (m.Msg == WM_VSCROLL)
                {
                    // The low 16 bits of WParam hold the scroll request code. For example, WParam
                    // 0x00320005 masks to 5, which is SB_THUMBTRACK.
                    int w = m.WParam.ToInt32() & 0xFFFF;
                    // While the thumb is dragged or a scroll ends, a synthetic middle-button
                    // mouse-wheel event with zero delta is raised. Handlers that listen to
                    // MouseWheel therefore also react to scrollbar movement.
                    if (w == SB_THUMBTRACK || w == SB_ENDSCROLL)
                        OnMouseWheel(new MouseEventArgs(MouseButtons.Middle, 1, 0, 0, 0));
                }
            }
        }
        #endregion
        //========================================================================================
        #region Settings data for serialization

        [Serializable()]
        private class SaveData
        {
            // Serielization-relevant stuff
            public int SelectedRB;
            public string PortName = null;
            public int PacketSize;
            public bool ForcePacketSizeUsage = false;
            public int ConnectionSpeed = 0;
            /// <summary>
            /// HttpPort is excluded from binary serialization, so a deserialized SaveData always
            /// has HttpPort 0 and must get the port from elsewhere.
            /// </summary>
            [NonSerialized()]
            public int HttpPort;
        }

        /// <summary>
        /// Helper class to sort the COM ports in numerical order
        /// </summary>
        private class SortableComPort : IComparable
        {
            /// <summary>
            /// value store the string representation of the COM port
            /// </summary>
            protected string m_value;

            /// <summary>
            /// Gets or sets the value.
            /// </summary>
            /// <value>The value.</value>
            public string Value
            {
                get
                {
                    return m_value;
                }
                set
                {
                    m_value = value;
                }
            }

            /// <summary>
            /// Initializes a new instance of the SortableComPort class.
            /// </summary>
            /// <param name="value">The value.</param>
            public SortableComPort(string value)
            {
                m_value = value;
            }

            /// <summary>
            /// Compares the item by the COM port numerical value
            /// </summary>
            /// <param name="obj">The object.</param>
            /// <returns></returns>
            public int CompareTo(object obj)
            {
                string objValue = null;
                // Tree nodes are compared by their Name, not their Text. The undelete handler sets
                // Name to the port name for this reason.
                if (obj is TreeNode)
                {
                    objValue = ((TreeNode)obj).Name;
                }
                if (obj is SortableComPort)
                {
                    objValue = ((SortableComPort)obj).m_value;
                }

                // If obj is neither a TreeNode nor a SortableComPort, objValue stays null and an
                // ArgumentException is thrown.
                if (objValue != null)
                {
                    int objValueNumber = 0;
                    int valueNumber = 0;

                    // Only the first run of digits is used. A name with no digits counts as 0, so
                    // it sorts ahead of COM1.
                    Regex reg = new Regex(@"\d+");
                    if (reg.IsMatch(objValue))
                    {
                        objValueNumber = int.Parse(reg.Match(objValue).Value);
                    }
                    if (reg.IsMatch(this.m_value))
                    {
                        valueNumber = int.Parse(reg.Match(m_value).Value);
                    }

                    // The comparison is numeric, not alphabetical: "COM12" against "COM3" compares
                    // 12 with 3 and returns a positive value, so COM3 comes first.
                    return valueNumber.CompareTo(objValueNumber);
                }
                else
                {
                    throw new ArgumentException("object is not a SortableComPort");
                }
            }
        }

        /// <summary>
        /// Marked serializable so that BinaryFormatter can write it in SaveDeletedComPorts and read
        /// it back in LoadDeletedComPorts.
        /// </summary>
        [Serializable()]
        public class DeletedComPortData
        {
            /// <summary>
            /// The format version is stored with the data. The shown load code does not check it.
            /// </summary>
            public int version = 1;
            public List<NetworkDeviceInfo> DeletedComPorts;

            public DeletedComPortData(List<NetworkDeviceInfo> deletedComPorts)
            {
                DeletedComPorts = deletedComPorts;
            }
        }

        #endregion
        //========================================================================================
        #region Private and protected fields and constants
        static string connectionParameterFileName = "ConnectionParameters";

        // Variable for ComPortDevice Deletion
        static String appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        /// <summary>
        /// Folder under the user's roaming application-data folder that holds the deleted-ports
        /// file. SaveDeletedComPorts creates it when it is missing.
        /// </summary>
        static string deletedComPortsFilePathWoName = Path.Combine(appDataPath, "Cognex\\DataMan\\Setup Tool v5.4.3");
        static string deletedComPortsFileName = "DeletedComPorts";
        /// <summary>
        /// Default file location directly under application data. It is used only while
        /// deletedComPortsFilePathWoName is empty, because Save and Load otherwise overwrite this
        /// static field with the path inside that folder.
        /// </summary>
        static string deletedComPortsFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), deletedComPortsFileName);

        #endregion

        //========================================================================================
        #region Private methods
		
		#region Context menu

        private void editToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            // These buttons are disabled while the edit dialog is open.
            // UpdateConnectionButtonStates after the loop sets their state again on every exit
            // path.
            buttonConnectDisconnect.Enabled = false;
            buttonProcessMonitor.Enabled = false;
            buttonForceNetworkSettings.Enabled = false;
            // Monitor locks can be re-entered by the same thread, so paint events pumped by the
            // modal dialog on the UI thread can still run DrawNode, which takes this same lock.
            lock (treeViewPortsAndDevices)
            {
                // The loop acts as a block that can be left with break at any point. The only
                // repeat is the continue path, which shows the dialog again after a rejected name
                // or address.
                while (true)
                {
                    TreeNode treeNode = treeViewPortsAndDevices.SelectedNode;
                    if (treeNode == null)
                    {
                        break;
                    }
                    NetworkDeviceInfo ndi = treeNode.Tag as NetworkDeviceInfo;
                    if (ndi == null)
                    {
                        break;
                    }

                    AddDeviceDialog addDeviceDialog = new AddDeviceDialog();
                    addDeviceDialog.DeviceName = ndi.NameProp;
                    addDeviceDialog.IPAddress = ndi.NetworkDeviceProp.IPAddress.ToString();
                    if (addDeviceDialog.ShowDialog(this) != DialogResult.OK)
                    {
                        // On cancel the network device nodes are rebuilt before leaving.
                        updateTreeViewNetworkDevices();
                        break;
                    }

                    string deviceName = addDeviceDialog.DeviceName;
                    IPAddress ipAddress = IPAddress.Parse(addDeviceDialog.IPAddress);

                    // If neither the name nor the IP address changed, nothing is replaced.
                    if ((ipAddress.Equals(ndi.NetworkDeviceProp.IPAddress) && deviceName.Equals(ndi.NameProp)))
                    {
                        break; // User has not changed anything.
                    }

                    // CheckIfManualDeviceMayBeAdded decides whether the new name and address may
                    // be used. The current node is passed in, presumably so the entry being edited
                    // is not counted as a conflict.
                    bool mayBeAdded = CheckIfManualDeviceMayBeAdded(deviceName, ipAddress, treeNode);
                    
                    if (mayBeAdded)
                    {
                        NetworkDevice oldNetworkDevice = ndi.NetworkDeviceProp;
                        // The new device copies every field of the old one except the IP address,
                        // which comes from the dialog.
                        NetworkDevice newNetworkDevice = new NetworkDevice(
                                oldNetworkDevice.MacAddress,
                                oldNetworkDevice.SerialNumber,
                                oldNetworkDevice.ModelNumber,
                                oldNetworkDevice.IsDhcpEnabled,
                                ipAddress,
                                oldNetworkDevice.SubnetMask,
                                oldNetworkDevice.DefaultGateway,
                                oldNetworkDevice.DnsServer,
                                oldNetworkDevice.DomainName,
                                oldNetworkDevice.HostName,
                                oldNetworkDevice.Description,
                                oldNetworkDevice.FirmwareVersion,
                                oldNetworkDevice.HttpPort,
                                oldNetworkDevice.TelnetPort,
                                oldNetworkDevice.GroupName,
                                oldNetworkDevice.FirmwareDeviceTypeId,
                                oldNetworkDevice.CommInterface);
                        NetworkDeviceInfo newNetworkDeviceInfo = new NetworkDeviceInfo(
                            DeviceInterfaceType.Ethernet, deviceName, "", newNetworkDevice, null, true, DateTime.MinValue);

                        // The old entry is removed before the edited one is added, so the same
                        // device does not appear twice.
                        deleteSelectedItemFromTreeView();
                        _MainGuiManager.DiscoveryManager.AddDeviceToCollection(newNetworkDeviceInfo, true);
                        // The key is remembered so that selection code such as
                        // SelectChildNodeForDeviceKey can find the replaced entry again.
                        lastSelectedDeviceKey = newNetworkDeviceInfo.GetDeviceKey();
                    }
                    else
                    {
                        // ask the user again
                        continue;
                    }

                    updateTreeViewNetworkDevices();
                    break;
                }
                UpdateConnectionButtonStates();
                treeViewPortsAndDevices.Focus();
            }
        }

        private void deleteToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            askDeleteItemFromTreeView();
        }

        /// <summary>
        /// Update Firmware
        /// </summary>
        /// <param name="sender">reserved</param>
        /// <param name="e">reserved</param>
        private void flashToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            // The firmware/identify action only runs when the selected node is a network device.
            if (IsSelectedNodeNetwork())
            {
                NetworkDeviceInfo selectedDeviceInfo;
                lock (treeViewPortsAndDevices)
                {
                    GetSelectedDevice(out selectedDeviceInfo);

                    if (selectedDeviceInfo != null)
                    {
                        // The modal dialog runs while the tree lock is held. Re-entrant painting
                        // on the UI thread still works because the lock can be re-entered.
                        IdentifyDialog _IdentifyDialog = new IdentifyDialog(this._MainGuiManager, selectedDeviceInfo);

                        _IdentifyDialog.ShowDialog();
                    }
                }
            }
        }
		
		#endregion

		#region Draw TreeView

        /// <summary>
        /// redraw newly added devices so that their highlight color can fade while new devices are being highlighted
        /// </summary>
        private void timerNewDevices_Tick(object sender, EventArgs e)
        {
            // newDeviceList holds the draw arguments that DrawNode captured for recently found
            // devices. Invalidating their bounds on each tick makes DrawNode run again and move
            // the green fade forward.
            foreach (DrawTreeNodeEventArgs treeNode in newDeviceList)
            {
                this.treeViewPortsAndDevices.Invalidate(treeNode.Bounds);
            }
        }
		
        /// <summary>
        /// Draws Nodes for TreeView
        /// </summary>
        /// <param name="sender">treeview that is is the source of the event</param>
        /// <param name="e">event parameters</param>
        private void treeViewPortsAndDevices_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            lock(treeViewPortsAndDevices)
            {
                // Nodes hidden by a collapsed parent or scrolled out of view are not drawn.
                if (!e.Node.IsVisible)
                {
                    return;
                }
                SolidBrush brushForeground = null;
                SolidBrush brushBackground = null;
                // Colour pairs: selected and enabled uses the highlight colours; selected and
                // disabled draws highlight text on GrayText; unselected and enabled draws
                // ControlText on the tree's BackColor; unselected and disabled draws GrayText on
                // Control.
                if ((e.State & TreeNodeStates.Selected) != 0)
                {
                    if (treeViewPortsAndDevices.Enabled)
                    {
                        brushForeground = (SolidBrush)SystemBrushes.HighlightText;
                        brushBackground = (SolidBrush)SystemBrushes.Highlight;
                    }
                    else
                    {
                        brushForeground = (SolidBrush)SystemBrushes.HighlightText;
                        brushBackground = (SolidBrush)SystemBrushes.GrayText;
                    }
                }
                else
                {
                    if (treeViewPortsAndDevices.Enabled)
                    {
                        brushForeground = (SolidBrush)SystemBrushes.ControlText;
                        // Only this branch creates a brush from the tree's current BackColor,
                        // which the EnabledChanged handler switches between Window and Control.
                        brushBackground = new SolidBrush(treeViewPortsAndDevices.BackColor);
                    }
                    else
                    {
                        brushForeground = (SolidBrush)SystemBrushes.GrayText;
                        brushBackground = (SolidBrush)SystemBrushes.Control;
                    }
                }

                Font font = e.Node.NodeFont;
                if (font == null)
                {
                    // A node without its own font falls back to the tree's font.
                    font = ((TreeView)sender).Font;
                }
                NetworkDeviceInfo ndi = e.Node.Tag as NetworkDeviceInfo;
                Rectangle bounds;
                // User-added devices are drawn in bold. The bold text is wider than the bounds the
                // tree computed from the normal font, so the bounds are measured again.
                if ((ndi != null) && ndi.IsUserAddedProp)
                {
                    font = new Font(font, FontStyle.Bold);
                    // Both GDI+ and GDI measurements are taken, and the larger value of each
                    // dimension is kept, because the text is drawn with TextRenderer. For example,
                    // 80.4 x 15.2 from MeasureString and 82 x 15 from MeasureText give 82 x 15.2,
                    // which rounds to 82 x 15 and then becomes 82 x 17.
                    SizeF mtxSizeF = e.Graphics.MeasureString(e.Node.Text, font);
                    SizeF measureTextSizeF = TextRenderer.MeasureText(e.Node.Text, font);

                    if (mtxSizeF.Width < measureTextSizeF.Width)
                    {
                        mtxSizeF.Width = measureTextSizeF.Width;
                    }
                    if (mtxSizeF.Height < measureTextSizeF.Height)
                    {
                        mtxSizeF.Height = measureTextSizeF.Height;
                    }

                    Size textSize = new Size((int)Math.Round(mtxSizeF.Width), (int)Math.Round(mtxSizeF.Height));
                    textSize.Height = textSize.Height + 2;

                    bounds = new Rectangle(e.Bounds.Location, textSize);
                }
                else
                {
                    bounds = e.Bounds;
                }

                // Determine text color of newly added devices if they should be highlighted
                if (signalNewDevices && ndi != null)
                {
                    // Nodes already in newDeviceList are looked up by display text. Two nodes with
                    // the same text therefore share one entry.
                    int index = -1;
                    for (int i = 0; i < newDeviceList.Count; i++)
                    {
                        DrawTreeNodeEventArgs devNode = (DrawTreeNodeEventArgs)newDeviceList[i];
                        if (devNode.Node.Text == e.Node.Text)
                        {
                            index = i;
                            break;
                        }
                    }

                    double millisecondsSinceFound = System.DateTime.Now.Subtract(ndi.TimeDiscoveredProp).TotalMilliseconds;
                    // A device found less than 3000 ms ago is highlighted. The first time it is
                    // drawn, its draw arguments are stored and the fade timer is started.
                    if (millisecondsSinceFound < 3000)
                    {
                        if (index < 0)
                        {
                            newDeviceList.Add(e);
                            timerNewDevices.Start();
                        }

                        // change the text color to a shade of green that fades out during the last second
                        Color textColor = brushForeground.Color;
                        // For the first 2000 ms the text is pure green (0,192,0). From 2000 to
                        // 3000 ms it blends linearly toward the normal text colour. For example,
                        // at 2500 ms with black ControlText, red = 0 x 0.5 = 0, green = 0 x 0.5 +
                        // 192 x 0.5 = 96 and blue = 0, giving (0,96,0).
                        double textRedValue = (millisecondsSinceFound < 2000.0) ? 0.0 : (((double)textColor.G) * (3000.0 - millisecondsSinceFound) / 1000.0);
                        double textGreenValue = (millisecondsSinceFound < 2000.0) ? 192.0 : (((double)textColor.R) * (millisecondsSinceFound - 2000) / 1000.0) + 192.0 * (3000.0 - millisecondsSinceFound) / 1000.0;
                        double textBlueValue = (millisecondsSinceFound < 2000.0) ? 0.0 : (((double)textColor.B) * (3000.0 - millisecondsSinceFound) / 1000.0);
                        brushForeground = new SolidBrush(Color.FromArgb(255, (int)textRedValue, (int)textGreenValue, (int)textBlueValue));
                    }
                    else
                    {
                        // Once 3000 ms have passed, the entry is removed from newDeviceList, so
                        // the timer no longer invalidates it.
                        if (index >= 0)
                        {
                            newDeviceList.RemoveAt(index);
                        }
                    }
                }

                // The background is filled first so that earlier fade colours and old bold bounds
                // are painted over before the text is drawn.
                e.Graphics.FillRectangle(brushBackground, bounds);
                TextRenderer.DrawText(e.Graphics, e.Node.Text, font, bounds, brushForeground.Color, brushBackground.Color);

                // The focused node gets a dotted black rectangle that is one pixel narrower and
                // three pixels shorter than the text bounds. The pen is disposed in finally even
                // if drawing throws.
                if ((e.State & TreeNodeStates.Focused) != 0)
                {
                    Pen focusPen = new Pen(Color.Black);
                    try
                    {
                        focusPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        Rectangle focusBounds = bounds;
                        focusBounds.Size = new Size(focusBounds.Width - 1, focusBounds.Height - 3);
                        e.Graphics.DrawRectangle(focusPen, focusBounds);
                    }
                    finally
                    {
                        if (focusPen != null)
                        {
                            focusPen.Dispose();
                        }
                    }
                }
            }
        }
		
        /// <summary>
        /// Occurs when the component becomes enabled or disabled.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Arguments</param>
        private void treeViewPortsAndDevices_EnabledChanged(object sender, EventArgs e)
        {
            lock(treeViewPortsAndDevices)
            {
                // The background colour set here is what DrawNode reads for unselected, enabled
                // nodes, so enabled and disabled states look different.
                treeViewPortsAndDevices.BackColor = treeViewPortsAndDevices.Enabled ? SystemColors.Window : SystemColors.Control;
            }
        }
		#endregion

        #region HTTP Port & Global Settings
        /// <summary>
        /// Pressing Return key leaves the <see cref="numericUpDownPort"/> control before we can change the saved value.
        /// Moved value saving here in case user is pressing Return key (same as clicking outside the control)
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Arguments</param>
        private void numericUpDownPort_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the Enter key commits the value. Other keys are left for the Leave and MouseUp
            // handlers.
            if (e.KeyCode == Keys.Enter && this.mCurrentConnectionParameters != null)
            {
                this.mCurrentConnectionParameters.HttpPort = Convert.ToInt32(numericUpDownPort.Value);
            }
        }

        /// <summary>
        /// This method ensures the value of 'numericUpDownPort' is saved when the control loses focus
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Arguments</param>
        private void numericUpDownPort_Leave(object sender, EventArgs e)
        {
            if (this.mCurrentConnectionParameters != null)
            {
                this.mCurrentConnectionParameters.HttpPort = Convert.ToInt32(numericUpDownPort.Value);
            }

            // If the user cleared the box, the text is rewritten from Value so the control does
            // not stay blank.
            if (numericUpDownPort.Text == "")
            {
                numericUpDownPort.Text = (numericUpDownPort.Value).ToString();
            }
        }

        /// <summary>
        /// Handles proper change of HTTP port between "Connected" and "Disconnected" state.
        /// Unfortunately the data has to be saved when the control is still focused,
        /// so <see cref="numericUpDownPort_Leave"/> should be kept just for safety.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The mouse event data</param>
        private void numericUpDownPort_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.mCurrentConnectionParameters != null)
            {
                // A click on the spin arrows changes Value without the control losing focus, so
                // the port is copied here as well.
                this.mCurrentConnectionParameters.HttpPort = Convert.ToInt32(numericUpDownPort.Value);
            }
        }
        #endregion

        #region Packet Size and Connetion Speed Controls

        /// <summary>
        /// Connection Speed ComboBox touched.
        /// Changes SetupTool's designated connection speed.
        /// </summary>
        /// <param name="sender">reserved</param>
        /// <param name="e">reserved</param>
        private void comboBoxConnectionSpeed_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.mCurrentConnectionParameters != null)
            {
                // Assumes the combo box text is an integer string, which int.Parse converts into
                // the speed setting.
                this.mCurrentConnectionParameters.ConnectionSpeed = int.Parse(this.comboBoxConnectionSpeed.Text);
            }
            
            // This pattern recurs in each handler below. When DisplayNonStandardWarning reports a
            // non-standard setting, the shared label gets the standard warning text. The warning
            // panel is then shown or hidden from DisplayWarning, and PerformLayout lays the pane
            // out again for the changed panel visibility.
            if (DisplayNonStandardWarning())
            {
                // we are changing the label text because there should be consistent message shown if this function
                // decides either ConnectionSpeed or PacketSize feature has changed their value.
                this.labelWarning.Text = UIResources.GetString("lblWarning");
            }
            this.panelWarning.Visible = DisplayWarning();
            this.PerformLayout();
        }

        /// <summary>
        /// Packet Size ComboBox touched.
        /// Changes settings.
        /// </summary>
        /// <param name="sender">reserved</param>
        /// <param name="e">reserved</param>
        private void comboBoxPacketSize_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.mCurrentConnectionParameters != null)
            {
                // As with the speed, the packet size is taken from the combo box text as an
                // integer.
                this.mCurrentConnectionParameters.PacketSize = int.Parse(this.comboBoxPacketSize.Text);
            }

            if (DisplayNonStandardWarning())
            {
                this.labelWarning.Text = UIResources.GetString("lblWarning");
            }
            this.panelWarning.Visible = DisplayWarning();
            this.PerformLayout();
        }
        /// <summary>
        /// Packet Size Force checkbox touched.
        /// This independent checkbox allows reader packet size to be set manually 
        /// to the packet size in the adjacent combobox.
        /// </summary>
        /// <param name="sender">reserved</param>
        /// <param name="e">reserved</param>
        private void checkBoxForcePacketSizeUsage_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.mCurrentConnectionParameters != null)
            {
                // Only the force flag is stored here. Unlike the combo handlers, no warning state
                // is recomputed.
                this.mCurrentConnectionParameters.ForcePacketSizeUsage = this.checkBoxForcePacketSizeUsage.Checked;
            }
        }
        #endregion

        #region Connect Method RadioButtons
        /// <summary>
        /// Updates mCurrentConnectionParameters based on radio button that is checked
        /// </summary>
        private void UpdateCurrentConnectionParamsWithSelectedRb()
        {
            if (mCurrentConnectionParameters != null)
            {
                // The index of the first checked button is stored. For example, with three buttons
                // and the second checked, the loop stops at 1. If none is checked, the result is
                // the last index (2 for three buttons), and -1 for an empty list.
                int selectedRb = -1;
                foreach (RadioButton rb in possibleConnParamsRB)
                {
                    selectedRb++;
                    if (rb.Checked)
                    {
                        break;
                    }
                }
                mCurrentConnectionParameters.SelectedRB = selectedRb;
            }
        }

        /// <summary>
        /// CabledReader RadioButton clicked.
        /// </summary>
        /// <param name="sender">reserved</param>
        /// <param name="e">reserved</param>
        private void radioButtonCabledReader_CheckedChanged(object sender, System.EventArgs e)
        {
            // CheckedChanged fires both for the button losing its check and for the one gaining
            // it. Each call recomputes the index from the current Checked states.
            UpdateCurrentConnectionParamsWithSelectedRb();
            if (DisplayNonStandardWarning())
            {
                this.labelWarning.Text = UIResources.GetString("lblWarning");
            }
            this.panelWarning.Visible = DisplayWarning();
            this.PerformLayout();
        }

        /// <summary>
        /// BaseStation RadioButton clicked.
        /// </summary>
        /// <param name="sender">reserved</param>
        /// <param name="e">reserved</param>
        private void radioButtonBaseStation_CheckedChanged(object sender, System.EventArgs e)
        {
            // Same update sequence as the cabled-reader handler, for the base station option.
            UpdateCurrentConnectionParamsWithSelectedRb();
            if (DisplayNonStandardWarning())
            {
                this.labelWarning.Text = UIResources.GetString("lblWarning");
            }
            this.panelWarning.Visible = DisplayWarning();
            this.PerformLayout();
        }

        /// <summary>
        /// SerCon RadioButton clicked.
        /// </summary>
        /// <param name="sender">reserved</param>
        /// <param name="e">reserved</param>
        private void radioButtonSerCon_CheckedChanged(object sender, System.EventArgs e)
        {
            // Same update sequence as the cabled-reader handler, for the serial-connection option.
            UpdateCurrentConnectionParamsWithSelectedRb();
            if (DisplayNonStandardWarning())
            {
                this.labelWarning.Text = UIResources.GetString("lblWarning");
            }
            this.panelWarning.Visible = DisplayWarning();
            this.PerformLayout();
        }
        #endregion

        #region COM Ports repopulation

        /// <summary>
        /// Puts the deleted COM ports back into the tree view.
        /// </summary>
        /// <param name="sender">the sender of the event.</param>
        /// <param name="e">empty event parameters</param>
        private void undeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {

            lock(treeViewPortsAndDevices)
            {
                // Only the first COM-port root node found receives the restored ports.
                TreeNode[] comPortNodes = FindNodeComPorts();
                if (comPortNodes.Length > 0)
                {
                    // Turning off new-device signalling stops the restored ports from being drawn
                    // with the green fade, even though they get a fresh timestamp below.
                    signalNewDevices = false;

                    // add back the deleted com port
                    foreach (NetworkDeviceInfo networkDevice in deletedCOMPorts)
                    {
                        TreeNode comPortChild = new TreeNode(networkDevice.NameProp);
                        comPortChild.Name = networkDevice.NameProp;
                        comPortChild.ImageIndex = comPortChild.SelectedImageIndex = 0;
                        // Each restored port gets a fresh COM-port info object with no network
                        // device and the current time, instead of reusing the stored object.
                        comPortChild.Tag = new NetworkDeviceInfo(DeviceInterfaceType.COMPort,
                            networkDevice.NameProp,
                            "",
                            null,
                            null,
                            false, System.DateTime.Now);


                        // sort list by port number
                        SortableComPort childNodeSort = new SortableComPort(networkDevice.NameProp);
                        // Ordered insertion: the port goes before the first child with a higher
                        // number. For example, restoring COM4 among COM1, COM3, COM10 compares 4
                        // with 1 and 4 with 3 (both positive), then 4 with 10 (negative), so it is
                        // inserted at index 2.
                        for (int i = 0; i < comPortNodes[0].Nodes.Count; i++)
                        {
                            if (childNodeSort.CompareTo(comPortNodes[0].Nodes[i]) < 0)
                            {
                                comPortNodes[0].Nodes.Insert(i, comPortChild);
                                break;
                            }
                        }
                        // A null Parent means the node was never inserted, because no child had
                        // a higher number, so it goes at the end.
                        if (comPortChild.Parent == null)
                        {
                            comPortNodes[0].Nodes.Add(comPortChild);
                        }
                    }
                }
                // The deleted list is emptied and saved in either case, including when no COM-port
                // root node was found.
                deletedCOMPorts.Clear();
                SaveDeletedComPorts();
                if (comPortNodes.Length > 0)
                {
                    // The root's caption is rebuilt, presumably because it reflects the current
                    // set of ports, and the root is expanded to show the restored entries.
                    comPortNodes[0].Text = GetCOMRootText();
                    comPortNodes[0].Expand();
                }
            }
        }

        /// <summary>
        /// Save Com Port Data
        /// </summary>
        public void SaveDeletedComPorts()
        {
            BinaryFormatter bFormat = new BinaryFormatter();
            FileStream stream = null;
            try
            {
                // The version-specific settings folder is created here, although the file itself
                // is written to the folder computed below.
                if (!Directory.Exists(this._MainGuiManager.VersionSpecificAppSettingsFolder))
                {
                    Directory.CreateDirectory(this._MainGuiManager.VersionSpecificAppSettingsFolder);
                }


                // The list is wrapped in DeletedComPortData so the file carries a version number
                // alongside the entries.
                ConnectionPane.DeletedComPortData com = new ConnectionPane.DeletedComPortData(this.deletedCOMPorts);
                if (!string.IsNullOrEmpty(deletedComPortsFilePathWoName))
                {
                    if (!Directory.Exists(deletedComPortsFilePathWoName))
                    {
                        Directory.CreateDirectory(deletedComPortsFilePathWoName);
                    }

                    // With a folder configured, the static file path is redirected into it.
                    // Otherwise the default path under application data is used.
                    deletedComPortsFilePath = Path.Combine(deletedComPortsFilePathWoName, deletedComPortsFileName);
                }
                // FileMode.Create replaces any existing file, so the saved content is always
                // exactly the current list.
                stream = new FileStream(deletedComPortsFilePath, FileMode.Create);
                bFormat.Serialize(stream, com);
            }
            catch (SerializationException ex)
            {
                // Serialization and I/O errors are only logged at level 2 and never thrown, so a
                // failed save leaves the in-memory list unchanged.
                Debug.print(this, 2, ex);
            }
			catch (Exception ex)
            {
                Debug.print(this, 2, ex);
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
        }

        /// <summary>
        /// Load Com Port Data
        /// </summary>
        public void LoadDeletedComPorts()
        {
            BinaryFormatter brformat = new BinaryFormatter();
            FileStream stream = null;

            ConnectionPane.DeletedComPortData com = null;

            try
            {
                if (deletedComPortsFilePathWoName != null && !deletedComPortsFilePathWoName.Equals(""))
                {
                    // The path is computed the same way as in SaveDeletedComPorts, so both read
                    // and write the same file.
                    deletedComPortsFilePath = Path.Combine(deletedComPortsFilePathWoName, deletedComPortsFileName);
                }
                if (Directory.Exists(Path.GetDirectoryName(deletedComPortsFilePath)) && File.Exists(deletedComPortsFilePath))
                {
                    stream = new FileStream(deletedComPortsFilePath, FileMode.Open);
                }
                else
                {
                    // With no saved file, the method returns and the current list is left as it
                    // is. The finally block still runs, with a null stream.
                    return;
                }

                try
                {
                    com = (ConnectionPane.DeletedComPortData)brformat.Deserialize(stream);
                }
                catch (Exception ex)
                {
                    // A corrupt or incompatible file is logged at level 3, and com is reset to
                    // null so the in-memory list is not touched.
                    Debug.print(this, 3, ex);
                    com = null;
                }
            }
            catch (SerializationException ex)
            {
                Debug.print(this, 2, ex);
            }
			catch (Exception ex)
            {
                Debug.print(this, 2, ex);
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }

            // The list is replaced only after a successful deserialization: it is cleared first so
            // loading twice does not duplicate entries.
            if (com != null)
            {
                this.deletedCOMPorts.Clear();
                this.deletedCOMPorts.AddRange(com.DeletedComPorts);
            }
        }
        #endregion

        #region Visibility
        /// <summary>
        /// Occurs when the <c> Visible</c> property value of the control changes.
        /// </summary>
        /// <param name="sender">Source.</param>
        /// <param name="e">Arguments.</param>
        private void treeViewPortsAndDevices_VisibleChanged(object sender, EventArgs e)
        {
            // The flag makes the full refresh run only on the first visibility change. Later hide
            // and show changes do nothing here.
            if (IsFirstTimeInitialization)
            {
                IsFirstTimeInitialization = false;

                // The COM-port list, network devices and HID devices are refreshed in that order
                // to build the tree.
                refreshPortsAndDevices();
                updateTreeViewNetworkDevices();
                updateTreeViewHIDDevices();

                if (treeViewPortsAndDevices.SelectedNode == null)
                {
                    // If nothing is selected after the rebuild, the node matching the remembered
                    // device key is searched for among the tree's nodes.
                    SelectChildNodeForDeviceKey(treeViewPortsAndDevices.Nodes, lastSelectedDeviceKey, true);
                }
            }
        }
        #endregion

        #endregion
        //========================================================================================
        #region Nested classes
        private enum ConnectionState
        {
            /// <summary>
            /// Disconnected is explicitly 0, so a default-initialized value means disconnected. The
            /// others follow as 1, 2 and 3.
            /// </summary>
            Disconnected = 0,
            Connecting,
            Connected,
            Cancelling,
        }
        #endregion
        //========================================================================================
        #region Delegates
        public delegate bool IsProgressDialogVisibleDelegate();
        private delegate bool PromptUsernamePasswordDelegate(string realm, string address, string message);
        /// <summary>
        /// Delegate types whose signatures match the tree-update methods: one takes a
        /// ComPortScanResult and the others take no arguments and return nothing.
        /// </summary>
        private delegate void UpdateTreeViewComPortsDelegate(ComPortScanResult scanResult);
        private delegate void UpdateTreeViewDelegate();


        #endregion
        //========================================================================================
    }
}
