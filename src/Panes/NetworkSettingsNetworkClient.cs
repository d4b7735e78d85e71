/*
 * Provides a settings pane for the network client's parameters in a device setup, binding each
 * parameter to a WinForms control. Init looks up each parameter by its path in the manager's main
 * setup. A missing parameter hides its controls; a present one is added to mContentParameters,
 * given a table-view node, copied into its control and subscribed for ValueChanged. Control events
 * (Enter, leaving focus, mouse release, combo selection) write edits back into the parameters, and
 * the ValueChanged handlers refresh the controls and raise the reboot flags while the control is
 * enabled. paramToSubscribe_ValueChanged recomputes visibility and enabled state from each
 * parameter's Show and State expressions, and UnInit removes the subscriptions Init added.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Media;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{

    /// <summary>
    /// Pane tab page whose controls mirror the network client parameters. mContentParameters,
    /// mManager and the table-view node list come from PaneTabPageBase; this class only fills and
    /// reads them.
    /// </summary>
    public class NetworkSettingsNetworkClient : PaneTabPageBase
    {
        // These fields will have values assigned to them durring execution of InitializeComponent().
        private System.Windows.Forms.Panel panelNetworkClient;
        /// <summary>
        /// Sits inside panelNetworkClient and holds every editing control, so hiding or disabling
        /// the panel affects all of them at once.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxNetworkClient;
        /// <summary>
        /// Its Checked state is two-way bound to NetworkClientEnabledParameter: CheckedChanged
        /// writes the parameter, and the parameter's ValueChanged handler sets Checked.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxEnabled;
        private System.Windows.Forms.Label labelHostAddress;
        /// <summary>
        /// Holds the host address text. Only validated text reaches hostAddressParameter, on Enter
        /// or when focus leaves; invalid text stays in the box with an error icon.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxHostName;
        /// <summary>
        /// Shows the invalid-address message beside textBoxHostName. It is cleared when the text
        /// validates as a domain name or IP address, and in most refreshes also when the client is
        /// disabled.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorProviderDomainName;
        /// <summary>
        /// Separator between the host address box and the host port box. It is shown and hidden
        /// together with the port box, because the two form one row.
        /// </summary>
        private System.Windows.Forms.Label labelColon;
        /// <summary>
        /// Host port editor. Its range comes from hostPortParameter's Min and Max in Init, and its
        /// value is committed on Enter, Leave or mouse release.
        /// </summary>
        private Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown numericUpDownHostPort;
        private System.Windows.Forms.Label labelClientPort;
        /// <summary>
        /// Client port editor, bound to clientPortParameter with the same Enter, Leave and
        /// mouse-release commit pattern as the host port.
        /// </summary>
        private Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown numericUpDownClientPort;
        private System.Windows.Forms.Label labelProtocol;
        /// <summary>
        /// Drop-down list filled from protocolParameter's enumeration. Items are display objects,
        /// so they are mapped to integers through the parameter's lookup tables.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxProtocol;
        private System.Windows.Forms.Label labelConnectionTimeout;
        /// <summary>
        /// Connection timeout editor. SetLanguage's resource key for its label carries an _ms
        /// suffix.
        /// </summary>
        private Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown numericUpDownConnectionTimeout;
        private System.Windows.Forms.Label labelReconnectDelay;
        /// <summary>
        /// Reconnect delay editor. Its label also uses a resource key with an _ms suffix.
        /// </summary>
        private Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown numericUpDownReconnectDelay;
        private System.Windows.Forms.Label labelOpenConnection;
        /// <summary>
        /// Drop-down list filled from openConnectionParameter. Selecting an item writes the mapped
        /// integer straight into the parameter.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxOpenConnection;
        private System.Windows.Forms.Label labelCloseConnection;
        /// <summary>
        /// Drop-down list filled from closeConnectionParameter, bound in the same way as the open
        /// connection list.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxCloseConnection;
        /// <summary>
        /// Has no label field paired with it in the show and state logic. labelDisconnectionDelay
        /// serves as its row label in the table view, and only this box's visibility and enabled
        /// state are toggled.
        /// </summary>
        private Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown numericUpDownCloseConnectionTimeout;
        /// <summary>
        /// Row label for the close connection timeout value. SetLanguage takes its text from the
        /// resource key named for a delay in seconds.
        /// </summary>
        private System.Windows.Forms.Label labelDisconnectionDelay;
        /// <summary>
        /// Set by Init from its setupTree argument. The parameter lookups below go through
        /// mManager's main setup, not through this field.
        /// </summary>
        private SetupTree mSetup = null;
        
        /// <summary>
        /// Path of the enable switch in the setup content tree. Init passes it to
        /// ContentDataObject; if it is not found, the whole panel is hidden.
        /// </summary>
        private string NetworkClientEnabledPathId = "/Communication/Protocols/Network Client/Enabled";
        /// <summary>
        /// Each of these paths is resolved once per Init call. A path that resolves to nothing
        /// leaves its parameter field null and hides the matching controls.
        /// </summary>
        private string hostAddressPathId = "/Communication/Protocols/Network Client/Host Address";
        private string hostPortPathId = "/Communication/Protocols/Network Client/Host Port";
        private string clientPortPathId = "/Communication/Protocols/Network Client/Client Port";
        private string protocolPathId = "/Communication/Protocols/Network Client/Protocol";
        private string connectionTimeoutPathId = "/Communication/Protocols/Network Client/Connection Timeout";
        private string reconnectDelayPathId = "/Communication/Protocols/Network Client/Reconnect Delay";
        private string openConnectionPathId = "/Communication/Protocols/Network Client/Open Connection";
        private string closeConnectionPathId = "/Communication/Protocols/Network Client/Close Connection";
        /// <summary>
        /// Although the field is named for the close connection timeout, this path names an idle
        /// timeout entry. Its value drives numericUpDownCloseConnectionTimeout.
        /// </summary>
        private string closeConnectionTimeoutPathId = "/Communication/Protocols/Network Client/Idle Timeout";

        // These parameters will have values assigned to them durring execution of Init().
        private BooleanParameter NetworkClientEnabledParameter;
        /// <summary>
        /// Each of these parameter fields stays null when its path is absent from the setup. UnInit
        /// and paramToSubscribe_ValueChanged test each one for null before use.
        /// </summary>
        private TextParameter hostAddressParameter;
        private IntegerParameter hostPortParameter;
        private IntegerParameter clientPortParameter;
        /// <summary>
        /// Enumeration parameters store an integer Value. Val2ItemLocalized and ItemLocalizedToVal
        /// convert between that integer and the combo box item.
        /// </summary>
        private EnumerationParameter protocolParameter;
        private IntegerParameter connectionTimeoutParameter;
        private IntegerParameter reconnectDelayParameter;
        private EnumerationParameter openConnectionParameter;
        private EnumerationParameter closeConnectionParameter;
        private IntegerParameter closeConnectionTimeoutParameter;
        /// <summary>
        /// Created in the constructor, not by InitializeComponent. Init hands it to the host port
        /// table-view node, and SetLanguage sets its text.
        /// </summary>
        private System.Windows.Forms.Label labelPort;
        /// <summary>
        /// Created in the constructor. In this class only SetLanguage uses it, to set its text.
        /// </summary>
        private System.Windows.Forms.Label labelTimeout;
        /// <summary>
        /// Backing field for AnyParameterChanges. SetRebootFlags sets it to true and
        /// ClearLocalRebootFlag sets it to false.
        /// </summary>
        bool anyParameterChanges;

        /// <summary>
        /// Container that owns the error provider. Dispose releases it when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Creates the Network Client pane.
        /// </summary>
        public NetworkSettingsNetworkClient()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // These two labels are created after InitializeComponent, so they exist before
            // SetLanguage or Init uses them.
            labelPort = new System.Windows.Forms.Label();
            labelTimeout = new System.Windows.Forms.Label();
        }

        /// <summary>
        /// Sets the localized texts of this pane's controls.
        /// </summary>
        public override void SetLanguage()
        {
            // Every text comes from the resource table by key. The trailing comments show the
            // English text used at design time.
            this.Text = UIResources.GetString(@"NetworkSettingsTabNetworkClient"); //"Network Client");

            checkBoxEnabled.Text = UIResources.GetString(@"cbEnabled"); //"enabled";
            labelHostAddress.Text = UIResources.GetString(@"lblHostAddress"); //"host address";
            labelPort.Text = UIResources.GetString(@"lblPort"); //"port";
            labelClientPort.Text = UIResources.GetString(@"lblClientPort"); //"client port";
            labelProtocol.Text = UIResources.GetString(@"lblNetworkClientProtocol"); //"protocol";
            labelConnectionTimeout.Text = UIResources.GetString(@"lblConnectionTimeout_ms"); //"connection timeout";
            labelReconnectDelay.Text = UIResources.GetString(@"lblReconnectDelay_ms"); //"reconnect delay";
            labelOpenConnection.Text = UIResources.GetString(@"lblOpenConnection"); //"open connection";
            labelCloseConnection.Text = UIResources.GetString(@"lblCloseConnection"); //"close connection";
            labelTimeout.Text = UIResources.GetString(@"lblTimeout");
            // This key has no trailing English note, so its displayed text depends entirely on the
            // resource table.
            labelDisconnectionDelay.Text = UIResources.GetString("disconnectionDelaySeconds");

            // The combos are refilled only once Init has found their parameters. Before Init those
            // fields are null, and the combos keep whatever items they had.
            if (protocolParameter != null)
            {
                // Refills the items so they match the current resources after a language change,
                // while the parameter keeps its stored integer value.
                PaneUtils.InitEnumerationCombo(comboBoxProtocol, protocolParameter);
            }

            if (openConnectionParameter != null)
            {
                PaneUtils.InitEnumerationCombo(comboBoxOpenConnection, openConnectionParameter);
            }

            if (closeConnectionParameter != null)
            {
                PaneUtils.InitEnumerationCombo(comboBoxCloseConnection, closeConnectionParameter);
            }
        }

        /// <summary>
        /// Collects a list of Network Client-specific parameters.
        /// </summary>
        /// <returns>The list of parameters.</returns>
        public ArrayList GetParameters()
        {
            // Returns the base-class list itself, so callers see the parameters that the most
            // recent Init added. A later Init clears and refills this same list.
            return mContentParameters; // Defined in super class.
        }

        /// <summary>
        /// The method initializes mSetup and
        /// sets the field values of this Network pane.
        /// </summary>
		public void Init(SetupTree setupTree, ManagerBase manager)
		{
			// Needed because init() is called twice; once for the contentPanes and once for the tabs
			mContentParameters.Clear();
            // Removes the nodes from an earlier call, so that repeated Init calls do not add
            // duplicate table rows.
            ClearTableViewNodes();

            // A dummy table node to hold a gap at the start of the table.
            this.AddTableViewNode(new TableViewHeaderNode(this, 2));

			// mManager is replaced before setupTree is checked, so the new manager stays stored
			// even when the call throws.
			mManager = manager;
			// Only setupTree is null-checked. manager must not be null either, because every
			// lookup below goes through mManager.SetupContainer.
			if (setupTree == null)
			{
				throw new ArgumentNullException(@"setupTree");
            }

			// Stored for later use. None of the lookups in this method reads from it.
			mSetup = setupTree;

            // Obtain references to this pane's parameters.
            NetworkClientEnabledParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObject(NetworkClientEnabledPathId);
			
            // The lookup result is cast directly to the expected type. An object of another type
            // would throw InvalidCastException, while null passes through and reaches this test.
            if (NetworkClientEnabledParameter == null)
            {
                // Hide the Network Client sub_pane if it's not present.
                this.panelNetworkClient.Visible = false;
            }
            else
            {
                // Adding it to the list is what makes GetParameters return it. Only parameters
                // found in the setup are added, in the order they are looked up.
                mContentParameters.Add(NetworkClientEnabledParameter);				
				AddTableViewNode(new TableViewBooleanNode(this.checkBoxEnabled,
					NetworkClientEnabledParameter));
			
                // Set the UI component according to the parameter's stored value.
                this.panelNetworkClient.Visible = true;
                // If this changes Checked, CheckedChanged fires and its handler writes the same
                // value back into the parameter.
                this.checkBoxEnabled.Checked = NetworkClientEnabledParameter.Value;
                // The error shows only when the text fails validation while the client is enabled.
                // The host address is loaded further down, so this check sees the box's earlier
                // text, and the check is repeated after loading.
                this.errorProviderDomainName.SetError(this.textBoxHostName, 
                    (GenericUtils.ValidDomainNameOrIPAddress(this.textBoxHostName.Text) || !NetworkClientEnabledParameter.Value) ? string.Empty : UIResources.GetString(@"errorInvalidDomainNameIPAddress"));

                // Register to receive notification when the parameter's value changes.
                NetworkClientEnabledParameter.ValueChanged += new ParameterValueChangedHandler(NetworkClientEnabledParameter_ValueChanged);
            }

            // Loads the host address. Its label, text box, colon and port box share one row and
            // are hidden or shown together.
            hostAddressParameter = (TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(hostAddressPathId);
            if (hostAddressParameter == null)
            {
                labelHostAddress.Visible = textBoxHostName.Visible = labelColon.Visible = this.numericUpDownHostPort.Visible = false;
            }
            else
            {
                mContentParameters.Add(hostAddressParameter);
				
				this.AddTableViewNode(new TableViewDomainNameOrIpAddressNode(this.labelHostAddress,
					hostAddressParameter));
                
                // Shows the colon and port box too. The host port block below hides them again if
                // that parameter is missing.
                labelHostAddress.Visible = textBoxHostName.Visible = labelColon.Visible = this.numericUpDownHostPort.Visible = true;
                this.textBoxHostName.Text = hostAddressParameter.ValueString;
                // Limits typing to the parameter's Length, so the text can never exceed what the
                // parameter stores.
                this.textBoxHostName.MaxLength = hostAddressParameter.Length;
                // Unlike the earlier check, this one also accepts a missing enable parameter. With
                // no enable switch, no error is shown here for an invalid address.
                this.errorProviderDomainName.SetError(this.textBoxHostName, 
                    (GenericUtils.ValidDomainNameOrIPAddress(this.textBoxHostName.Text) || NetworkClientEnabledParameter == null || !NetworkClientEnabledParameter.Value) ? string.Empty : UIResources.GetString(@"errorInvalidDomainNameIPAddress"));

                // Keeps the text box in step when the host address parameter changes elsewhere.
                hostAddressParameter.ValueChanged += new ParameterValueChangedHandler(hostAddressParameter_ValueChanged);
            }

            hostPortParameter = (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObject(hostPortPathId);
            if (hostPortParameter == null)
            {
                // Hides only the port half of the row. The host address stays visible if its
                // parameter exists.
                this.labelColon.Visible = this.numericUpDownHostPort.Visible = false;
            }
            else
            {
                mContentParameters.Add(hostPortParameter);

				this.AddTableViewNode(new TableViewIntegerNode(this.labelPort,
					hostPortParameter));
				
                this.labelColon.Visible = this.numericUpDownHostPort.Visible = true;

                // Maximum and Minimum are set before Value so the stored value falls inside the
                // new range. NumericUpDown throws ArgumentOutOfRangeException when Value is
                // outside Minimum to Maximum.
                this.numericUpDownHostPort.Maximum = hostPortParameter.Max;
                this.numericUpDownHostPort.Minimum = hostPortParameter.Min;
                this.numericUpDownHostPort.Value = hostPortParameter.Value;

                // The handler copies later parameter changes into the box and may raise the reboot
                // flags.
                hostPortParameter.ValueChanged += new ParameterValueChangedHandler(hostPortParameter_ValueChanged);
            }

            // Client port: same pattern as the host port, but with its own row and label.
            clientPortParameter = (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObject(clientPortPathId);
            if (clientPortParameter == null)
            {
                this.labelClientPort.Visible = this.numericUpDownClientPort.Visible = false;
            }
            else
            {
                mContentParameters.Add(clientPortParameter);

				this.AddTableViewNode(new TableViewIntegerNode(this.labelClientPort,
					clientPortParameter));
				
                this.labelClientPort.Visible = this.numericUpDownClientPort.Visible = true;

                // Range first, then value, for the same reason as for the host port box.
                this.numericUpDownClientPort.Maximum = clientPortParameter.Max;
                this.numericUpDownClientPort.Minimum = clientPortParameter.Min;
                this.numericUpDownClientPort.Value = clientPortParameter.Value;

                clientPortParameter.ValueChanged += new ParameterValueChangedHandler(clientPortParameter_ValueChanged);
            }

            // Protocol is an enumeration, so the control is filled with items instead of being
            // given a range.
            protocolParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObject(protocolPathId);
            if (protocolParameter == null)
            {
                // Hide the Network Transport protocol sub_pane if it's not present.
                this.labelProtocol.Visible = this.comboBoxProtocol.Visible = false;
            }
            else
            {
                mContentParameters.Add(protocolParameter);

				this.AddTableViewNode(new TableViewEnumerationNode(this.labelProtocol, 
					protocolParameter));

                this.labelProtocol.Visible = this.comboBoxProtocol.Visible = true;
                
                // Convert enumeration values to enumeration strings and populate combo box items.
                PaneUtils.InitEnumerationCombo(this.comboBoxProtocol, protocolParameter);
                // Subscribed after the combo has been filled, so the handler's item lookup can
                // find a matching entry.
                protocolParameter.ValueChanged += new ParameterValueChangedHandler(protocolParameter_ValueChanged);
            }

            // Connection timeout: an integer bound to an up-down box, following the host port
            // pattern.
            connectionTimeoutParameter = (IntegerParameter) mManager.SetupContainer.MainSetup.ContentDataObject(connectionTimeoutPathId);
            if (connectionTimeoutParameter == null)
            {
                labelConnectionTimeout.Visible = numericUpDownConnectionTimeout.Visible = false;
            }
            else
            {
                mContentParameters.Add(connectionTimeoutParameter);

				this.AddTableViewNode(new TableViewIntegerNode(this.labelConnectionTimeout,
					connectionTimeoutParameter));
				
                labelConnectionTimeout.Visible = numericUpDownConnectionTimeout.Visible = true;

                numericUpDownConnectionTimeout.Maximum = connectionTimeoutParameter.Max;
                numericUpDownConnectionTimeout.Minimum = connectionTimeoutParameter.Min;
                // Must lie within the parameter's Min and Max set just above, or NumericUpDown
                // throws.
                numericUpDownConnectionTimeout.Value = connectionTimeoutParameter.Value;

                connectionTimeoutParameter.ValueChanged += new ParameterValueChangedHandler(connectionTimeoutParameter_ValueChanged);
            }

            // Reconnect delay: same integer pattern as the connection timeout.
            reconnectDelayParameter = (IntegerParameter) mManager.SetupContainer.MainSetup.ContentDataObject(reconnectDelayPathId);
            if (reconnectDelayParameter == null)
            {
                labelReconnectDelay.Visible = numericUpDownReconnectDelay.Visible = false;
            }
            else
            {
                mContentParameters.Add(reconnectDelayParameter);

				this.AddTableViewNode(new TableViewIntegerNode(this.labelReconnectDelay,
					reconnectDelayParameter));

                labelReconnectDelay.Visible = numericUpDownReconnectDelay.Visible = true;

                numericUpDownReconnectDelay.Maximum = reconnectDelayParameter.Max;
                numericUpDownReconnectDelay.Minimum = reconnectDelayParameter.Min;
                numericUpDownReconnectDelay.Value = reconnectDelayParameter.Value;

                reconnectDelayParameter.ValueChanged += new ParameterValueChangedHandler(reconnectDelayParameter_ValueChanged);
            }

            // Open connection: an enumeration bound to a drop-down list, following the protocol
            // pattern.
            openConnectionParameter = (EnumerationParameter) mManager.SetupContainer.MainSetup.ContentDataObject(openConnectionPathId);
            if (openConnectionParameter == null)
            {
                labelOpenConnection.Visible = comboBoxOpenConnection.Visible = false;
                // cannot disable controls prior to load... parameter state event will do this
                // when the parameter is uniquely going to have a state change.
            }
            else
            {
                mContentParameters.Add(openConnectionParameter);

				this.AddTableViewNode(new TableViewEnumerationNode(this.labelOpenConnection,
					openConnectionParameter));
				
                labelOpenConnection.Visible = comboBoxOpenConnection.Visible = true;

                // Convert enumeration values to enumeration strings and populate combo box items.
                PaneUtils.InitEnumerationCombo(comboBoxOpenConnection, openConnectionParameter);

                openConnectionParameter.ValueChanged += new ParameterValueChangedHandler(openConnectionParameter_ValueChanged);
            }

            // Close connection: an enumeration bound to a drop-down list, following the protocol
            // pattern.
            closeConnectionParameter = (EnumerationParameter) mManager.SetupContainer.MainSetup.ContentDataObject(closeConnectionPathId);
            if (closeConnectionParameter == null)
            {
                labelCloseConnection.Visible = comboBoxCloseConnection.Visible = false;
                // cannot disable controls since value is unknown when this func is called.
                // further, state event of parameter will do this, when the value is uniquely
                // stored and we want a state change to occur.
            }
            else
            {
                mContentParameters.Add(closeConnectionParameter);
				
				this.AddTableViewNode(new TableViewEnumerationNode(this.labelCloseConnection,
					closeConnectionParameter));
				
                labelCloseConnection.Visible = comboBoxCloseConnection.Visible = true;

                // Convert enumeration values to enumeration strings and populate combo box items.
                PaneUtils.InitEnumerationCombo(comboBoxCloseConnection, closeConnectionParameter);

                closeConnectionParameter.ValueChanged += new ParameterValueChangedHandler(closeConnectionParameter_ValueChanged);
            }

            // Close connection timeout, read from the idle timeout path. If it is missing, only
            // the up-down box is hidden, and labelDisconnectionDelay keeps its designer
            // visibility.
            closeConnectionTimeoutParameter = (IntegerParameter) mManager.SetupContainer.MainSetup.ContentDataObject(closeConnectionTimeoutPathId);
            if (closeConnectionTimeoutParameter == null)
            {
                numericUpDownCloseConnectionTimeout.Visible = false;
            }
            else
            {
                mContentParameters.Add(closeConnectionTimeoutParameter);

				// add new rows so they appear after any previous rows added to the table
				this.AddTableViewNode(new TableViewHeaderNode(3));
				// labelDisconnectionDelay labels this row in the table view. The header nodes on
				// either side are added only when the parameter exists.
				this.AddTableViewNode(new TableViewIntegerNode(labelDisconnectionDelay,
					closeConnectionTimeoutParameter));
				this.AddTableViewNode(new TableViewHeaderNode(2));
				


                numericUpDownCloseConnectionTimeout.Visible = true;

                numericUpDownCloseConnectionTimeout.Maximum = closeConnectionTimeoutParameter.Max;
                numericUpDownCloseConnectionTimeout.Minimum = closeConnectionTimeoutParameter.Min;
                numericUpDownCloseConnectionTimeout.Value = closeConnectionTimeoutParameter.Value;

                closeConnectionTimeoutParameter.ValueChanged += new ParameterValueChangedHandler(closeConnectionTimeoutParameter_ValueChanged);
            }

			// Called last, after every parameter field has been assigned for this Init.
			SubscribeDependentParams();
		}

        /// <summary>
        /// Release tab pages that refer to parameters.
        /// </summary>
        /// <param name="setupTree">SetupTree of setupfile</param>
        /// <param name="manager">ManagerBase used</param>
        /// <returns>Returns true if uninitialization complete</returns>
        public bool UnInit(SetupTree setupTree, ManagerBase manager)
        {
            // Each -= removes one subscription that Init added. C# delegates compare equal when
            // they wrap the same method and target, so a new delegate instance matches the one
            // added. Parameters left null by Init are skipped.
            if (NetworkClientEnabledParameter != null)
            {
                NetworkClientEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(NetworkClientEnabledParameter_ValueChanged);
            }

            if (hostAddressParameter != null)
            {
                hostAddressParameter.ValueChanged -= new ParameterValueChangedHandler(hostAddressParameter_ValueChanged);
            }

            if (hostPortParameter != null)
            {
                hostPortParameter.ValueChanged -= new ParameterValueChangedHandler(hostPortParameter_ValueChanged);
            }

            if (clientPortParameter != null)
            {
                clientPortParameter.ValueChanged -= new ParameterValueChangedHandler(clientPortParameter_ValueChanged);
            }

            if (protocolParameter != null)
            {
                protocolParameter.ValueChanged -= new ParameterValueChangedHandler(protocolParameter_ValueChanged);
            }

            if (connectionTimeoutParameter != null)
            {
                connectionTimeoutParameter.ValueChanged -= new ParameterValueChangedHandler(connectionTimeoutParameter_ValueChanged);
            }

            if (reconnectDelayParameter != null)
            {
                reconnectDelayParameter.ValueChanged -= new ParameterValueChangedHandler(reconnectDelayParameter_ValueChanged);
            }

            if (openConnectionParameter != null)
            {
                openConnectionParameter.ValueChanged -= new ParameterValueChangedHandler(openConnectionParameter_ValueChanged);
            }
            
            if (closeConnectionParameter != null)
            {
                closeConnectionParameter.ValueChanged -= new ParameterValueChangedHandler(closeConnectionParameter_ValueChanged);
            }

            if (closeConnectionTimeoutParameter != null)
            {
                closeConnectionTimeoutParameter.ValueChanged -= new ParameterValueChangedHandler(closeConnectionTimeoutParameter_ValueChanged);
            }

			// Runs after the per-parameter handlers have been removed. The table nodes are cleared
			// next, and then the base class is cleaned up.
			UnSubscribeDependentParams();
            ClearTableViewNodes();
            UnInitPaneTabPageBase();
            // There is no failure path, so this method always returns true.
            return true;
        } 

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Cut()
        {
            // A hidden pane returns at once and leaves the clipboard untouched.
            if (this.Visible == false)
            {
                return;
            }

            // A control acts only if it has input focus and a non-empty selection. Only one
            // control can have focus, so at most one cut happens.
            if (this.textBoxHostName.SelectionLength > 0 && this.textBoxHostName.Focused)
            {
                this.textBoxHostName.Cut();
            }
            // The up-down boxes cut only the selected part of their text. The parameter is updated
            // later, by Enter, Leave or mouse release.
            if (this.numericUpDownHostPort.SelectionLength > 0 && this.numericUpDownHostPort.Focused)
            {
                this.numericUpDownHostPort.Cut();
            }
            if (this.numericUpDownConnectionTimeout.SelectionLength > 0 && 
                this.numericUpDownConnectionTimeout.Focused)
            {
                this.numericUpDownConnectionTimeout.Cut();
            }
            if (this.numericUpDownReconnectDelay.SelectionLength > 0 && 
                this.numericUpDownReconnectDelay.Focused)
            {
                this.numericUpDownReconnectDelay.Cut();
            }
            if (this.numericUpDownCloseConnectionTimeout.SelectionLength > 0 && 
                this.numericUpDownCloseConnectionTimeout.Focused)
            {
                this.numericUpDownCloseConnectionTimeout.Cut();
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        [System.ComponentModel.ReadOnly(true)]
        public override void Copy()
        {
            if (this.Visible == false)
            {
                return;
            }

            // Same focus-and-selection rule as Cut, but the text is copied and left in place.
            if (this.textBoxHostName.SelectionLength > 0 && this.textBoxHostName.Focused)
            {
                this.textBoxHostName.Copy();
            }
            if (this.numericUpDownHostPort.SelectionLength > 0 && this.numericUpDownHostPort.Focused)
            {
                this.numericUpDownHostPort.Copy();
            }
            // Drop-down lists have no text selection, so their whole displayed text is copied. The
            // true argument keeps the data on the clipboard after the application exits.
            if (this.comboBoxProtocol.Focused)
            {
                Clipboard.SetDataObject(this.comboBoxProtocol.Text, true);
            }
            if (this.numericUpDownConnectionTimeout.SelectionLength > 0 && 
                this.numericUpDownConnectionTimeout.Focused)
            {
                this.numericUpDownConnectionTimeout.Copy();
            }
            if (this.numericUpDownReconnectDelay.SelectionLength > 0 && 
                this.numericUpDownReconnectDelay.Focused)
            {
                this.numericUpDownReconnectDelay.Copy();
            }
            if (this.comboBoxOpenConnection.Focused)
            {
                Clipboard.SetDataObject(this.comboBoxOpenConnection.Text, true);
            }
            if (this.comboBoxCloseConnection.Focused)
            {
                Clipboard.SetDataObject(this.comboBoxCloseConnection.Text, true);
            }
            if (this.numericUpDownCloseConnectionTimeout.SelectionLength > 0 && 
                this.numericUpDownCloseConnectionTimeout.Focused)
            {
                this.numericUpDownCloseConnectionTimeout.Copy();
            }
        }

        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        [System.ComponentModel.Browsable(false)]
        public override void Paste()
        {
            if (this.Visible == false)
            {
                return;
            }

            // Pastes only when the clipboard offers text. The pasted text reaches a parameter
            // later, through that control's Enter, Leave or mouse-release handler.
            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
            {
                // The combo boxes are not listed here, so pasting while a drop-down has focus
                // changes nothing.
                if (this.textBoxHostName.Focused)
                {
                    this.textBoxHostName.Paste();
                }
                if (this.numericUpDownHostPort.Focused)
                {
                    this.numericUpDownHostPort.Paste();
                }
                if (this.numericUpDownConnectionTimeout.Focused)
                {
                    this.numericUpDownConnectionTimeout.Paste();
                }
                if (this.numericUpDownReconnectDelay.Focused)
                {
                    this.numericUpDownReconnectDelay.Paste();
                }
                if (this.numericUpDownCloseConnectionTimeout.Focused)
                {
                    this.numericUpDownCloseConnectionTimeout.Paste();
                }
            }
        }

        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Every step below evaluates expressions through the manager, so without one the
            // controls are left unchanged.
            if (mManager == null)
            {
                return;
            }

            if (this.NetworkClientEnabledParameter != null)
            {
                // Show decides visibility and State decides enabled; the manager evaluates both
                // against the parameter itself. The whole panel follows the enable parameter, so
                // hiding or disabling it affects every control inside.
                this.panelNetworkClient.Visible = this.mManager.EvaluateExpression(
                    this.NetworkClientEnabledParameter.Show, this.NetworkClientEnabledParameter);
                this.panelNetworkClient.Enabled = this.mManager.EvaluateExpression(
                    this.NetworkClientEnabledParameter.State, this.NetworkClientEnabledParameter);
            }

            // Address and port share one row, so their results are combined with AND. Example:
            // address Show true and port Show false gives showHostAddress false and hides the
            // whole row. With no address parameter both values start false, so the row stays
            // hidden whatever the port says.
            bool showHostAddress = false, stateHostAddress = false;
            if (this.hostAddressParameter != null)
            {
                showHostAddress  = this.mManager.EvaluateExpression(
                    this.hostAddressParameter.Show, this.hostAddressParameter);
                stateHostAddress = this.mManager.EvaluateExpression(
                    this.hostAddressParameter.State, this.hostAddressParameter);
            }

            if (this.hostPortParameter != null)
            {
                showHostAddress  = showHostAddress && this.mManager.EvaluateExpression(
                        this.hostPortParameter.Show, this.hostPortParameter);
                stateHostAddress = stateHostAddress && this.mManager.EvaluateExpression(
                        this.hostPortParameter.State, this.hostPortParameter);
            }

            this.labelHostAddress.Visible = this.textBoxHostName.Visible = this.labelColon.Visible = this.numericUpDownHostPort.Visible = showHostAddress;
            this.labelHostAddress.Enabled = this.textBoxHostName.Enabled = this.labelColon.Enabled = this.numericUpDownHostPort.Enabled = stateHostAddress;
            // Without a port parameter, the colon and port box stay hidden even when the address
            // part shows.
            if (this.hostPortParameter == null)
            {
                this.labelColon.Visible = this.numericUpDownHostPort.Visible = false;
            }

            // Each remaining parameter is handled alone: its label and control share one Show
            // result and one State result.
            if (this.clientPortParameter != null)
            {
                this.labelClientPort.Visible = this.numericUpDownClientPort.Visible = this.mManager.EvaluateExpression(
                    this.clientPortParameter.Show, this.clientPortParameter);
                this.labelClientPort.Enabled = this.numericUpDownClientPort.Enabled = this.mManager.EvaluateExpression(
                    this.clientPortParameter.State, this.clientPortParameter);
            }

            if (this.protocolParameter != null)
            {
                this.labelProtocol.Visible = this.comboBoxProtocol.Visible = this.mManager.EvaluateExpression(
                    this.protocolParameter.Show, this.protocolParameter);
                this.labelProtocol.Enabled = this.comboBoxProtocol.Enabled = this.mManager.EvaluateExpression(
                    this.protocolParameter.State, this.protocolParameter);
            }

            if (this.connectionTimeoutParameter != null)
            {
                this.labelConnectionTimeout.Visible = this.numericUpDownConnectionTimeout.Visible = this.mManager.EvaluateExpression(
                    this.connectionTimeoutParameter.Show, this.connectionTimeoutParameter);
                this.labelConnectionTimeout.Enabled = this.numericUpDownConnectionTimeout.Enabled = this.mManager.EvaluateExpression(
                    this.connectionTimeoutParameter.State, this.connectionTimeoutParameter);
            }

            if (this.reconnectDelayParameter != null)
            {
                this.labelReconnectDelay.Visible = this.numericUpDownReconnectDelay.Visible = this.mManager.EvaluateExpression(
                    this.reconnectDelayParameter.Show, this.reconnectDelayParameter);
                this.labelReconnectDelay.Enabled = this.numericUpDownReconnectDelay.Enabled = this.mManager.EvaluateExpression(
                    this.reconnectDelayParameter.State, this.reconnectDelayParameter);
            }

            if (this.openConnectionParameter != null)
            {
                this.labelOpenConnection.Visible = this.comboBoxOpenConnection.Visible = this.mManager.EvaluateExpression(
                    this.openConnectionParameter.Show, this.openConnectionParameter);
                this.labelOpenConnection.Enabled = this.comboBoxOpenConnection.Enabled = this.mManager.EvaluateExpression(
                    this.openConnectionParameter.State, this.openConnectionParameter);                
            }

            if (this.closeConnectionParameter != null)
            {
                this.labelCloseConnection.Visible = this.comboBoxCloseConnection.Visible = this.mManager.EvaluateExpression(
                    this.closeConnectionParameter.Show, this.closeConnectionParameter);
                this.labelCloseConnection.Enabled = this.comboBoxCloseConnection.Enabled = this.mManager.EvaluateExpression(
                    this.closeConnectionParameter.State, this.closeConnectionParameter);    
            }

            // Only the up-down box is toggled. labelDisconnectionDelay keeps whatever visibility
            // and enabled state it already has.
            if (this.closeConnectionTimeoutParameter != null)
            {
                this.numericUpDownCloseConnectionTimeout.Visible = this.mManager.EvaluateExpression(
                    this.closeConnectionTimeoutParameter.Show, this.closeConnectionTimeoutParameter);
                this.numericUpDownCloseConnectionTimeout.Enabled = this.mManager.EvaluateExpression(
                    this.closeConnectionTimeoutParameter.State, this.closeConnectionTimeoutParameter);    
            }

        }

		#region change parameter event handlers
		// register events that will be fired when outside forces change parameters
		private void NetworkClientEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
            // Mirrors the parameter into the check box and recomputes the host-name error, because
            // the error shows only while the client is enabled. Turning the client off clears the
            // error even for an invalid address.
            this.checkBoxEnabled.Checked = this.NetworkClientEnabledParameter.Value;
            this.errorProviderDomainName.SetError(this.textBoxHostName, 
                (GenericUtils.ValidDomainNameOrIPAddress(this.textBoxHostName.Text) || !NetworkClientEnabledParameter.Value) ? string.Empty : UIResources.GetString(@"errorInvalidDomainNameIPAddress"));

            // save off this change only if the client UI component was enabled
            if (this.checkBoxEnabled.Enabled)
            {
                // Changes that arrive while the control is disabled update the display but do not
                // raise either reboot flag.
                SetRebootFlags();
            }
		}

        private void hostAddressParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Setting Text does not write back to the parameter, because the text box pushes its
            // text only on Enter or Leave.
            this.textBoxHostName.Text = this.hostAddressParameter.ValueString;
            // Same rule as in Init: no error when the address is valid, when there is no enable
            // parameter, or when the client is disabled.
            this.errorProviderDomainName.SetError(this.textBoxHostName, 
                (GenericUtils.ValidDomainNameOrIPAddress(this.textBoxHostName.Text) || NetworkClientEnabledParameter == null || !NetworkClientEnabledParameter.Value) ? string.Empty : UIResources.GetString(@"errorInvalidDomainNameIPAddress"));

            // save off this change only if the client UI component was enabled
            if (this.textBoxHostName.Enabled)
            {
                SetRebootFlags();
            }
        }

        private void hostPortParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // The box has no ValueChanged handler, so setting Value here does not loop back into
            // the parameter. The value must lie within the range set in Init.
            this.numericUpDownHostPort.Value = this.hostPortParameter.Value;

            // save off this change only if the client UI component was enabled
            if (this.numericUpDownHostPort.Enabled)
            {
                // Gated on the box's own Enabled state, which paramToSubscribe_ValueChanged sets
                // from the parameter's State expression.
                SetRebootFlags();
            }
        }

        private void clientPortParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Copies the client port into its box. The same range rule as the host port applies.
            this.numericUpDownClientPort.Value = this.clientPortParameter.Value;

            // save off this change only if the client UI component was enabled
            if (this.numericUpDownClientPort.Enabled)
            {
                SetRebootFlags();
            }
        }

        private void protocolParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Val2ItemLocalized maps the stored integer to its combo item. If the selection moves,
            // SelectedIndexChanged fires and writes the mapped value back into the parameter.
            this.comboBoxProtocol.SelectedItem = this.protocolParameter.Val2ItemLocalized[this.protocolParameter.Value];

            // save off this change only if the client UI component was enabled
            if (this.comboBoxProtocol.Enabled)
            {
                SetRebootFlags();
            }
        }

        private void connectionTimeoutParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Updates the display only; the parameter is already up to date when this runs.
            this.numericUpDownConnectionTimeout.Value = this.connectionTimeoutParameter.Value;

            // save off this change only if the client UI component was enabled
            if (this.numericUpDownConnectionTimeout.Enabled)
            {
                SetRebootFlags();
            }
        }

        private void reconnectDelayParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Mirrors the reconnect delay into its box.
            this.numericUpDownReconnectDelay.Value = this.reconnectDelayParameter.Value;

            // save off this change only if the client UI component was enabled
            if (this.numericUpDownReconnectDelay.Enabled)
            {
                SetRebootFlags();
            }
        }

        private void openConnectionParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Same item mapping as for the protocol, applied to the open connection list.
            this.comboBoxOpenConnection.SelectedItem = this.openConnectionParameter.Val2ItemLocalized[this.openConnectionParameter.Value];

            // save off this change only if the client UI component was enabled
            if (this.comboBoxOpenConnection.Enabled)
            {
                SetRebootFlags();
            }
        }

        private void closeConnectionParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Same item mapping as for the protocol, applied to the close connection list.
            this.comboBoxCloseConnection.SelectedItem = this.closeConnectionParameter.Val2ItemLocalized[this.closeConnectionParameter.Value];

            // save off this change only if the client UI component was enabled
            if (this.comboBoxCloseConnection.Enabled)
            {
                SetRebootFlags();
            }
        }

        private void closeConnectionTimeoutParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Mirrors the idle timeout value into the close connection timeout box.
            this.numericUpDownCloseConnectionTimeout.Value = this.closeConnectionTimeoutParameter.Value;

            // save off this change only if the client UI component was enabled
            if (this.numericUpDownCloseConnectionTimeout.Enabled)
            {
                SetRebootFlags();
            }
        }
		#endregion

        /// <summary>
        /// Called when connection settings are changed.
        /// </summary>
        private void SetRebootFlags()
        {
            // Chained assignment: the manager's reboot flag is set to true first, and that same
            // true then goes into AnyParameterChanges. Nothing here clears either flag.
            AnyParameterChanges = this.mManager.ParameterChangesRebootRequired = true;
        }

        /// <summary>
        /// Called when communications are changed.
        /// </summary>
        public void ClearLocalRebootFlag()
        {
            // Resets only the local flag. mManager.ParameterChangesRebootRequired keeps its value.
            AnyParameterChanges = false;
        }

        /// <summary>
        /// Called when the state of this page's "Enable Network Client" checkbox is changed.
        /// </summary>
        private void checkBoxNetworkClient_CheckedChanged(object sender, EventArgs e)
        {
            // Writes the box state straight into the parameter, with no null check and no
            // validation.
            this.NetworkClientEnabledParameter.Value = checkBoxEnabled.Checked;
        }

        /// <summary>
        /// Called when a key is pressed in the textBoxHostName text box.
        /// </summary>
        private void textBoxServerName_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter commits the text only if it validates. Otherwise the parameter keeps its old
            // value, the system beep plays and the error icon appears. This check ignores the
            // enable parameter, so invalid text is flagged even while the client is disabled.
            if (e.KeyCode == Keys.Enter)
            {
                if (GenericUtils.ValidDomainNameOrIPAddress(this.textBoxHostName.Text))
                {
                    this.errorProviderDomainName.SetError(this.textBoxHostName, string.Empty);
                    this.hostAddressParameter.ValueString = this.textBoxHostName.Text;
                }
                else
                {
                    SystemSounds.Beep.Play();
                    this.errorProviderDomainName.SetError(this.textBoxHostName, UIResources.GetString(@"errorInvalidDomainNameIPAddress"));
                }

            }
        }

        /// <summary>
        /// Called when the textBoxHostName text box loses focus.
        /// </summary>
        private void textBoxServerName_Leave(object sender, EventArgs e)
        {
            // Leaving the box applies the same validation as Enter. Invalid text stays visible in
            // the box but never reaches the parameter.
            if (this.hostAddressParameter != null)
            {
                if (GenericUtils.ValidDomainNameOrIPAddress(this.textBoxHostName.Text))
                {
                    this.errorProviderDomainName.SetError(this.textBoxHostName, string.Empty);
                    this.hostAddressParameter.ValueString = this.textBoxHostName.Text;
                }
                else
                {
                    SystemSounds.Beep.Play();
                    this.errorProviderDomainName.SetError(this.textBoxHostName, UIResources.GetString(@"errorInvalidDomainNameIPAddress"));
                }
            }
        }

        /// <summary>
        /// Called when a key is pressed in the numericUpDownHostPort number selector.
        /// </summary>
        private void numericUpDownPort_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Convert.ToInt32 rounds the decimal Value to the nearest integer, with ties going
                // to even: 2.5 becomes 2. The box's range from Init keeps the result within the
                // parameter's limits.
                this.hostPortParameter.Value = System.Convert.ToInt32(numericUpDownHostPort.Value);
            }
        }

        /// <summary>
        /// Called when the numericUpDownHostPort number selector loses focus.
        /// </summary>
        private void numericUpDownPort_Leave(object sender, EventArgs e)
        {
            if (this.hostPortParameter != null)
            {
                // Commits on every focus loss, whether or not the number changed.
                this.hostPortParameter.Value = System.Convert.ToInt32(numericUpDownHostPort.Value);
            }
            // When the user clears the text, Value keeps its last number. Setting Text from Value
            // shows that number again instead of an empty box.
            if (numericUpDownHostPort.Text == string.Empty) 
            {
                numericUpDownHostPort.Text = numericUpDownHostPort.Value.ToString();
            }
        }

        /// <summary>
        /// Called when the numericUpDownHostPort number selector is clicked.
        /// </summary>
        private void numericUpDownPort_MouseUp(object sender, MouseEventArgs e)
        {
            // Spin-button clicks raise no KeyDown, so the mouse release commits them. It fires on
            // every release, whether or not the value changed.
            this.hostPortParameter.Value = System.Convert.ToInt32(numericUpDownHostPort.Value);
        }

        /// <summary>
        /// Called when the value of the numericUpDownClientPort number selector is changed.
        /// </summary>
        private void numericUpDownClientPort_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Same Enter commit as the host port, applied to the client port.
                this.clientPortParameter.Value = System.Convert.ToInt32(numericUpDownClientPort.Value);
            }
        }

        /// <summary>
        /// Called when the numericUpDownClientPort number selector loses focus.
        /// </summary>
        private void numericUpDownClientPort_Leave(object sender, EventArgs e)
        {
            if (this.clientPortParameter != null)
            {
                this.clientPortParameter.Value = System.Convert.ToInt32(numericUpDownClientPort.Value);
            }
            if (numericUpDownClientPort.Text == string.Empty) 
            {
                // Restores the visible number after the text was emptied, as for the host port.
                numericUpDownClientPort.Text = numericUpDownClientPort.Value.ToString();
            }
        }

        /// <summary>
        /// Called when the numericUpDownClientPort number selector is clicked.
        /// </summary>
        private void numericUpDownClientPort_MouseUp(object sender, MouseEventArgs e)
        {
            this.clientPortParameter.Value = System.Convert.ToInt32(numericUpDownClientPort.Value);
        }

        /// <summary>
        /// Called when the selected index of the comboBoxProtocol drop-down is changed.
        /// </summary>
        private void comboBoxProtocol_SelectedIndexChanged(object sender, EventArgs e)
        {
            // ItemLocalizedToVal maps the selected display item back to the integer the parameter
            // stores.
            this.protocolParameter.Value = (int) this.protocolParameter.ItemLocalizedToVal[this.comboBoxProtocol.SelectedItem];
        }

        /// <summary>
        /// Called when the value of the numericUpDownConnectionTimeout number selector is changed.
        /// </summary>
        private void numericUpDownConnectionTimeout_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Commits the connection timeout when Enter is pressed, after rounding to an
                // integer.
                this.connectionTimeoutParameter.Value = System.Convert.ToInt32(numericUpDownConnectionTimeout.Value);
            }
        }

        /// <summary>
        /// Called when the numericUpDownConnectionTimeout number selector loses focus.
        /// </summary>
        private void numericUpDownConnectionTimeout_Leave(object sender, EventArgs e)
        {
            if (this.connectionTimeoutParameter != null)
            {
                this.connectionTimeoutParameter.Value = System.Convert.ToInt32(numericUpDownConnectionTimeout.Value);
            }
            if (numericUpDownConnectionTimeout.Text == string.Empty) 
            {
                // Refills an emptied box from its retained Value.
                numericUpDownConnectionTimeout.Text = numericUpDownConnectionTimeout.Value.ToString();
            }
        }

        /// <summary>
        /// Called when the value of the numericUpDownConnectionTimeout number selector is clicked.
        /// </summary>
        private void numericUpDownConnectionTimeout_MouseUp(object sender, MouseEventArgs e)
        {
            this.connectionTimeoutParameter.Value = System.Convert.ToInt32(numericUpDownConnectionTimeout.Value);
        }

        /// <summary>
        /// Called when the value of the numericUpDownReconnectDelay number selector is changed.
        /// </summary>
        private void numericUpDownReconnectDelay_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Commits the reconnect delay when Enter is pressed.
                this.reconnectDelayParameter.Value = System.Convert.ToInt32(numericUpDownReconnectDelay.Value);
            }
        }

        /// <summary>
        /// Called when the numericUpDownReconnectDelay number selector loses focus.
        /// </summary>
        private void numericUpDownReconnectDelay_Leave(object sender, EventArgs e)
        {
            if (this.reconnectDelayParameter != null)
            {
                this.reconnectDelayParameter.Value = System.Convert.ToInt32(numericUpDownReconnectDelay.Value);
            }
            if (numericUpDownReconnectDelay.Text == string.Empty) 
            {
                numericUpDownReconnectDelay.Text = numericUpDownReconnectDelay.Value.ToString();
            }
        }

        /// <summary>
        /// Called when the value of the numericUpDownReconnectDelay number selector is clicked.
        /// </summary>
        private void numericUpDownReconnectDelay_MouseUp(object sender, MouseEventArgs e)
        {
            this.reconnectDelayParameter.Value = System.Convert.ToInt32(numericUpDownReconnectDelay.Value);
        }

        /// <summary>
        /// Called when the selected index of the comboBoxOpenConnection drop-down is changed.
        /// </summary>
        private void comboBoxOpenConnection_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Maps the chosen open connection item back to its integer and stores it.
            this.openConnectionParameter.Value = (int) this.openConnectionParameter.ItemLocalizedToVal[this.comboBoxOpenConnection.SelectedItem];
        }

        /// <summary>
        /// Called when the selected index of the comboBoxCloseConnection drop-down is changed.
        /// </summary>
        private void comboBoxCloseConnection_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Maps the chosen close connection item back to its integer and stores it.
            this.closeConnectionParameter.Value = (int) this.closeConnectionParameter.ItemLocalizedToVal[this.comboBoxCloseConnection.SelectedItem];
        }

        /// <summary>
        /// Called when the value of the numericUpDownCloseConnectionTimeout number selector is changed.
        /// </summary>
        private void numericUpDownCloseConnectionTimeout_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Commits the close connection timeout, which is stored under the idle timeout
                // path.
                this.closeConnectionTimeoutParameter.Value = System.Convert.ToInt32(numericUpDownCloseConnectionTimeout.Value);
            }
        }

        /// <summary>
        /// Called when the numericUpDownCloseConnectionTimeout number selector loses focus.
        /// </summary>
        private void numericUpDownCloseConnectionTimeout_Leave(object sender, EventArgs e)
        {
            if (this.closeConnectionTimeoutParameter != null)
            {
                this.closeConnectionTimeoutParameter.Value = System.Convert.ToInt32(numericUpDownCloseConnectionTimeout.Value);
            }
            if (numericUpDownCloseConnectionTimeout.Text == string.Empty) 
            {
                // Refills an emptied box from its retained Value.
                numericUpDownCloseConnectionTimeout.Text = numericUpDownCloseConnectionTimeout.Value.ToString();
            }
        }

        /// <summary>
        /// Called when the value of the numericUpDownCloseConnectionTimeout number selector is clicked.
        /// </summary>
        private void numericUpDownCloseConnectionTimeout_MouseUp(object sender, MouseEventArgs e)
        {
            this.closeConnectionTimeoutParameter.Value = System.Convert.ToInt32(numericUpDownCloseConnectionTimeout.Value);
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only when disposing is true. base.Dispose runs in both
            // cases.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.panelNetworkClient = new System.Windows.Forms.Panel();
            this.groupBoxNetworkClient = new System.Windows.Forms.GroupBox();
            this.labelDisconnectionDelay = new System.Windows.Forms.Label();
            this.numericUpDownCloseConnectionTimeout = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
            this.comboBoxCloseConnection = new System.Windows.Forms.ComboBox();
            this.labelCloseConnection = new System.Windows.Forms.Label();
            this.comboBoxOpenConnection = new System.Windows.Forms.ComboBox();
            this.labelOpenConnection = new System.Windows.Forms.Label();
            this.numericUpDownReconnectDelay = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
            this.labelReconnectDelay = new System.Windows.Forms.Label();
            this.numericUpDownConnectionTimeout = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
            this.labelConnectionTimeout = new System.Windows.Forms.Label();
            this.comboBoxProtocol = new System.Windows.Forms.ComboBox();
            this.labelProtocol = new System.Windows.Forms.Label();
            this.numericUpDownClientPort = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
            this.labelClientPort = new System.Windows.Forms.Label();
            this.numericUpDownHostPort = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
            this.labelColon = new System.Windows.Forms.Label();
            this.textBoxHostName = new System.Windows.Forms.TextBox();
            this.labelHostAddress = new System.Windows.Forms.Label();
            this.checkBoxEnabled = new System.Windows.Forms.CheckBox();
            this.errorProviderDomainName = new System.Windows.Forms.ErrorProvider(this.components);
            this.panelNetworkClient.SuspendLayout();
            this.groupBoxNetworkClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCloseConnectionTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownReconnectDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownConnectionTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownClientPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHostPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderDomainName)).BeginInit();
            this.SuspendLayout();
            // 
            // panelNetworkClient
            // 
            this.panelNetworkClient.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panelNetworkClient.Controls.Add(this.groupBoxNetworkClient);
            this.panelNetworkClient.Location = new System.Drawing.Point(3, 3);
            this.panelNetworkClient.Name = "panelNetworkClient";
            this.panelNetworkClient.Size = new System.Drawing.Size(426, 260);
            this.panelNetworkClient.TabIndex = 13;
            // 
            // groupBoxNetworkClient
            // 
            this.groupBoxNetworkClient.Controls.Add(this.labelDisconnectionDelay);
            this.groupBoxNetworkClient.Controls.Add(this.numericUpDownCloseConnectionTimeout);
            this.groupBoxNetworkClient.Controls.Add(this.comboBoxCloseConnection);
            this.groupBoxNetworkClient.Controls.Add(this.labelCloseConnection);
            this.groupBoxNetworkClient.Controls.Add(this.comboBoxOpenConnection);
            this.groupBoxNetworkClient.Controls.Add(this.labelOpenConnection);
            this.groupBoxNetworkClient.Controls.Add(this.numericUpDownReconnectDelay);
            this.groupBoxNetworkClient.Controls.Add(this.labelReconnectDelay);
            this.groupBoxNetworkClient.Controls.Add(this.numericUpDownConnectionTimeout);
            this.groupBoxNetworkClient.Controls.Add(this.labelConnectionTimeout);
            this.groupBoxNetworkClient.Controls.Add(this.comboBoxProtocol);
            this.groupBoxNetworkClient.Controls.Add(this.labelProtocol);
            this.groupBoxNetworkClient.Controls.Add(this.numericUpDownClientPort);
            this.groupBoxNetworkClient.Controls.Add(this.labelClientPort);
            this.groupBoxNetworkClient.Controls.Add(this.numericUpDownHostPort);
            this.groupBoxNetworkClient.Controls.Add(this.labelColon);
            this.groupBoxNetworkClient.Controls.Add(this.textBoxHostName);
            this.groupBoxNetworkClient.Controls.Add(this.labelHostAddress);
            this.groupBoxNetworkClient.Controls.Add(this.checkBoxEnabled);
            this.groupBoxNetworkClient.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxNetworkClient.Location = new System.Drawing.Point(3, 3);
            this.groupBoxNetworkClient.Name = "groupBoxNetworkClient";
            this.groupBoxNetworkClient.Size = new System.Drawing.Size(420, 254);
            this.groupBoxNetworkClient.TabIndex = 2;
            this.groupBoxNetworkClient.TabStop = false;
            // 
            // labelDisconnectionDelay
            // 
            this.labelDisconnectionDelay.AutoSize = true;
            this.labelDisconnectionDelay.Location = new System.Drawing.Point(24, 209);
            this.labelDisconnectionDelay.Name = "labelDisconnectionDelay";
            this.labelDisconnectionDelay.Size = new System.Drawing.Size(101, 13);
            this.labelDisconnectionDelay.TabIndex = 21;
            this.labelDisconnectionDelay.Text = "disconnection delay";
            // 
            // numericUpDownCloseConnectionTimeout
            // 
            this.numericUpDownCloseConnectionTimeout.Location = new System.Drawing.Point(351, 207);
            this.numericUpDownCloseConnectionTimeout.Name = "numericUpDownCloseConnectionTimeout";
            this.numericUpDownCloseConnectionTimeout.Size = new System.Drawing.Size(61, 20);
            this.numericUpDownCloseConnectionTimeout.TabIndex = 14;
            this.numericUpDownCloseConnectionTimeout.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDownCloseConnectionTimeout_KeyDown);
            this.numericUpDownCloseConnectionTimeout.Leave += new System.EventHandler(this.numericUpDownCloseConnectionTimeout_Leave);
            this.numericUpDownCloseConnectionTimeout.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownCloseConnectionTimeout_MouseUp);
            // 
            // comboBoxCloseConnection
            // 
            this.comboBoxCloseConnection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCloseConnection.FormattingEnabled = true;
            this.comboBoxCloseConnection.Location = new System.Drawing.Point(236, 180);
            this.comboBoxCloseConnection.Name = "comboBoxCloseConnection";
            this.comboBoxCloseConnection.Size = new System.Drawing.Size(176, 21);
            this.comboBoxCloseConnection.TabIndex = 13;
            this.comboBoxCloseConnection.SelectedIndexChanged += new System.EventHandler(this.comboBoxCloseConnection_SelectedIndexChanged);
            // 
            // labelCloseConnection
            // 
            this.labelCloseConnection.AutoSize = true;
            this.labelCloseConnection.Location = new System.Drawing.Point(24, 183);
            this.labelCloseConnection.Name = "labelCloseConnection";
            this.labelCloseConnection.Size = new System.Drawing.Size(88, 13);
            this.labelCloseConnection.TabIndex = 18;
            this.labelCloseConnection.Text = "close connection";
            // 
            // comboBoxOpenConnection
            // 
            this.comboBoxOpenConnection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOpenConnection.FormattingEnabled = true;
            this.comboBoxOpenConnection.Location = new System.Drawing.Point(236, 153);
            this.comboBoxOpenConnection.Name = "comboBoxOpenConnection";
            this.comboBoxOpenConnection.Size = new System.Drawing.Size(176, 21);
            this.comboBoxOpenConnection.TabIndex = 12;
            this.comboBoxOpenConnection.SelectedIndexChanged += new System.EventHandler(this.comboBoxOpenConnection_SelectedIndexChanged);
            // 
            // labelOpenConnection
            // 
            this.labelOpenConnection.AutoSize = true;
            this.labelOpenConnection.Location = new System.Drawing.Point(24, 156);
            this.labelOpenConnection.Name = "labelOpenConnection";
            this.labelOpenConnection.Size = new System.Drawing.Size(87, 13);
            this.labelOpenConnection.TabIndex = 17;
            this.labelOpenConnection.Text = "open connection";
            // 
            // numericUpDownReconnectDelay
            // 
            this.numericUpDownReconnectDelay.Location = new System.Drawing.Point(236, 127);
            this.numericUpDownReconnectDelay.Name = "numericUpDownReconnectDelay";
            this.numericUpDownReconnectDelay.Size = new System.Drawing.Size(92, 20);
            this.numericUpDownReconnectDelay.TabIndex = 11;
            this.numericUpDownReconnectDelay.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDownReconnectDelay_KeyDown);
            this.numericUpDownReconnectDelay.Leave += new System.EventHandler(this.numericUpDownReconnectDelay_Leave);
            this.numericUpDownReconnectDelay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownReconnectDelay_MouseUp);
            // 
            // labelReconnectDelay
            // 
            this.labelReconnectDelay.AutoSize = true;
            this.labelReconnectDelay.Location = new System.Drawing.Point(24, 129);
            this.labelReconnectDelay.Name = "labelReconnectDelay";
            this.labelReconnectDelay.Size = new System.Drawing.Size(83, 13);
            this.labelReconnectDelay.TabIndex = 16;
            this.labelReconnectDelay.Text = "reconnect delay";
            // 
            // numericUpDownConnectionTimeout
            // 
            this.numericUpDownConnectionTimeout.Location = new System.Drawing.Point(236, 101);
            this.numericUpDownConnectionTimeout.Name = "numericUpDownConnectionTimeout";
            this.numericUpDownConnectionTimeout.Size = new System.Drawing.Size(92, 20);
            this.numericUpDownConnectionTimeout.TabIndex = 10;
            this.numericUpDownConnectionTimeout.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDownConnectionTimeout_KeyDown);
            this.numericUpDownConnectionTimeout.Leave += new System.EventHandler(this.numericUpDownConnectionTimeout_Leave);
            this.numericUpDownConnectionTimeout.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownConnectionTimeout_MouseUp);
            // 
            // labelConnectionTimeout
            // 
            this.labelConnectionTimeout.AutoSize = true;
            this.labelConnectionTimeout.Location = new System.Drawing.Point(24, 103);
            this.labelConnectionTimeout.Name = "labelConnectionTimeout";
            this.labelConnectionTimeout.Size = new System.Drawing.Size(97, 13);
            this.labelConnectionTimeout.TabIndex = 15;
            this.labelConnectionTimeout.Text = "connection timeout";
            // 
            // comboBoxProtocol
            // 
            this.comboBoxProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProtocol.FormattingEnabled = true;
            this.comboBoxProtocol.Location = new System.Drawing.Point(236, 74);
            this.comboBoxProtocol.Name = "comboBoxProtocol";
            this.comboBoxProtocol.Size = new System.Drawing.Size(92, 21);
            this.comboBoxProtocol.TabIndex = 9;
            this.comboBoxProtocol.SelectedIndexChanged += new System.EventHandler(this.comboBoxProtocol_SelectedIndexChanged);
            // 
            // labelProtocol
            // 
            this.labelProtocol.AutoSize = true;
            this.labelProtocol.Location = new System.Drawing.Point(24, 77);
            this.labelProtocol.Name = "labelProtocol";
            this.labelProtocol.Size = new System.Drawing.Size(45, 13);
            this.labelProtocol.TabIndex = 8;
            this.labelProtocol.Text = "protocol";
            // 
            // numericUpDownClientPort
            // 
            this.numericUpDownClientPort.Location = new System.Drawing.Point(236, 48);
            this.numericUpDownClientPort.Name = "numericUpDownClientPort";
            this.numericUpDownClientPort.Size = new System.Drawing.Size(92, 20);
            this.numericUpDownClientPort.TabIndex = 19;
            this.numericUpDownClientPort.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDownClientPort_KeyDown);
            this.numericUpDownClientPort.Leave += new System.EventHandler(this.numericUpDownClientPort_Leave);
            this.numericUpDownClientPort.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownClientPort_MouseUp);
            // 
            // labelClientPort
            // 
            this.labelClientPort.AutoSize = true;
            this.labelClientPort.Location = new System.Drawing.Point(24, 51);
            this.labelClientPort.Name = "labelClientPort";
            this.labelClientPort.Size = new System.Drawing.Size(53, 13);
            this.labelClientPort.TabIndex = 20;
            this.labelClientPort.Text = "client port";
            // 
            // numericUpDownHostPort
            // 
            this.numericUpDownHostPort.Location = new System.Drawing.Point(351, 22);
            this.numericUpDownHostPort.Name = "numericUpDownHostPort";
            this.numericUpDownHostPort.Size = new System.Drawing.Size(61, 20);
            this.numericUpDownHostPort.TabIndex = 7;
            this.numericUpDownHostPort.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDownPort_KeyDown);
            this.numericUpDownHostPort.Leave += new System.EventHandler(this.numericUpDownPort_Leave);
            this.numericUpDownHostPort.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownPort_MouseUp);
            // 
            // labelColon
            // 
            this.labelColon.AutoSize = true;
            this.labelColon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelColon.Location = new System.Drawing.Point(334, 25);
            this.labelColon.Name = "labelColon";
            this.labelColon.Size = new System.Drawing.Size(11, 13);
            this.labelColon.TabIndex = 6;
            this.labelColon.Text = ":";
            // 
            // textBoxHostName
            // 
            this.textBoxHostName.Location = new System.Drawing.Point(236, 22);
            this.textBoxHostName.Name = "textBoxHostName";
            this.textBoxHostName.Size = new System.Drawing.Size(92, 20);
            this.textBoxHostName.TabIndex = 5;
            this.textBoxHostName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxServerName_KeyDown);
            this.textBoxHostName.Leave += new System.EventHandler(this.textBoxServerName_Leave);
            // 
            // labelHostAddress
            // 
            this.labelHostAddress.AutoSize = true;
            this.labelHostAddress.Location = new System.Drawing.Point(24, 25);
            this.labelHostAddress.Name = "labelHostAddress";
            this.labelHostAddress.Size = new System.Drawing.Size(67, 13);
            this.labelHostAddress.TabIndex = 4;
            this.labelHostAddress.Text = "host address";
            // 
            // checkBoxEnabled
            // 
            this.checkBoxEnabled.AutoSize = true;
            this.checkBoxEnabled.Location = new System.Drawing.Point(11, -1);
            this.checkBoxEnabled.Name = "checkBoxEnabled";
            this.checkBoxEnabled.Size = new System.Drawing.Size(64, 17);
            this.checkBoxEnabled.TabIndex = 3;
            this.checkBoxEnabled.Text = "enabled";
            this.checkBoxEnabled.UseVisualStyleBackColor = true;
            this.checkBoxEnabled.CheckedChanged += new System.EventHandler(this.checkBoxNetworkClient_CheckedChanged);
            // 
            // errorProviderDomainName
            // 
            this.errorProviderDomainName.ContainerControl = this;
            // 
            // NetworkSettingsNetworkClient
            // 
            this.Controls.Add(this.panelNetworkClient);
            this.Name = "NetworkSettingsNetworkClient";
            this.Size = new System.Drawing.Size(432, 266);
            this.panelNetworkClient.ResumeLayout(false);
            this.groupBoxNetworkClient.ResumeLayout(false);
            this.groupBoxNetworkClient.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCloseConnectionTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownReconnectDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownConnectionTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownClientPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHostPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderDomainName)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

       


		/// <summary>
		/// Plain wrapper over anyParameterChanges that raises no notification. SetRebootFlags sets
		/// it to true and ClearLocalRebootFlag sets it to false; it is public so the owner can read
		/// or reset it.
		/// </summary>
		public bool AnyParameterChanges
		{
			get
			{
				return anyParameterChanges;
			}
			set
			{
				anyParameterChanges = value;
			}
		}

    }
}
