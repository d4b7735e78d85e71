/*
 * Binds the reader's network settings to WinForms controls: DHCP or a static address with its
 * netmask and gateway, the Telnet port, and the authorization switch with its user name and
 * password. Init must run first. It looks up each setup parameter by a fixed path, fills the
 * matching control and subscribes to that parameter's ValueChanged; UnInit removes the same
 * subscriptions. Edits flow back when the user presses Enter or leaves a field, and address text
 * is validated before it is stored. The manager's Show and State expressions decide which controls
 * are visible and enabled, and they are re-evaluated whenever a parameter they depend on changes.
 * After an authorization, user or password value finishes transmitting, the current credentials
 * are authorized; if no realm is cached, the calling thread waits up to 20 seconds for one.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.Text.RegularExpressions;

using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.Utils;
using Authorization = Cognex.GalnoRia.DataMan.Utils.Authorization;
using Sockets = System.Net.Sockets;

namespace Cognex.GalnoRia.DataMan.UI.Panes {

    /// <summary>
    /// This panel provides the control for editing the network settings for connection to the reader
    /// </summary>
    public class NetworkSettingsLocal : System.Windows.Forms.UserControl {

        #region Constants

        /// <summary>
        /// Fixed paths into the main setup's content table. Init looks up one parameter per path,
        /// and when a lookup yields null the controls for that setting are hidden.
        /// </summary>
        private string isDHCPEnabledPathId = @"/Communication/Interfaces/EN0/DHCP";
        private string ipAddressPathId = @"/Communication/Interfaces/EN0/IP address";
        private string netMaskPathId = @"/Communication/Interfaces/EN0/Netmask";
        private string gatewayPathId = @"/Communication/Protocols/IP/Gateway";
        private string telnetPortPathId = @"/Communication/Protocols/Telnet/Port";
        /// <summary>
        /// authorizeCurrentUsernamePassword acts only when all three of these parameters are
        /// present and this first one is true.
        /// </summary>
        private string authenticatePathId = @"/Communication/Require Authorization";
        private string usernamePathId = @"/Communication/User";
        private string passwordPathId = @"/Communication/Password";

        #endregion

        #region Fields

        /// <summary>
        /// Stored by Init, but the parameter lookups go through mManager.SetupContainer.MainSetup,
        /// not through this tree.
        /// </summary>
        private Cognex.GalnoRia.DataMan.DataObjects.SetupTree mSetup;
        /// <summary>
        /// Provides the parameter lookups, the Show/State expression evaluation, the device ID
        /// check and the realm request. Every handler that uses it depends on Init having stored
        /// it.
        /// </summary>
        private Cognex.GalnoRia.DataMan.UIBase.ManagerBase mManager;
        /// <summary>
        /// Refilled by Init in lookup order with one entry per path, including null entries for
        /// paths the setup lacks. GetParameters hands out this same list, and the subscribe and
        /// unsubscribe helpers skip its nulls.
        /// </summary>
        private ArrayList mContentParameters = new ArrayList();

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Three panels group the addressing, Telnet and authorization controls inside one group
        /// box. Init and paramToSubscribe_ValueChanged set their Visible and Enabled flags.
        /// </summary>
        private System.Windows.Forms.Panel panelDHCPServer;
        private System.Windows.Forms.RadioButton radioButtonStaticIPAddress;
        private System.Windows.Forms.RadioButton radioButtonUseDHCP;
        private System.Windows.Forms.GroupBox groupBoxStaticIPAddress;
        private System.Windows.Forms.TextBox textBoxDefaultGateway;
        private System.Windows.Forms.TextBox textBoxSubnetMask;
        private System.Windows.Forms.TextBox textBoxIPAddress;
        private System.Windows.Forms.Label labelDefaultGateway;
        private System.Windows.Forms.Label labelSubnetMask;
        private System.Windows.Forms.Label labelIPAddress;
        private System.Windows.Forms.Panel panelTelnet;
        private System.Windows.Forms.GroupBox groupBoxTelnet;
        private System.Windows.Forms.NumericUpDown numericUpDownTelnetPort;
        private System.Windows.Forms.Label labelTelnetPort;
        private System.Windows.Forms.Panel panelAuthentication;
        private System.Windows.Forms.GroupBox groupBoxAuthentication;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.TextBox textBoxUsername;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.Label labelUsername;
        private System.Windows.Forms.CheckBox checkBoxAuthentication;
        private System.Windows.Forms.GroupBox groupBoxNetworkSettingsLocal;
        private System.Windows.Forms.Panel panelNetworkSettingsLocal;

        /// <summary>
        /// Parameter references resolved by Init. Each stays null when its path is absent; the
        /// control handlers below dereference them without a check and rely on the controls being
        /// hidden in that case.
        /// </summary>
        BooleanParameter isDHCPEnabledParameter = null;
        TextParameter ipAddressParameter = null;
        TextParameter netMaskParameter = null;
        TextParameter gatewayParameter = null;
        IntegerParameter telnetPortParameter = null;
        /// <summary>
        /// The last port value taken from the parameter, set in Init and
        /// telnetPortParameter_ValueChanged but not by the user's spinner clicks. MouseUp compares
        /// against it to choose which way to step off port 80.
        /// </summary>
        int lastTelnetPort;
        BooleanParameter authenticateParameter = null;
        TextParameter usernameParameter = null;
        TextParameter passwordParameter = null;

        /// <summary>
        /// The realm read from the authorization cache or received through the manager's
        /// realm-required event. Null means no realm is known.
        /// </summary>
        private string UserAuthorizationRealm = "";
        /// <summary>
        /// Auto-reset event that the realm handler signals to end
        /// authorizeCurrentUsernamePassword's bounded wait. A Set with no waiter stays signalled
        /// until the next WaitOne consumes it.
        /// </summary>
        private System.Threading.AutoResetEvent RealmReceived = new System.Threading.AutoResetEvent(false);

        #endregion // Fields

        #region Constructors

        /// <summary>
        /// Creates an instance of NetworkSettingsLocal.
        /// </summary>
        public NetworkSettingsLocal() {

            // Creates every control and wires its event handlers. SetLanguage and Init both touch
            // those controls, so this has to run first.
            InitializeComponent(); // Call Windows Form Designer generated code.
            
         }

        #endregion // Constructors

        #region Public Methods

        /// <summary>
        /// Sets the text for this control based on the UIResources for the class
        /// </summary>
        public void SetLanguage() {

            // Replaces the designer's built-in English texts with localized resource strings.
            // Controls not assigned here, such as checkBoxAuthentication, keep their designer
            // text.
            radioButtonUseDHCP.Text         = UIResources.GetString("rbUseDHCPServer");
            radioButtonStaticIPAddress.Text = UIResources.GetString("rbUseStaticIPAddress");

            labelIPAddress.Text             = UIResources.GetString("lblIPAddress");
            labelSubnetMask.Text            = UIResources.GetString("lblSubnetMask");
            labelDefaultGateway.Text        = UIResources.GetString("lblDefaultGateway");

            groupBoxTelnet.Text             = UIResources.GetString("gbTelnet");
            labelTelnetPort.Text            = UIResources.GetString("lblTelnetPort");

            groupBoxAuthentication.Text     = UIResources.GetString("gbAuthenticate");
            labelUsername.Text              = UIResources.GetString("lblPasswordDialogUsername");
            labelPassword.Text              = UIResources.GetString("lblPasswordDialogPassword");
         }
        /// <summary>
        /// <see cref="System.Windows.Forms.UserControl.Dispose"/>
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose( bool disposing ) {
            // The designer container is released only on managed disposal; the base class is
            // disposed in both cases.
            if( disposing ) {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.panelDHCPServer = new System.Windows.Forms.Panel();
            this.radioButtonStaticIPAddress = new System.Windows.Forms.RadioButton();
            this.radioButtonUseDHCP = new System.Windows.Forms.RadioButton();
            this.groupBoxStaticIPAddress = new System.Windows.Forms.GroupBox();
            this.textBoxDefaultGateway = new System.Windows.Forms.TextBox();
            this.textBoxSubnetMask = new System.Windows.Forms.TextBox();
            this.textBoxIPAddress = new System.Windows.Forms.TextBox();
            this.labelDefaultGateway = new System.Windows.Forms.Label();
            this.labelSubnetMask = new System.Windows.Forms.Label();
            this.labelIPAddress = new System.Windows.Forms.Label();
            this.panelTelnet = new System.Windows.Forms.Panel();
            this.groupBoxTelnet = new System.Windows.Forms.GroupBox();
            this.numericUpDownTelnetPort = new System.Windows.Forms.NumericUpDown();
            this.labelTelnetPort = new System.Windows.Forms.Label();
            this.panelAuthentication = new System.Windows.Forms.Panel();
            this.groupBoxAuthentication = new System.Windows.Forms.GroupBox();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.textBoxUsername = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.labelUsername = new System.Windows.Forms.Label();
            this.checkBoxAuthentication = new System.Windows.Forms.CheckBox();
            this.groupBoxNetworkSettingsLocal = new System.Windows.Forms.GroupBox();
            this.panelNetworkSettingsLocal = new System.Windows.Forms.Panel();
            this.panelDHCPServer.SuspendLayout();
            this.groupBoxStaticIPAddress.SuspendLayout();
            this.panelTelnet.SuspendLayout();
            this.groupBoxTelnet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTelnetPort)).BeginInit();
            this.panelAuthentication.SuspendLayout();
            this.groupBoxAuthentication.SuspendLayout();
            this.groupBoxNetworkSettingsLocal.SuspendLayout();
            this.panelNetworkSettingsLocal.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDHCPServer
            // 
            this.panelDHCPServer.Controls.Add(this.radioButtonStaticIPAddress);
            this.panelDHCPServer.Controls.Add(this.radioButtonUseDHCP);
            this.panelDHCPServer.Controls.Add(this.groupBoxStaticIPAddress);
            this.panelDHCPServer.Location = new System.Drawing.Point(6, 14);
            this.panelDHCPServer.Name = "panelDHCPServer";
            this.panelDHCPServer.Size = new System.Drawing.Size(408, 141);
            this.panelDHCPServer.TabIndex = 12;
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
            this.groupBoxStaticIPAddress.Controls.Add(this.textBoxDefaultGateway);
            this.groupBoxStaticIPAddress.Controls.Add(this.textBoxSubnetMask);
            this.groupBoxStaticIPAddress.Controls.Add(this.textBoxIPAddress);
            this.groupBoxStaticIPAddress.Controls.Add(this.labelDefaultGateway);
            this.groupBoxStaticIPAddress.Controls.Add(this.labelSubnetMask);
            this.groupBoxStaticIPAddress.Controls.Add(this.labelIPAddress);
            this.groupBoxStaticIPAddress.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxStaticIPAddress.Location = new System.Drawing.Point(12, 26);
            this.groupBoxStaticIPAddress.Name = "groupBoxStaticIPAddress";
            this.groupBoxStaticIPAddress.Size = new System.Drawing.Size(383, 108);
            this.groupBoxStaticIPAddress.TabIndex = 2;
            this.groupBoxStaticIPAddress.TabStop = false;
            // 
            // textBoxDefaultGateway
            // 
            this.textBoxDefaultGateway.Location = new System.Drawing.Point(205, 74);
            this.textBoxDefaultGateway.Name = "textBoxDefaultGateway";
            this.textBoxDefaultGateway.Size = new System.Drawing.Size(137, 20);
            this.textBoxDefaultGateway.TabIndex = 5;
            this.textBoxDefaultGateway.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxDefaultGateway_KeyDown);
            this.textBoxDefaultGateway.Leave += new System.EventHandler(this.textBoxDefaultGateway_Leave);
            // 
            // textBoxSubnetMask
            // 
            this.textBoxSubnetMask.Location = new System.Drawing.Point(205, 48);
            this.textBoxSubnetMask.Name = "textBoxSubnetMask";
            this.textBoxSubnetMask.Size = new System.Drawing.Size(137, 20);
            this.textBoxSubnetMask.TabIndex = 4;
            this.textBoxSubnetMask.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSubnetMask_KeyDown);
            this.textBoxSubnetMask.Leave += new System.EventHandler(this.textBoxSubnetMask_Leave);
            // 
            // textBoxIPAddress
            // 
            this.textBoxIPAddress.Location = new System.Drawing.Point(205, 22);
            this.textBoxIPAddress.Name = "textBoxIPAddress";
            this.textBoxIPAddress.Size = new System.Drawing.Size(137, 20);
            this.textBoxIPAddress.TabIndex = 3;
            this.textBoxIPAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxIPAddress_KeyDown);
            this.textBoxIPAddress.Leave += new System.EventHandler(this.textBoxIPAddress_Leave);
            // 
            // labelDefaultGateway
            // 
            this.labelDefaultGateway.AutoSize = true;
            this.labelDefaultGateway.Location = new System.Drawing.Point(31, 77);
            this.labelDefaultGateway.Name = "labelDefaultGateway";
            this.labelDefaultGateway.Size = new System.Drawing.Size(89, 13);
            this.labelDefaultGateway.TabIndex = 2;
            this.labelDefaultGateway.Text = "Default Gateway:";
            // 
            // labelSubnetMask
            // 
            this.labelSubnetMask.AutoSize = true;
            this.labelSubnetMask.Location = new System.Drawing.Point(31, 51);
            this.labelSubnetMask.Name = "labelSubnetMask";
            this.labelSubnetMask.Size = new System.Drawing.Size(73, 13);
            this.labelSubnetMask.TabIndex = 1;
            this.labelSubnetMask.Text = "Subnet Mask:";
            // 
            // labelIPAddress
            // 
            this.labelIPAddress.AutoSize = true;
            this.labelIPAddress.Location = new System.Drawing.Point(31, 25);
            this.labelIPAddress.Name = "labelIPAddress";
            this.labelIPAddress.Size = new System.Drawing.Size(61, 13);
            this.labelIPAddress.TabIndex = 0;
            this.labelIPAddress.Text = "IP Address:";
            // 
            // panelTelnet
            // 
            this.panelTelnet.Controls.Add(this.groupBoxTelnet);
            this.panelTelnet.Location = new System.Drawing.Point(6, 155);
            this.panelTelnet.Name = "panelTelnet";
            this.panelTelnet.Size = new System.Drawing.Size(408, 60);
            this.panelTelnet.TabIndex = 13;
            // 
            // groupBoxTelnet
            // 
            this.groupBoxTelnet.Controls.Add(this.numericUpDownTelnetPort);
            this.groupBoxTelnet.Controls.Add(this.labelTelnetPort);
            this.groupBoxTelnet.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxTelnet.Location = new System.Drawing.Point(12, 3);
            this.groupBoxTelnet.Name = "groupBoxTelnet";
            this.groupBoxTelnet.Size = new System.Drawing.Size(383, 51);
            this.groupBoxTelnet.TabIndex = 0;
            this.groupBoxTelnet.TabStop = false;
            this.groupBoxTelnet.Text = "Telnet";
            // 
            // numericUpDownTelnetPort
            // 
            this.numericUpDownTelnetPort.Location = new System.Drawing.Point(205, 18);
            this.numericUpDownTelnetPort.Name = "numericUpDownTelnetPort";
            this.numericUpDownTelnetPort.Size = new System.Drawing.Size(137, 20);
            this.numericUpDownTelnetPort.TabIndex = 2;
            this.numericUpDownTelnetPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownTelnetPort.Value = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.numericUpDownTelnetPort.Leave += new System.EventHandler(this.numericUpDownTelnetPort_Leave);
            this.numericUpDownTelnetPort.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownTelnetPort_MouseUp);
            this.numericUpDownTelnetPort.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDownTelnetPort_KeyDown);
            // 
            // labelTelnetPort
            // 
            this.labelTelnetPort.AutoSize = true;
            this.labelTelnetPort.Location = new System.Drawing.Point(31, 20);
            this.labelTelnetPort.Name = "labelTelnetPort";
            this.labelTelnetPort.Size = new System.Drawing.Size(62, 13);
            this.labelTelnetPort.TabIndex = 1;
            this.labelTelnetPort.Text = "Telnet Port:";
            // 
            // panelAuthentication
            // 
            this.panelAuthentication.Controls.Add(this.groupBoxAuthentication);
            this.panelAuthentication.Location = new System.Drawing.Point(6, 215);
            this.panelAuthentication.Name = "panelAuthentication";
            this.panelAuthentication.Size = new System.Drawing.Size(408, 92);
            this.panelAuthentication.TabIndex = 14;
            // 
            // groupBoxAuthentication
            // 
            this.groupBoxAuthentication.Controls.Add(this.textBoxPassword);
            this.groupBoxAuthentication.Controls.Add(this.textBoxUsername);
            this.groupBoxAuthentication.Controls.Add(this.labelPassword);
            this.groupBoxAuthentication.Controls.Add(this.labelUsername);
            this.groupBoxAuthentication.Controls.Add(this.checkBoxAuthentication);
            this.groupBoxAuthentication.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxAuthentication.Location = new System.Drawing.Point(12, 6);
            this.groupBoxAuthentication.Name = "groupBoxAuthentication";
            this.groupBoxAuthentication.Size = new System.Drawing.Size(383, 80);
            this.groupBoxAuthentication.TabIndex = 0;
            this.groupBoxAuthentication.TabStop = false;
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(205, 47);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.Size = new System.Drawing.Size(137, 20);
            this.textBoxPassword.TabIndex = 4;
            this.textBoxPassword.UseSystemPasswordChar = true;
            this.textBoxPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPassword_KeyDown);
            this.textBoxPassword.Leave += new System.EventHandler(this.textBoxPassword_Leave);
            // 
            // textBoxUsername
            // 
            this.textBoxUsername.Enabled = false;
            this.textBoxUsername.Location = new System.Drawing.Point(205, 21);
            this.textBoxUsername.Name = "textBoxUsername";
            this.textBoxUsername.Size = new System.Drawing.Size(137, 20);
            this.textBoxUsername.TabIndex = 3;
            this.textBoxUsername.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxUsername_KeyDown);
            this.textBoxUsername.Leave += new System.EventHandler(this.textBoxUsername_Leave);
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
            this.labelUsername.TabIndex = 1;
            this.labelUsername.Text = "Username:";
            // 
            // checkBoxAuthentication
            // 
            this.checkBoxAuthentication.AutoSize = true;
            this.checkBoxAuthentication.Location = new System.Drawing.Point(9, 0);
            this.checkBoxAuthentication.Name = "checkBoxAuthentication";
            this.checkBoxAuthentication.Size = new System.Drawing.Size(86, 17);
            this.checkBoxAuthentication.TabIndex = 0;
            this.checkBoxAuthentication.Text = "Authenticate";
            this.checkBoxAuthentication.UseVisualStyleBackColor = true;
            this.checkBoxAuthentication.CheckedChanged += new System.EventHandler(this.checkBoxAuthentication_CheckedChanged);
            // 
            // groupBoxNetworkSettingsLocal
            // 
            this.groupBoxNetworkSettingsLocal.Controls.Add(this.panelAuthentication);
            this.groupBoxNetworkSettingsLocal.Controls.Add(this.panelTelnet);
            this.groupBoxNetworkSettingsLocal.Controls.Add(this.panelDHCPServer);
            this.groupBoxNetworkSettingsLocal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxNetworkSettingsLocal.Location = new System.Drawing.Point(3, 3);
            this.groupBoxNetworkSettingsLocal.Name = "groupBoxNetworkSettingsLocal";
            this.groupBoxNetworkSettingsLocal.Size = new System.Drawing.Size(420, 313);
            this.groupBoxNetworkSettingsLocal.TabIndex = 15;
            this.groupBoxNetworkSettingsLocal.TabStop = false;
            // 
            // panelNetworkSettingsLocal
            // 
            this.panelNetworkSettingsLocal.Controls.Add(this.groupBoxNetworkSettingsLocal);
            this.panelNetworkSettingsLocal.Location = new System.Drawing.Point(3, 3);
            this.panelNetworkSettingsLocal.Name = "panelNetworkSettingsLocal";
            this.panelNetworkSettingsLocal.Size = new System.Drawing.Size(426, 318);
            this.panelNetworkSettingsLocal.TabIndex = 17;
            // 
            // NetworkSettingsLocal
            // 
            this.Controls.Add(this.panelNetworkSettingsLocal);
            this.Name = "NetworkSettingsLocal";
            this.Size = new System.Drawing.Size(432, 323);
            this.panelDHCPServer.ResumeLayout(false);
            this.panelDHCPServer.PerformLayout();
            this.groupBoxStaticIPAddress.ResumeLayout(false);
            this.groupBoxStaticIPAddress.PerformLayout();
            this.panelTelnet.ResumeLayout(false);
            this.groupBoxTelnet.ResumeLayout(false);
            this.groupBoxTelnet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTelnetPort)).EndInit();
            this.panelAuthentication.ResumeLayout(false);
            this.groupBoxAuthentication.ResumeLayout(false);
            this.groupBoxAuthentication.PerformLayout();
            this.groupBoxNetworkSettingsLocal.ResumeLayout(false);
            this.panelNetworkSettingsLocal.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        
        /// <summary>
        /// Returns the parameters which are in this panel 
        /// </summary>
        /// <returns>Return arraylist which contains list of parameters which corresponds to the panel fields</returns>
        public ArrayList GetParameters() {
            // Returns the live list, not a copy, so callers see any later Init refill. The list
            // may hold null entries for absent paths.
            return this.mContentParameters;
        }

        /// <summary>
        /// Initializes the panel for the parameters which are displayed in it
        /// </summary>
        /// <param name="setupTree">Instance of Setup being created or edited</param>
        /// <param name="manager">Manager for the setup tool</param>
        public void Init(SetupTree setupTree, ManagerBase manager) {

            // Cleared first so that repeated Init calls do not pile up entries or duplicate
            // dependency subscriptions built from this list.
            mContentParameters.Clear();

            this.mManager = manager;

            // Only setupTree is checked; a null manager fails later, at the device ID read.
            if (setupTree == null) {
                throw new ArgumentNullException(@"setupTree");
            }
            mSetup = setupTree;

            // Check to see if any controls should even be visible
            bool neverShow = (int)mManager.DeviceID != 2097152;
            groupBoxNetworkSettingsLocal.Visible = !neverShow;
            panelDHCPServer.Visible = !neverShow;
            radioButtonStaticIPAddress.Visible = !neverShow;
            radioButtonUseDHCP.Visible = !neverShow;
            groupBoxStaticIPAddress.Visible = !neverShow;
            labelIPAddress.Visible = !neverShow;
            labelSubnetMask.Visible = !neverShow;
            labelDefaultGateway.Visible = !neverShow;
            textBoxIPAddress.Visible = !neverShow;
            textBoxSubnetMask.Visible = !neverShow;
            textBoxDefaultGateway.Visible = !neverShow;
            panelTelnet.Visible = !neverShow;
            groupBoxTelnet.Visible = !neverShow;
            labelTelnetPort.Visible = !neverShow;
            numericUpDownTelnetPort.Visible = !neverShow;
            panelAuthentication.Visible = !neverShow;
            groupBoxAuthentication.Visible = !neverShow;
            checkBoxAuthentication.Visible = !neverShow;
            labelUsername.Visible = !neverShow;
            textBoxUsername.Visible = !neverShow;
            labelPassword.Visible = !neverShow;
            textBoxPassword.Visible = !neverShow;
            if (neverShow) {
                return;
            }

            // The cast assumes the entry at this path is a BooleanParameter. It is added to the
            // list before the null test, so list positions follow path order even when entries are
            // null.
            isDHCPEnabledParameter = (BooleanParameter)manager.SetupContainer.MainSetup.ContentDataObjects[isDHCPEnabledPathId];
            mContentParameters.Add(isDHCPEnabledParameter);

            // Without the DHCP parameter every addressing control is hidden. The lookups that
            // follow can still make the address, mask or gateway label and box visible again one
            // by one.
            if (isDHCPEnabledParameter == null) {
                radioButtonUseDHCP.Visible = false;
                radioButtonStaticIPAddress.Visible = false;
                groupBoxStaticIPAddress.Visible = false;
                labelIPAddress.Visible = false;
                labelSubnetMask.Visible = false;
                labelDefaultGateway.Visible = false;
                textBoxIPAddress.Visible = false;
                textBoxSubnetMask.Visible = false;
                textBoxDefaultGateway.Visible = false;
                Debug.print(this, 2, @"DHCP Enabled not present for Setup");
            }
            else {

                // Shown again explicitly because an earlier Init on this instance may have hidden
                // them.
                radioButtonUseDHCP.Visible = true;
                radioButtonStaticIPAddress.Visible = true;
                groupBoxStaticIPAddress.Visible = true;
                labelIPAddress.Visible = true;
                labelSubnetMask.Visible = true;
                labelDefaultGateway.Visible = true;
                textBoxIPAddress.Visible = true;
                textBoxSubnetMask.Visible = true;
                textBoxDefaultGateway.Visible = true;

                // Exactly one radio button ends up checked. Changing Checked raises
                // CheckedChanged, whose handlers write the same value back to the parameter.
                radioButtonUseDHCP.Checked = isDHCPEnabledParameter.Value;
                radioButtonStaticIPAddress.Checked = !isDHCPEnabledParameter.Value;
                // Keeps the radio buttons in step when the value changes from outside this pane;
                // UnInit removes this handler.
                isDHCPEnabledParameter.ValueChanged += new ParameterValueChangedHandler(isDHCPEnabledParameter_ValueChanged);
            }

            // The stored address is shown verbatim. Validation applies only to text the user
            // commits.
            ipAddressParameter = (TextParameter)manager.SetupContainer.MainSetup.ContentDataObjects[ipAddressPathId];
            mContentParameters.Add(ipAddressParameter);
            if (ipAddressParameter == null) {
                labelIPAddress.Visible = false;
                textBoxIPAddress.Visible = false;
            }
            else {

                labelIPAddress.Visible = true;
                textBoxIPAddress.Visible = true;
                textBoxIPAddress.Text = ipAddressParameter.ValueString;
                ipAddressParameter.ValueChanged += new ParameterValueChangedHandler(ipAddressParameter_ValueChanged);
            }

            // Same pattern as the address: the netmask text is shown as stored and kept in step
            // through ValueChanged.
            netMaskParameter = (TextParameter)manager.SetupContainer.MainSetup.ContentDataObjects[netMaskPathId];
            mContentParameters.Add(netMaskParameter);
            if (netMaskParameter == null) {
                labelSubnetMask.Visible = false;
                textBoxSubnetMask.Visible = false;
            }
            else {
                labelSubnetMask.Visible = true;
                textBoxSubnetMask.Visible = true;
                textBoxSubnetMask.Text = netMaskParameter.ValueString;
                netMaskParameter.ValueChanged += new ParameterValueChangedHandler(netMaskParameter_ValueChanged);
            }

            // Unlike the address and mask, the gateway text is filtered before it is shown.
            gatewayParameter = (TextParameter)manager.SetupContainer.MainSetup.ContentDataObjects[gatewayPathId];
            mContentParameters.Add(gatewayParameter);
            if (gatewayParameter == null) {
                labelDefaultGateway.Visible = false;
                textBoxDefaultGateway.Visible = false;
            }
            else {
                labelDefaultGateway.Visible = true;
                textBoxDefaultGateway.Visible = true;
                IPAddress gatewayAddress;
                if (gatewayParameter.ValueString.Length == 0
                        || !IPAddress.TryParse(gatewayParameter.ValueString, out gatewayAddress)
                        || gatewayAddress.Equals(IPAddress.Any)) {
                    // we don't actually have a gateway
                    textBoxDefaultGateway.Text = @"";
                }
                else {
                    textBoxDefaultGateway.Text = gatewayParameter.ValueString;
                }
                gatewayParameter.ValueChanged += new ParameterValueChangedHandler(gatewayParameter_ValueChanged);
            }

            // The cast assumes an IntegerParameter. Without it the Telnet group and its controls
            // are hidden.
            telnetPortParameter = (IntegerParameter)manager.SetupContainer.MainSetup.ContentDataObjects[telnetPortPathId];
            mContentParameters.Add(telnetPortParameter);
            if (telnetPortParameter == null) {
                groupBoxTelnet.Visible = false;
                labelTelnetPort.Visible = false;
                numericUpDownTelnetPort.Visible = false;
            }
            else {
                groupBoxTelnet.Visible = true;
                labelTelnetPort.Visible = true;
                numericUpDownTelnetPort.Visible = true;
                // The bounds come from the parameter and are set before Value, so a stored port
                // inside the parameter's range is accepted by the control.
                numericUpDownTelnetPort.Maximum = telnetPortParameter.Max;
                numericUpDownTelnetPort.Minimum = telnetPortParameter.Min;
                numericUpDownTelnetPort.Value = telnetPortParameter.Value;
                // Records the starting port so the first MouseUp near 80 has a direction to
                // compare against.
                lastTelnetPort = Convert.ToInt32(numericUpDownTelnetPort.Value);
                telnetPortParameter.ValueChanged += new ParameterValueChangedHandler(telnetPortParameter_ValueChanged);
            }

            // Without this parameter the whole authorization group is hidden. The user name and
            // password lookups below may set their own Visible flags, but those controls sit
            // inside the hidden group box.
            authenticateParameter = (BooleanParameter)manager.SetupContainer.MainSetup.ContentDataObjects[authenticatePathId];
            mContentParameters.Add(authenticateParameter);
            if (authenticateParameter == null) {
                checkBoxAuthentication.Visible = false;
                groupBoxAuthentication.Visible = false;
                labelUsername.Visible = false;
                textBoxUsername.Visible = false;
                labelPassword.Visible = false;
                textBoxPassword.Visible = false;
            }
            else {
                checkBoxAuthentication.Visible = true;
                groupBoxAuthentication.Visible = true;
                labelUsername.Visible = true;
                textBoxUsername.Visible = true;
                labelPassword.Visible = true;
                textBoxPassword.Visible = true;
                // Setting Checked raises CheckedChanged, which writes the same value back to
                // authenticateParameter.
                checkBoxAuthentication.Checked = authenticateParameter.Value;
                // ValueChanged mirrors the value into the checkbox. ValueTransmitComplete runs the
                // authorization step once a send of this value has finished.
                authenticateParameter.ValueChanged += new ParameterValueChangedHandler(authenticateParameter_ValueChanged);
                // Listen to both property and realm complete events
                authenticateParameter.ValueTransmitComplete += new EventHandler(authenticateParameter_ValueTransmitComplete);
            }
            // The user name is wired like the switch: ValueChanged fills the box, and transmit
            // completion re-authorizes.
            usernameParameter = (TextParameter)manager.SetupContainer.MainSetup.ContentDataObjects[usernamePathId];
            mContentParameters.Add(usernameParameter);
            if (usernameParameter == null) {
                labelUsername.Visible = false;
                textBoxUsername.Visible = false;
            }
            else {
                labelUsername.Visible = true;
                textBoxUsername.Visible = true;
                // The designer creates this box disabled. paramToSubscribe_ValueChanged later sets
                // Enabled from the parameter's State expression.
                textBoxUsername.Text = usernameParameter.ValueString;
                usernameParameter.ValueChanged += new ParameterValueChangedHandler(usernameParameter_ValueChanged);
                // Listen to both property and realm complete events
                usernameParameter.ValueTransmitComplete += new EventHandler(usernameParameter_ValueTransmitComplete);
            }
            // The password follows the same pattern; its box masks input through
            // UseSystemPasswordChar.
            passwordParameter = (TextParameter)manager.SetupContainer.MainSetup.ContentDataObjects[passwordPathId];
            mContentParameters.Add(passwordParameter);
            if (passwordParameter == null) {
                labelPassword.Visible = false;
                textBoxPassword.Visible = false;
            }
            else {
                labelPassword.Visible = true;
                textBoxPassword.Visible = true;
                textBoxPassword.Text = passwordParameter.ValueString;
                passwordParameter.ValueChanged += new ParameterValueChangedHandler(passwordParameter_ValueChanged);
                // Listen to both property and realm complete events
                passwordParameter.ValueTransmitComplete += new EventHandler(passwordParameter_ValueTransmitComplete);
            }

            // Runs after every lookup so the dependency walk sees the whole list. It also performs
            // the first visibility and enabled evaluation.
            SubscribeDependentParams();
            
         }

        /// <summary>
        /// UnInitialize the Object Instances attached to the Form
        /// </summary>
        /// <param name="setupTree">Instance of Setup being created or edited</param>
        /// <param name="manager">Manager for the setup tool</param>
        /// <returns>TRUE if event is handled.</returns>
        public bool UnInit(SetupTree setupTree, ManagerBase manager) {
            
            // Performs unsubscription of the events    
            if (isDHCPEnabledParameter != null) {
                // Removing a newly built delegate works because delegates compare equal by target
                // and method. Each removal mirrors one subscription made in Init, and the null
                // checks match the ones there.
                isDHCPEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(isDHCPEnabledParameter_ValueChanged);
            }
            if (ipAddressParameter != null) {
                ipAddressParameter.ValueChanged -= new ParameterValueChangedHandler(ipAddressParameter_ValueChanged);
            }
            if (netMaskParameter != null) {
                netMaskParameter.ValueChanged -= new ParameterValueChangedHandler(netMaskParameter_ValueChanged);
            }
            if (gatewayParameter != null) {
                gatewayParameter.ValueChanged -= new ParameterValueChangedHandler(gatewayParameter_ValueChanged);
            }
            if (telnetPortParameter != null) {
                telnetPortParameter.ValueChanged -= new ParameterValueChangedHandler(telnetPortParameter_ValueChanged);
            }
            if (authenticateParameter != null) {
                authenticateParameter.ValueChanged -= new ParameterValueChangedHandler(authenticateParameter_ValueChanged);
                authenticateParameter.ValueTransmitComplete -= new EventHandler(authenticateParameter_ValueTransmitComplete);
            }
            if (usernameParameter != null) {
                usernameParameter.ValueChanged -= new ParameterValueChangedHandler(usernameParameter_ValueChanged);
                usernameParameter.ValueTransmitComplete -= new EventHandler(usernameParameter_ValueTransmitComplete);
            }
            if (passwordParameter != null) {
                passwordParameter.ValueChanged -= new ParameterValueChangedHandler(passwordParameter_ValueChanged);
                passwordParameter.ValueTransmitComplete -= new EventHandler(passwordParameter_ValueTransmitComplete);
            }
            // Re-derives the dependency sets from the current list instead of a stored record, so
            // it undoes SubscribeDependentParams only while the Show and State expressions are
            // unchanged.
            UnSubscribeDependentParams();

            // Returns true on every path.
            return true;
        }

        /// <summary>
        /// For each present parameter, asks the manager which parameters its Show and State
        /// expressions reference, then hooks each of them to the visibility refresher. Each
        /// parameter gets a fresh collection, so a dependency shared by two parameters is hooked
        /// once per parameter and triggers a refresh for each hook.
        /// </summary>
        private void SubscribeDependentParams() {

            ArrayList parameterList = this.GetParameters();

            // Subscribe if dependent parameter changes.
            foreach (ContentParameter paramChangedSubscribe in parameterList) {
                if (paramChangedSubscribe != null) {
                    ContentParameterCollection contentParameterCollection = new ContentParameterCollection();

                    // Both expressions feed the same collection, so one hook covers a parameter
                    // that appears in either expression.
                    mManager.ExpressionDependsOn(paramChangedSubscribe.Show, paramChangedSubscribe, contentParameterCollection);
                    mManager.ExpressionDependsOn(paramChangedSubscribe.State, paramChangedSubscribe, contentParameterCollection);

                    foreach (ContentParameter dependentParam in contentParameterCollection.ToArray()) {
                        if (dependentParam != null) {
                            dependentParam.ValueChanged += new ParameterValueChangedHandler(this.paramToSubscribe_ValueChanged);
                        }
                    }
                }
            }

            // Force the first update based on parameter values.
            this.paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
        }

        /// <summary>
        /// Mirror of SubscribeDependentParams. It rebuilds the same per-parameter collections and
        /// removes one hook for each entry, so every subscription made there needs a matching
        /// removal here.
        /// </summary>
        private void UnSubscribeDependentParams() {

            ArrayList parameterList = this.GetParameters();

            // UnSubscribe dependent parameter changes.
            foreach (ContentParameter paramChangedSubscribe in parameterList) {
                if (paramChangedSubscribe != null) {
                    ContentParameterCollection contentParameterCollection = new ContentParameterCollection();

                    mManager.ExpressionDependsOn(paramChangedSubscribe.Show, paramChangedSubscribe, contentParameterCollection);
                    mManager.ExpressionDependsOn(paramChangedSubscribe.State, paramChangedSubscribe, contentParameterCollection);

                    foreach (ContentParameter dependentParam in contentParameterCollection.ToArray()) {
                        if (dependentParam != null) {
                            dependentParam.ValueChanged -= new ParameterValueChangedHandler(this.paramToSubscribe_ValueChanged);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For all appropriate controls in this form, cut the selected text to the clipboard
        /// </summary>
        [Browsable(false)]
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        [ReadOnly(true)]
        public void Cut() {
            // Does nothing while the pane is hidden. Otherwise only the focused text box with a
            // non-empty selection is cut; the Telnet spinner is not handled.
            if (!this.Visible) {
                return;
            }
            if (textBoxIPAddress.SelectionLength > 0 && textBoxIPAddress.Focused) {
                textBoxIPAddress.Cut();
            }
            if (textBoxSubnetMask.SelectionLength > 0 && textBoxSubnetMask.Focused) {
                textBoxSubnetMask.Cut();
            }
            if (textBoxDefaultGateway.SelectionLength > 0 && textBoxDefaultGateway.Focused) {
                textBoxDefaultGateway.Cut();
            }
            if (textBoxUsername.SelectionLength > 0 && textBoxUsername.Focused) {
                textBoxUsername.Cut();
            }
            if (textBoxPassword.SelectionLength > 0 && textBoxPassword.Focused) {
                textBoxPassword.Cut();
            }
        }

        /// <summary>
        /// For all appropriate controls in this form, copy the selected text to the clipboard
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public void Copy() {
            // Same focus and selection rule as Cut, without changing the text.
            if (!this.Visible) {
                return;
            }
            if (textBoxIPAddress.SelectionLength > 0 && textBoxIPAddress.Focused) {
                textBoxIPAddress.Copy();
            }
            if (textBoxSubnetMask.SelectionLength > 0 && textBoxSubnetMask.Focused) {
                textBoxSubnetMask.Copy();
            }
            if (textBoxDefaultGateway.SelectionLength > 0 && textBoxDefaultGateway.Focused) {
                textBoxDefaultGateway.Copy();
            }
            if (textBoxUsername.SelectionLength > 0 && textBoxUsername.Focused) {
                textBoxUsername.Copy();
            }
            if (textBoxPassword.SelectionLength > 0 && textBoxPassword.Focused) {
                textBoxPassword.Copy();
            }
        }

        /// <summary>
        /// For all appropriate controls in this form, paste clipboard text here
        /// </summary>
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        [ReadOnly(true)]
        [Browsable(false)]
        public void Paste() {
            // Does nothing while the pane is hidden, and no selection is needed. Pasted text is
            // not validated or stored until Enter or Leave fires on that box.
            if (!this.Visible) {
                return;
            }

            // Pastes only when the clipboard holds text, and only into the focused box.
            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text)) {
                if (textBoxIPAddress.Focused) {
                    textBoxIPAddress.Paste();
                }
                if (textBoxSubnetMask.Focused) {
                    textBoxSubnetMask.Paste();
                }
                if (textBoxDefaultGateway.Focused) {
                    textBoxDefaultGateway.Paste();
                }
                if (textBoxUsername.Focused) {
                    textBoxUsername.Paste();
                }
                if (textBoxPassword.Focused) {
                    textBoxPassword.Paste();
                }
            }
        }

        #endregion // Public Methods

        #region Event Handlers

        /// <summary>
        /// Event raised whenever the values of elements depend on something that changed.
        /// </summary>
        /// <param name="sender">The object raising the event; probably a ContentParameter.</param>
        /// <param name="e">Provides details on which ContentParameter raised the event.</param>
        private void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e) {

            // Ignores sender and arguments and re-evaluates all eight parameters on every call.
            // For each present parameter, its Show expression sets Visible and its State
            // expression sets Enabled on its label and input pair. The static-address group box
            // and the panels are not touched here.
            if (isDHCPEnabledParameter != null) {
                radioButtonUseDHCP.Visible = radioButtonStaticIPAddress.Visible =
                                mManager.EvaluateExpression(isDHCPEnabledParameter.Show, isDHCPEnabledParameter);
                radioButtonUseDHCP.Enabled = radioButtonStaticIPAddress.Enabled =
                                mManager.EvaluateExpression(isDHCPEnabledParameter.State, isDHCPEnabledParameter);
            }

            if (ipAddressParameter != null) {
                labelIPAddress.Visible = textBoxIPAddress.Visible =
                                mManager.EvaluateExpression(ipAddressParameter.Show, ipAddressParameter);
                labelIPAddress.Enabled = textBoxIPAddress.Enabled =
                                mManager.EvaluateExpression(ipAddressParameter.State, ipAddressParameter);
            }

            if (netMaskParameter != null) {
                labelSubnetMask.Visible = textBoxSubnetMask.Visible =
                                mManager.EvaluateExpression(netMaskParameter.Show, netMaskParameter);
                labelSubnetMask.Enabled = textBoxSubnetMask.Enabled =
                                mManager.EvaluateExpression(netMaskParameter.State, netMaskParameter);
            }

            if (gatewayParameter != null) {
                labelDefaultGateway.Visible = textBoxDefaultGateway.Visible =
                                mManager.EvaluateExpression(gatewayParameter.Show, gatewayParameter);
                labelDefaultGateway.Enabled = textBoxDefaultGateway.Enabled =
                                mManager.EvaluateExpression(gatewayParameter.State, gatewayParameter);
            }

            if (telnetPortParameter != null) {
                labelTelnetPort.Visible = numericUpDownTelnetPort.Visible =
                                mManager.EvaluateExpression(telnetPortParameter.Show, telnetPortParameter);
                labelTelnetPort.Enabled = numericUpDownTelnetPort.Enabled =
                                mManager.EvaluateExpression(telnetPortParameter.State, telnetPortParameter);
            }

            // Hiding or disabling groupBoxAuthentication also hides or disables the user name and
            // password controls inside it, whatever their own expressions give.
            if (authenticateParameter != null) {
                checkBoxAuthentication.Visible = groupBoxAuthentication.Visible =
                                mManager.EvaluateExpression(authenticateParameter.Show, authenticateParameter);
                checkBoxAuthentication.Enabled = groupBoxAuthentication.Enabled =
                                mManager.EvaluateExpression(authenticateParameter.State, authenticateParameter);
            }

            if (usernameParameter != null) {
                labelUsername.Visible = textBoxUsername.Visible =
                                mManager.EvaluateExpression(usernameParameter.Show, usernameParameter);
                labelUsername.Enabled = textBoxUsername.Enabled =
                                mManager.EvaluateExpression(usernameParameter.State, usernameParameter);
            }

            if (passwordParameter != null) {
                labelPassword.Visible = textBoxPassword.Visible =
                                mManager.EvaluateExpression(passwordParameter.Show, passwordParameter);
                labelPassword.Enabled = textBoxPassword.Enabled =
                                mManager.EvaluateExpression(passwordParameter.State, passwordParameter);
            }
        }

        /// <summary>
        /// Mirrors an outside change into both buttons. Their CheckedChanged handlers then write
        /// the same value back.
        /// </summary>
        private void isDHCPEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e) {
            radioButtonUseDHCP.Checked = isDHCPEnabledParameter.Value;
            radioButtonStaticIPAddress.Checked = !isDHCPEnabledParameter.Value;
        }

        /// <summary>
        /// Shows the stored text unchanged, with no parsing.
        /// </summary>
        private void ipAddressParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e) {
            textBoxIPAddress.Text = ipAddressParameter.ValueString;
        }

        private void netMaskParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e) {
            textBoxSubnetMask.Text = netMaskParameter.ValueString;
        }

        private void gatewayParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e) {
            try {
                if (gatewayParameter.ValueString.Length == 0
                        || IPAddress.Parse(gatewayParameter.ValueString).Equals(IPAddress.Any)) {
                    // we don't actually have a gateway
                    textBoxDefaultGateway.Text = @"";
                }
                else {
                    textBoxDefaultGateway.Text = gatewayParameter.ValueString;
                }
            }
            catch (Exception) {
                textBoxDefaultGateway.Text = @"";
            }
        }

        /// <summary>
        /// The control's bounds were taken from this parameter in Init. lastTelnetPort is updated
        /// so the next MouseUp steps off port 80 relative to this value.
        /// </summary>
        private void telnetPortParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e) {
            numericUpDownTelnetPort.Value = telnetPortParameter.Value;
            lastTelnetPort = Convert.ToInt32(numericUpDownTelnetPort.Value);
        }

        /// <summary>
        /// Called through the manager's RealmRequired event while authorizeCurrentUsernamePassword
        /// waits. It stores the realm and authorizes the current user name and password against it.
        /// The event is set even when the realm is null, so the wait ends at once instead of timing
        /// out.
        /// </summary>
        private bool NetworkSettingsLocal_RealmRequired_EventHandler(object sender, AuthorizationEventArgs e) {
            UserAuthorizationRealm = e.Realm;
            if (UserAuthorizationRealm != null) {
                Authorization.Authorize(
                                UserAuthorizationRealm,
                                usernameParameter.ValueString,
                                passwordParameter.ValueString,
                                Authorization.AuthorizationSource.AuthorizationSourceReader);
                // and now we should free our wait
            }
            // let the parameter tell us when it's also got its data
            RealmReceived.Set();
            // Returns true on every path.
            return true;
        }

        /// <summary>
        /// Acts only when authorization is switched on and both credential parameters exist. It
        /// uses a cached realm when there is one; otherwise it asks the reader and waits for the
        /// realm handler.
        /// </summary>
        private void authorizeCurrentUsernamePassword() {
            if (authenticateParameter != null
                && authenticateParameter.Value
                && usernameParameter != null
                && passwordParameter != null) {
                // before we do anything, check for realm in cache
                UserAuthorizationRealm = Authorization.GetUserAuthorizationRealm();
                // With a cached realm the credentials are authorized directly, and the method
                // returns without contacting the reader.
                if (UserAuthorizationRealm != null) {
                    // don't but update the sensor, the current user/password is already shadowed via it's own setter values
                    Authorization.Authorize(
                                UserAuthorizationRealm,
                                usernameParameter.ValueString,
                                passwordParameter.ValueString,
                                Authorization.AuthorizationSource.AuthorizationSourceReader);
                    return;
                }
                else {
                    // no realm cached, we have to try to get it
                    try {
                        // Subscribed before the worker starts so that a realm arriving at once is
                        // not missed.
                        mManager.RealmRequired_EventHandler += new AuthorizationRequiredHandler(NetworkSettingsLocal_RealmRequired_EventHandler);
                        // Starts a read of the authorization parameter, then blocks this thread
                        // for at most 20000 ms (20 s) until the realm handler signals. The wait's
                        // result is ignored, so a timeout moves straight on to cleanup with
                        // nothing authorized.
                        mManager.GetGetOneWorker(authenticateParameter.ParameterPathIdentifier).StartWorker(); // asking for any custom info 
                        // and wait for the update, at most as long as the read and the realm
                        // request may each take on the wire
                        RealmReceived.WaitOne(20000, false);
                    }
                    finally {	// cleanup our handler, don't want to be notified about other stuff
                        // Runs even if starting the worker throws, so the handler never stays
                        // attached to later realm requests.
                        mManager.RealmRequired_EventHandler -= new AuthorizationRequiredHandler(NetworkSettingsLocal_RealmRequired_EventHandler);
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors the stored switch into the checkbox; its CheckedChanged writes the same value
        /// back.
        /// </summary>
        private void authenticateParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e) {
            // Always assume the control maintains the right state (e.g. don't check to see if value changed)
            checkBoxAuthentication.Checked = authenticateParameter.Value;
        }

        /// <summary>
        /// Each of the three transmit-complete handlers re-runs the authorization step with the
        /// current stored user name and password.
        /// </summary>
        private void authenticateParameter_ValueTransmitComplete(object sender, EventArgs e) {
            // Always assume the control maintains the right state (e.g. don't check to see if value changed)
            authorizeCurrentUsernamePassword();
        }

        /// <summary>
        /// Mirrors the stored user name into its box.
        /// </summary>
        private void usernameParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e) {
            // Always assume the control maintains the right state (e.g. don't check to see if value changed)
            textBoxUsername.Text = usernameParameter.ValueString;
        }

        /// <summary>
        /// Re-authorizes after a user name send finishes.
        /// </summary>
        private void usernameParameter_ValueTransmitComplete(object sender, EventArgs e) {
            // Always assume the control maintains the right state (e.g. don't check to see if value changed)
            authorizeCurrentUsernamePassword();
        }

        /// <summary>
        /// Mirrors the stored password into the masked box.
        /// </summary>
        private void passwordParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e) {
            // Always assume the control maintains the right state (e.g. don't check to see if value changed)
            textBoxPassword.Text = passwordParameter.ValueString;
        }

        /// <summary>
        /// Re-authorizes after a password send finishes.
        /// </summary>
        private void passwordParameter_ValueTransmitComplete(object sender, EventArgs e) {
            // Always assume the control maintains the right state (e.g. don't check to see if value changed)
            authorizeCurrentUsernamePassword();
        }

        #endregion // Event Handlers

        #region Other Methods

        /// <summary>
        /// Validate IP address
        /// </summary>
        /// <param name="address">IP address</param>
        /// <returns>Returns IPAddress object which contains the validated ip address</returns>
        private IPAddress ValidateIPAddress(string address) {
            // Returns the parsed address, or null after an error box has been shown. Callers
            // handle null by restoring the box from the parameter.
            IPAddress ipAddr = null;

            try {
                try {
                    // The wait cursor is set inside the outer try so the finally block restores it
                    // on every path.
                    this.Cursor = Cursors.WaitCursor;
                    // Any character other than a digit or a dot rejects the text, for example
                    // "192.168.1.x" or a host name. An empty string passes this test but fails the
                    // dotted-quad match below.
                    if (Regex.Match(address, @"[^0-9.]+").Success) {
                        throw new ArgumentException();
                    }
                    else {
                        // The pattern is not anchored, so it only requires four dot-separated
                        // groups of one to three digits somewhere in the text. IPAddress.Parse has
                        // the final say.
                        Regex nRegex = new Regex(@"([0-9]{1,3})\.([0-9]{1,3})\.([0-9]{1,3})\.([0-9]{1,3})");
                        Match nMatch = nRegex.Match(address);
                        if (nMatch.Success) {
                            ipAddr = IPAddress.Parse(address);
                        }
                        else {
                            throw new ArgumentException();
                        }
                    }
                }
                catch (ArgumentOutOfRangeException) {
                    // This catch must come before the ArgumentException catch, because
                    // ArgumentOutOfRangeException derives from it; the reverse order does not
                    // compile.
                    MessageBox.Show(
                                    UIResources.GetString("MessageBoxHostNameTooLong"),
                                    UIResources.GetString("MessageBoxErrorCaption"),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                }
                catch (Sockets.SocketException) {
                    MessageBox.Show(
                                    UIResources.GetString("MessageBoxUnknownHost"),
                                    UIResources.GetString("MessageBoxErrorCaption"),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                }
                catch (ArgumentException) {
                    // Catches the two explicit throws above and shows the invalid-address message.
                    MessageBox.Show(
                                    UIResources.GetString("MessageBoxInvalidIPAddress"),
                                    UIResources.GetString("MessageBoxErrorCaption"),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                }
                catch (System.FormatException) {
                    // Catches rejections from IPAddress.Parse and shows the same invalid-address
                    // message.
                    MessageBox.Show(
                                    UIResources.GetString("MessageBoxInvalidIPAddress"),
                                    UIResources.GetString("MessageBoxErrorCaption"),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                }
            }
            finally {
                // Restores the cursor after any error box closes.
                this.Cursor = Cursors.Default;
            }

            // Null unless IPAddress.Parse succeeded.
            return ipAddr;
        }

        /// <summary>
        /// Radio button use DHCP server checked changed event handler
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event argument</param>
        private void radioButtonUseDHCP_CheckedChanged(object sender, EventArgs e) {
            // Switching buttons fires both handlers with the same result. For example, clicking
            // Static unchecks UseDHCP, which writes false; Static then becomes checked and writes
            // !true, also false.
            isDHCPEnabledParameter.Value = radioButtonUseDHCP.Checked;
        }

        /// <summary>
        /// Radio button use static IP address checked changed event handler
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event argument</param>
        private void radioButtonStaticIPAddress_CheckedChanged(object sender, EventArgs e) {
            // Inverted so that this button and the DHCP button always agree on the value they
            // write.
            isDHCPEnabledParameter.Value = !radioButtonStaticIPAddress.Checked;
        }

        /// <summary>
        /// TextBox for IP address KeyDown event handler
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event argument</param>
        private void textBoxIPAddress_KeyDown(object sender, KeyEventArgs e) {
            // Only Enter commits; other keys just edit the text.
            if (e.KeyCode == Keys.Return) {
                // Validate the IP address
                IPAddress validAddress = ValidateIPAddress(textBoxIPAddress.Text);
                if (validAddress != null) {
                    // Stores the parsed address's text form, not the raw input.
                    ipAddressParameter.ValueString = validAddress.ToString();
                }
                else {
                    // Get the current IP address
                    textBoxIPAddress.Text = ipAddressParameter.ValueString;
                }
            }
        }

        /// <summary>
        /// TextBox for IP address Leave event handler
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event argument</param>
        private void textBoxIPAddress_Leave(object sender, EventArgs e) {
            // Runs every time focus leaves, even when nothing changed. Invalid text shows the
            // error box and is then replaced by the stored value.
            IPAddress validAddress = ValidateIPAddress(textBoxIPAddress.Text);
            if (validAddress != null) {
                ipAddressParameter.ValueString = validAddress.ToString();
            }
            else {
                // Get the current IP address
                textBoxIPAddress.Text = ipAddressParameter.ValueString;
            }
        }

        /// <summary>
        /// TextBox for Subnet mask KeyDown event handler
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event argument</param>
        private void textBoxSubnetMask_KeyDown(object sender, KeyEventArgs e) {
            // The mask goes through the same dotted-quad check as an address; nothing here checks
            // that it is a contiguous mask.
            if (e.KeyCode == Keys.Return) {
                // Validate the Subnet Mask
                IPAddress validMask = ValidateIPAddress(textBoxSubnetMask.Text);
                if (validMask != null) {
                    netMaskParameter.ValueString = validMask.ToString();
                }
                else {
                    //Get the current Subnet Mask
                    textBoxSubnetMask.Text = netMaskParameter.ValueString;
                }
            }
        }

        /// <summary>
        /// TextBox for Subnet mask Leave event handler
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event argument</param>
        private void textBoxSubnetMask_Leave(object sender, EventArgs e) {
            // On Leave the mask is validated the same way as on Enter; invalid text reverts to the
            // stored mask.
            IPAddress validMask = ValidateIPAddress(textBoxSubnetMask.Text);
            if (validMask != null) {
                netMaskParameter.ValueString = validMask.ToString();
            }
            else {
                //Get the current Subnet Mask
                textBoxSubnetMask.Text = netMaskParameter.ValueString;
            }
        }

        /// <summary>
        /// TetBox for Default gateway KeyDown event handler
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event argument</param>
        private void textBoxDefaultGateway_KeyDown(object sender, KeyEventArgs e) {
            // Uses the same validation as the address, so on Enter the gateway text must pass the
            // dotted-quad check before it is stored.
            if (e.KeyCode == Keys.Return) {
                // Validate the Default Gateway
                IPAddress validGateway = ValidateIPAddress(textBoxDefaultGateway.Text);
                if (validGateway != null) {
                    gatewayParameter.ValueString = validGateway.ToString();
                }
                else {
                    //Get the current Default Gateway
                    textBoxDefaultGateway.Text = gatewayParameter.ValueString;
                }
            }
        }

        /// <summary>
        /// TextBox for Default gateway Leave event handler
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event argument</param>
        private void textBoxDefaultGateway_Leave(object sender, EventArgs e) {
            // On Leave the gateway is validated the same way as on Enter.
            IPAddress validGateway = ValidateIPAddress(textBoxDefaultGateway.Text);
            if (validGateway != null) {
                gatewayParameter.ValueString = validGateway.ToString();
            }
            else {
                //Get the current Default Gateway
                textBoxDefaultGateway.Text = gatewayParameter.ValueString;
            }
        }

        /// <summary>
        /// Numeric up down for telnet port KeyDown event handler
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event argument</param>
        private void numericUpDownTelnetPort_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                // The spinner's decimal Value is converted to int. Its range comes from the
                // parameter's bounds, set in Init.
                telnetPortParameter.Value = Convert.ToInt32(numericUpDownTelnetPort.Value);
            }
        }

        /// <summary>
        /// Numeric up down for telnet port Leave event handler
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event argument</param>
        private void numericUpDownTelnetPort_Leave(object sender, EventArgs e) {
            // Stores the spinner value as it stands; the port-80 adjustment happens only in
            // MouseUp.
            telnetPortParameter.Value = Convert.ToInt32(numericUpDownTelnetPort.Value);
        }

        /// <summary>
        /// Numeric up down for telnet port Mouse up event handler (to avoid port 80)
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event argument</param>
        private void numericUpDownTelnetPort_MouseUp(object sender, MouseEventArgs e) {
            // Steps away from 80 in the direction of travel. For example, with lastTelnetPort 79,
            // clicking up to 80 moves the value to 81; with lastTelnetPort 81, clicking down to 80
            // moves it to 79.
            if (numericUpDownTelnetPort.Value == 80) {
                numericUpDownTelnetPort.Value += (lastTelnetPort < 80 ? 1 : -1);
            }
            // Stores the value after any adjustment. lastTelnetPort updates only if the parameter
            // then raises ValueChanged.
            telnetPortParameter.Value = Convert.ToInt32(numericUpDownTelnetPort.Value);
        }

        /// <summary>
        /// Checkbox authentication checked changed event handler
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event argument</param>
        private void checkBoxAuthentication_CheckedChanged(object sender, EventArgs e) {
            // Writing the value can lead to a transmit-complete event, which runs the
            // authorization step.
            authenticateParameter.Value = checkBoxAuthentication.Checked;
        }

        /// <summary>
        /// Text box user name key down event handler
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event argument</param>
        private void textBoxUsername_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                // User names are stored as typed, with no validation.
                usernameParameter.ValueString = textBoxUsername.Text;
            }
        }

        /// <summary>
        /// Text box User name Leave event handler
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event argument</param>
        private void textBoxUsername_Leave(object sender, EventArgs e) {
            // Leave stores the text even when it is unchanged.
            usernameParameter.ValueString = textBoxUsername.Text;
        }

        /// <summary>
        /// Text box Password key down event handler
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event argument</param>
        private void textBoxPassword_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                // The password is stored as typed, with no validation.
                passwordParameter.ValueString = textBoxPassword.Text;
            }
        }

        /// <summary>
        /// Text box Password leave event handler
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event argument</param>
        private void textBoxPassword_Leave(object sender, EventArgs e) {
            // Leave stores the password even when it is unchanged.
            passwordParameter.ValueString = textBoxPassword.Text;
        }

        #endregion // Other Methods

    }
};
