/*
 * Pushes network settings to one device, found by its MAC address, after the user picks either
 * DHCP or static IP values and gives credentials. The OK handler locks the inputs, checks and
 * normalizes the MAC text, and validates the static addresses if they are chosen. It then calls
 * SendSetNetworkWorker, which looks in the connection pane's device list first. If the device is
 * not listed, the worker turns on misconfigured-device discovery and polls a locked queue, filled
 * by the packet-received handler, for up to five seconds behind a cancellable progress dialog.
 * Whenever a step sets DialogResult to None, the dialog stays open and the inputs are enabled
 * again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Threading;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.Data;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.Utils;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;


namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    /// <summary>
    /// buttonOK has a designer DialogResult of OK, so the dialog closes after the click unless
    /// buttonOK_Click sets DialogResult back to None; every validation or send failure uses that to
    /// keep the dialog open.
    /// </summary>
    public class ForceNetworkSettingsDialog : System.Windows.Forms.Form
    {
        #region GUI Variables

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelMacAddress;
        private System.Windows.Forms.TextBox textBoxMacAddress;
        private System.Windows.Forms.Button buttonCancel;
        protected System.Windows.Forms.Button buttonOK;
        private Panel panelDHCPServer;
        private RadioButton radioButtonStaticIPAddress;
        private RadioButton radioButtonUseDHCP;
        private GroupBox groupBoxStaticIPAddress;
        private Panel panelStaticIPAddress;
        private IPAddressControl ipAddressControlDefGateway;
        private IPAddressControl ipAddressControlSubnetMask;
        private IPAddressControl ipAddressControlIpAddress;
        private Label labelDefaultGateway;
        private Label labelSubnetMask;
        private Label labelIPAddress;
        private Panel panelAuthentication;
        private GroupBox groupBoxAuthentication;
        private TextBox textBoxPassword;
        private TextBox textBoxUsername;
        private Label labelPassword;
        private Label labelUsername;
        #endregion


        /// <summary>
        /// Set once in the constructor; its DiscoveryManager supplies the host snapshots, the
        /// packet event, the discovery switch and the SendSetNetwork call.
        /// </summary>
        private IMainGuiManager _MainGuiManager = null;
        /// <summary>
        /// Set by the progress dialog's Cancelled handler and reset at the start of each worker
        /// run. The polling loop reads it, and afterwards it decides whether the not-found message
        /// is shown.
        /// </summary>
        bool progressDialogSendSetNetworkCancelled;
        /// <summary>
        /// Guards networkDeviceQueue and is also the monitor that the packet handler pulses and the
        /// polling loop waits on.
        /// </summary>
        private object networkDeviceQueueLocker = new object();
        /// <summary>
        /// Each received packet appends a copy of every known host, so the same device can be
        /// queued many times; it is cleared before each discovery run.
        /// </summary>
        private Queue<NetworkDevice> networkDeviceQueue = new Queue<NetworkDevice>();

        #region Constructor

        /// <summary>
        /// InitializeComponent must run first, because SetLanguage and the radio defaults both use
        /// controls that it creates; DHCP is the starting choice.
        /// </summary>
        public ForceNetworkSettingsDialog(IMainGuiManager mainGuiManager)
        {
            InitializeComponent();
            _MainGuiManager = mainGuiManager;
            SetLanguage();

            this.radioButtonUseDHCP.Checked = true;
            this.radioButtonStaticIPAddress.Checked = !this.radioButtonUseDHCP.Checked;
        }

        /// <summary>
        /// Runs on both show and hide. It syncs the static panel with the radio state and disables
        /// the username box again, so the box is never editable even when Username sets its text.
        /// </summary>
        private void ForceNetworkSettingsDialog_VisibleChanged(object sender, EventArgs e)
        {
            this.panelStaticIPAddress.Enabled = this.radioButtonStaticIPAddress.Checked;
            this.textBoxUsername.Enabled = false;
        }

        /// <summary>
        /// Plain text with no checks; the MAC is parsed only when OK is clicked.
        /// </summary>
        public string MacAddress
        {
            set
            {
                this.textBoxMacAddress.Text = value;
            }
            get
            {
                return this.textBoxMacAddress.Text;
            }
        }

        public string DeviceName
        {
            set
            {
                this.textBoxMacAddress.Text = value;
            }
            get
            {
                return this.textBoxMacAddress.Text;
            }
        }
        
        /// <summary>
        /// Sets both radio buttons directly so they stay opposite even before the CheckedChanged
        /// handlers run.
        /// </summary>
        public bool UseDHCP
        {
            set
            {
                this.radioButtonUseDHCP.Checked = value;
                this.radioButtonStaticIPAddress.Checked = !value;
            }
            get
            {
                return this.radioButtonUseDHCP.Checked;
            }
        }

        /// <summary>
        /// Dns.GetHostAddresses returns a literal IP string as that address without a lookup, but
        /// any other text goes to DNS and can block; the first result is returned, or null when
        /// none come back.
        /// </summary>
        public IPAddress IPAddress
        {
            set
            {
                this.ipAddressControlIpAddress.Text = value.ToString();
            }
            get
            {
                IPAddress[] ipa = Dns.GetHostAddresses(this.ipAddressControlIpAddress.Text);
                if (ipa.Length <= 0)
                {
                    return null;
                }
                return ipa[0];
            }
        }

        public IPAddress SubnetMask
        {
            set
            {
                this.ipAddressControlSubnetMask.Text = value.ToString();
            }
            get
            {
                IPAddress[] ipa = Dns.GetHostAddresses(this.ipAddressControlSubnetMask.Text);
                if (ipa.Length <= 0)
                {
                    return null;
                }
                return ipa[0];
            }
        }

        public IPAddress DefaultGateway
        {
            set
            {
                // IPAddress.Any is shown as empty text, matching buttonOK_Click, which maps short
                // gateway text back to IPAddress.Any.
                if (value.Equals(IPAddress.Any))
                {
                    this.ipAddressControlDefGateway.Text = "";
                    return;
                }
                this.ipAddressControlDefGateway.Text = value.ToString();
            }
            get
            {
                IPAddress[] ipa = Dns.GetHostAddresses(this.ipAddressControlDefGateway.Text);
                if (ipa.Length <= 0)
                {
                    return null;
                }
                return ipa[0];
            }
        }

        public string Username
        {
            set
            {
                this.textBoxUsername.Text = value;
            }
            get
            {
                return this.textBoxUsername.Text;
            }
        }

        public string Password
        {
            set
            {
                this.textBoxPassword.Text = value;
            }
            get
            {
                return this.textBoxPassword.Text;
            }
        }

        #endregion

        /// <summary>
        /// Replaces the designer's fixed texts with resource strings; it runs only in the
        /// constructor, so texts are not refreshed later.
        /// </summary>
        private void SetLanguage()
        {
            this.Text = UIResources.GetString("btnForceNetworkSettings");
            this.labelMacAddress.Text = UIResources.GetString("lblMacAddress");
            this.radioButtonUseDHCP.Text = UIResources.GetString("rbUseDHCPServer");
            this.radioButtonStaticIPAddress.Text = UIResources.GetString("rbUseStaticIPAddress");
            this.labelIPAddress.Text = UIResources.GetString("lblIPAddress");
            this.labelSubnetMask.Text = UIResources.GetString("lblSubnetMask");
            this.labelDefaultGateway.Text = UIResources.GetString("lblDefaultGateway");
            this.groupBoxAuthentication.Text = UIResources.GetString("gbAuthenticate");
            this.labelUsername.Text = UIResources.GetString("lblPasswordDialogUsername");
            this.labelPassword.Text = UIResources.GetString("lblPasswordDialogPassword");
            this.buttonOK.Text = UIResources.GetString("OK");
            this.buttonCancel.Text = UIResources.GetString("Cancel");
        }

        /// <summary>
        /// Only raises the flag; the polling loop notices it after its current wait, at most about
        /// 100 ms later.
        /// </summary>
        private void progressDialogSendSetNetwork_Cancelled(object sender, EventArgs e)
        {
            this.progressDialogSendSetNetworkCancelled = true;
        }

        /// <summary>
        /// Enqueues a snapshot of all discovered hosts and pulses once per device, waking the loop
        /// if it is blocked in Monitor.Wait. Pulses sent while the loop is not waiting are lost,
        /// but the loop checks the queue count before waiting, so the items are still seen.
        /// </summary>
        private void mManager_NetworkDeviceSeeker_PacketReceived(object sender, EventArgs e)
        {
            var devices = this._MainGuiManager.DiscoveryManager.GetHostsClone();
            foreach (var device in devices)
            {
                lock (this.networkDeviceQueueLocker)
                {
                    this.networkDeviceQueue.Enqueue(device.NetworkDeviceProp);
                    Monitor.Pulse(this.networkDeviceQueueLocker);
                }
            }
        }

        /// <summary>
        /// Returns true only when a device with the given MAC was found and SendSetNetwork returned
        /// without throwing; with DHCP the address arguments arrive as null.
        /// </summary>
        private bool SendSetNetworkWorker(PhysicalAddress macAddress, bool useDHCP, IPAddress ipAddress, IPAddress subnetMask, IPAddress defaultGateway, String username, String password)
        {
            bool resultSuccessfull = true;
            try
            {
                NetworkDevice device = null;

                // Reset before each run so a cancel from an earlier attempt does not end this
                // search at once.
                this.progressDialogSendSetNetworkCancelled = false;

                // Try to find the device by mac address. 
                ICollection<NetworkDevice> devices = PaneManager.ConnectionPane.ListedNetworkDevices();
                // PhysicalAddress.Equals compares the address bytes, so the notation typed by the
                // user does not matter here.
                foreach (var listedDevice in devices)
                {
                    if (listedDevice.MacAddress.Equals(macAddress))
                    {
                        device = listedDevice;
                        break;
                    }
                }

                // If the device is not listed, discover misconfigured devices until it shows up or the time runs out.
                if (device == null && PaneManager.ConnectionPane != null)
                {
                    // Five-second search deadline; the progress bar's range is the same span in
                    // milliseconds, 0 to 5000.
                    TimeSpan timeout = new TimeSpan(0, 0, 5);
                    DateTime dtStart = DateTime.Now;
                    DateTime dtEnd = dtStart + timeout;

                    // Each wait is clamped to between 20 and 100 ms, so the UI is pumped at least
                    // every 100 ms. For example, 3 s left gives a 100 ms wait, and 10 ms left
                    // gives a 20 ms wait.
                    TimeSpan waitTimeMin = new TimeSpan(0, 0, 0, 0, 20);
                    TimeSpan waitTimeMax = new TimeSpan(0, 0, 0, 0, 100);

                    ProgressDialogImgUpload progressDialogSendSetNetwork = null;
                    try
                    {
                        progressDialogSendSetNetwork = new ProgressDialogImgUpload();
                        progressDialogSendSetNetwork.Text = UIResources.GetString("btnForceNetworkSettings");
                        progressDialogSendSetNetwork.Owner = this;
                        progressDialogSendSetNetwork.StartPosition = FormStartPosition.Manual;
                        // Centers the progress dialog on this one, for example Left 100, Width 440
                        // and dialog width 300 give x = 100 + 70 = 170.
                        progressDialogSendSetNetwork.Location = new Point(this.Left + (this.Width - progressDialogSendSetNetwork.Width) / 2, this.Top + (this.Height - progressDialogSendSetNetwork.Height) / 2);
                        progressDialogSendSetNetwork.Cancelled += progressDialogSendSetNetwork_Cancelled;
                        progressDialogSendSetNetwork.Minimum = 0;
                        progressDialogSendSetNetwork.Maximum = (int)Math.Round(timeout.TotalMilliseconds);
                        progressDialogSendSetNetwork.Value = 0;
                        progressDialogSendSetNetwork.LabelPercent.Visible = true;
                        progressDialogSendSetNetwork.LabelMessages.Visible = false;
                        progressDialogSendSetNetwork.LabelMessages.Text = "";
                        progressDialogSendSetNetwork.ButtonCancel.Enabled = true;
                        progressDialogSendSetNetwork.ButtonCancel.Text = UIResources.GetString("ProgressBarCancelButtonCancelText");
                        progressDialogSendSetNetwork.Show();

                        // Clearing before subscribing keeps devices left from an earlier attempt
                        // from being matched.
                        lock (networkDeviceQueueLocker)
                        {
                            this.networkDeviceQueue.Clear();
                        }
                        // The handler is attached before RefreshNetworkDevices so replies caused
                        // by the refresh are not missed.
                        this._MainGuiManager.DiscoveryManager.NetworkDeviceSeeker_PacketReceived += this.mManager_NetworkDeviceSeeker_PacketReceived;
                        this._MainGuiManager.DiscoveryManager.DiscoverMisconfiguredDevices = true;
                        this._MainGuiManager.DiscoveryManager.RefreshNetworkDevices();

                        bool keepLooking = true;
                        // Each pass takes the lock, waits until the queue is non-empty or the
                        // deadline or a cancel ends the wait, then dequeues one device. A match is
                        // only stored in device. The loop continues until the deadline or a
                        // cancel, and a cancel clears any match.
                        while (keepLooking)
                        {
                            lock (this.networkDeviceQueueLocker)
                            {
                                while (networkDeviceQueue.Count == 0)
                                {
                                    // Wait until the deadline, or device arrival.

                                    TimeSpan timeLeft = dtEnd - DateTime.Now;

                                    // Give up if the deadline has been reached
                                    if (timeLeft <= TimeSpan.Zero)
                                    {
                                        // This break leaves only the inner wait loop; the queue is
                                        // empty, so nothing is dequeued, and the outer loop then
                                        // stops because keepLooking is false.
                                        keepLooking = false;
                                        break;
                                    }

                                    // Clamps the remaining time into the 20–100 ms window set
                                    // above.
                                    if (timeLeft < waitTimeMin)
                                    {
                                        timeLeft = waitTimeMin;
                                    }
                                    if (timeLeft > waitTimeMax)
                                    {
                                        timeLeft = waitTimeMax;
                                    }
                                    // Monitor.Wait releases the lock while it blocks, which lets
                                    // the handler enqueue, and it returns on a pulse or a timeout.
                                    // DoEvents then repaints the progress dialog and handles a
                                    // Cancel click.
                                    Monitor.Wait(this.networkDeviceQueueLocker, timeLeft);
                                    Application.DoEvents();

                                    // Elapsed milliseconds drive the bar, for example 1234 ms
                                    // gives Value 1234; the value is capped at Maximum (5000)
                                    // because the last wait can run past the deadline.
                                    int newValue = (int)Math.Round((DateTime.Now - dtStart).TotalMilliseconds);
                                    newValue = Math.Min(newValue, progressDialogSendSetNetwork.Maximum);
                                    progressDialogSendSetNetwork.Value = newValue;
                                    if (this.progressDialogSendSetNetworkCancelled)
                                    {
                                        device = null;
                                        // Leaves the wait loop; the check below then leaves the
                                        // outer loop as well.
                                        break;
                                    }
                                }


                                // Check the next newly discovered device
                                if (networkDeviceQueue.Count > 0)
                                {
                                    // Devices that do not match are dropped; duplicates of the
                                    // target simply set device again.
                                    NetworkDevice nd = networkDeviceQueue.Dequeue();
                                    if (nd.MacAddress.Equals(macAddress))
                                    {
                                        device = nd;
                                    }
                                }

                                // Stop looking if the user cancelled.
                                if (this.progressDialogSendSetNetworkCancelled)
                                {
                                    device = null;
                                    break;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors during the search are logged and not rethrown; the send step
                        // below then decides by whatever device holds.
                        Debug.print(this, 3, ex);
                    }
                    finally
                    {
                        // Runs on every exit path so the handler does not stay attached and the
                        // progress dialog is hidden; Update repaints this dialog once the progress
                        // dialog is gone.
                        this._MainGuiManager.DiscoveryManager.NetworkDeviceSeeker_PacketReceived -= this.mManager_NetworkDeviceSeeker_PacketReceived;
                        progressDialogSendSetNetwork.Cancelled -= this.progressDialogSendSetNetwork_Cancelled;
                        progressDialogSendSetNetwork.Hide();
                        this.Update();
                    }
                }

                if (device != null)
                {
                    // The device is removed from the pane's tree before sending. With DHCP its
                    // current IP, mask and gateway are passed back unchanged; with static settings
                    // the validated values are used. The host name, DNS server and domain always
                    // come from the device.
                    PaneManager.ConnectionPane.RemoveTreeViewNetworkDevice(device.MacAddress);

                    // Send SetNetwork
                    _MainGuiManager.DiscoveryManager.SendSetNetwork(device, username, password, device.HostName, useDHCP, useDHCP ? device.IPAddress : ipAddress, useDHCP ? device.SubnetMask : subnetMask, useDHCP ? device.DefaultGateway : defaultGateway, device.DnsServer, device.DomainName, false);
                    MessageBox.Show(this, UIResources.GetString("MessageBoxForceNetworkSettingsComplete"), UIResources.GetString("MessageBoxMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // A cancel ends silently with false, and only a real miss shows the not-found
                    // message.
                    if (!this.progressDialogSendSetNetworkCancelled)
                    {
                        MessageBox.Show(this, UIResources.GetString("MessageBoxDeviceNotFound"), UIResources.GetString("MessageBoxErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    resultSuccessfull = false;
                }
            }
            catch (InvalidOperationException ex)
            {
                // InvalidOperationException messages are shown to the user as they are; any other
                // exception is logged and replaced by a generic error message.
                MessageBox.Show(this, ex.Message, UIResources.GetString("MessageBoxErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                resultSuccessfull = false;
            }
            catch (Exception ex)
            {
                Debug.print(this, 3, "SendSetNetwork: " + ex.Message);
                MessageBox.Show(this, UIResources.GetString("MessageBoxForceNetworkSettingsError"), UIResources.GetString("MessageBoxErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                resultSuccessfull = false;
            }
            finally
            {
                // Discovery of misconfigured devices is switched off on every exit, including runs
                // that found the device in the list and never turned it on.
                _MainGuiManager.DiscoveryManager.DiscoverMisconfiguredDevices = false;
            }

            return resultSuccessfull;
        }

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Disable the window
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                // Inputs stay disabled while validation and the send run; the finally block
                // enables them again only if the dialog stays open.
                this.labelMacAddress.Enabled = false;
                this.textBoxMacAddress.Enabled = false;
                this.buttonCancel.Enabled = false;
                this.buttonOK.Enabled = false;
                this.radioButtonStaticIPAddress.Enabled = false;
                this.radioButtonUseDHCP.Enabled = false;
                this.groupBoxStaticIPAddress.Enabled = false;
                this.panelStaticIPAddress.Enabled = false;
                this.groupBoxAuthentication.Enabled = false;

                // Validate the MAC address
                PhysicalAddress macAddress = null;
                // All checks and the final parse work on the upper-cased text.
                string value = this.textBoxMacAddress.Text;
                string valueUpperCase = value.ToUpper();
                try
                {
                    // PhysicalAddress.Parse supports dash (-) notation only, so colons are converted to dashes.
                    Match match = Regex.Match(valueUpperCase, @"([^\-]{1,2}\-){1,}");
                    // Group 1 captures each one- or two-character run followed by a dash.
                    // XX-XX-XX-XX-XX-XX gives five captures, because the last pair has no dash,
                    // while XX-XX-XX gives two and is rejected. Text with no dashes moves on to
                    // the colon check.
                    if (match.Groups.Count > 1)
                    {
                        if (match.Groups[1].Captures.Count != 5)
                        {
                            throw new FormatException("MAC address has at least one but not five dashes (-).");
                        }
                    }
                    else
                    {
                        // Catch notation using colons (:)
                        match = Regex.Match(valueUpperCase, @"([^\:]{1,2}\:){1,}");
                        if (match.Groups.Count > 1)
                        {
                            // Convert notation XX:XX:XX:XX:XX:XX to notation XX-XX-XX-XX-XX-XX
                            if (match.Groups[1].Captures.Count == 5)
                            {
                                // Only exactly five colon-terminated pairs are converted; text
                                // with neither separator goes to PhysicalAddress.Parse unchanged.
                                valueUpperCase = Regex.Replace(valueUpperCase, @":", "-");
                            }
                            else
                            {
                                throw new FormatException("MAC address has at least one but not five colons (:).");
                            }
                        }
                    }

                    macAddress = PhysicalAddress.Parse(valueUpperCase);
                }
                catch (FormatException ex)
                {
                    MessageBox.Show(this, UIResources.GetString("MessageBoxInvalidMACAddress"), UIResources.GetString("MessageBoxErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // The letter O test changes only the log text; the user sees the same
                    // invalid-MAC message.
                    if (valueUpperCase.IndexOf('O') != -1)
                    {
                        Debug.print(this, 3, "MAC address contains a letter O instead of a zero.");
                    }
                    else
                    {
                        Debug.print(this, 3, ex.Message + ": " + valueUpperCase);
                    }
                    // DialogResult None keeps the dialog open and makes the finally block enable
                    // the inputs again.
                    this.DialogResult = DialogResult.None;
                    return;
                }
                catch (IndexOutOfRangeException ex)
                {
                    // Handled exactly like a format error: same message, logged, and the dialog
                    // stays open.
                    MessageBox.Show(this, UIResources.GetString("MessageBoxInvalidMACAddress"), UIResources.GetString("MessageBoxErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Debug.print(this, 3, ex.Message + ": " + valueUpperCase);
                    this.DialogResult = DialogResult.None;
                    return;
                }

                // Validate the IP address
                bool useDHCP = this.radioButtonUseDHCP.Checked;
                // These stay null with DHCP; the worker then uses the device's own values instead.
                IPAddress ipAddress = null;
                IPAddress subnetMask = null;
                IPAddress defaultGateway = null;
                String username = "";
                String password = "";

                if (!useDHCP)
                {
                    // Check the user settings
                    try
                    {
                        this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                        // ValidateIPAddress returns null for rejected text, and each caller stops
                        // at a null and keeps the dialog open.
                        ipAddress = this.ipAddressControlIpAddress.Text.ValidateIPAddress(false, true);
                        if (ipAddress == null)
                        {
                            this.DialogResult = DialogResult.None;
                            return;
                        }
                    }
                    finally
                    {
                        this.Cursor = System.Windows.Forms.Cursors.Default;
                    }

                    subnetMask = this.ipAddressControlSubnetMask.Text.ValidateIPAddress(true, false, UIResources.GetString("MessageBoxInvalidSubnetMask"));
                    if (subnetMask == null)
                    {
                        this.DialogResult = DialogResult.None;
                        return;
                    }

                    try
                    {
                        this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                        // Gateway text of three characters or fewer, such as the control's empty
                        // "..." (length 3), means no gateway and becomes IPAddress.Any; anything
                        // longer must validate.
                        defaultGateway = (this.ipAddressControlDefGateway.Text.Length > 3) ? this.ipAddressControlDefGateway.Text.ValidateIPAddress(false, true, UIResources.GetString("MessageBoxInvalidGatewayAddress")) : IPAddress.Any;
                        if (defaultGateway == null)
                        {
                            this.DialogResult = DialogResult.None;
                            return;
                        }
                    }
                    finally
                    {
                        this.Cursor = System.Windows.Forms.Cursors.Default;
                    }
                }

                // Credentials are read in both modes and passed unchanged to the worker.
                username = this.textBoxUsername.Text;
                password = this.textBoxPassword.Text;

                // Send the network
                bool result = this.SendSetNetworkWorker(macAddress, useDHCP, ipAddress, subnetMask, defaultGateway, username, password);
                // A failed send keeps the dialog open; on success DialogResult stays OK and the
                // form closes.
                if (!result)
                {
                    this.DialogResult = DialogResult.None;
                }
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
                if (this.DialogResult == DialogResult.None)
                {
                    this.labelMacAddress.Enabled = true;
                    this.textBoxMacAddress.Enabled = true;
                    this.buttonCancel.Enabled = true;
                    this.buttonOK.Enabled = true;
                    this.radioButtonStaticIPAddress.Enabled = true;
                    this.radioButtonUseDHCP.Enabled = true;
                    this.groupBoxStaticIPAddress.Enabled = true;
                    // The static panel is enabled again only if the static choice is selected, not
                    // unconditionally like the other controls.
                    this.panelStaticIPAddress.Enabled = this.radioButtonStaticIPAddress.Checked;
                    this.groupBoxAuthentication.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Setting the other radio fires its handler, which sets this one to the value it already
        /// has, so no further change event fires and the pair settles after one round.
        /// </summary>
        private void radioButtonUseDHCP_CheckedChanged(object sender, EventArgs e)
        {
            this.radioButtonStaticIPAddress.Checked = !this.radioButtonUseDHCP.Checked;
            this.panelStaticIPAddress.Enabled = this.radioButtonStaticIPAddress.Checked;
        }

        private void radioButtonStaticIPAddress_CheckedChanged(object sender, EventArgs e)
        {
            this.radioButtonUseDHCP.Checked = !this.radioButtonStaticIPAddress.Checked;
            this.panelStaticIPAddress.Enabled = this.radioButtonStaticIPAddress.Checked;
        }


        /// <summary>
        /// Disposes the designer container along with the form; the child controls are disposed by
        /// the base Form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: it wires the Click, CheckedChanged and VisibleChanged handlers, gives
        /// OK and Cancel their DialogResults and Accept/Cancel roles, and starts each IP control at
        /// "...", which the gateway length check relies on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelMacAddress = new System.Windows.Forms.Label();
            this.textBoxMacAddress = new System.Windows.Forms.TextBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.panelDHCPServer = new System.Windows.Forms.Panel();
            this.radioButtonStaticIPAddress = new System.Windows.Forms.RadioButton();
            this.radioButtonUseDHCP = new System.Windows.Forms.RadioButton();
            this.groupBoxStaticIPAddress = new System.Windows.Forms.GroupBox();
            this.panelStaticIPAddress = new System.Windows.Forms.Panel();
            this.ipAddressControlDefGateway = new Cognex.GalnoRia.DataMan.UIBase.Controls.IPAddressControl();
            this.ipAddressControlSubnetMask = new Cognex.GalnoRia.DataMan.UIBase.Controls.IPAddressControl();
            this.ipAddressControlIpAddress = new Cognex.GalnoRia.DataMan.UIBase.Controls.IPAddressControl();
            this.labelDefaultGateway = new System.Windows.Forms.Label();
            this.labelSubnetMask = new System.Windows.Forms.Label();
            this.labelIPAddress = new System.Windows.Forms.Label();
            this.panelAuthentication = new System.Windows.Forms.Panel();
            this.groupBoxAuthentication = new System.Windows.Forms.GroupBox();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.textBoxUsername = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.labelUsername = new System.Windows.Forms.Label();
            this.panelDHCPServer.SuspendLayout();
            this.groupBoxStaticIPAddress.SuspendLayout();
            this.panelStaticIPAddress.SuspendLayout();
            this.panelAuthentication.SuspendLayout();
            this.groupBoxAuthentication.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelMacAddress
            // 
            this.labelMacAddress.AutoSize = true;
            this.labelMacAddress.Location = new System.Drawing.Point(58, 15);
            this.labelMacAddress.Name = "labelMacAddress";
            this.labelMacAddress.Size = new System.Drawing.Size(74, 13);
            this.labelMacAddress.TabIndex = 0;
            this.labelMacAddress.Text = "MAC Address:";
            // 
            // textBoxMacAddress
            // 
            this.textBoxMacAddress.Location = new System.Drawing.Point(232, 12);
            this.textBoxMacAddress.Name = "textBoxMacAddress";
            this.textBoxMacAddress.Size = new System.Drawing.Size(141, 20);
            this.textBoxMacAddress.TabIndex = 1;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(230, 305);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonOK.Location = new System.Drawing.Point(136, 305);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // panelDHCPServer
            // 
            this.panelDHCPServer.Controls.Add(this.radioButtonStaticIPAddress);
            this.panelDHCPServer.Controls.Add(this.radioButtonUseDHCP);
            this.panelDHCPServer.Controls.Add(this.groupBoxStaticIPAddress);
            this.panelDHCPServer.Location = new System.Drawing.Point(15, 49);
            this.panelDHCPServer.Name = "panelDHCPServer";
            this.panelDHCPServer.Size = new System.Drawing.Size(408, 141);
            this.panelDHCPServer.TabIndex = 2;
            // 
            // radioButtonStaticIPAddress
            // 
            this.radioButtonStaticIPAddress.AutoSize = true;
            this.radioButtonStaticIPAddress.Location = new System.Drawing.Point(21, 24);
            this.radioButtonStaticIPAddress.Name = "radioButtonStaticIPAddress";
            this.radioButtonStaticIPAddress.Size = new System.Drawing.Size(128, 17);
            this.radioButtonStaticIPAddress.TabIndex = 1;
            this.radioButtonStaticIPAddress.TabStop = true;
            this.radioButtonStaticIPAddress.Text = "Use Static IP Address";
            this.radioButtonStaticIPAddress.UseVisualStyleBackColor = true;
            this.radioButtonStaticIPAddress.CheckedChanged += new System.EventHandler(this.radioButtonStaticIPAddress_CheckedChanged);
            // 
            // radioButtonUseDHCP
            // 
            this.radioButtonUseDHCP.AutoSize = true;
            this.radioButtonUseDHCP.Location = new System.Drawing.Point(21, 3);
            this.radioButtonUseDHCP.Name = "radioButtonUseDHCP";
            this.radioButtonUseDHCP.Size = new System.Drawing.Size(111, 17);
            this.radioButtonUseDHCP.TabIndex = 0;
            this.radioButtonUseDHCP.TabStop = true;
            this.radioButtonUseDHCP.Text = "Use DHCP Server";
            this.radioButtonUseDHCP.UseVisualStyleBackColor = true;
            this.radioButtonUseDHCP.CheckedChanged += new System.EventHandler(this.radioButtonUseDHCP_CheckedChanged);
            // 
            // groupBoxStaticIPAddress
            // 
            this.groupBoxStaticIPAddress.Controls.Add(this.panelStaticIPAddress);
            this.groupBoxStaticIPAddress.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxStaticIPAddress.Location = new System.Drawing.Point(12, 26);
            this.groupBoxStaticIPAddress.Name = "groupBoxStaticIPAddress";
            this.groupBoxStaticIPAddress.Size = new System.Drawing.Size(383, 108);
            this.groupBoxStaticIPAddress.TabIndex = 2;
            this.groupBoxStaticIPAddress.TabStop = false;
            // 
            // panelStaticIPAddress
            // 
            this.panelStaticIPAddress.Controls.Add(this.ipAddressControlDefGateway);
            this.panelStaticIPAddress.Controls.Add(this.ipAddressControlSubnetMask);
            this.panelStaticIPAddress.Controls.Add(this.ipAddressControlIpAddress);
            this.panelStaticIPAddress.Controls.Add(this.labelDefaultGateway);
            this.panelStaticIPAddress.Controls.Add(this.labelSubnetMask);
            this.panelStaticIPAddress.Controls.Add(this.labelIPAddress);
            this.panelStaticIPAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelStaticIPAddress.Location = new System.Drawing.Point(3, 16);
            this.panelStaticIPAddress.Name = "panelStaticIPAddress";
            this.panelStaticIPAddress.Size = new System.Drawing.Size(377, 89);
            this.panelStaticIPAddress.TabIndex = 9;
            // 
            // ipAddressControlDefGateway
            // 
            this.ipAddressControlDefGateway.AllowInternalTab = false;
            this.ipAddressControlDefGateway.AutoHeight = true;
            this.ipAddressControlDefGateway.BackColor = System.Drawing.SystemColors.Window;
            this.ipAddressControlDefGateway.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipAddressControlDefGateway.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.ipAddressControlDefGateway.Location = new System.Drawing.Point(202, 58);
            this.ipAddressControlDefGateway.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipAddressControlDefGateway.Name = "ipAddressControlDefGateway";
            this.ipAddressControlDefGateway.ReadOnly = false;
            this.ipAddressControlDefGateway.Size = new System.Drawing.Size(141, 20);
            this.ipAddressControlDefGateway.TabIndex = 8;
            this.ipAddressControlDefGateway.Text = "...";
            // 
            // ipAddressControlSubnetMask
            // 
            this.ipAddressControlSubnetMask.AllowInternalTab = false;
            this.ipAddressControlSubnetMask.AutoHeight = true;
            this.ipAddressControlSubnetMask.BackColor = System.Drawing.SystemColors.Window;
            this.ipAddressControlSubnetMask.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipAddressControlSubnetMask.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.ipAddressControlSubnetMask.Location = new System.Drawing.Point(202, 32);
            this.ipAddressControlSubnetMask.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipAddressControlSubnetMask.Name = "ipAddressControlSubnetMask";
            this.ipAddressControlSubnetMask.ReadOnly = false;
            this.ipAddressControlSubnetMask.Size = new System.Drawing.Size(141, 20);
            this.ipAddressControlSubnetMask.TabIndex = 7;
            this.ipAddressControlSubnetMask.Text = "...";
            // 
            // ipAddressControlIpAddress
            // 
            this.ipAddressControlIpAddress.AllowInternalTab = false;
            this.ipAddressControlIpAddress.AutoHeight = true;
            this.ipAddressControlIpAddress.BackColor = System.Drawing.SystemColors.Window;
            this.ipAddressControlIpAddress.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipAddressControlIpAddress.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.ipAddressControlIpAddress.Location = new System.Drawing.Point(202, 6);
            this.ipAddressControlIpAddress.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipAddressControlIpAddress.Name = "ipAddressControlIpAddress";
            this.ipAddressControlIpAddress.ReadOnly = false;
            this.ipAddressControlIpAddress.Size = new System.Drawing.Size(141, 20);
            this.ipAddressControlIpAddress.TabIndex = 6;
            this.ipAddressControlIpAddress.Text = "...";
            // 
            // labelDefaultGateway
            // 
            this.labelDefaultGateway.AutoSize = true;
            this.labelDefaultGateway.Location = new System.Drawing.Point(31, 61);
            this.labelDefaultGateway.Name = "labelDefaultGateway";
            this.labelDefaultGateway.Size = new System.Drawing.Size(89, 13);
            this.labelDefaultGateway.TabIndex = 4;
            this.labelDefaultGateway.Text = "Default Gateway:";
            // 
            // labelSubnetMask
            // 
            this.labelSubnetMask.AutoSize = true;
            this.labelSubnetMask.Location = new System.Drawing.Point(31, 35);
            this.labelSubnetMask.Name = "labelSubnetMask";
            this.labelSubnetMask.Size = new System.Drawing.Size(73, 13);
            this.labelSubnetMask.TabIndex = 2;
            this.labelSubnetMask.Text = "Subnet Mask:";
            // 
            // labelIPAddress
            // 
            this.labelIPAddress.AutoSize = true;
            this.labelIPAddress.Location = new System.Drawing.Point(31, 9);
            this.labelIPAddress.Name = "labelIPAddress";
            this.labelIPAddress.Size = new System.Drawing.Size(61, 13);
            this.labelIPAddress.TabIndex = 0;
            this.labelIPAddress.Text = "IP Address:";
            // 
            // panelAuthentication
            // 
            this.panelAuthentication.Controls.Add(this.groupBoxAuthentication);
            this.panelAuthentication.Location = new System.Drawing.Point(15, 190);
            this.panelAuthentication.Name = "panelAuthentication";
            this.panelAuthentication.Size = new System.Drawing.Size(408, 92);
            this.panelAuthentication.TabIndex = 3;
            // 
            // groupBoxAuthentication
            // 
            this.groupBoxAuthentication.Controls.Add(this.textBoxPassword);
            this.groupBoxAuthentication.Controls.Add(this.textBoxUsername);
            this.groupBoxAuthentication.Controls.Add(this.labelPassword);
            this.groupBoxAuthentication.Controls.Add(this.labelUsername);
            this.groupBoxAuthentication.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxAuthentication.Location = new System.Drawing.Point(12, 6);
            this.groupBoxAuthentication.Name = "groupBoxAuthentication";
            this.groupBoxAuthentication.Size = new System.Drawing.Size(383, 80);
            this.groupBoxAuthentication.TabIndex = 0;
            this.groupBoxAuthentication.TabStop = false;
            this.groupBoxAuthentication.Text = "Authentication";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(205, 47);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.Size = new System.Drawing.Size(141, 20);
            this.textBoxPassword.TabIndex = 3;
            this.textBoxPassword.UseSystemPasswordChar = true;
            // 
            // textBoxUsername
            // 
            this.textBoxUsername.Enabled = false;
            this.textBoxUsername.Location = new System.Drawing.Point(205, 21);
            this.textBoxUsername.Name = "textBoxUsername";
            this.textBoxUsername.Size = new System.Drawing.Size(141, 20);
            this.textBoxUsername.TabIndex = 1;
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(31, 50);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(56, 13);
            this.labelPassword.TabIndex = 2;
            this.labelPassword.Text = "Password:";
            // 
            // labelUsername
            // 
            this.labelUsername.AutoSize = true;
            this.labelUsername.Location = new System.Drawing.Point(31, 24);
            this.labelUsername.Name = "labelUsername";
            this.labelUsername.Size = new System.Drawing.Size(58, 13);
            this.labelUsername.TabIndex = 0;
            this.labelUsername.Text = "Username:";
            // 
            // ForceNetworkSettingsDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(440, 340);
            this.Controls.Add(this.panelAuthentication);
            this.Controls.Add(this.panelDHCPServer);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.textBoxMacAddress);
            this.Controls.Add(this.labelMacAddress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ForceNetworkSettingsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Force Network Settings";
            this.VisibleChanged += new System.EventHandler(this.ForceNetworkSettingsDialog_VisibleChanged);
            this.panelDHCPServer.ResumeLayout(false);
            this.panelDHCPServer.PerformLayout();
            this.groupBoxStaticIPAddress.ResumeLayout(false);
            this.panelStaticIPAddress.ResumeLayout(false);
            this.panelStaticIPAddress.PerformLayout();
            this.panelAuthentication.ResumeLayout(false);
            this.groupBoxAuthentication.ResumeLayout(false);
            this.groupBoxAuthentication.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
