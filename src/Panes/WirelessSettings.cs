/*
 * Edits a device's Wi-Fi settings in a tab pane and shows the base station or reader the device is
 * paired with. Init looks up each setting by its path in the manager's main setup, hides the
 * editors of settings the device lacks, registers the rest in the content parameter list and
 * subscribes to their ValueChanged events; UnInit removes those subscriptions. Data moves both
 * ways. Control events write edited values into parameters and raise the reboot flags, while
 * parameter ValueChanged handlers push values back into the controls and recheck the error line.
 * paramToSubscribe_ValueChanged re-evaluates each parameter's Show and State expressions, and it
 * locks editing while an override message applies. Most handlers read mManager and the parameter
 * fields, so Init must run before the pane is used.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.Data;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Properties;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    /// <summary>
    /// Pane that binds the Wi-Fi controls to setup-tree parameters. The base class supplies
    /// mManager, mContentParameters, the table view nodes, the dependent-parameter subscription and
    /// the clipboard helpers used below.
    /// </summary>
    public class WirelessSettings : PaneTabPageBase
    {
        /// <summary>
        /// Container of components; Dispose releases it only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Outer panel. Its Visible is set at the end of Init to whether any of the four groups
        /// (interface, network, security, associated device) is shown.
        /// </summary>
        private System.Windows.Forms.Panel panelWirelessSettings;
        private System.Windows.Forms.GroupBox groupBoxNetworkProperties;
        private System.Windows.Forms.Label labelSsid;
        private System.Windows.Forms.TextBox textBoxSsid;
        private System.Windows.Forms.Label labelWirelessPassphrase;
        private System.Windows.Forms.TextBox textBoxWirelessPassphrase;
        private System.Windows.Forms.Label labelEncryptionMethod;

        private System.Windows.Forms.GroupBox groupBoxAssociated;
        private System.Windows.Forms.ComboBox comboBoxEncryption;
        private System.Windows.Forms.ComboBox comboBoxChannel;
        private System.Windows.Forms.Label labelChannel;
        /// <summary>
        /// One-row grid. AddAssignedDeviceInfoToGrid rebuilds it from a fresh four-column DataTable
        /// each time; users cannot add, delete or edit rows.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridViewWirelessDevices;
        private System.Windows.Forms.GroupBox groupBoxSecurityOptions;
        /// <summary>
        /// When checked, the passphrase is shown unmasked and the repeat box is disabled, which
        /// removes the match requirement in PassphraseCanBeUpdated.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxShowPassphraseChars;
        private System.Windows.Forms.Panel panelSecurityOptions;
        private System.Windows.Forms.Panel panelNetworkProperties;
        private System.Windows.Forms.Panel panelAssociatedDevices;
        /// <summary>
        /// Confirmation box. Its Enabled state, not its visibility, decides whether both passphrase
        /// boxes must match before the parameter is written.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxWirelessPassphraseAgain;
        private System.Windows.Forms.Label labelWirelessPassphraseAgain;
        /// <summary>
        /// Enabled from the assigned flags of the reader or base station; clicking it clears both
        /// flags through buttonUnassign_Click.
        /// </summary>
        private System.Windows.Forms.Button buttonUnassign;
        private System.Windows.Forms.Panel panelWirelessInterface;
        private System.Windows.Forms.GroupBox groupBoxWirelessInterface;
        private System.Windows.Forms.CheckBox checkBoxEnableWireless;
        private System.Windows.Forms.PictureBox pictureBoxBaseOverride;
        /// <summary>
        /// Shows the text from GetSettingsOverrideText. Its panel is hidden whenever that text is
        /// empty.
        /// </summary>
        private System.Windows.Forms.Label labelSettingsOverride;
        private System.Windows.Forms.ComboBox comboBoxAuthenticationMode;
        private System.Windows.Forms.Label labelAuthenticationMode;
        private System.Windows.Forms.ComboBox comboBoxNetworkType;
        private System.Windows.Forms.Label labelNetworkType;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowpanelSecurityOptionEditors;
        /// <summary>
        /// Error strip below the security editors. UpdateSecuritySettingsError shows it only when
        /// it found a message to put in labelInvalidSecuritySettings.
        /// </summary>
        private System.Windows.Forms.Panel panelSecuritySettingsError;
        private System.Windows.Forms.Label labelInvalidSecuritySettings;
        private System.Windows.Forms.PictureBox pictureBoxPassphrasesDontMatch;
        private System.Windows.Forms.Panel panelPassphraseEditors;
        /// <summary>
        /// The CA, client certificate, user name and password panels are shown or hidden as whole
        /// rows by paramToSubscribe_ValueChanged, so the flow panel closes the gap left by a hidden
        /// row.
        /// </summary>
        private System.Windows.Forms.Panel panelCACertificateEditors;
        private System.Windows.Forms.Button butLoadCACertificate;
        private System.Windows.Forms.TextBox textBoxCACertificate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panelClientCertificateEditors;
        private System.Windows.Forms.Button butLoadClientCertificate;
        private System.Windows.Forms.TextBox textBoxClientCertificate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panelClientUserNameEditors;
        private System.Windows.Forms.TextBox textBoxWifiClientIdentity;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panelClientPasswordEditors;
        private System.Windows.Forms.TextBox textBoxClientPassword;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox checkBoxShowClientPasswordChars;
        private System.Windows.Forms.Button butLoadClientPrivateKey;
        private System.Windows.Forms.TextBox textBoxClientPrivateKey;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Clears the client private key (butResetClientPrivateKey_Click). button1 clears the
        /// client certificate and button3 clears the CA certificate.
        /// </summary>
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.TextBox textBoxClientPasswordAgain;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panelAuthModeEncEditors;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelGroupboxWirelessInterface;
        private System.Windows.Forms.Panel panelSettingsOverride;
        private System.Windows.Forms.Panel panelEnableWireless;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelNetworkProps;
        private System.Windows.Forms.Panel panelNetworkPropsNameType;
        /// <summary>
        /// Holds the channel label and combo, so Init and paramToSubscribe_ValueChanged hide the
        /// channel row as one unit.
        /// </summary>
        private System.Windows.Forms.Panel panelNetworkPropsChannel;

        /// <summary>
        /// Stored by Init after its null check. The parameter lookups below go through
        /// mManager.SetupContainer.MainSetup, not through this field.
        /// </summary>
        private SetupTree mSetup;
        /// <summary>
        /// Each parameter field stays null when its path is missing from the device's setup, and
        /// that null is what hides the matching editors. Handlers that the designer wires to
        /// controls assume Init found the parameter.
        /// </summary>
        private BooleanParameter enableWirelessParameter;
        private TextParameter ssidParameter;
        private TextParameter passphraseParameter;
        private EnumerationParameter channelParameter;
        private EnumerationParameter authenticationModeParameter;
        private EnumerationParameter encryptionMethodParameter;
        private EnumerationParameter networkTypeParameter;
        /// <summary>
        /// The reader and base-station assigned flags drive the Unassign button, the grid contents
        /// and, for the base station, the settings-override warning.
        /// </summary>
        private BooleanParameter reader1AssignedParameter;
        /// <summary>
        /// Device-info parameters of the paired reader and base station. Init subscribes to them so
        /// the grid can refresh, but it does not add them to the content parameter list.
        /// </summary>
        private TextParameter reader1SerNoParameter;
        private TextParameter reader1IpAddressParameter;
        private TextParameter reader1DeviceTypeParameter;
        private TextParameter reader1DeviceNameParameter;
        private BooleanParameter baseAssignedParameter;
        private TextParameter baseSerNoParameter;
        private TextParameter baseIpAddressParameter;
        private TextParameter baseDeviceTypeParameter;
        private TextParameter baseDeviceNameParameter;
        private TextParameter wifiClientIdentityParameter;
        private TextParameter wifiClientPasswordParameter;
        private TextParameter wifiCACertificateParameter;
        /// <summary>
        /// Parsed form of the CA certificate parameter. The ValueChanged handler rebuilds it from
        /// the parameter text each time, and the load and reset handlers null it before they write
        /// a new value.
        /// </summary>
        private CertificateContainer wifiCACertificate;
        private TextParameter wifiClientCertificateParameter;
        private CertificateContainer wifiClientCertificate;
        private TextParameter wifiClientPrivateKeyParameter;
        private CertificateContainer wifiClientPrivateKey;
        /// <summary>
        /// Passed by ref to the certificate browse helper, so the three load buttons share the last
        /// folder the user opened.
        /// </summary>
        private string LastOpenedCertificateFolder;

        #region windows_form_designer_generated_code
        /// <summary>
        /// Builds the control tree. Nested top-down flow panels stack the groups, so hiding any
        /// panel collapses its space, and the event wiring here connects the controls to the
        /// handlers below. The texts set here are replaced later by SetLanguage and Init.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WirelessSettings));
            this.panelWirelessSettings = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panelWirelessInterface = new System.Windows.Forms.Panel();
            this.groupBoxWirelessInterface = new System.Windows.Forms.GroupBox();
            this.panelGroupboxWirelessInterface = new System.Windows.Forms.Panel();
            this.panelSettingsOverride = new System.Windows.Forms.Panel();
            this.labelSettingsOverride = new System.Windows.Forms.Label();
            this.pictureBoxBaseOverride = new System.Windows.Forms.PictureBox();
            this.panelEnableWireless = new System.Windows.Forms.Panel();
            this.checkBoxEnableWireless = new System.Windows.Forms.CheckBox();
            this.panelNetworkProperties = new System.Windows.Forms.Panel();
            this.groupBoxNetworkProperties = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanelNetworkProps = new System.Windows.Forms.FlowLayoutPanel();
            this.panelNetworkPropsNameType = new System.Windows.Forms.Panel();
            this.labelSsid = new System.Windows.Forms.Label();
            this.comboBoxNetworkType = new System.Windows.Forms.ComboBox();
            this.textBoxSsid = new System.Windows.Forms.TextBox();
            this.labelNetworkType = new System.Windows.Forms.Label();
            this.panelNetworkPropsChannel = new System.Windows.Forms.Panel();
            this.labelChannel = new System.Windows.Forms.Label();
            this.comboBoxChannel = new System.Windows.Forms.ComboBox();
            this.panelSecurityOptions = new System.Windows.Forms.Panel();
            this.groupBoxSecurityOptions = new System.Windows.Forms.GroupBox();
            this.flowpanelSecurityOptionEditors = new System.Windows.Forms.FlowLayoutPanel();
            this.panelAuthModeEncEditors = new System.Windows.Forms.Panel();
            this.labelAuthenticationMode = new System.Windows.Forms.Label();
            this.comboBoxEncryption = new System.Windows.Forms.ComboBox();
            this.comboBoxAuthenticationMode = new System.Windows.Forms.ComboBox();
            this.labelEncryptionMethod = new System.Windows.Forms.Label();
            this.panelClientUserNameEditors = new System.Windows.Forms.Panel();
            this.textBoxWifiClientIdentity = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panelClientPasswordEditors = new System.Windows.Forms.Panel();
            this.textBoxClientPasswordAgain = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxClientPassword = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBoxShowClientPasswordChars = new System.Windows.Forms.CheckBox();
            this.panelClientCertificateEditors = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.butLoadClientPrivateKey = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.butLoadClientCertificate = new System.Windows.Forms.Button();
            this.textBoxClientPrivateKey = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxClientCertificate = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panelCACertificateEditors = new System.Windows.Forms.Panel();
            this.button3 = new System.Windows.Forms.Button();
            this.butLoadCACertificate = new System.Windows.Forms.Button();
            this.textBoxCACertificate = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panelPassphraseEditors = new System.Windows.Forms.Panel();
            this.textBoxWirelessPassphrase = new System.Windows.Forms.TextBox();
            this.labelWirelessPassphrase = new System.Windows.Forms.Label();
            this.checkBoxShowPassphraseChars = new System.Windows.Forms.CheckBox();
            this.textBoxWirelessPassphraseAgain = new System.Windows.Forms.TextBox();
            this.labelWirelessPassphraseAgain = new System.Windows.Forms.Label();
            this.panelSecuritySettingsError = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelInvalidSecuritySettings = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBoxPassphrasesDontMatch = new System.Windows.Forms.PictureBox();
            this.panelAssociatedDevices = new System.Windows.Forms.Panel();
            this.groupBoxAssociated = new System.Windows.Forms.GroupBox();
            this.buttonUnassign = new System.Windows.Forms.Button();
            this.dataGridViewWirelessDevices = new System.Windows.Forms.DataGridView();
            this.panelWirelessSettings.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panelWirelessInterface.SuspendLayout();
            this.groupBoxWirelessInterface.SuspendLayout();
            this.panelGroupboxWirelessInterface.SuspendLayout();
            this.panelSettingsOverride.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBaseOverride)).BeginInit();
            this.panelEnableWireless.SuspendLayout();
            this.panelNetworkProperties.SuspendLayout();
            this.groupBoxNetworkProperties.SuspendLayout();
            this.flowLayoutPanelNetworkProps.SuspendLayout();
            this.panelNetworkPropsNameType.SuspendLayout();
            this.panelNetworkPropsChannel.SuspendLayout();
            this.panelSecurityOptions.SuspendLayout();
            this.groupBoxSecurityOptions.SuspendLayout();
            this.flowpanelSecurityOptionEditors.SuspendLayout();
            this.panelAuthModeEncEditors.SuspendLayout();
            this.panelClientUserNameEditors.SuspendLayout();
            this.panelClientPasswordEditors.SuspendLayout();
            this.panelClientCertificateEditors.SuspendLayout();
            this.panelCACertificateEditors.SuspendLayout();
            this.panelPassphraseEditors.SuspendLayout();
            this.panelSecuritySettingsError.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPassphrasesDontMatch)).BeginInit();
            this.panelAssociatedDevices.SuspendLayout();
            this.groupBoxAssociated.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewWirelessDevices)).BeginInit();
            this.SuspendLayout();
            // 
            // panelWirelessSettings
            // 
            this.panelWirelessSettings.Controls.Add(this.flowLayoutPanel1);
            this.panelWirelessSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelWirelessSettings.Location = new System.Drawing.Point(0, 0);
            this.panelWirelessSettings.Name = "panelWirelessSettings";
            this.panelWirelessSettings.Size = new System.Drawing.Size(479, 500);
            this.panelWirelessSettings.TabIndex = 0;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel1.Controls.Add(this.panelWirelessInterface);
            this.flowLayoutPanel1.Controls.Add(this.panelNetworkProperties);
            this.flowLayoutPanel1.Controls.Add(this.panelSecurityOptions);
            this.flowLayoutPanel1.Controls.Add(this.panelAssociatedDevices);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(479, 500);
            this.flowLayoutPanel1.TabIndex = 7;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // panelWirelessInterface
            // 
            this.panelWirelessInterface.Controls.Add(this.groupBoxWirelessInterface);
            this.panelWirelessInterface.Location = new System.Drawing.Point(3, 3);
            this.panelWirelessInterface.Name = "panelWirelessInterface";
            this.panelWirelessInterface.Size = new System.Drawing.Size(473, 53);
            this.panelWirelessInterface.TabIndex = 6;
            // 
            // groupBoxWirelessInterface
            // 
            this.groupBoxWirelessInterface.Controls.Add(this.panelGroupboxWirelessInterface);
            this.groupBoxWirelessInterface.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxWirelessInterface.Location = new System.Drawing.Point(0, 0);
            this.groupBoxWirelessInterface.Name = "groupBoxWirelessInterface";
            this.groupBoxWirelessInterface.Size = new System.Drawing.Size(473, 53);
            this.groupBoxWirelessInterface.TabIndex = 0;
            this.groupBoxWirelessInterface.TabStop = false;
            this.groupBoxWirelessInterface.Text = "wi-fi interface";
            // 
            // panelGroupboxWirelessInterface
            // 
            this.panelGroupboxWirelessInterface.Controls.Add(this.panelSettingsOverride);
            this.panelGroupboxWirelessInterface.Controls.Add(this.panelEnableWireless);
            this.panelGroupboxWirelessInterface.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGroupboxWirelessInterface.Location = new System.Drawing.Point(3, 16);
            this.panelGroupboxWirelessInterface.Name = "panelGroupboxWirelessInterface";
            this.panelGroupboxWirelessInterface.Size = new System.Drawing.Size(467, 34);
            this.panelGroupboxWirelessInterface.TabIndex = 38;
            // 
            // panelSettingsOverride
            // 
            this.panelSettingsOverride.Controls.Add(this.labelSettingsOverride);
            this.panelSettingsOverride.Controls.Add(this.pictureBoxBaseOverride);
            this.panelSettingsOverride.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSettingsOverride.Location = new System.Drawing.Point(133, 0);
            this.panelSettingsOverride.Margin = new System.Windows.Forms.Padding(0);
            this.panelSettingsOverride.Name = "panelSettingsOverride";
            this.panelSettingsOverride.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.panelSettingsOverride.Size = new System.Drawing.Size(334, 34);
            this.panelSettingsOverride.TabIndex = 1;
            // 
            // labelSettingsOverride
            // 
            this.labelSettingsOverride.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSettingsOverride.Location = new System.Drawing.Point(24, 0);
            this.labelSettingsOverride.Margin = new System.Windows.Forms.Padding(0);
            this.labelSettingsOverride.Name = "labelSettingsOverride";
            this.labelSettingsOverride.Size = new System.Drawing.Size(310, 34);
            this.labelSettingsOverride.TabIndex = 35;
            this.labelSettingsOverride.Text = "Settings assigned by base station";
            this.labelSettingsOverride.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBoxBaseOverride
            // 
            this.pictureBoxBaseOverride.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBoxBaseOverride.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxBaseOverride.Image")));
            this.pictureBoxBaseOverride.Location = new System.Drawing.Point(8, 0);
            this.pictureBoxBaseOverride.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxBaseOverride.Name = "pictureBoxBaseOverride";
            this.pictureBoxBaseOverride.Size = new System.Drawing.Size(16, 34);
            this.pictureBoxBaseOverride.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxBaseOverride.TabIndex = 34;
            this.pictureBoxBaseOverride.TabStop = false;
            // 
            // panelEnableWireless
            // 
            this.panelEnableWireless.Controls.Add(this.checkBoxEnableWireless);
            this.panelEnableWireless.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelEnableWireless.Location = new System.Drawing.Point(0, 0);
            this.panelEnableWireless.Name = "panelEnableWireless";
            this.panelEnableWireless.Size = new System.Drawing.Size(133, 34);
            this.panelEnableWireless.TabIndex = 0;
            // 
            // checkBoxEnableWireless
            // 
            this.checkBoxEnableWireless.AutoSize = true;
            this.checkBoxEnableWireless.Location = new System.Drawing.Point(19, 10);
            this.checkBoxEnableWireless.Name = "checkBoxEnableWireless";
            this.checkBoxEnableWireless.Size = new System.Drawing.Size(58, 17);
            this.checkBoxEnableWireless.TabIndex = 0;
            this.checkBoxEnableWireless.Text = "enable";
            this.checkBoxEnableWireless.UseVisualStyleBackColor = true;
            this.checkBoxEnableWireless.CheckedChanged += new System.EventHandler(this.checkBoxEnableWireless_CheckedChanged);
            // 
            // panelNetworkProperties
            // 
            this.panelNetworkProperties.AutoSize = true;
            this.panelNetworkProperties.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelNetworkProperties.Controls.Add(this.groupBoxNetworkProperties);
            this.panelNetworkProperties.Location = new System.Drawing.Point(3, 62);
            this.panelNetworkProperties.Name = "panelNetworkProperties";
            this.panelNetworkProperties.Size = new System.Drawing.Size(470, 99);
            this.panelNetworkProperties.TabIndex = 3;
            // 
            // groupBoxNetworkProperties
            // 
            this.groupBoxNetworkProperties.AutoSize = true;
            this.groupBoxNetworkProperties.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxNetworkProperties.Controls.Add(this.flowLayoutPanelNetworkProps);
            this.groupBoxNetworkProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxNetworkProperties.Location = new System.Drawing.Point(0, 0);
            this.groupBoxNetworkProperties.Name = "groupBoxNetworkProperties";
            this.groupBoxNetworkProperties.Size = new System.Drawing.Size(470, 99);
            this.groupBoxNetworkProperties.TabIndex = 0;
            this.groupBoxNetworkProperties.TabStop = false;
            this.groupBoxNetworkProperties.Text = "Network Properties";
            // 
            // flowLayoutPanelNetworkProps
            // 
            this.flowLayoutPanelNetworkProps.AutoSize = true;
            this.flowLayoutPanelNetworkProps.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelNetworkProps.Controls.Add(this.panelNetworkPropsNameType);
            this.flowLayoutPanelNetworkProps.Controls.Add(this.panelNetworkPropsChannel);
            this.flowLayoutPanelNetworkProps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelNetworkProps.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelNetworkProps.Location = new System.Drawing.Point(3, 16);
            this.flowLayoutPanelNetworkProps.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanelNetworkProps.Name = "flowLayoutPanelNetworkProps";
            this.flowLayoutPanelNetworkProps.Size = new System.Drawing.Size(464, 80);
            this.flowLayoutPanelNetworkProps.TabIndex = 12;
            // 
            // panelNetworkPropsNameType
            // 
            this.panelNetworkPropsNameType.Controls.Add(this.labelSsid);
            this.panelNetworkPropsNameType.Controls.Add(this.comboBoxNetworkType);
            this.panelNetworkPropsNameType.Controls.Add(this.textBoxSsid);
            this.panelNetworkPropsNameType.Controls.Add(this.labelNetworkType);
            this.panelNetworkPropsNameType.Location = new System.Drawing.Point(0, 0);
            this.panelNetworkPropsNameType.Margin = new System.Windows.Forms.Padding(0);
            this.panelNetworkPropsNameType.Name = "panelNetworkPropsNameType";
            this.panelNetworkPropsNameType.Size = new System.Drawing.Size(464, 55);
            this.panelNetworkPropsNameType.TabIndex = 9;
            // 
            // labelSsid
            // 
            this.labelSsid.AutoSize = true;
            this.labelSsid.Location = new System.Drawing.Point(16, 7);
            this.labelSsid.Name = "labelSsid";
            this.labelSsid.Size = new System.Drawing.Size(110, 13);
            this.labelSsid.TabIndex = 0;
            this.labelSsid.Text = "Network name (SSID)";
            // 
            // comboBoxNetworkType
            // 
            this.comboBoxNetworkType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxNetworkType.FormattingEnabled = true;
            this.comboBoxNetworkType.Location = new System.Drawing.Point(196, 30);
            this.comboBoxNetworkType.Name = "comboBoxNetworkType";
            this.comboBoxNetworkType.Size = new System.Drawing.Size(152, 21);
            this.comboBoxNetworkType.TabIndex = 1;
            this.comboBoxNetworkType.SelectedIndexChanged += new System.EventHandler(this.comboBoxNetworkType_SelectedIndexChanged);
            // 
            // textBoxSsid
            // 
            this.textBoxSsid.Location = new System.Drawing.Point(196, 4);
            this.textBoxSsid.Name = "textBoxSsid";
            this.textBoxSsid.Size = new System.Drawing.Size(241, 20);
            this.textBoxSsid.TabIndex = 0;
            this.textBoxSsid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSsid_KeyDown);
            this.textBoxSsid.Leave += new System.EventHandler(this.textBoxSsid_Leave);
            // 
            // labelNetworkType
            // 
            this.labelNetworkType.AutoSize = true;
            this.labelNetworkType.Location = new System.Drawing.Point(16, 33);
            this.labelNetworkType.Name = "labelNetworkType";
            this.labelNetworkType.Size = new System.Drawing.Size(70, 13);
            this.labelNetworkType.TabIndex = 8;
            this.labelNetworkType.Text = "Network type";
            // 
            // panelNetworkPropsChannel
            // 
            this.panelNetworkPropsChannel.Controls.Add(this.labelChannel);
            this.panelNetworkPropsChannel.Controls.Add(this.comboBoxChannel);
            this.panelNetworkPropsChannel.Location = new System.Drawing.Point(0, 55);
            this.panelNetworkPropsChannel.Margin = new System.Windows.Forms.Padding(0);
            this.panelNetworkPropsChannel.Name = "panelNetworkPropsChannel";
            this.panelNetworkPropsChannel.Size = new System.Drawing.Size(464, 25);
            this.panelNetworkPropsChannel.TabIndex = 10;
            // 
            // labelChannel
            // 
            this.labelChannel.AutoSize = true;
            this.labelChannel.Location = new System.Drawing.Point(16, 4);
            this.labelChannel.Name = "labelChannel";
            this.labelChannel.Size = new System.Drawing.Size(46, 13);
            this.labelChannel.TabIndex = 6;
            this.labelChannel.Text = "Channel";
            // 
            // comboBoxChannel
            // 
            this.comboBoxChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxChannel.FormattingEnabled = true;
            this.comboBoxChannel.Location = new System.Drawing.Point(196, 1);
            this.comboBoxChannel.Name = "comboBoxChannel";
            this.comboBoxChannel.Size = new System.Drawing.Size(152, 21);
            this.comboBoxChannel.TabIndex = 2;
            this.comboBoxChannel.SelectedIndexChanged += new System.EventHandler(this.comboBoxChannel_SelectedIndexChanged);
            // 
            // panelSecurityOptions
            // 
            this.panelSecurityOptions.AutoSize = true;
            this.panelSecurityOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelSecurityOptions.Controls.Add(this.groupBoxSecurityOptions);
            this.panelSecurityOptions.Location = new System.Drawing.Point(3, 167);
            this.panelSecurityOptions.Name = "panelSecurityOptions";
            this.panelSecurityOptions.Size = new System.Drawing.Size(473, 322);
            this.panelSecurityOptions.TabIndex = 4;
            // 
            // groupBoxSecurityOptions
            // 
            this.groupBoxSecurityOptions.AutoSize = true;
            this.groupBoxSecurityOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxSecurityOptions.Controls.Add(this.flowpanelSecurityOptionEditors);
            this.groupBoxSecurityOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxSecurityOptions.Location = new System.Drawing.Point(0, 0);
            this.groupBoxSecurityOptions.MinimumSize = new System.Drawing.Size(473, 0);
            this.groupBoxSecurityOptions.Name = "groupBoxSecurityOptions";
            this.groupBoxSecurityOptions.Padding = new System.Windows.Forms.Padding(3, 3, 3, 8);
            this.groupBoxSecurityOptions.Size = new System.Drawing.Size(473, 322);
            this.groupBoxSecurityOptions.TabIndex = 2;
            this.groupBoxSecurityOptions.TabStop = false;
            this.groupBoxSecurityOptions.Text = "Security Options";
            // 
            // flowpanelSecurityOptionEditors
            // 
            this.flowpanelSecurityOptionEditors.AutoSize = true;
            this.flowpanelSecurityOptionEditors.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowpanelSecurityOptionEditors.Controls.Add(this.panelAuthModeEncEditors);
            this.flowpanelSecurityOptionEditors.Controls.Add(this.panelClientUserNameEditors);
            this.flowpanelSecurityOptionEditors.Controls.Add(this.panelClientPasswordEditors);
            this.flowpanelSecurityOptionEditors.Controls.Add(this.panelClientCertificateEditors);
            this.flowpanelSecurityOptionEditors.Controls.Add(this.panelCACertificateEditors);
            this.flowpanelSecurityOptionEditors.Controls.Add(this.panelPassphraseEditors);
            this.flowpanelSecurityOptionEditors.Controls.Add(this.panelSecuritySettingsError);
            this.flowpanelSecurityOptionEditors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowpanelSecurityOptionEditors.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowpanelSecurityOptionEditors.Location = new System.Drawing.Point(3, 16);
            this.flowpanelSecurityOptionEditors.Margin = new System.Windows.Forms.Padding(0);
            this.flowpanelSecurityOptionEditors.Name = "flowpanelSecurityOptionEditors";
            this.flowpanelSecurityOptionEditors.Size = new System.Drawing.Size(467, 298);
            this.flowpanelSecurityOptionEditors.TabIndex = 39;
            this.flowpanelSecurityOptionEditors.WrapContents = false;
            // 
            // panelAuthModeEncEditors
            // 
            this.panelAuthModeEncEditors.Controls.Add(this.labelAuthenticationMode);
            this.panelAuthModeEncEditors.Controls.Add(this.comboBoxEncryption);
            this.panelAuthModeEncEditors.Controls.Add(this.comboBoxAuthenticationMode);
            this.panelAuthModeEncEditors.Controls.Add(this.labelEncryptionMethod);
            this.panelAuthModeEncEditors.Location = new System.Drawing.Point(0, 0);
            this.panelAuthModeEncEditors.Margin = new System.Windows.Forms.Padding(0);
            this.panelAuthModeEncEditors.Name = "panelAuthModeEncEditors";
            this.panelAuthModeEncEditors.Size = new System.Drawing.Size(463, 57);
            this.panelAuthModeEncEditors.TabIndex = 40;
            // 
            // labelAuthenticationMode
            // 
            this.labelAuthenticationMode.AutoSize = true;
            this.labelAuthenticationMode.Location = new System.Drawing.Point(16, 11);
            this.labelAuthenticationMode.Name = "labelAuthenticationMode";
            this.labelAuthenticationMode.Size = new System.Drawing.Size(104, 13);
            this.labelAuthenticationMode.TabIndex = 37;
            this.labelAuthenticationMode.Text = "Authentication mode";
            // 
            // comboBoxEncryption
            // 
            this.comboBoxEncryption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEncryption.FormattingEnabled = true;
            this.comboBoxEncryption.Location = new System.Drawing.Point(196, 34);
            this.comboBoxEncryption.Name = "comboBoxEncryption";
            this.comboBoxEncryption.Size = new System.Drawing.Size(152, 21);
            this.comboBoxEncryption.TabIndex = 1;
            this.comboBoxEncryption.SelectedIndexChanged += new System.EventHandler(this.comboBoxEncryption_SelectedIndexChanged);
            // 
            // comboBoxAuthenticationMode
            // 
            this.comboBoxAuthenticationMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAuthenticationMode.FormattingEnabled = true;
            this.comboBoxAuthenticationMode.Location = new System.Drawing.Point(196, 8);
            this.comboBoxAuthenticationMode.Name = "comboBoxAuthenticationMode";
            this.comboBoxAuthenticationMode.Size = new System.Drawing.Size(152, 21);
            this.comboBoxAuthenticationMode.TabIndex = 0;
            this.comboBoxAuthenticationMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxAuthenticationMode_SelectedIndexChanged);
            // 
            // labelEncryptionMethod
            // 
            this.labelEncryptionMethod.AutoSize = true;
            this.labelEncryptionMethod.Location = new System.Drawing.Point(16, 37);
            this.labelEncryptionMethod.Name = "labelEncryptionMethod";
            this.labelEncryptionMethod.Size = new System.Drawing.Size(95, 13);
            this.labelEncryptionMethod.TabIndex = 4;
            this.labelEncryptionMethod.Text = "Encryption method";
            // 
            // panelClientUserNameEditors
            // 
            this.panelClientUserNameEditors.Controls.Add(this.textBoxWifiClientIdentity);
            this.panelClientUserNameEditors.Controls.Add(this.label3);
            this.panelClientUserNameEditors.Location = new System.Drawing.Point(0, 57);
            this.panelClientUserNameEditors.Margin = new System.Windows.Forms.Padding(0);
            this.panelClientUserNameEditors.Name = "panelClientUserNameEditors";
            this.panelClientUserNameEditors.Size = new System.Drawing.Size(463, 28);
            this.panelClientUserNameEditors.TabIndex = 4;
            // 
            // textBoxWifiClientIdentity
            // 
            this.textBoxWifiClientIdentity.Location = new System.Drawing.Point(196, 4);
            this.textBoxWifiClientIdentity.Name = "textBoxWifiClientIdentity";
            this.textBoxWifiClientIdentity.Size = new System.Drawing.Size(152, 20);
            this.textBoxWifiClientIdentity.TabIndex = 0;
            this.textBoxWifiClientIdentity.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxWifiClientIdentity_KeyUp);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Client\'s user name";
            // 
            // panelClientPasswordEditors
            // 
            this.panelClientPasswordEditors.Controls.Add(this.textBoxClientPasswordAgain);
            this.panelClientPasswordEditors.Controls.Add(this.label6);
            this.panelClientPasswordEditors.Controls.Add(this.textBoxClientPassword);
            this.panelClientPasswordEditors.Controls.Add(this.label4);
            this.panelClientPasswordEditors.Controls.Add(this.checkBoxShowClientPasswordChars);
            this.panelClientPasswordEditors.Location = new System.Drawing.Point(0, 85);
            this.panelClientPasswordEditors.Margin = new System.Windows.Forms.Padding(0);
            this.panelClientPasswordEditors.Name = "panelClientPasswordEditors";
            this.panelClientPasswordEditors.Size = new System.Drawing.Size(463, 52);
            this.panelClientPasswordEditors.TabIndex = 5;
            // 
            // textBoxClientPasswordAgain
            // 
            this.textBoxClientPasswordAgain.Location = new System.Drawing.Point(196, 29);
            this.textBoxClientPasswordAgain.Name = "textBoxClientPasswordAgain";
            this.textBoxClientPasswordAgain.PasswordChar = '*';
            this.textBoxClientPasswordAgain.Size = new System.Drawing.Size(152, 20);
            this.textBoxClientPasswordAgain.TabIndex = 2;
            this.textBoxClientPasswordAgain.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxClientPasswordAgain_KeyUp);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(16, 32);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(117, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "Client\'s password again";
            // 
            // textBoxClientPassword
            // 
            this.textBoxClientPassword.Location = new System.Drawing.Point(196, 3);
            this.textBoxClientPassword.Name = "textBoxClientPassword";
            this.textBoxClientPassword.PasswordChar = '*';
            this.textBoxClientPassword.Size = new System.Drawing.Size(152, 20);
            this.textBoxClientPassword.TabIndex = 0;
            this.textBoxClientPassword.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxClientPassword_KeyUp);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(16, 6);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(88, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Client\'s password";
            // 
            // checkBoxShowClientPasswordChars
            // 
            this.checkBoxShowClientPasswordChars.AutoSize = true;
            this.checkBoxShowClientPasswordChars.Location = new System.Drawing.Point(354, 5);
            this.checkBoxShowClientPasswordChars.Name = "checkBoxShowClientPasswordChars";
            this.checkBoxShowClientPasswordChars.Size = new System.Drawing.Size(53, 17);
            this.checkBoxShowClientPasswordChars.TabIndex = 1;
            this.checkBoxShowClientPasswordChars.Text = "Show";
            this.checkBoxShowClientPasswordChars.UseVisualStyleBackColor = true;
            this.checkBoxShowClientPasswordChars.CheckedChanged += new System.EventHandler(this.checkBoxShowClientPasswordChars_CheckedChanged);
            // 
            // panelClientCertificateEditors
            // 
            this.panelClientCertificateEditors.Controls.Add(this.button2);
            this.panelClientCertificateEditors.Controls.Add(this.butLoadClientPrivateKey);
            this.panelClientCertificateEditors.Controls.Add(this.button1);
            this.panelClientCertificateEditors.Controls.Add(this.butLoadClientCertificate);
            this.panelClientCertificateEditors.Controls.Add(this.textBoxClientPrivateKey);
            this.panelClientCertificateEditors.Controls.Add(this.label5);
            this.panelClientCertificateEditors.Controls.Add(this.textBoxClientCertificate);
            this.panelClientCertificateEditors.Controls.Add(this.label2);
            this.panelClientCertificateEditors.Location = new System.Drawing.Point(0, 137);
            this.panelClientCertificateEditors.Margin = new System.Windows.Forms.Padding(0);
            this.panelClientCertificateEditors.Name = "panelClientCertificateEditors";
            this.panelClientCertificateEditors.Size = new System.Drawing.Size(463, 51);
            this.panelClientCertificateEditors.TabIndex = 3;
            // 
            // button2
            // 
            this.button2.Image = global::Cognex.GalnoRia.DataMan.UI.Properties.Resources.Tab_X;
            this.button2.Location = new System.Drawing.Point(436, 27);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(22, 22);
            this.button2.TabIndex = 5;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.butResetClientPrivateKey_Click);
            // 
            // butLoadClientPrivateKey
            // 
            this.butLoadClientPrivateKey.Image = ((System.Drawing.Image)(resources.GetObject("butLoadClientPrivateKey.Image")));
            this.butLoadClientPrivateKey.Location = new System.Drawing.Point(414, 27);
            this.butLoadClientPrivateKey.Name = "butLoadClientPrivateKey";
            this.butLoadClientPrivateKey.Size = new System.Drawing.Size(22, 22);
            this.butLoadClientPrivateKey.TabIndex = 4;
            this.butLoadClientPrivateKey.UseVisualStyleBackColor = true;
            this.butLoadClientPrivateKey.Click += new System.EventHandler(this.butLoadClientPrivateKey_Click);
            // 
            // button1
            // 
            this.button1.Image = global::Cognex.GalnoRia.DataMan.UI.Properties.Resources.Tab_X;
            this.button1.Location = new System.Drawing.Point(436, 1);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(22, 22);
            this.button1.TabIndex = 2;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.butResetClientCertificate_Click);
            // 
            // butLoadClientCertificate
            // 
            this.butLoadClientCertificate.Image = ((System.Drawing.Image)(resources.GetObject("butLoadClientCertificate.Image")));
            this.butLoadClientCertificate.Location = new System.Drawing.Point(414, 1);
            this.butLoadClientCertificate.Name = "butLoadClientCertificate";
            this.butLoadClientCertificate.Size = new System.Drawing.Size(22, 22);
            this.butLoadClientCertificate.TabIndex = 1;
            this.butLoadClientCertificate.UseVisualStyleBackColor = true;
            this.butLoadClientCertificate.Click += new System.EventHandler(this.butLoadClientCertificate_Click);
            // 
            // textBoxClientPrivateKey
            // 
            this.textBoxClientPrivateKey.Location = new System.Drawing.Point(196, 29);
            this.textBoxClientPrivateKey.Name = "textBoxClientPrivateKey";
            this.textBoxClientPrivateKey.ReadOnly = true;
            this.textBoxClientPrivateKey.Size = new System.Drawing.Size(215, 20);
            this.textBoxClientPrivateKey.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 32);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(96, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Client’s private key";
            // 
            // textBoxClientCertificate
            // 
            this.textBoxClientCertificate.Location = new System.Drawing.Point(196, 3);
            this.textBoxClientCertificate.Name = "textBoxClientCertificate";
            this.textBoxClientCertificate.ReadOnly = true;
            this.textBoxClientCertificate.Size = new System.Drawing.Size(215, 20);
            this.textBoxClientCertificate.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Client’s certificate";
            // 
            // panelCACertificateEditors
            // 
            this.panelCACertificateEditors.Controls.Add(this.button3);
            this.panelCACertificateEditors.Controls.Add(this.butLoadCACertificate);
            this.panelCACertificateEditors.Controls.Add(this.textBoxCACertificate);
            this.panelCACertificateEditors.Controls.Add(this.label1);
            this.panelCACertificateEditors.Location = new System.Drawing.Point(0, 188);
            this.panelCACertificateEditors.Margin = new System.Windows.Forms.Padding(0);
            this.panelCACertificateEditors.Name = "panelCACertificateEditors";
            this.panelCACertificateEditors.Size = new System.Drawing.Size(463, 25);
            this.panelCACertificateEditors.TabIndex = 2;
            // 
            // button3
            // 
            this.button3.Image = global::Cognex.GalnoRia.DataMan.UI.Properties.Resources.Tab_X;
            this.button3.Location = new System.Drawing.Point(436, 2);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(22, 22);
            this.button3.TabIndex = 2;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.butResetCACertificate_Click);
            // 
            // butLoadCACertificate
            // 
            this.butLoadCACertificate.Image = ((System.Drawing.Image)(resources.GetObject("butLoadCACertificate.Image")));
            this.butLoadCACertificate.Location = new System.Drawing.Point(414, 2);
            this.butLoadCACertificate.Name = "butLoadCACertificate";
            this.butLoadCACertificate.Size = new System.Drawing.Size(22, 22);
            this.butLoadCACertificate.TabIndex = 1;
            this.butLoadCACertificate.UseVisualStyleBackColor = true;
            this.butLoadCACertificate.Click += new System.EventHandler(this.butLoadCACertificate_Click);
            // 
            // textBoxCACertificate
            // 
            this.textBoxCACertificate.Location = new System.Drawing.Point(196, 3);
            this.textBoxCACertificate.Name = "textBoxCACertificate";
            this.textBoxCACertificate.ReadOnly = true;
            this.textBoxCACertificate.Size = new System.Drawing.Size(215, 20);
            this.textBoxCACertificate.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "CA‘s certificate";
            // 
            // panelPassphraseEditors
            // 
            this.panelPassphraseEditors.Controls.Add(this.textBoxWirelessPassphrase);
            this.panelPassphraseEditors.Controls.Add(this.labelWirelessPassphrase);
            this.panelPassphraseEditors.Controls.Add(this.checkBoxShowPassphraseChars);
            this.panelPassphraseEditors.Controls.Add(this.textBoxWirelessPassphraseAgain);
            this.panelPassphraseEditors.Controls.Add(this.labelWirelessPassphraseAgain);
            this.panelPassphraseEditors.Location = new System.Drawing.Point(0, 213);
            this.panelPassphraseEditors.Margin = new System.Windows.Forms.Padding(0);
            this.panelPassphraseEditors.Name = "panelPassphraseEditors";
            this.panelPassphraseEditors.Size = new System.Drawing.Size(463, 58);
            this.panelPassphraseEditors.TabIndex = 1;
            // 
            // textBoxWirelessPassphrase
            // 
            this.textBoxWirelessPassphrase.Location = new System.Drawing.Point(196, 7);
            this.textBoxWirelessPassphrase.Name = "textBoxWirelessPassphrase";
            this.textBoxWirelessPassphrase.PasswordChar = '*';
            this.textBoxWirelessPassphrase.Size = new System.Drawing.Size(152, 20);
            this.textBoxWirelessPassphrase.TabIndex = 0;
            this.textBoxWirelessPassphrase.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxWirelessPassphrase_KeyUp);
            // 
            // labelWirelessPassphrase
            // 
            this.labelWirelessPassphrase.AutoSize = true;
            this.labelWirelessPassphrase.Location = new System.Drawing.Point(16, 11);
            this.labelWirelessPassphrase.Name = "labelWirelessPassphrase";
            this.labelWirelessPassphrase.Size = new System.Drawing.Size(62, 13);
            this.labelWirelessPassphrase.TabIndex = 2;
            this.labelWirelessPassphrase.Text = "Passphrase";
            // 
            // checkBoxShowPassphraseChars
            // 
            this.checkBoxShowPassphraseChars.AutoSize = true;
            this.checkBoxShowPassphraseChars.Location = new System.Drawing.Point(354, 10);
            this.checkBoxShowPassphraseChars.Name = "checkBoxShowPassphraseChars";
            this.checkBoxShowPassphraseChars.Size = new System.Drawing.Size(53, 17);
            this.checkBoxShowPassphraseChars.TabIndex = 1;
            this.checkBoxShowPassphraseChars.Text = "Show";
            this.checkBoxShowPassphraseChars.UseVisualStyleBackColor = true;
            this.checkBoxShowPassphraseChars.CheckedChanged += new System.EventHandler(this.checkBoxShowPassphraseChars_CheckedChanged);
            // 
            // textBoxWirelessPassphraseAgain
            // 
            this.textBoxWirelessPassphraseAgain.Location = new System.Drawing.Point(196, 34);
            this.textBoxWirelessPassphraseAgain.Name = "textBoxWirelessPassphraseAgain";
            this.textBoxWirelessPassphraseAgain.PasswordChar = '*';
            this.textBoxWirelessPassphraseAgain.Size = new System.Drawing.Size(152, 20);
            this.textBoxWirelessPassphraseAgain.TabIndex = 2;
            this.textBoxWirelessPassphraseAgain.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxWirelessPassphraseAgain_KeyUp);
            // 
            // labelWirelessPassphraseAgain
            // 
            this.labelWirelessPassphraseAgain.AutoSize = true;
            this.labelWirelessPassphraseAgain.Location = new System.Drawing.Point(16, 37);
            this.labelWirelessPassphraseAgain.Name = "labelWirelessPassphraseAgain";
            this.labelWirelessPassphraseAgain.Size = new System.Drawing.Size(91, 13);
            this.labelWirelessPassphraseAgain.TabIndex = 15;
            this.labelWirelessPassphraseAgain.Text = "Passphrase again";
            // 
            // panelSecuritySettingsError
            // 
            this.panelSecuritySettingsError.Controls.Add(this.panel2);
            this.panelSecuritySettingsError.Controls.Add(this.panel1);
            this.panelSecuritySettingsError.Location = new System.Drawing.Point(0, 271);
            this.panelSecuritySettingsError.Margin = new System.Windows.Forms.Padding(0);
            this.panelSecuritySettingsError.Name = "panelSecuritySettingsError";
            this.panelSecuritySettingsError.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.panelSecuritySettingsError.Size = new System.Drawing.Size(463, 27);
            this.panelSecuritySettingsError.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.labelInvalidSecuritySettings);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(40, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(423, 27);
            this.panel2.TabIndex = 40;
            // 
            // labelInvalidSecuritySettings
            // 
            this.labelInvalidSecuritySettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelInvalidSecuritySettings.Location = new System.Drawing.Point(0, 0);
            this.labelInvalidSecuritySettings.Name = "labelInvalidSecuritySettings";
            this.labelInvalidSecuritySettings.Size = new System.Drawing.Size(423, 27);
            this.labelInvalidSecuritySettings.TabIndex = 38;
            this.labelInvalidSecuritySettings.Text = "passphrases don\'t match";
            this.labelInvalidSecuritySettings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pictureBoxPassphrasesDontMatch);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(20, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(20, 27);
            this.panel1.TabIndex = 39;
            // 
            // pictureBoxPassphrasesDontMatch
            // 
            this.pictureBoxPassphrasesDontMatch.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxPassphrasesDontMatch.Image")));
            this.pictureBoxPassphrasesDontMatch.Location = new System.Drawing.Point(2, 4);
            this.pictureBoxPassphrasesDontMatch.Name = "pictureBoxPassphrasesDontMatch";
            this.pictureBoxPassphrasesDontMatch.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxPassphrasesDontMatch.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxPassphrasesDontMatch.TabIndex = 37;
            this.pictureBoxPassphrasesDontMatch.TabStop = false;
            // 
            // panelAssociatedDevices
            // 
            this.panelAssociatedDevices.Controls.Add(this.groupBoxAssociated);
            this.panelAssociatedDevices.Location = new System.Drawing.Point(3, 495);
            this.panelAssociatedDevices.Name = "panelAssociatedDevices";
            this.panelAssociatedDevices.Size = new System.Drawing.Size(473, 92);
            this.panelAssociatedDevices.TabIndex = 5;
            // 
            // groupBoxAssociated
            // 
            this.groupBoxAssociated.Controls.Add(this.buttonUnassign);
            this.groupBoxAssociated.Controls.Add(this.dataGridViewWirelessDevices);
            this.groupBoxAssociated.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxAssociated.Location = new System.Drawing.Point(0, 0);
            this.groupBoxAssociated.Name = "groupBoxAssociated";
            this.groupBoxAssociated.Size = new System.Drawing.Size(473, 92);
            this.groupBoxAssociated.TabIndex = 1;
            this.groupBoxAssociated.TabStop = false;
            this.groupBoxAssociated.Text = "Associated Base Station";
            // 
            // buttonUnassign
            // 
            this.buttonUnassign.Location = new System.Drawing.Point(158, 63);
            this.buttonUnassign.Name = "buttonUnassign";
            this.buttonUnassign.Size = new System.Drawing.Size(157, 23);
            this.buttonUnassign.TabIndex = 7;
            this.buttonUnassign.Text = "Unassign";
            this.buttonUnassign.UseVisualStyleBackColor = true;
            this.buttonUnassign.Click += new System.EventHandler(this.buttonUnassign_Click);
            // 
            // dataGridViewWirelessDevices
            // 
            this.dataGridViewWirelessDevices.AllowUserToAddRows = false;
            this.dataGridViewWirelessDevices.AllowUserToDeleteRows = false;
            this.dataGridViewWirelessDevices.AllowUserToResizeColumns = false;
            this.dataGridViewWirelessDevices.AllowUserToResizeRows = false;
            this.dataGridViewWirelessDevices.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewWirelessDevices.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewWirelessDevices.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dataGridViewWirelessDevices.ColumnHeadersHeight = 21;
            this.dataGridViewWirelessDevices.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewWirelessDevices.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridViewWirelessDevices.Location = new System.Drawing.Point(35, 19);
            this.dataGridViewWirelessDevices.Name = "dataGridViewWirelessDevices";
            this.dataGridViewWirelessDevices.RowHeadersVisible = false;
            this.dataGridViewWirelessDevices.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dataGridViewWirelessDevices.Size = new System.Drawing.Size(403, 40);
            this.dataGridViewWirelessDevices.TabIndex = 0;
            this.dataGridViewWirelessDevices.TabStop = false;
            // 
            // WirelessSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.panelWirelessSettings);
            this.Name = "WirelessSettings";
            this.Size = new System.Drawing.Size(479, 500);
            this.panelWirelessSettings.ResumeLayout(false);
            this.panelWirelessSettings.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.panelWirelessInterface.ResumeLayout(false);
            this.groupBoxWirelessInterface.ResumeLayout(false);
            this.panelGroupboxWirelessInterface.ResumeLayout(false);
            this.panelSettingsOverride.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBaseOverride)).EndInit();
            this.panelEnableWireless.ResumeLayout(false);
            this.panelEnableWireless.PerformLayout();
            this.panelNetworkProperties.ResumeLayout(false);
            this.panelNetworkProperties.PerformLayout();
            this.groupBoxNetworkProperties.ResumeLayout(false);
            this.groupBoxNetworkProperties.PerformLayout();
            this.flowLayoutPanelNetworkProps.ResumeLayout(false);
            this.panelNetworkPropsNameType.ResumeLayout(false);
            this.panelNetworkPropsNameType.PerformLayout();
            this.panelNetworkPropsChannel.ResumeLayout(false);
            this.panelNetworkPropsChannel.PerformLayout();
            this.panelSecurityOptions.ResumeLayout(false);
            this.panelSecurityOptions.PerformLayout();
            this.groupBoxSecurityOptions.ResumeLayout(false);
            this.groupBoxSecurityOptions.PerformLayout();
            this.flowpanelSecurityOptionEditors.ResumeLayout(false);
            this.panelAuthModeEncEditors.ResumeLayout(false);
            this.panelAuthModeEncEditors.PerformLayout();
            this.panelClientUserNameEditors.ResumeLayout(false);
            this.panelClientUserNameEditors.PerformLayout();
            this.panelClientPasswordEditors.ResumeLayout(false);
            this.panelClientPasswordEditors.PerformLayout();
            this.panelClientCertificateEditors.ResumeLayout(false);
            this.panelClientCertificateEditors.PerformLayout();
            this.panelCACertificateEditors.ResumeLayout(false);
            this.panelCACertificateEditors.PerformLayout();
            this.panelPassphraseEditors.ResumeLayout(false);
            this.panelPassphraseEditors.PerformLayout();
            this.panelSecuritySettingsError.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPassphrasesDontMatch)).EndInit();
            this.panelAssociatedDevices.ResumeLayout(false);
            this.groupBoxAssociated.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewWirelessDevices)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Local change flag. SetRebootFlags raises it together with the manager's reboot flag.
        /// ClearLocalRebootFlag and the unassign action lower it.
        /// </summary>
        public bool AnyParameterChanges { get; set; }

        /// <summary>
        /// Setup-tree paths looked up in Init. The text must match the device's tree exactly,
        /// including the spacing inside the SSID path; a path that is not found yields null and
        /// hides its editor.
        /// </summary>
        private string enableWirelessPathId = "/Communication/Interfaces/Wifi/Enabled";
        private string ssidPathId = "/Communication/Interfaces/Wifi/Network name(SSID)";
        private string passphrasePathId = "/Communication/Interfaces/Wifi/Passphrase";
        private string channelPathId = "/Communication/Interfaces/Wifi/Channel";
        private string authenticationModePathId = "/Communication/Interfaces/Wifi/Authentication mode";
        private string encryptionMethodPathId = "/Communication/Interfaces/Wifi/Encryption method";
        private string networkTypePathId = "/Communication/Interfaces/Wifi/Network type";
        /// <summary>
        /// Paths for a paired reader. The base-station paths below have the same shape, and
        /// AddAssignedDeviceInfoToGrid picks one set by device feature.
        /// </summary>
        private string reader1AssignedPathId = "/Communication/Readers/Reader 1/Assigned";
        private string reader1SerNoPathId = "/Communication/Readers/Reader 1/Serial number";
        private string reader1IpAddressPathId = "/Communication/Readers/Reader 1/IP address";
        private string reader1DeviceTypePathId = "/Communication/Readers/Reader 1/Device type";
        private string reader1DeviceNamePathId = "/Communication/Readers/Reader 1/Device name";
        private string baseAssignedPathId = "/Communication/Base station/Assigned";
        private string baseSerNoPathId = "/Communication/Base station/Serial number";
        private string baseIpAddressPathId = "/Communication/Base station/IP address";
        private string baseDeviceTypePathId = "/Communication/Base station/Device type";
        private string baseDeviceNamePathId = "/Communication/Base station/Device name";
        private string wifiClientIdentityPathId = "/Communication/Interfaces/Wifi/Client identity";
        private string wifiClientPasswordPathId = "/Communication/Interfaces/Wifi/Client password";
        private string wifiCACertificatePathId = "/Communication/Interfaces/Wifi/CA certificate";
        private string wifiClientCertificatePathId = "/Communication/Interfaces/Wifi/Client certificate";
        private string wifiClientPrivateKeyPathId = "/Communication/Interfaces/Wifi/Client private key";

        /// <summary>
        /// Only builds the controls. Init must follow before the parameter-driven parts work; until
        /// then mManager is null and the associated-device title resolves to an empty string.
        /// </summary>
        public WirelessSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Replaces the visible texts with localized strings. It can run before or after Init
        /// because every manager-dependent text goes through null-guarded helpers.
        /// </summary>
        public override void SetLanguage()
        {
            this.Text = UIResources.GetString("CommunicationSettingsTabWireless");
            groupBoxWirelessInterface.Text = UIResources.GetString("gbWirelessInterface");
            checkBoxEnableWireless.Text = UIResources.GetString("cbEnableWireless");
            groupBoxNetworkProperties.Text = UIResources.GetString("gbWirelessNetworkProperties");
            labelSsid.Text = UIResources.GetString("lblWirelessSsid");
            labelNetworkType.Text = UIResources.GetString("labelNetworkType");
            labelChannel.Text = UIResources.GetString("lblWirelessChannel");
            groupBoxSecurityOptions.Text = UIResources.GetString("gbWirelessSecurityOptions");
            labelAuthenticationMode.Text = UIResources.GetString("labelAuthenticationMode");
            labelEncryptionMethod.Text = UIResources.GetString("lblWirelessEncryptionMethod");
            labelWirelessPassphrase.Text = UIResources.GetString("lblWirelessPassphrase");
            labelWirelessPassphraseAgain.Text = UIResources.GetString("lblWirelessPassphraseAgain");
            checkBoxShowPassphraseChars.Text = UIResources.GetString("cbWirelessShowPassphraseChars");
            // Cleared here; UpdateSecuritySettingsError writes a message into this label only when
            // it also shows the error strip.
            labelInvalidSecuritySettings.Text = "";
            // Before Init IsWifiDevice returns false, so the title is empty. After Init it names
            // the base station or the reader depending on the supported feature.
            groupBoxAssociated.Text = GetGroupBoxAssociatedText();

            // The grid has no columns until AddAssignedDeviceInfoToGrid binds its four-column
            // table, so before that ColumnCount is 0 and relabelling is skipped; once bound,
            // ColumnCount is 4 and all four headers are renamed.
            if (dataGridViewWirelessDevices.ColumnCount > 3)
            {
                dataGridViewWirelessDevices.Columns[0].HeaderText = UIResources.GetString("dGrigWirelessDevPropDevName");
                dataGridViewWirelessDevices.Columns[1].HeaderText = UIResources.GetString("dGrigWirelessDevPropModel");
                dataGridViewWirelessDevices.Columns[2].HeaderText = UIResources.GetString("dGrigWirelessDevPropIpAddr");
                dataGridViewWirelessDevices.Columns[3].HeaderText = UIResources.GetString("dGrigWirelessDevPropSerNo");
                dataGridViewWirelessDevices.AutoResizeColumns();
            }

            // Localized label for the Unassign button.
            buttonUnassign.Text = UIResources.GetString("btnUnassign");
        }

        /// <summary>
        /// This method is called by the framework to dispose of resources allocated by
        /// this class.
        /// </summary>
        /// <param name="disposing">Indicates whether the dispose was called by the Dispose
        /// method or by the garbage collector.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns the list that Init filled, the same instance and not a copy, so a later Init,
        /// which clears it first, changes what earlier callers hold.
        /// </summary>
        public System.Collections.ArrayList GetParameters()
        {
            return mContentParameters;
        }

        /// <summary>
        /// Wires the pane to a setup tree and manager in four groups: interface enable, network
        /// properties, security options, then the associated device. Each group's panel is shown
        /// only if at least one of its parameters exists. After setting up the groups it subscribes
        /// the pane to dependent parameters; UnInit undoes these steps.
        /// </summary>
        public void Init(SetupTree setupTree, ManagerBase manager)
        {
            // Clearing first keeps a repeated Init from adding duplicate parameters or nodes; the
            // header node is always the first table view node.
            mContentParameters.Clear();
            ClearTableViewNodes();
            AddTableViewNode(new TableViewHeaderNode(this, 1));
            mManager = manager;
            // A null tree throws only after the list and nodes were reset and mManager was stored.
            if (setupTree == null)
            {
                throw new ArgumentNullException("setupTree");
            }
            mSetup = setupTree;

            // On a device whose wireless interface is not configurable, three groups are hidden
            // and the interface panel is disabled. Init then returns before any parameter lookup
            // or subscription.
            bool wirelessIfConfigurable = mManager.DeviceDetails.IsCommInterfaceConfigurable(CommunicationInterface.Wireless);
            panelNetworkProperties.Visible = wirelessIfConfigurable;
            panelSecurityOptions.Visible = wirelessIfConfigurable;
            panelAssociatedDevices.Visible = wirelessIfConfigurable;
            panelWirelessInterface.Enabled = wirelessIfConfigurable;

            if (!wirelessIfConfigurable)
            {
                return;
            }

            // First group
            bool anyGroupVisible = false;
            // Stays false only when the enable parameter is missing and the device is not a
            // MobileComputerBase. A MobileComputerBase keeps the group visible without the
            // checkbox, so its override message can still show.
            bool anyInterfaceOption = false;
            enableWirelessParameter = ((BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObject(enableWirelessPathId));
            if (enableWirelessParameter == null)
            {
                this.panelEnableWireless.Visible = false;
                if (mManager.IsDeviceIDOneOf(DeviceID.MobileComputerBase))
                {
                    anyInterfaceOption = true;
                }
            }
            else
            {
                anyInterfaceOption = true;
                mContentParameters.Add(enableWirelessParameter);
                // Registers the checkbox as a base-station-dependent boolean node in the base
                // class's table view.
                AddTableViewNode(new TableViewBaseStationAssignedDependentBooleanNode(this.checkBoxEnableWireless, enableWirelessParameter));
                enableWirelessParameter.ValueChanged += new ParameterValueChangedHandler(enableWirelessParameter_ValueChanged);
                panelEnableWireless.Visible = true;
                // Setting Checked raises CheckedChanged when the value differs from the box's
                // current state, and that handler writes the same value back into the parameter.
                checkBoxEnableWireless.Checked = enableWirelessParameter.Value;
            }
            // The interface group is hidden when it has nothing to show.
            panelWirelessInterface.Visible = anyInterfaceOption;
            if (anyInterfaceOption)
            {
                anyGroupVisible = true;
            }


            // End of 1st

            // Second group
            bool anyNetworkProperty = false;
            // When the SSID exists its text box is filled and capped by the parameter Length when
            // that is positive: a Length of 32 limits input to 32 characters, while 0 leaves the
            // box's default limit.
            ssidParameter = ((TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(ssidPathId));
            if (ssidParameter == null)
            {
                labelSsid.Visible = false;
                textBoxSsid.Visible = false;
            }
            else
            {
                anyNetworkProperty = true;
                mContentParameters.Add(ssidParameter);
                AddTableViewNode(new TableViewBaseStationAssignedDependentTextNode(this.labelSsid, ssidParameter));
                labelSsid.Visible = true;
                textBoxSsid.Visible = true;
                textBoxSsid.Text = ssidParameter.ValueString;
                if (ssidParameter.Length > 0)
                {
                    textBoxSsid.MaxLength = ssidParameter.Length;
                }

                ssidParameter.ValueChanged += new ParameterValueChangedHandler(ssidParameter_ValueChanged);
            }

            // InitEnumerationCombo fills the combo from the parameter before the ValueChanged
            // subscription is added.
            networkTypeParameter = ((EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObject(networkTypePathId));
            if (networkTypeParameter == null)
            {
                labelNetworkType.Visible = false;
                comboBoxNetworkType.Visible = false;
            }
            else
            {
                anyNetworkProperty = true;
                mContentParameters.Add(networkTypeParameter);
                AddTableViewNode(new TableViewBaseStationAssignedDependentEnumerationNode(this.labelNetworkType, networkTypeParameter));
                labelNetworkType.Visible = true;
                comboBoxNetworkType.Visible = true;
                PaneUtils.InitEnumerationCombo(comboBoxNetworkType, networkTypeParameter);
                networkTypeParameter.ValueChanged += new ParameterValueChangedHandler(networkTypeParameter_ValueChanged);
            }

            // The channel row is hidden as a whole panel, unlike the SSID and network-type rows
            // where the label and editor are hidden separately.
            channelParameter = ((EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObject(channelPathId));
            if (channelParameter == null)
            {
                panelNetworkPropsChannel.Visible = false;
            }
            else
            {
                anyNetworkProperty = true;
                mContentParameters.Add(channelParameter);
                AddTableViewNode(new TableViewBaseStationAssignedDependentEnumerationNode(this.labelChannel, channelParameter));
                panelNetworkPropsChannel.Visible = true;
                PaneUtils.InitEnumerationCombo(comboBoxChannel, channelParameter);
                channelParameter.ValueChanged += new ParameterValueChangedHandler(channelParameter_ValueChanged);
            }
            // Group two is visible if any of SSID, network type or channel exists.
            panelNetworkProperties.Visible = anyNetworkProperty;
            if (anyNetworkProperty)
            {
                anyGroupVisible = true;
            }

            // End of 2nd

            // Third group
            bool anySecurityOption = false;
            // Authentication mode and encryption method each get a combo and a table view node,
            // the same way as the network type.
            authenticationModeParameter = ((EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObject(authenticationModePathId));
            if (authenticationModeParameter == null)
            {
                labelAuthenticationMode.Visible = false;
                comboBoxAuthenticationMode.Visible = false;
            }
            else
            {
                anySecurityOption = true;
                mContentParameters.Add(authenticationModeParameter);
                AddTableViewNode(new TableViewBaseStationAssignedDependentEnumerationNode(this.labelAuthenticationMode, authenticationModeParameter));
                labelAuthenticationMode.Visible = true;
                comboBoxAuthenticationMode.Visible = true;
                PaneUtils.InitEnumerationCombo(comboBoxAuthenticationMode, authenticationModeParameter);
                authenticationModeParameter.ValueChanged += new ParameterValueChangedHandler(authenticationModeParameter_ValueChanged);
            }

            encryptionMethodParameter = ((EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObject(encryptionMethodPathId));
            if (encryptionMethodParameter == null)
            {
                labelEncryptionMethod.Visible = false;
                comboBoxEncryption.Visible = false;
            }
            else
            {
                anySecurityOption = true;
                mContentParameters.Add(encryptionMethodParameter);
                AddTableViewNode(new TableViewBaseStationAssignedDependentEnumerationNode(this.labelEncryptionMethod, encryptionMethodParameter));
                labelEncryptionMethod.Visible = true;
                comboBoxEncryption.Visible = true;
                PaneUtils.InitEnumerationCombo(comboBoxEncryption, encryptionMethodParameter);
                encryptionMethodParameter.ValueChanged += new ParameterValueChangedHandler(encryptionMethodParameter_ValueChanged);
            }


            // Both passphrase boxes get the same stored value, so they start out matching and no
            // mismatch is reported.
            passphraseParameter = ((TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(passphrasePathId));
            if (passphraseParameter == null)
            {
                panelPassphraseEditors.Visible = false;
            }
            else
            {
                panelPassphraseEditors.Visible = true;
                mContentParameters.Add(passphraseParameter);
                passphraseParameter.ValueChanged += new ParameterValueChangedHandler(this.passphraseParameter_ValueChanged);
                anySecurityOption = true;
                textBoxWirelessPassphrase.Text = textBoxWirelessPassphraseAgain.Text = passphraseParameter.Value;
                if (passphraseParameter.Length > 0)
                {
                    // Both boxes share the parameter's length limit so the confirmation cannot
                    // hold more characters than the original.
                    textBoxWirelessPassphrase.MaxLength = textBoxWirelessPassphraseAgain.MaxLength = passphraseParameter.Length;
                }
            }

            // The identity, password and certificate parameters get no table view node.
            // paramToSubscribe_ValueChanged sets their panels and the forwarded handler calls at
            // its end fill their boxes.
            wifiClientIdentityParameter = ((TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(wifiClientIdentityPathId));
            if (wifiClientIdentityParameter != null)
            {
                mContentParameters.Add(wifiClientIdentityParameter);
                wifiClientIdentityParameter.ValueChanged += new ParameterValueChangedHandler(this.wifiClientIdentityParameter_ValueChanged);
                anySecurityOption = true;
            }

            wifiClientPasswordParameter = ((TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(wifiClientPasswordPathId));
            if (wifiClientPasswordParameter != null)
            {
                mContentParameters.Add(wifiClientPasswordParameter);
                wifiClientPasswordParameter.ValueChanged += new ParameterValueChangedHandler(this.wifiClientPasswordParameter_ValueChanged);
                anySecurityOption = true;
            }

            wifiCACertificateParameter = ((TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(wifiCACertificatePathId));
            if (wifiCACertificateParameter != null)
            {
                mContentParameters.Add(wifiCACertificateParameter);
                wifiCACertificateParameter.ValueChanged += new ParameterValueChangedHandler(this.wifiCACertificateParameter_ValueChanged);
                anySecurityOption = true;
            }

            wifiClientCertificateParameter = ((TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(wifiClientCertificatePathId));
            if (wifiClientCertificateParameter != null)
            {
                mContentParameters.Add(wifiClientCertificateParameter);
                wifiClientCertificateParameter.ValueChanged += new ParameterValueChangedHandler(this.wifiClientCertificateParameter_ValueChanged);
                anySecurityOption = true;
            }

            wifiClientPrivateKeyParameter = ((TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(wifiClientPrivateKeyPathId));
            if (wifiClientPrivateKeyParameter != null)
            {
                mContentParameters.Add(wifiClientPrivateKeyParameter);
                wifiClientPrivateKeyParameter.ValueChanged += new ParameterValueChangedHandler(this.wifiClientPrivateKeyParameter_ValueChanged);
                anySecurityOption = true;
            }

            // The initial check can show a mismatch or SSID warning as soon as the pane opens.
            panelSecurityOptions.Visible = anySecurityOption;
            if (anySecurityOption)
            {
                anyGroupVisible = true;
                UpdateSecuritySettingsError();
            }

            // end of 3rd
            // Fourth group
            bool anyAssociatedDevicePropertyChanged = false;
            // When both assigned flags exist the later one wins: with the reader assigned and the
            // base station not, the button ends up disabled.
            reader1AssignedParameter = ((BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObject(reader1AssignedPathId));
            if (reader1AssignedParameter != null)
            {
                mContentParameters.Add(reader1AssignedParameter);
                anyAssociatedDevicePropertyChanged = reader1AssignedParameter.Value;
                reader1AssignedParameter.ValueChanged += new ParameterValueChangedHandler(this.reader1AssignedParameter_ValueChanged);
            }

            baseAssignedParameter = ((BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObject(baseAssignedPathId));
            if (baseAssignedParameter != null)
            {
                mContentParameters.Add(baseAssignedParameter);
                anyAssociatedDevicePropertyChanged = baseAssignedParameter.Value;
                baseAssignedParameter.ValueChanged += new ParameterValueChangedHandler(this.baseAssignedParameter_ValueChanged);
            }

            buttonUnassign.Enabled = anyAssociatedDevicePropertyChanged;

            // These device-info lookups only hook grid refreshes and do not affect any group's
            // visibility.
            reader1DeviceNameParameter = ((TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(reader1DeviceNamePathId));
            if (reader1DeviceNameParameter != null)
            {
                reader1DeviceNameParameter.ValueChanged += new ParameterValueChangedHandler(this.reader1DeviceNameParameter_ValueChanged);
            }

            reader1DeviceTypeParameter = ((TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(reader1DeviceTypePathId));
            if (reader1DeviceTypeParameter != null)
            {
                reader1DeviceTypeParameter.ValueChanged += new ParameterValueChangedHandler(this.reader1DeviceTypeParameter_ValueChanged);
            }

            reader1IpAddressParameter = ((TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(reader1IpAddressPathId));
            if (reader1IpAddressParameter != null)
            {
                reader1IpAddressParameter.ValueChanged += new ParameterValueChangedHandler(this.reader1IpAddressParameter_ValueChanged);
            }

            reader1SerNoParameter = ((TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(reader1SerNoPathId));
            if (reader1SerNoParameter != null)
            {
                reader1SerNoParameter.ValueChanged += new ParameterValueChangedHandler(this.reader1SerNoParameter_ValueChanged);
            }

            baseDeviceNameParameter = ((TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(baseDeviceNamePathId));
            if (baseDeviceNameParameter != null)
            {
                baseDeviceNameParameter.ValueChanged += new ParameterValueChangedHandler(this.baseDeviceNameParameter_ValueChanged);
            }

            baseDeviceTypeParameter = ((TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(baseDeviceTypePathId));
            if (baseDeviceTypeParameter != null)
            {
                baseDeviceTypeParameter.ValueChanged += new ParameterValueChangedHandler(this.baseDeviceTypeParameter_ValueChanged);
            }

            baseIpAddressParameter = ((TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(baseIpAddressPathId));
            if (baseIpAddressParameter != null)
            {
                baseIpAddressParameter.ValueChanged += new ParameterValueChangedHandler(this.baseIpAddressParameter_ValueChanged);
            }

            baseSerNoParameter = ((TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(baseSerNoPathId));
            if (baseSerNoParameter != null)
            {
                baseSerNoParameter.ValueChanged += new ParameterValueChangedHandler(this.baseSerNoParameter_ValueChanged);
            }

            // The grid is filled only when the associated-device panel is shown; otherwise it
            // stays unbound.
            bool associatedDevicesPanelVisible = IsAssociatedDevicesPanelVisible();
            if (associatedDevicesPanelVisible)
            {
                this.panelAssociatedDevices.Visible = true;
                AddAssignedDeviceInfoToGrid();
            }
            else
            {
                this.panelAssociatedDevices.Visible = false;
            }

            if (associatedDevicesPanelVisible)
            {
                anyGroupVisible = true;
            }

            // Hides the whole pane content when no group has anything to show.
            // SubscribeDependentParams then hooks the base class's dependent-parameter
            // notifications, which call paramToSubscribe_ValueChanged.
            panelWirelessSettings.Visible = anyGroupVisible;
            // end of 4th

            SubscribeDependentParams();
        }

        /// <summary>
        /// Detaches every ValueChanged handler that Init attached. Removing with a new delegate
        /// works because delegates to the same method and instance compare equal. The arguments are
        /// not read, and the method returns true.
        /// </summary>
        public bool UnInit(SetupTree setupTree, ManagerBase manager)
        {
            if (enableWirelessParameter != null)
            {
                enableWirelessParameter.ValueChanged -= new ParameterValueChangedHandler(enableWirelessParameter_ValueChanged);
            }

            if (ssidParameter != null)
            {
                ssidParameter.ValueChanged -= new ParameterValueChangedHandler(ssidParameter_ValueChanged);
            }

            if (networkTypeParameter != null)
            {
                networkTypeParameter.ValueChanged -= new ParameterValueChangedHandler(networkTypeParameter_ValueChanged);
            }

            if (channelParameter != null)
            {
                channelParameter.ValueChanged -= new ParameterValueChangedHandler(channelParameter_ValueChanged);
            }

            if (authenticationModeParameter != null)
            {
                authenticationModeParameter.ValueChanged -= new ParameterValueChangedHandler(authenticationModeParameter_ValueChanged);
            }

            if (encryptionMethodParameter != null)
            {
                encryptionMethodParameter.ValueChanged -= new ParameterValueChangedHandler(encryptionMethodParameter_ValueChanged);
            }

            if (passphraseParameter != null)
            {
                passphraseParameter.ValueChanged -= new ParameterValueChangedHandler(passphraseParameter_ValueChanged);
            }

            if (reader1AssignedParameter != null)
            {
                reader1AssignedParameter.ValueChanged -= new ParameterValueChangedHandler(reader1AssignedParameter_ValueChanged);
            }

            if (baseAssignedParameter != null)
            {
                baseAssignedParameter.ValueChanged -= new ParameterValueChangedHandler(baseAssignedParameter_ValueChanged);
            }

            if (reader1DeviceNameParameter != null)
            {
                reader1DeviceNameParameter.ValueChanged -= new ParameterValueChangedHandler(this.reader1DeviceNameParameter_ValueChanged);
            }

            if (reader1DeviceTypeParameter != null)
            {
                reader1DeviceTypeParameter.ValueChanged -= new ParameterValueChangedHandler(this.reader1DeviceTypeParameter_ValueChanged);
            }

            if (reader1IpAddressParameter != null)
            {
                reader1IpAddressParameter.ValueChanged -= new ParameterValueChangedHandler(this.reader1IpAddressParameter_ValueChanged);
            }

            if (reader1SerNoParameter != null)
            {
                reader1SerNoParameter.ValueChanged -= new ParameterValueChangedHandler(this.reader1SerNoParameter_ValueChanged);
            }

            if (baseDeviceNameParameter != null)
            {
                baseDeviceNameParameter.ValueChanged -= new ParameterValueChangedHandler(this.baseDeviceNameParameter_ValueChanged);
            }

            if (baseDeviceTypeParameter != null)
            {
                baseDeviceTypeParameter.ValueChanged -= new ParameterValueChangedHandler(this.baseDeviceTypeParameter_ValueChanged);
            }

            if (baseIpAddressParameter != null)
            {
                baseIpAddressParameter.ValueChanged -= new ParameterValueChangedHandler(this.baseIpAddressParameter_ValueChanged);
            }

            if (baseSerNoParameter != null)
            {
                baseSerNoParameter.ValueChanged -= new ParameterValueChangedHandler(this.baseSerNoParameter_ValueChanged);
            }

            if (wifiClientIdentityParameter != null)
            {
                wifiClientIdentityParameter.ValueChanged -= new ParameterValueChangedHandler(this.wifiClientIdentityParameter_ValueChanged);
            }

            if (wifiClientPasswordParameter != null)
            {
                wifiClientPasswordParameter.ValueChanged -= new ParameterValueChangedHandler(this.wifiClientPasswordParameter_ValueChanged);
            }

            if (wifiCACertificateParameter != null)
            {
                wifiCACertificateParameter.ValueChanged -= new ParameterValueChangedHandler(this.wifiCACertificateParameter_ValueChanged);
            }

            if (wifiClientCertificateParameter != null)
            {
                wifiClientCertificateParameter.ValueChanged -= new ParameterValueChangedHandler(this.wifiClientCertificateParameter_ValueChanged);
            }

            if (wifiClientPrivateKeyParameter != null)
            {
                wifiClientPrivateKeyParameter.ValueChanged -= new ParameterValueChangedHandler(this.wifiClientPrivateKeyParameter_ValueChanged);
            }

            // The pane's own handlers are removed first, then the base class drops its dependent
            // subscriptions, table view nodes and other state.
            UnSubscribeDependentParams();
            ClearTableViewNodes();
            UnInitPaneTabPageBase();
            return true;
        }

        /// <summary>
        /// Returns false before Init, which keeps the title and override helpers from touching a
        /// null manager.
        /// </summary>
        private bool IsWifiDevice()
        {
            if (mManager == null)
            {
                return false;
            }

            // Asks whether the interface is supported, while Init asked whether it is
            // configurable.
            return mManager.DeviceDetails.IsCommInterfaceSupported(CommunicationInterface.Wireless);
        }

        /// <summary>
        /// The title check comes first and returns false when the manager is null or no pairing
        /// feature applies, so the manager calls after it never see a null manager.
        /// </summary>
        private bool IsAssociatedDevicesPanelVisible()
        {
            if (string.IsNullOrEmpty(GetGroupBoxAssociatedText()))
            {
                return false;
            }
            // A non-empty title already implies one of the two features is supported, so in
            // practice the method returns true at one of these checks.
            if (mManager.DeviceDetails.Supports(ApplicationFeature.WifiBaseStationAssociated))
            {
                return true;
            }
            if (mManager.DeviceDetails.Supports(ApplicationFeature.WifiReaderAssociated))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Base station takes precedence over reader when a device supports both features; an empty
        /// string means no associated-device group.
        /// </summary>
        private string GetGroupBoxAssociatedText()
        {
            if (IsWifiDevice())
            {
                if (mManager.DeviceDetails.Supports(ApplicationFeature.WifiBaseStationAssociated))
                {
                    return UIResources.GetString("gbWirelessAssociatedBaseStation");
                }
                else if (mManager.DeviceDetails.Supports(ApplicationFeature.WifiReaderAssociated))
                {
                    return UIResources.GetString("gbWirelessAssociatedReader");
                }
            }
            return "";
        }

        /// <summary>
        /// A MobileComputerBase always gets its override text; any other Wi-Fi device gets one only
        /// while the base-station assigned flag is true. An empty result means the settings stay
        /// editable.
        /// </summary>
        private string GetSettingsOverrideText()
        {
            if (IsWifiDevice())
            {
                if (mManager.IsDeviceIDOneOf(DeviceID.MobileComputerBase))
                {
                    return UIResources.GetString("lblMobileComputerOverride");
                }
                if (baseAssignedParameter != null && baseAssignedParameter.Value)
                {
                    return UIResources.GetString("lblBaseOverride");
                }
            }

            return "";
        }

        /// <summary>
        /// Clipboard commands act only while the pane is visible, and only on the five free-text
        /// boxes; the read-only certificate boxes and the client password repeat box are not
        /// included.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        [System.ComponentModel.ReadOnly(true)]
        public override void Cut()
        {
            if (!Visible)
            {
                return;
            }

            CutFrom(textBoxSsid);
            CutFrom(textBoxWifiClientIdentity);
            CutFrom(textBoxClientPassword);
            CutFrom(textBoxWirelessPassphrase);
            CutFrom(textBoxWirelessPassphraseAgain);
        }

        [System.ComponentModel.Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.ReadOnly(true)]
        public override void Copy()
        {
            if (!Visible)
            {
                return;
            }

            // Each box is handed to the base class's CopyFrom; which box actually copies is
            // decided there.
            CopyFrom(textBoxSsid);
            CopyFrom(textBoxWifiClientIdentity);
            CopyFrom(textBoxClientPassword);
            CopyFrom(textBoxWirelessPassphrase);
            CopyFrom(textBoxWirelessPassphraseAgain);
        }

        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Paste()
        {
            if (!Visible)
            {
                return;
            }

            // Paste is forwarded to the boxes only when the clipboard holds text.
            if (System.Windows.Forms.Clipboard.GetDataObject().GetDataPresent(System.Windows.Forms.DataFormats.Text))
            {
                PasteTo(textBoxSsid);
                PasteTo(textBoxWifiClientIdentity);
                PasteTo(textBoxClientPassword);
                PasteTo(textBoxWirelessPassphrase);
                PasteTo(textBoxWirelessPassphraseAgain);
            }
        }

        /// <summary>
        /// Runs when a dependent parameter changes and re-evaluates each parameter's Show and State
        /// expressions to set visibility and Enabled. It then applies the override lock and
        /// refreshes the certificate and credential boxes. It returns early if the manager is not
        /// set.
        /// </summary>
        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (mManager == null)
            {
                return;
            }

            if (enableWirelessParameter != null)
            {
                // Show drives visibility and State drives Enabled, the same pattern for every
                // parameter below.
                checkBoxEnableWireless.Visible = mManager.EvaluateExpression(enableWirelessParameter.Show, enableWirelessParameter);
                checkBoxEnableWireless.Enabled = mManager.EvaluateExpression(enableWirelessParameter.State, enableWirelessParameter);
            }

            if (ssidParameter != null)
            {
                labelSsid.Visible = textBoxSsid.Visible = mManager.EvaluateExpression(ssidParameter.Show, ssidParameter);
                labelSsid.Enabled = textBoxSsid.Enabled = mManager.EvaluateExpression(ssidParameter.State, ssidParameter);
            }

            if (passphraseParameter != null)
            {
                // The repeat box is enabled only when the passphrase panel is enabled and the Show
                // checkbox is unchecked, the same rule the checkbox handler applies.
                panelPassphraseEditors.Visible = mManager.EvaluateExpression(passphraseParameter.Show, passphraseParameter);
                panelPassphraseEditors.Enabled = mManager.EvaluateExpression(passphraseParameter.State, passphraseParameter);
                textBoxWirelessPassphraseAgain.Enabled = panelPassphraseEditors.Enabled && !checkBoxShowPassphraseChars.Checked;
            }

            if (networkTypeParameter != null)
            {
                comboBoxNetworkType.Visible = mManager.EvaluateExpression(networkTypeParameter.Show, networkTypeParameter);
                comboBoxNetworkType.Enabled = mManager.EvaluateExpression(networkTypeParameter.State, networkTypeParameter);
            }

            if (channelParameter != null)
            {
                panelNetworkPropsChannel.Visible = mManager.EvaluateExpression(channelParameter.Show, channelParameter);
                comboBoxChannel.Enabled = mManager.EvaluateExpression(channelParameter.State, channelParameter);
            }

            if (authenticationModeParameter != null)
            {
                comboBoxAuthenticationMode.Visible = mManager.EvaluateExpression(authenticationModeParameter.Show, authenticationModeParameter);
                comboBoxAuthenticationMode.Enabled = mManager.EvaluateExpression(authenticationModeParameter.State, authenticationModeParameter);
            }

            if (encryptionMethodParameter != null)
            {
                comboBoxEncryption.Visible = mManager.EvaluateExpression(encryptionMethodParameter.Show, encryptionMethodParameter);
                comboBoxEncryption.Enabled = mManager.EvaluateExpression(encryptionMethodParameter.State, encryptionMethodParameter);
            }

            // The client certificate row needs both the certificate and the private key
            // parameters, but its Show and State come from the certificate parameter alone.
            if ((wifiClientCertificateParameter != null) && (wifiClientPrivateKeyParameter != null))
            {
                panelClientCertificateEditors.Visible = mManager.EvaluateExpression(wifiClientCertificateParameter.Show, wifiClientCertificateParameter);
                panelClientCertificateEditors.Enabled = mManager.EvaluateExpression(wifiClientCertificateParameter.State, wifiClientCertificateParameter);
            }
            else
            {
                panelClientCertificateEditors.Visible = false;
            }

            if (wifiCACertificateParameter != null)
            {
                panelCACertificateEditors.Visible = mManager.EvaluateExpression(wifiCACertificateParameter.Show, wifiCACertificateParameter);
                panelCACertificateEditors.Enabled = mManager.EvaluateExpression(wifiCACertificateParameter.State, wifiCACertificateParameter);
            }
            else
            {
                panelCACertificateEditors.Visible = false;
            }

            if (wifiClientIdentityParameter != null)
            {
                var showParam = mManager.EvaluateExpression(wifiClientIdentityParameter.Show, wifiClientIdentityParameter);
                panelClientUserNameEditors.Visible = showParam; //prevents flickering (quick visible+enabled property changes)
                panelClientUserNameEditors.Enabled = mManager.EvaluateExpression(wifiClientIdentityParameter.State, wifiClientIdentityParameter);
            }
            else
            {
                panelClientUserNameEditors.Visible = false;
            }

            if (wifiClientPasswordParameter != null)
            {
                panelClientPasswordEditors.Visible = mManager.EvaluateExpression(wifiClientPasswordParameter.Show, wifiClientPasswordParameter);
                panelClientPasswordEditors.Enabled = mManager.EvaluateExpression(wifiClientPasswordParameter.State, wifiClientPasswordParameter);
            }
            else
            {
                panelClientPasswordEditors.Visible = false;
            }

            // Each accumulator is ORed across the device-info parameters present, and || stops
            // evaluating further expressions once one is true. The accumulator filled from the
            // State expressions is the one that sets panelAssociatedDevices.Enabled below.
            bool panelAssociatedDevicesEnabled = false;
            bool panelAssociatedDevicesVisible = false;
            if (reader1DeviceNameParameter != null)
            {
                panelAssociatedDevicesEnabled = panelAssociatedDevicesEnabled || mManager.EvaluateExpression(reader1DeviceNameParameter.Show, reader1DeviceNameParameter);
                panelAssociatedDevicesVisible = panelAssociatedDevicesVisible || mManager.EvaluateExpression(reader1DeviceNameParameter.State, reader1DeviceNameParameter);
            }
            if (reader1DeviceTypeParameter != null)
            {
                panelAssociatedDevicesEnabled = panelAssociatedDevicesEnabled || mManager.EvaluateExpression(reader1DeviceTypeParameter.Show, reader1DeviceTypeParameter);
                panelAssociatedDevicesVisible = panelAssociatedDevicesVisible || mManager.EvaluateExpression(reader1DeviceTypeParameter.State, reader1DeviceTypeParameter);
            }
            if (reader1IpAddressParameter != null)
            {
                panelAssociatedDevicesEnabled = panelAssociatedDevicesEnabled || mManager.EvaluateExpression(reader1IpAddressParameter.Show, reader1IpAddressParameter);
                panelAssociatedDevicesVisible = panelAssociatedDevicesVisible || mManager.EvaluateExpression(reader1IpAddressParameter.State, reader1IpAddressParameter);
            }
            if (reader1SerNoParameter != null)
            {
                panelAssociatedDevicesEnabled = panelAssociatedDevicesEnabled || mManager.EvaluateExpression(reader1SerNoParameter.Show, reader1SerNoParameter);
                panelAssociatedDevicesVisible = panelAssociatedDevicesVisible || mManager.EvaluateExpression(reader1SerNoParameter.State, reader1SerNoParameter);
            }
            if (baseDeviceNameParameter != null)
            {
                panelAssociatedDevicesEnabled = panelAssociatedDevicesEnabled || mManager.EvaluateExpression(baseDeviceNameParameter.Show, baseDeviceNameParameter);
                panelAssociatedDevicesVisible = panelAssociatedDevicesVisible || mManager.EvaluateExpression(baseDeviceNameParameter.State, baseDeviceNameParameter);
            }
            if (baseDeviceTypeParameter != null)
            {
                panelAssociatedDevicesEnabled = panelAssociatedDevicesEnabled || mManager.EvaluateExpression(baseDeviceTypeParameter.Show, baseDeviceTypeParameter);
                panelAssociatedDevicesVisible = panelAssociatedDevicesVisible || mManager.EvaluateExpression(baseDeviceTypeParameter.State, baseDeviceTypeParameter);
            }
            if (baseIpAddressParameter != null)
            {
                panelAssociatedDevicesEnabled = panelAssociatedDevicesEnabled || mManager.EvaluateExpression(baseIpAddressParameter.Show, baseIpAddressParameter);
                panelAssociatedDevicesVisible = panelAssociatedDevicesVisible || mManager.EvaluateExpression(baseIpAddressParameter.State, baseIpAddressParameter);
            }
            if (baseSerNoParameter != null)
            {
                panelAssociatedDevicesEnabled = panelAssociatedDevicesEnabled || mManager.EvaluateExpression(baseSerNoParameter.Show, baseSerNoParameter);
                panelAssociatedDevicesVisible = panelAssociatedDevicesVisible || mManager.EvaluateExpression(baseSerNoParameter.State, baseSerNoParameter);
            }

            // A non-empty override text disables the network, security and enable panels. For
            // example, a base-station assigned flag of true on a device that is not a
            // MobileComputerBase locks all three.
            UpdateSettingsOverrideWarning();
            bool enableNetworkSettings = string.IsNullOrEmpty(GetSettingsOverrideText());
            panelNetworkProperties.Enabled = enableNetworkSettings;
            panelSecurityOptions.Enabled = enableNetworkSettings;
            panelEnableWireless.Enabled = enableNetworkSettings;

            // Visibility comes from the feature check again, the same as in Init.
            bool associatedDevicesPanelVisible = IsAssociatedDevicesPanelVisible();
            panelAssociatedDevices.Visible = associatedDevicesPanelVisible;
            panelAssociatedDevices.Enabled = panelAssociatedDevicesVisible;

            // forwarding changes for depending params for onetime init actions
            wifiClientPrivateKeyParameter_ValueChanged(this, null);
            // The handlers read neither sender nor args, so passing null is acceptable; they
            // rebuild the certificate descriptions and the identity and password boxes from the
            // current values.
            wifiClientCertificateParameter_ValueChanged(this, null);
            wifiCACertificateParameter_ValueChanged(this, null);
            wifiClientIdentityParameter_ValueChanged(this, null);
            wifiClientPasswordParameter_ValueChanged(this, null);
        }

        /// <summary>
        /// Reboot flags are raised only while the checkbox is enabled, so a change arriving while
        /// the editor is locked does not mark a reboot.
        /// </summary>
        private void enableWirelessParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxEnableWireless.Checked = enableWirelessParameter.Value;
            if (checkBoxEnableWireless.Enabled)
            {
                SetRebootFlags();
            }

            UpdateSecuritySettingsError();
        }

        /// <summary>
        /// Uses Value here, whereas Init filled the box from ValueString. The SSID warning is
        /// rechecked because it compares this text with the device name.
        /// </summary>
        private void ssidParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            textBoxSsid.Text = ssidParameter.Value;
            if (textBoxSsid.Enabled)
            {
                SetRebootFlags();
            }

            UpdateSecuritySettingsError();
        }

        /// <summary>
        /// Both boxes are overwritten so they match again. No reboot flag is raised here; the key
        /// handlers do that.
        /// </summary>
        private void passphraseParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            textBoxWirelessPassphrase.Text = textBoxWirelessPassphraseAgain.Text = passphraseParameter.Value;
            UpdateSecuritySettingsError();
        }

        /// <summary>
        /// Val2ItemLocalized maps the stored number to the localized combo item. The security check
        /// reruns because the SSID warning depends on the network type value.
        /// </summary>
        private void networkTypeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            comboBoxNetworkType.SelectedItem = networkTypeParameter.Val2ItemLocalized[networkTypeParameter.Value];
            if (comboBoxNetworkType.Enabled)
            {
                SetRebootFlags();
            }

            UpdateSecuritySettingsError();
        }

        /// <summary>
        /// Same shape as the network type handler: select the mapped item, raise reboot flags if
        /// the combo is enabled, recheck errors.
        /// </summary>
        private void channelParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            comboBoxChannel.SelectedItem = channelParameter.Val2ItemLocalized[channelParameter.Value];
            if (comboBoxChannel.Enabled)
            {
                SetRebootFlags();
            }
            UpdateSecuritySettingsError();
        }

        /// <summary>
        /// Keeps the authentication combo in step with the parameter and rechecks the error line.
        /// </summary>
        private void authenticationModeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            comboBoxAuthenticationMode.SelectedItem = authenticationModeParameter.Val2ItemLocalized[authenticationModeParameter.Value];
            if (comboBoxAuthenticationMode.Enabled)
            {
                SetRebootFlags();
            }
            UpdateSecuritySettingsError();
        }

        /// <summary>
        /// Keeps the encryption combo in step with the parameter and rechecks the error line.
        /// </summary>
        private void encryptionMethodParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            comboBoxEncryption.SelectedItem = encryptionMethodParameter.Val2ItemLocalized[encryptionMethodParameter.Value];
            if (comboBoxEncryption.Enabled)
            {
                SetRebootFlags();
            }
            UpdateSecuritySettingsError();
        }

        /// <summary>
        /// True rebuilds the one-row grid and false removes every row currently in it, and the
        /// Unassign button follows the flag.
        /// </summary>
        private void reader1AssignedParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            buttonUnassign.Enabled = reader1AssignedParameter.Value;
            if (reader1AssignedParameter.Value)
            {
                AddAssignedDeviceInfoToGrid();
            }
            else
            {
                RemoveRowsFromGrid(dataGridViewWirelessDevices.Rows.Count);
            }
        }

        /// <summary>
        /// Same as the reader version, and additionally refreshes the override warning because
        /// GetSettingsOverrideText depends on this flag.
        /// </summary>
        private void baseAssignedParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            buttonUnassign.Enabled = baseAssignedParameter.Value;
            if (baseAssignedParameter.Value)
            {
                AddAssignedDeviceInfoToGrid();
            }
            else
            {
                RemoveRowsFromGrid(dataGridViewWirelessDevices.Rows.Count);
            }

            UpdateSettingsOverrideWarning();
        }

        /// <summary>
        /// Any change to one device-info field rebuilds the whole grid rather than editing a single
        /// cell.
        /// </summary>
        private void baseSerNoParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            AddAssignedDeviceInfoToGrid();
        }

        private void baseIpAddressParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            AddAssignedDeviceInfoToGrid();
        }

        private void baseDeviceTypeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            AddAssignedDeviceInfoToGrid();
        }

        private void baseDeviceNameParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            AddAssignedDeviceInfoToGrid();
        }

        /// <summary>
        /// Reader fields refresh the grid the same way; which set is shown is decided inside
        /// AddAssignedDeviceInfoToGrid.
        /// </summary>
        private void reader1SerNoParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            AddAssignedDeviceInfoToGrid();
        }

        private void reader1IpAddressParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            AddAssignedDeviceInfoToGrid();
        }

        private void reader1DeviceTypeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            AddAssignedDeviceInfoToGrid();
        }

        private void reader1DeviceNameParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            AddAssignedDeviceInfoToGrid();
        }

        private void reader1PrivateKeyPasswordParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
        }

        /// <summary>
        /// Reparses the stored key text into a container. A missing parameter parses as an empty
        /// string; a parse exception is traced, clears the cache and puts its message in the box; a
        /// container with no entries shows "&lt;not set&gt;".
        /// </summary>
        private void wifiClientPrivateKeyParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            textBoxClientPrivateKey.Text = "";

            Exception exception = null;
            try
            {
                wifiClientPrivateKey = new CertificateContainer(wifiClientPrivateKeyParameter == null ? "" : wifiClientPrivateKeyParameter.Value);
            }
            catch (Exception ex)
            {
                exception = ex;
                System.Diagnostics.Trace.WriteLine(string.Format("Error parsing reader1ClientPrivateKey: {0}", ex.Message));
                wifiClientPrivateKey = null;
            }
            if (wifiClientPrivateKey != null && wifiClientPrivateKey.Count > 0)
            {
                textBoxClientPrivateKey.Text = wifiClientPrivateKey.GetDescription();
            }
            else
            {
                textBoxClientPrivateKey.Text = exception == null ? "<not set>" : exception.Message;
            }
        }

        /// <summary>
        /// Same parse-and-describe steps as the private key, for the client certificate.
        /// </summary>
        private void wifiClientCertificateParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            textBoxClientCertificate.Text = "";

            Exception exception = null;
            try
            {
                wifiClientCertificate = new CertificateContainer(wifiClientCertificateParameter == null ? "" : wifiClientCertificateParameter.Value);
            }
            catch (Exception ex)
            {
                exception = ex;
                System.Diagnostics.Trace.WriteLine(string.Format("Error parsing reader1ClientCertificate: {0}", ex.Message));
                wifiClientCertificate = null;
            }
            if (wifiClientCertificate != null && wifiClientCertificate.Count > 0)
            {
                textBoxClientCertificate.Text = wifiClientCertificate.GetDescription();
            }
            else
            {
                textBoxClientCertificate.Text = exception == null ? "<not set>" : exception.Message;
            }
        }

        /// <summary>
        /// Same parse-and-describe steps, for the CA certificate, which may hold several
        /// certificates.
        /// </summary>
        private void wifiCACertificateParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            textBoxCACertificate.Text = "";

            Exception exception = null;
            try
            {
                wifiCACertificate = new CertificateContainer(wifiCACertificateParameter == null ? "" : wifiCACertificateParameter.Value);
            }
            catch (Exception ex)
            {
                exception = ex;
                System.Diagnostics.Trace.WriteLine(string.Format("Error parsing reader1CACertificate: {0}", ex.Message));
                wifiCACertificate = null;
            }
            if (wifiCACertificate != null && wifiCACertificate.Count > 0)
            {
                textBoxCACertificate.Text = wifiCACertificate.GetDescription();
            }
            else
            {
                textBoxCACertificate.Text = exception == null ? "<not set>" : exception.Message;
            }
        }

        /// <summary>
        /// Setting Text from code raises no KeyUp, so this does not write back into the parameter
        /// or raise reboot flags.
        /// </summary>
        private void wifiClientIdentityParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (wifiClientIdentityParameter != null)
            {
                textBoxWifiClientIdentity.Text = wifiClientIdentityParameter.Value;
            }
            else
            {
                textBoxWifiClientIdentity.Text = "";
            }
        }

        /// <summary>
        /// Only the first password box is refreshed; the repeat box keeps its text.
        /// </summary>
        private void wifiClientPasswordParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (wifiClientPasswordParameter != null)
            {
                textBoxClientPassword.Text = wifiClientPasswordParameter.Value;
            }
            else
            {
                textBoxClientPassword.Text = "";
            }
        }

        /// <summary>
        /// Read only by the SSID warning in UpdateSecuritySettingsError, which looks it up on every
        /// call.
        /// </summary>
        private static string deviceNamePathId = "/Info/Device name";

        /// <summary>
        /// Binds a new four-column table and inserts one row at index 0, so the grid always shows
        /// exactly one row. The table is bound before NewRow so the row follows its columns. Reader
        /// values are checked before base-station values here, the opposite order to the group
        /// title, and a missing parameter leaves its cell empty.
        /// </summary>
        private void AddAssignedDeviceInfoToGrid()
        {
            DataTable dataTable = new DataTable();
            dataTable.Columns.Clear();
            dataTable.Rows.Clear();

            dataTable.Columns.Add(new DataColumn(UIResources.GetString("dGrigWirelessDevPropDevName")));
            dataTable.Columns.Add(new DataColumn(UIResources.GetString("dGrigWirelessDevPropModel")));
            dataTable.Columns.Add(new DataColumn(UIResources.GetString("dGrigWirelessDevPropIpAddr")));
            dataTable.Columns.Add(new DataColumn(UIResources.GetString("dGrigWirelessDevPropSerNo")));

            dataGridViewWirelessDevices.DataSource = dataTable;

            DataRow dtRow = ((DataTable)dataGridViewWirelessDevices.DataSource).NewRow();

            if (mManager.DeviceDetails.Supports(ApplicationFeature.WifiReaderAssociated))
            {
                if (reader1DeviceNameParameter != null)
                {
                    dtRow[0] = reader1DeviceNameParameter.Value;
                }
                if (reader1DeviceTypeParameter != null)
                {
                    dtRow[1] = reader1DeviceTypeParameter.Value;
                }
                if (reader1IpAddressParameter != null)
                {
                    dtRow[2] = reader1IpAddressParameter.Value;
                }
                if (reader1SerNoParameter != null)
                {
                    dtRow[3] = reader1SerNoParameter.Value;
                }
            }
            else if (mManager.DeviceDetails.Supports(ApplicationFeature.WifiBaseStationAssociated))
            {
                if (baseDeviceNameParameter != null)
                {
                    dtRow[0] = baseDeviceNameParameter.Value;
                }
                if (baseDeviceTypeParameter != null)
                {
                    dtRow[1] = baseDeviceTypeParameter.Value;
                }
                if (baseIpAddressParameter != null)
                {
                    dtRow[2] = baseIpAddressParameter.Value;
                }
                if (baseSerNoParameter != null)
                {
                    dtRow[3] = baseSerNoParameter.Value;
                }
            }

            ((DataTable)dataGridViewWirelessDevices.DataSource).Rows.InsertAt(dtRow, 0);
        }

        /// <summary>
        /// Removes from the last index down, so the remaining indices stay valid: a count of 1
        /// removes index 0, and a count of 0 removes nothing.
        /// </summary>
        private void RemoveRowsFromGrid(int Rows)
        {
            for (int i = Rows; i > 0; i--)
            {
                dataGridViewWirelessDevices.Rows.RemoveAt(i - 1);
            }
        }

        /// <summary>
        /// The chained assignment sets the manager's reboot-required flag to true and the local
        /// flag to the same value.
        /// </summary>
        private void SetRebootFlags()
        {
            AnyParameterChanges = mManager.ParameterChangesRebootRequired = true;
        }

        /// <summary>
        /// Lowers only the pane's flag; the manager's reboot-required flag stays as it was.
        /// </summary>
        public void ClearLocalRebootFlag()
        {
            AnyParameterChanges = false;
        }

        /// <summary>
        /// Writes the checkbox into the parameter, raising reboot flags only while the box is
        /// enabled; this also runs when Init or the parameter handler sets Checked.
        /// </summary>
        private void checkBoxEnableWireless_CheckedChanged(object sender, EventArgs e)
        {
            if (enableWirelessParameter != null)
            {
                enableWirelessParameter.Value = checkBoxEnableWireless.Checked;
                if (checkBoxEnableWireless.Enabled)
                {
                    SetRebootFlags();
                }
            }
        }

        /// <summary>
        /// The SSID is committed when focus leaves the box or Enter is pressed, not on every
        /// keystroke, so typed text is not in the parameter until then.
        /// </summary>
        private void textBoxSsid_Leave(object sender, EventArgs e)
        {
            if (ssidParameter != null)
            {
                ssidParameter.Value = textBoxSsid.Text;
            }
        }

        private void textBoxSsid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && ssidParameter != null)
            {
                ssidParameter.Value = textBoxSsid.Text;
            }
        }

        /// <summary>
        /// When the manager has pending changes, a Yes/No/Cancel prompt appears. Yes applies them
        /// synchronously, shows a reboot notice if one is needed, then unassigns; No and Cancel
        /// both leave everything as it was. With no pending changes it unassigns at once.
        /// </summary>
        private void buttonUnassign_Click(object sender, EventArgs e)
        {

            // Clears whichever assigned flags exist, whose handlers empty the grid, then lowers
            // the local change flag and the manager's two flags.
            Action unassign = () =>
            {
                if (reader1AssignedParameter != null)
                {
                    reader1AssignedParameter.Value = false;
                }
                if (baseAssignedParameter != null)
                {
                    baseAssignedParameter.Value = false;
                }
                AnyParameterChanges = false;
                mManager.AnyParameterChanges = false;
                mManager.ParameterChangesRebootRequired = false;
            };

            if (mManager.AnyParameterChanges)
            {
                DialogResult dialogResult = MessageBox.Show(this, Resources.UIResources.GetString("MessageBoxApplySettings"),
                    Resources.UIResources.GetString("MessageBoxApplySettingsCaption"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.Yes)
                {
                    ManagerBase.ApplyWorker applyWorker = mManager.GetApplyWorker();
                    applyWorker.StartWorker();
                    // WaitForFinish blocks this handler until the apply worker ends, so the reboot
                    // check below sees the result of the apply.
                    applyWorker.WaitForFinish();
                    if (mManager.ParameterChangesRebootRequired)
                    {
                        MessageBox.Show(this, Resources.UIResources.GetString("MessageBoxManualRebootRequired"),
                                        Resources.UIResources.GetString("MessageBoxApplyChangesAndRebootCaption"));
                    }
                    unassign();
                }
            }
            else
            {
                unassign();
            }
        }

        /// <summary>
        /// ItemLocalizedToVal maps the chosen localized item back to its stored number, which is
        /// unboxed as int.
        /// </summary>
        private void comboBoxNetworkType_SelectedIndexChanged(object sender, EventArgs e)
        {
            networkTypeParameter.Value = (int)networkTypeParameter.ItemLocalizedToVal[comboBoxNetworkType.SelectedItem];
            if (comboBoxNetworkType.Enabled)
            {
                SetRebootFlags();
            }
        }

        /// <summary>
        /// Same mapping for the channel: localized item back to number, and reboot flags only when
        /// the combo is enabled.
        /// </summary>
        private void comboBoxChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            channelParameter.Value = (int)channelParameter.ItemLocalizedToVal[comboBoxChannel.SelectedItem];
            if (comboBoxChannel.Enabled)
            {
                SetRebootFlags();
            }
        }

        /// <summary>
        /// Writes the authentication mode chosen in the combo and raises reboot flags when the
        /// combo is enabled.
        /// </summary>
        private void comboBoxAuthenticationMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            authenticationModeParameter.Value = (int)authenticationModeParameter.ItemLocalizedToVal[comboBoxAuthenticationMode.SelectedItem];
            if (comboBoxAuthenticationMode.Enabled)
            {
                SetRebootFlags();
            }
        }

        /// <summary>
        /// Writes the encryption method chosen in the combo and raises reboot flags when the combo
        /// is enabled.
        /// </summary>
        private void comboBoxEncryption_SelectedIndexChanged(object sender, EventArgs e)
        {
            encryptionMethodParameter.Value = (int)encryptionMethodParameter.ItemLocalizedToVal[comboBoxEncryption.SelectedItem];
            if (comboBoxEncryption.Enabled)
            {
                SetRebootFlags();
            }
        }

        /// <summary>
        /// Every key release in either passphrase box rechecks the pair and writes the parameter
        /// only when they match or the repeat box is disabled.
        /// </summary>
        private void textBoxWirelessPassphrase_KeyUp(object sender, KeyEventArgs e)
        {
            CheckPassphrasesAndSendUpdateIfOk();
        }

        private void textBoxWirelessPassphraseAgain_KeyUp(object sender, KeyEventArgs e)
        {
            CheckPassphrasesAndSendUpdateIfOk();
        }

        /// <summary>
        /// Writes only when the text differs from the stored value, so keys that leave the text the
        /// same, such as arrow keys, raise no reboot flag.
        /// </summary>
        private void textBoxWifiClientIdentity_KeyUp(object sender, KeyEventArgs e)
        {
            if ((wifiClientIdentityParameter != null) && (wifiClientIdentityParameter.Value.ToString() != textBoxWifiClientIdentity.Text))
            {
                wifiClientIdentityParameter.Value = textBoxWifiClientIdentity.Text;
                if (textBoxWifiClientIdentity.Enabled)
                {
                    SetRebootFlags();
                }
                UpdateSecuritySettingsError();
            }
        }

        /// <summary>
        /// Both client password boxes run the same check-then-write step.
        /// </summary>
        private void textBoxClientPassword_KeyUp(object sender, KeyEventArgs e)
        {
            CheckClientPasswordsAndSendUpdateIfOk();
        }

        private void textBoxClientPasswordAgain_KeyUp(object sender, KeyEventArgs e)
        {
            CheckClientPasswordsAndSendUpdateIfOk();
        }

        /// <summary>
        /// The browse helper returns false when the user cancels. A file whose usage is not a
        /// single client certificate is rejected through the catch, which shows the message; on
        /// success the parameter's ValueChanged handler parses and describes the new value.
        /// </summary>
        private void butLoadClientCertificate_Click(object sender, EventArgs e)
        {
            if (wifiClientCertificateParameter == null)
            {
                return;
            }
            try
            {
                CertificateUsage certUsage;
                CertificateContainer cert;
                if (!CertificateUtilsGui.BrowseForAndLoadCertificateFile(this, ref LastOpenedCertificateFolder, out cert, out certUsage))
                {
                    return;
                }
                if (certUsage != CertificateUsage.ClientCertificate)
                {
                    throw new Exception("File must contain one single client certificate");
                }
                wifiClientCertificate = null;
                wifiClientCertificateParameter.Value = cert.ToCognexPemString();
                SetRebootFlags();
            }
            catch (Exception ex)
            {
                var msg = string.Format("Could not use selected file\r\n{0}", ex.Message);
                MessageBox.Show(this, msg, UIResources.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Accepts a single certificate or a chain, so a file with one certificate or with several
        /// certificates both pass.
        /// </summary>
        private void butLoadCACertificate_Click(object sender, EventArgs e)
        {
            try
            {
                if (wifiCACertificateParameter == null)
                {
                    return;
                }
                CertificateUsage certUsage;
                CertificateContainer cert;
                if (!CertificateUtilsGui.BrowseForAndLoadCertificateFile(this, ref LastOpenedCertificateFolder, out cert, out certUsage))
                {
                    return;
                }
                if (certUsage != CertificateUsage.ClientCertificate && certUsage != CertificateUsage.Chain)
                {
                    throw new Exception("File must contain one or more certificates");
                }
                wifiCACertificate = null;
                wifiCACertificateParameter.Value = cert.ToCognexPemString();
                SetRebootFlags();
            }
            catch (Exception ex)
            {
                var msg = string.Format("Could not use selected file\r\n{0}", ex.Message);
                MessageBox.Show(this, msg, UIResources.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Only a file recognized as a client private key is accepted; anything else reaches the
        /// error box.
        /// </summary>
        private void butLoadClientPrivateKey_Click(object sender, EventArgs e)
        {
            try
            {
                if (wifiClientPrivateKeyParameter == null)
                {
                    return;
                }
                CertificateUsage certUsage;
                CertificateContainer cert;
                if (!CertificateUtilsGui.BrowseForAndLoadCertificateFile(this, ref LastOpenedCertificateFolder, out cert, out certUsage))
                {
                    return;
                }
                if (certUsage != CertificateUsage.ClientPrivateKey)
                {
                    throw new Exception("File must contain one single private key");
                }
                wifiClientPrivateKey = null;
                wifiClientPrivateKeyParameter.Value = cert.ToCognexPemString();
                SetRebootFlags();
            }
            catch (Exception ex)
            {
                var msg = string.Format("Could not use selected file\r\n{0}", ex.Message);
                MessageBox.Show(this, msg, UIResources.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Stores an empty string; the ValueChanged handler then describes whatever that parses to,
        /// normally the "&lt;not set&gt;" text.
        /// </summary>
        private void butResetClientPrivateKey_Click(object sender, EventArgs e)
        {
            if (wifiClientPrivateKeyParameter == null)
            {
                return;
            }
            wifiClientPrivateKey = null;
            wifiClientPrivateKeyParameter.Value = "";
            SetRebootFlags();
        }

        /// <summary>
        /// Clears the client certificate the same way and raises the reboot flags.
        /// </summary>
        private void butResetClientCertificate_Click(object sender, EventArgs e)
        {
            if (wifiClientCertificateParameter == null)
            {
                return;
            }
            wifiClientCertificate = null;
            wifiClientCertificateParameter.Value = "";
            SetRebootFlags();
        }

        /// <summary>
        /// Clears the CA certificate the same way and raises the reboot flags.
        /// </summary>
        private void butResetCACertificate_Click(object sender, EventArgs e)
        {
            if (wifiCACertificateParameter == null)
            {
                return;
            }
            wifiCACertificate = null;
            wifiCACertificateParameter.Value = "";
            SetRebootFlags();
        }

        /// <summary>
        /// On a mismatch the parameter keeps its previous value and only the local change flag is
        /// lowered; the error line is refreshed either way.
        /// </summary>
        private void CheckPassphrasesAndSendUpdateIfOk()
        {
            if (PassphraseCanBeUpdated())
            {
                passphraseParameter.Value = textBoxWirelessPassphrase.Text;
                SetRebootFlags();
            }
            else
            {
                ClearLocalRebootFlag();
            }
            UpdateSecuritySettingsError();
        }

        /// <summary>
        /// string.Compare with ignoreCase false is case-sensitive and culture-sensitive, whereas
        /// UpdateSecuritySettingsError compares the same boxes with the ordinal != operator.
        /// </summary>
        private bool ArePassphrasesEqual()
        {
            return (string.Compare(textBoxWirelessPassphrase.Text, textBoxWirelessPassphraseAgain.Text, false) == 0);
        }

        /// <summary>
        /// With the repeat box disabled (Show checked) no confirmation is required, so any text is
        /// accepted.
        /// </summary>
        private bool PassphraseCanBeUpdated()
        {
            if (!textBoxWirelessPassphraseAgain.Enabled)
            {
                return true;
            }

            return ArePassphrasesEqual();
        }

        /// <summary>
        /// Same rule as the passphrase, applied to the client password pair.
        /// </summary>
        private void CheckClientPasswordsAndSendUpdateIfOk()
        {
            if (ClientPasswordCanBeUpdated())
            {
                wifiClientPasswordParameter.Value = textBoxClientPassword.Text;
                SetRebootFlags();
            }
            else
            {
                ClearLocalRebootFlag();
            }
            UpdateSecuritySettingsError();
        }

        private bool AreClientPasswordsEqual()
        {
            return (string.Compare(textBoxClientPassword.Text, textBoxClientPasswordAgain.Text, false) == 0);
        }

        /// <summary>
        /// The repeat box's Enabled state decides whether the two client passwords must match.
        /// </summary>
        private bool ClientPasswordCanBeUpdated()
        {
            if (!textBoxClientPasswordAgain.Enabled)
            {
                return true;
            }

            return AreClientPasswordsEqual();
        }

        /// <summary>
        /// Picks the first applicable message in order: passphrase mismatch, client password
        /// mismatch, then SSID equal to the device name while the network type value is 0. For
        /// example, "abc" against "abd" with the repeat box enabled reports the passphrase message
        /// and skips the later checks. Visible reflects the parent chain, so editors in hidden
        /// panels are not checked.
        /// </summary>
        private void UpdateSecuritySettingsError()
        {
            string err = null;
            if (textBoxWirelessPassphrase.Visible && err==null && textBoxWirelessPassphraseAgain.Enabled &&  (textBoxWirelessPassphraseAgain.Text != textBoxWirelessPassphrase.Text))
            {
                err = UIResources.GetString("lblPassphrasesDontMatch");
            }
            if (textBoxClientPassword.Visible && err==null && textBoxClientPasswordAgain.Enabled && (textBoxClientPasswordAgain.Text != textBoxClientPassword.Text))
            {
                err = UIResources.GetString("ClientPasswordsDontMatch");
            }
            if (textBoxSsid.Visible && err==null && networkTypeParameter!=null && networkTypeParameter.Value==0)
            {
                // The device name is fetched on every call, so a change to it is picked up the
                // next time this check runs.
                var deviceNameParam = mManager.SetupContainer.MainSetup.ContentDataObject(deviceNamePathId) as TextParameter;
                if (deviceNameParam!=null && textBoxSsid.Text == deviceNameParam.Value)
                {
                    err = UIResources.GetString("NetworkNameSsidMayBeWrong");    
                }
            }
            if (string.IsNullOrEmpty(err))
            {
                this.panelSecuritySettingsError.Visible = false;
            }
            else
            {
                this.labelInvalidSecuritySettings.Text = err;
                this.panelSecuritySettingsError.Visible = true;
            }
        }

        /// <summary>
        /// Shows the override strip with its text, or hides it when GetSettingsOverrideText returns
        /// an empty string.
        /// </summary>
        private void UpdateSettingsOverrideWarning()
        {
            string panelText = GetSettingsOverrideText();
            if (string.IsNullOrEmpty(panelText))
            {
                this.panelSettingsOverride.Visible = false;
            }
            else
            {
                this.labelSettingsOverride.Text = panelText;
                this.panelSettingsOverride.Visible = true;
            }
        }

        /// <summary>
        /// A PasswordChar of '\x0' turns masking off. Both branches copy the first box into the
        /// repeat box so the two match. The following check then writes the parameter and raises
        /// the reboot flags.
        /// </summary>
        private void checkBoxShowPassphraseChars_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxShowPassphraseChars.Checked)
            {
                textBoxWirelessPassphraseAgain.Clear();
                textBoxWirelessPassphrase.PasswordChar = '\x0';
                textBoxWirelessPassphraseAgain.Text = textBoxWirelessPassphrase.Text;
                textBoxWirelessPassphraseAgain.Enabled = false;
            }
            else
            {
                textBoxWirelessPassphrase.PasswordChar = '*';
                textBoxWirelessPassphraseAgain.Text = textBoxWirelessPassphrase.Text;
                textBoxWirelessPassphraseAgain.Enabled = true;
            }
            CheckPassphrasesAndSendUpdateIfOk();
            UpdateSecuritySettingsError();
        }

        /// <summary>
        /// Unlike the passphrase handler, the checked branch leaves the repeat box empty; with it
        /// disabled ClientPasswordCanBeUpdated still returns true, so the password is written.
        /// </summary>
        private void checkBoxShowClientPasswordChars_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxShowClientPasswordChars.Checked)
            {
                textBoxClientPasswordAgain.Clear();
                textBoxClientPassword.PasswordChar = '\x0';
                textBoxClientPasswordAgain.Enabled = false;
            }
            else
            {
                textBoxClientPassword.PasswordChar = '*';
                textBoxClientPasswordAgain.Text = textBoxClientPassword.Text;
                textBoxClientPasswordAgain.Enabled = true;
            }
            CheckClientPasswordsAndSendUpdateIfOk();
            UpdateSecuritySettingsError();
        }
    }
}
