/*
 * Binds a device's Bluetooth configuration parameters to a tab page of WinForms controls and keeps
 * the two sides in step. Init looks up each parameter by path in the manager's MainSetup, hides
 * the controls whose parameter is absent, and registers the found ones in mContentParameters and
 * the table view. It then attaches ValueChanged handlers that push parameter values into controls,
 * while control events write user edits back into the parameters. UnInit detaches the same
 * handlers. A grid shows the partner device, taken from the reader 1 or base station parameters
 * depending on which feature the device reports. The Unassign button clears the assigned flags,
 * after optionally applying pending changes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    /// <summary>
    /// Tab page built on PaneTabPageBase; mManager and mContentParameters come from the base class,
    /// and Init must run before any member that reads mManager.
    /// </summary>
    public class BluetoothSettings : PaneTabPageBase
    {
        /// <summary>
        /// Setup tree handed to Init, which throws ArgumentNullException before storing it when it
        /// is null.
        /// </summary>
        private SetupTree mSetup;

        // Bluetooth Interface group box
        private BooleanParameter btEnabledParameter;
        /// <summary>
        /// Each path id is a key for MainSetup.ContentDataObject, and a missing entry comes back as
        /// null, which Init treats as "hide this control".
        /// </summary>
        private string btEnabledPathId = "/Communication/Interfaces/Bluetooth/Enabled";

        // Network Properties group box
        private DisplayParameter btDeviceAddressParameter;
        /// <summary>
        /// The two display parameters fill read-only text boxes and are never written from this
        /// page.
        /// </summary>
        private string btDeviceAddressPathId = "/Communication/Interfaces/Bluetooth/Chip address";
        private DisplayParameter btModuleFirmwareVersionParameter;
        private string btModuleFirmwareVersionPathId = "/Communication/Interfaces/Bluetooth/Firmware version";
        private IntegerParameter btRadioPowerParameter;
        /// <summary>
        /// Integer parameter whose Min and Max become the track bar range in Init.
        /// </summary>
        private string btRadioPowerPathId = "/Communication/Interfaces/Bluetooth/Maximum RF power";
        private BooleanParameter btForceClassicModeParameter;
        private string btForceClassicModePathId = "/Communication/Interfaces/Bluetooth/Force Classic Mode";

        // Associated Devices group box
        private BooleanParameter reader1AssignedParameter;
        /// <summary>
        /// Reader 1 paths are shown in the grid when the connected device reports the WirelessBase
        /// feature.
        /// </summary>
        private string reader1AssignedPathId = "/Communication/Readers/Reader 1/Assigned";
        private TextParameter reader1SerNoParameter;
        private string reader1SerNoPathId = "/Communication/Readers/Reader 1/Serial number";
        private TextParameter reader1MACAddressParameter;
        private string reader1MACAddressPathId = "/Communication/Readers/Reader 1/MAC address";
        private TextParameter reader1DeviceTypeParameter;
        private string reader1DeviceTypePathId = "/Communication/Readers/Reader 1/Device type";
        private TextParameter reader1DeviceNameParameter;
        private string reader1DeviceNamePathId = "/Communication/Readers/Reader 1/Device name";

        private BooleanParameter baseAssignedParameter;
        /// <summary>
        /// Base station paths are shown in the grid when the connected device reports the
        /// WirelessReader feature.
        /// </summary>
        private string baseAssignedPathId = "/Communication/Base station/Assigned";
        private TextParameter baseSerNoParameter;
        private string baseSerNoPathId = "/Communication/Base station/Serial number";
        private TextParameter baseMACAddressParameter;
        private string baseMACAddressPathId = "/Communication/Base station/MAC address";
        private TextParameter baseDeviceTypeParameter;
        private string baseDeviceTypePathId = "/Communication/Base station/Device type";
        private TextParameter baseDeviceNameParameter;
        private string baseDeviceNamePathId = "/Communication/Base station/Device name";

        /// <summary>
        /// Set to true by SetRebootFlags. It is cleared by ClearLocalRebootFlag and by the unassign
        /// action, and it is separate from the manager's own change flag.
        /// </summary>
        private bool anyParameterChanges = false;

        public bool AnyParameterChanges
        {
            get => anyParameterChanges;
            set => anyParameterChanges = value;
        }

        /// <summary>
        /// Builds only the controls. No parameter is bound until Init runs.
        /// </summary>
        public BluetoothSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads mManager.DeviceDetails to choose the group title, so mManager must already be set
        /// when this runs.
        /// </summary>
        public override void SetLanguage()
        {
            Text = UIResources.GetString("CommunicationSettingsTabBluetooth");

            groupBoxBluetoothInterface.Text = UIResources.GetString("gbBluetoothInterface");
            checkBoxEnableBluetooth.Text = UIResources.GetString("checkBoxEnableBluetooth");

            groupBoxNetworkProperties.Text = UIResources.GetString("gbWirelessNetworkProperties");

            labelDeviceAddress.Text = UIResources.GetString("lbDeviceAddress");
            labelModuleFirmwareVersion.Text = UIResources.GetString("lbModuleFirmwareVersion");

            labelRadioPower.Text = UIResources.GetString("lbRadioPower");
            labelRadioPowerLow.Text = UIResources.GetString("lbRadioPowerLow");
            labelRadioPowerMedium.Text = UIResources.GetString("lbRadioPowerMedium");
            labelRadioPowerHigh.Text = UIResources.GetString("lbRadioPowerHigh");

            checkBoxForceBTClassicMode.Text = UIResources.GetString("cbForceBTClassicMode"); ;

            // Set group title based on device type
            if (mManager.DeviceDetails.Supports(ApplicationFeature.WirelessReader))
            {
                // We are connected to the wireless reader, so display assigned base station.
                groupBoxAssociated.Text = UIResources.GetString("gbBluetoothAssociatedBaseStation");// "Associated base station";
            }
            else if (mManager.DeviceDetails.Supports(ApplicationFeature.WirelessBase))
            {
                // We are connected to the base station, so display assigned reader.
                groupBoxAssociated.Text = UIResources.GetString("gbBluetoothAssociatedReader"); //"Associated reader";
            }

            // Grid columns exist only after AddAssignedDeviceInfoToGrid has bound its four-column
            // DataTable, so before that the headers are left alone.
            if (dataGridViewBluetoothDevices.ColumnCount > 3)
            {
                dataGridViewBluetoothDevices.Columns[0].HeaderText = UIResources.GetString("dGridBluetoothDevPropDevName");
                dataGridViewBluetoothDevices.Columns[1].HeaderText = UIResources.GetString("dGridBluetoothDevPropModel");
                dataGridViewBluetoothDevices.Columns[2].HeaderText = UIResources.GetString("dGridBluetoothDevPropBTAddr");
                dataGridViewBluetoothDevices.Columns[3].HeaderText = UIResources.GetString("dGridBluetoothDevPropSerNo");

                dataGridViewBluetoothDevices.AutoResizeColumns();
            }

            buttonUnassign.Text = UIResources.GetString("btnUnassign");
        }

        /// <summary>
        /// Resets the content list and table view nodes before rebinding, so a second call does not
        /// keep entries from the first. mManager is replaced before the setupTree null check, so a
        /// null tree throws after the manager is already stored.
        /// </summary>
        public void Init(SetupTree setupTree, ManagerBase manager)
        {
            mContentParameters.Clear();
            ClearTableViewNodes();
            AddTableViewNode(new TableViewHeaderNode(this, 1));

            mManager = manager;

            if (setupTree == null)
            {
                throw new ArgumentNullException(nameof(setupTree));
            }

            mSetup = setupTree;

            // When Bluetooth is not configurable on this device, the page hides its main panels
            // and returns before binding anything, including SubscribeDependentParams.
            var configurableCommType = mManager.DeviceDetails.IsCommInterfaceConfigurable(CommunicationInterface.WirelessBluetooth);
            panelNetworkProperties.Visible = configurableCommType;
            panelAssociatedDevices.Visible = configurableCommType;
            if (!configurableCommType)
            {
                return;
            }

            // showNetworkPropertiesControls records whether any of the four network parameters
            // exist. visibleControls records whether anything at all exists and, at the end,
            // decides whether the whole settings panel is shown.
            var showNetworkPropertiesControls = false;
            var visibleControls = false;

            // Bluetooth Interface group box items
            btEnabledParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObject(btEnabledPathId);
            // A direct cast leaves null for a missing entry but throws InvalidCastException if the
            // path holds another parameter type; the display parameters use as instead, so a type
            // mismatch there only hides their controls.
            if (btEnabledParameter == null)
            {
                panelBluetoothInterface.Visible = false;
            }
            else
            {
                panelBluetoothInterface.Visible = true;
                visibleControls = true;

                mContentParameters.Add(btEnabledParameter);
                AddTableViewNode(new TableViewBaseStationAssignedDependentBooleanNode(
                            checkBoxEnableBluetooth, btEnabledParameter));
                btEnabledParameter.ValueChanged += btEnabledParameter_ValueChanged;
                // Assigning Checked raises CheckedChanged only when the state differs, and that
                // handler writes the same value back into the parameter.
                checkBoxEnableBluetooth.Checked = btEnabledParameter.Value;
            }

            // Network Properties group box items
            btDeviceAddressParameter = mManager.SetupContainer.MainSetup.ContentDataObject(btDeviceAddressPathId)
                as DisplayParameter;

            if (btDeviceAddressParameter == null)
            {
                labelDeviceAddress.Visible = false;
                textBoxDeviceAddress.Visible = false;
            }
            else
            {
                showNetworkPropertiesControls = true;
                visibleControls = true;
                mContentParameters.Add(btDeviceAddressParameter);
                labelDeviceAddress.Visible = true;
                textBoxDeviceAddress.Visible = true;
                textBoxDeviceAddress.Text = btDeviceAddressParameter.ValueString;
                // The designer also makes this box read-only; the address is shown but never
                // edited here.
                textBoxDeviceAddress.ReadOnly = true;
                btDeviceAddressParameter.ValueChanged += btDeviceAddressParameter_ValueChanged;
            }

            btModuleFirmwareVersionParameter = mManager.SetupContainer.MainSetup.ContentDataObject(btModuleFirmwareVersionPathId)
                as DisplayParameter;

            if (btModuleFirmwareVersionParameter == null)
            {
                panelModuleFirmwareVersion.Visible = false;
            }
            else
            {
                showNetworkPropertiesControls = true;
                visibleControls = true;
                panelModuleFirmwareVersion.Visible = true;
                mContentParameters.Add(btModuleFirmwareVersionParameter);
                labelModuleFirmwareVersion.Visible = true;
                textBoxModuleFirmwareVersion.Visible = true;
                textBoxModuleFirmwareVersion.Text = btModuleFirmwareVersionParameter.ValueString;
                textBoxModuleFirmwareVersion.ReadOnly = true;
                btModuleFirmwareVersionParameter.ValueChanged += btModuleFirmwareVersionParameter_ValueChanged;
            }

            btRadioPowerParameter = (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObject(btRadioPowerPathId);
            if (btRadioPowerParameter == null)
            {
                panelRadioPower.Visible = false;
            }
            else
            {
                // The range must be set before Value, because a TrackBar rejects a value outside
                // Minimum..Maximum; for example Min 0, Max 10 and a value of 7 put the thumb at 7.
                trackBarRadioPower.SetRange(btRadioPowerParameter.Min, btRadioPowerParameter.Max);
                trackBarRadioPower.Value = btRadioPowerParameter.Value;
                showNetworkPropertiesControls = true;
                visibleControls = true;
                mContentParameters.Add(btRadioPowerParameter);
                AddTableViewNode(new TableViewBaseStationAssignedDependentIntegerNode(labelRadioPower, btRadioPowerParameter));
                btRadioPowerParameter.ValueChanged += btRadioPowerParameter_ValueChanged;
            }

            btForceClassicModeParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObject(btForceClassicModePathId);
            if (btForceClassicModeParameter == null)
            {
                panelForceBT21Mode.Visible = false;
            }
            else
            {
                panelForceBT21Mode.Visible = true;
                showNetworkPropertiesControls = true;
                visibleControls = true;
                mContentParameters.Add(btForceClassicModeParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxForceBTClassicMode, btForceClassicModeParameter));
                btForceClassicModeParameter.ValueChanged += btForceClassicModeParameter_ValueChanged;
                checkBoxForceBTClassicMode.Checked = btForceClassicModeParameter.Value;
            }

            // Replaces the earlier visibility, so the group shows only when at least one of the
            // four network parameters exists.
            panelNetworkProperties.Visible = showNetworkPropertiesControls;

            // The base flag is read after the reader flag, so when both parameters exist the base
            // value alone decides whether Unassign starts enabled.
            bool anyBTDeviceAssigned = false;

            // Associated Devices group box items
            reader1AssignedParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObject(reader1AssignedPathId);
            if (reader1AssignedParameter != null)
            {
                visibleControls = true;

                mContentParameters.Add(reader1AssignedParameter);
                anyBTDeviceAssigned = reader1AssignedParameter.Value;
                reader1AssignedParameter.ValueChanged += reader1AssignedParameter_ValueChanged;
            }

            baseAssignedParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObject(baseAssignedPathId);
            if (baseAssignedParameter != null)
            {
                visibleControls = true;

                mContentParameters.Add(baseAssignedParameter);
                anyBTDeviceAssigned = baseAssignedParameter.Value;
                baseAssignedParameter.ValueChanged += baseAssignedParameter_ValueChanged;
            }

            buttonUnassign.Enabled = anyBTDeviceAssigned;

            // The eight text parameters below only receive handlers; unlike the ones above, they
            // are not added to mContentParameters or the table view.
            reader1DeviceNameParameter = (TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(reader1DeviceNamePathId);
            if (reader1DeviceNameParameter != null)
            {
                reader1DeviceNameParameter.ValueChanged += reader1DeviceNameParameter_ValueChanged;
            }

            reader1DeviceTypeParameter = (TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(reader1DeviceTypePathId);
            if (reader1DeviceTypeParameter != null)
            {
                reader1DeviceTypeParameter.ValueChanged += reader1DeviceTypeParameter_ValueChanged;
            }

            reader1MACAddressParameter = (TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(reader1MACAddressPathId);
            if (reader1MACAddressParameter != null)
            {
                // The MAC address parameter is wired to the handler named for the BT address;
                // UnInit removes that same delegate.
                reader1MACAddressParameter.ValueChanged += reader1BTAddressParameter_ValueChanged;
            }

            reader1SerNoParameter = (TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(reader1SerNoPathId);
            if (reader1SerNoParameter != null)
            {
                reader1SerNoParameter.ValueChanged += reader1SerNoParameter_ValueChanged;
            }

            baseDeviceNameParameter = (TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(baseDeviceNamePathId);
            if (baseDeviceNameParameter != null)
            {
                baseDeviceNameParameter.ValueChanged += baseDeviceNameParameter_ValueChanged;
            }

            baseDeviceTypeParameter = (TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(baseDeviceTypePathId);
            if (baseDeviceTypeParameter != null)
            {
                baseDeviceTypeParameter.ValueChanged += baseDeviceTypeParameter_ValueChanged;
            }

            baseMACAddressParameter = (TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(baseMACAddressPathId);
            if (baseMACAddressParameter != null)
            {
                baseMACAddressParameter.ValueChanged += baseBTAddressParameter_ValueChanged;
            }

            baseSerNoParameter = (TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(baseSerNoPathId);
            if (baseSerNoParameter != null)
            {
                baseSerNoParameter.ValueChanged += baseSerNoParameter_ValueChanged;
            }

            // The associated group is shown when any one of the eight text parameters exists; the
            // two assigned flags alone do not count.
            var associatedParamsExist = reader1DeviceNameParameter != null || reader1DeviceTypeParameter != null ||
                    reader1MACAddressParameter != null || reader1SerNoParameter != null ||
                    baseDeviceNameParameter != null || baseDeviceTypeParameter != null ||
                    baseMACAddressParameter != null || baseSerNoParameter != null;

            if (!associatedParamsExist)
            {
                panelAssociatedDevices.Visible = false;
            }
            else
            {
                visibleControls = true;
                panelAssociatedDevices.Visible = true;
                groupBoxAssociated.Visible = true;

                AddAssignedDeviceInfoToGrid();
            }

            panelBluetoothSettings.Visible = visibleControls;

            // Runs after every parameter field has been assigned, so anything it triggers sees the
            // final set of parameters.
            SubscribeDependentParams();
        }

        /// <summary>
        /// Detaches every ValueChanged handler Init attached, pairing each parameter with the same
        /// delegate, then clears dependent subscriptions, table view nodes and base state in that
        /// order. It returns true on every path.
        /// </summary>
        public bool UnInit(SetupTree setupTree, ManagerBase manager)
        {
            if (btEnabledParameter != null)
            {
                btEnabledParameter.ValueChanged -= btEnabledParameter_ValueChanged;
            }

            if (btDeviceAddressParameter != null)
            {
                btDeviceAddressParameter.ValueChanged -= btDeviceAddressParameter_ValueChanged;
            }

            if (btModuleFirmwareVersionParameter != null)
            {
                btModuleFirmwareVersionParameter.ValueChanged -= btModuleFirmwareVersionParameter_ValueChanged;
            }

            if (btRadioPowerParameter != null)
            {
                btRadioPowerParameter.ValueChanged -= btRadioPowerParameter_ValueChanged;
            }

            if (btForceClassicModeParameter != null)
            {
                btForceClassicModeParameter.ValueChanged -= btForceClassicModeParameter_ValueChanged;
            }

            if (reader1AssignedParameter != null)
            {
                reader1AssignedParameter.ValueChanged -= reader1AssignedParameter_ValueChanged;
            }

            if (baseAssignedParameter != null)
            {
                baseAssignedParameter.ValueChanged -= baseAssignedParameter_ValueChanged;
            }

            if (reader1DeviceNameParameter != null)
            {
                reader1DeviceNameParameter.ValueChanged -= reader1DeviceNameParameter_ValueChanged;
            }

            if (reader1DeviceTypeParameter != null)
            {
                reader1DeviceTypeParameter.ValueChanged -= reader1DeviceTypeParameter_ValueChanged;
            }

            if (reader1MACAddressParameter != null)
            {
                reader1MACAddressParameter.ValueChanged -= reader1BTAddressParameter_ValueChanged;
            }

            if (reader1SerNoParameter != null)
            {
                reader1SerNoParameter.ValueChanged -= reader1SerNoParameter_ValueChanged;
            }

            if (baseDeviceNameParameter != null)
            {
                baseDeviceNameParameter.ValueChanged -= baseDeviceNameParameter_ValueChanged;
            }

            if (baseDeviceTypeParameter != null)
            {
                baseDeviceTypeParameter.ValueChanged -= baseDeviceTypeParameter_ValueChanged;
            }

            if (baseMACAddressParameter != null)
            {
                baseMACAddressParameter.ValueChanged -= baseBTAddressParameter_ValueChanged;
            }

            if (baseSerNoParameter != null)
            {
                baseSerNoParameter.ValueChanged -= baseSerNoParameter_ValueChanged;
            }

            UnSubscribeDependentParams();
            ClearTableViewNodes();
            UnInitPaneTabPageBase();

            return true;
        }

        /// <summary>
        /// Acts only on the device address box; with any other control focused nothing is cut.
        /// </summary>
        [System.ComponentModel.Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Browsable(false)]
        public override void Cut()
        {
            if (!Visible)
            {
                // if this Tab is not visible, do not allow copy to clipboard.
                return;
            }

            // Both a non-empty selection and focus are required.
            if ((textBoxDeviceAddress.SelectionLength > 0) && textBoxDeviceAddress.Focused)
            {
                textBoxDeviceAddress.Cut();
            }
        }

        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Copy()
        {
            if (!Visible)
            {
                // if this Tab is not visible, do not allow copy to clipboard.
                return;
            }

            // With focus, the whole text goes to the clipboard (true keeps it there after the
            // application exits). If there is also a selection, the following TextBox.Copy
            // replaces it with just the selected text.
            if (textBoxDeviceAddress.Focused)
            {
                Clipboard.SetDataObject(textBoxDeviceAddress.Text, true);
            }
            if ((textBoxDeviceAddress.SelectionLength > 0) && textBoxDeviceAddress.Focused)
            {
                textBoxDeviceAddress.Copy();
            }
        }

        [System.ComponentModel.Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.ReadOnly(true)]
        public override void Paste()
        {
            if (!Visible)
            {
                // if this Tab is not visible, do not allow copy to clipboard.
                return;
            }

            // Pastes only when the clipboard holds text and the device address box has focus.
            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
            {
                if (textBoxDeviceAddress.Focused)
                {
                    textBoxDeviceAddress.Paste();
                }
            }
        }

        /// <summary>
        /// Recomputes visibility and enabled state of every present parameter's controls by
        /// evaluating the parameter's Show and State expressions through the manager. It then
        /// applies the base-station override, which disables the enable and network panels
        /// regardless of those results.
        /// </summary>
        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Can run before Init has stored a manager, in which case nothing is evaluated.
            if (mManager == null)
            {
                // This method is being called before initialization has completed, so just return
                return;
            }

            // Bluetooth Interface items
            if (btEnabledParameter != null)
            {
                panelBluetoothInterface.Visible = mManager.EvaluateExpression(btEnabledParameter.Show, btEnabledParameter);
                panelBluetoothInterface.Enabled = mManager.EvaluateExpression(btEnabledParameter.State, btEnabledParameter);
            }

            // Network Properties items
            if (btDeviceAddressParameter != null)
            {
                // The chained assignment gives the label and the text box the same result.
                labelDeviceAddress.Visible = textBoxDeviceAddress.Visible = mManager.EvaluateExpression(btDeviceAddressParameter.Show, btDeviceAddressParameter);
                labelDeviceAddress.Enabled = textBoxDeviceAddress.Enabled = mManager.EvaluateExpression(btDeviceAddressParameter.State, btDeviceAddressParameter);
            }

            if (btModuleFirmwareVersionParameter != null)
            {
                panelModuleFirmwareVersion.Visible = mManager.EvaluateExpression(btModuleFirmwareVersionParameter.Show, btModuleFirmwareVersionParameter);
                panelModuleFirmwareVersion.Enabled = mManager.EvaluateExpression(btModuleFirmwareVersionParameter.State, btModuleFirmwareVersionParameter);
            }

            if (btRadioPowerParameter != null)
            {
                panelRadioPower.Visible = mManager.EvaluateExpression(btRadioPowerParameter.Show, btRadioPowerParameter);
                panelRadioPower.Enabled = mManager.EvaluateExpression(btRadioPowerParameter.State, btRadioPowerParameter);
            }

            if (btForceClassicModeParameter != null)
            {
                panelForceBT21Mode.Visible = mManager.EvaluateExpression(btForceClassicModeParameter.Show, btForceClassicModeParameter);
                panelForceBT21Mode.Enabled = mManager.EvaluateExpression(btForceClassicModeParameter.State, btForceClassicModeParameter);
            }

            // Associated Devices panels
            bool showPanel = false;
            // The associated panel combines all eight text parameters with OR. Because ||
            // short-circuits, once a flag is true later parameters' expressions are not evaluated
            // for it; for example, if only the base serial number's Show is true, the panel is
            // still visible.
            bool enablePanel = false;

            if (reader1DeviceNameParameter != null)
            {
                showPanel = showPanel || mManager.EvaluateExpression(reader1DeviceNameParameter.Show, reader1DeviceNameParameter);
                enablePanel = enablePanel || mManager.EvaluateExpression(reader1DeviceNameParameter.State, reader1DeviceNameParameter);
            }

            if (reader1DeviceTypeParameter != null)
            {
                showPanel = showPanel || mManager.EvaluateExpression(reader1DeviceTypeParameter.Show, reader1DeviceTypeParameter);
                enablePanel = enablePanel || mManager.EvaluateExpression(reader1DeviceTypeParameter.State, reader1DeviceTypeParameter);
            }

            if (reader1MACAddressParameter != null)
            {
                showPanel = showPanel || mManager.EvaluateExpression(reader1MACAddressParameter.Show, reader1MACAddressParameter);
                enablePanel = enablePanel || mManager.EvaluateExpression(reader1MACAddressParameter.State, reader1MACAddressParameter);
            }

            if (reader1SerNoParameter != null)
            {
                showPanel = showPanel || mManager.EvaluateExpression(reader1SerNoParameter.Show, reader1SerNoParameter);
                enablePanel = enablePanel || mManager.EvaluateExpression(reader1SerNoParameter.State, reader1SerNoParameter);
            }

            if (baseDeviceNameParameter != null)
            {
                showPanel = showPanel || mManager.EvaluateExpression(baseDeviceNameParameter.Show, baseDeviceNameParameter);
                enablePanel = enablePanel || mManager.EvaluateExpression(baseDeviceNameParameter.State, baseDeviceNameParameter);
            }

            if (baseDeviceTypeParameter != null)
            {
                showPanel = showPanel || mManager.EvaluateExpression(baseDeviceTypeParameter.Show, baseDeviceTypeParameter);
                enablePanel = enablePanel || mManager.EvaluateExpression(baseDeviceTypeParameter.State, baseDeviceTypeParameter);
            }

            if (baseMACAddressParameter != null)
            {
                showPanel = showPanel || mManager.EvaluateExpression(baseMACAddressParameter.Show, baseMACAddressParameter);
                enablePanel = enablePanel || mManager.EvaluateExpression(baseMACAddressParameter.State, baseMACAddressParameter);
            }

            if (baseSerNoParameter != null)
            {
                showPanel = showPanel || mManager.EvaluateExpression(baseSerNoParameter.Show, baseSerNoParameter);
                enablePanel = enablePanel || mManager.EvaluateExpression(baseSerNoParameter.State, baseSerNoParameter);
            }

            // If none of the eight parameters exist, both flags stay false and the panel is hidden
            // and disabled.
            panelAssociatedDevices.Visible = showPanel;
            panelAssociatedDevices.Enabled = enablePanel;

            UpdateSettingsOverrideWarning();

            // A non-empty override text means the base station controls these settings, so the
            // user cannot edit them here.
            bool settingsOverridden = !string.IsNullOrEmpty(GetSettingsOverrideText());

            panelNetworkProperties.Enabled = !settingsOverridden;
            panelEnableBluetooth.Enabled = !settingsOverridden;
        }

        /// <summary>
        /// Hides the warning panel when there is no override text; otherwise shows the panel with
        /// that text.
        /// </summary>
        private void UpdateSettingsOverrideWarning()
        {
            var settingsOverrideText = GetSettingsOverrideText();
            if (string.IsNullOrEmpty(settingsOverrideText))
            {
                panelSettingsOverride.Visible = false;
                return;
            }

            labelSettingsOverride.Text = settingsOverrideText;
            panelSettingsOverride.Visible = true;
        }

        /// <summary>
        /// Returns the override message only when the device supports the Bluetooth interface and
        /// the base station assigned flag exists and is true. In every other case it returns an
        /// empty string, which callers test with IsNullOrEmpty.
        /// </summary>
        private string GetSettingsOverrideText()
        {
            if (IsBluetoothDevice() && baseAssignedParameter != null && baseAssignedParameter.Value)
            {
                return UIResources.GetString("lblBaseOverride");
            }
            return "";
        }

        /// <summary>
        /// Checks support for the interface, a looser test than the configurability check Init
        /// uses.
        /// </summary>
        private bool IsBluetoothDevice()
        {
            return mManager.DeviceDetails.IsCommInterfaceSupported(CommunicationInterface.WirelessBluetooth);
        }


        //
        // Event Handler code
        //
        private void btEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Control.Enabled also reads false when a parent panel is disabled, for example under
            // the base-station override, so parameter changes then do not set the reboot flags.
            checkBoxEnableBluetooth.Checked = btEnabledParameter.Value;

            if (checkBoxEnableBluetooth.Enabled)
            {
                SetRebootFlags();
            }
        }

        private void checkBoxEnableBluetooth_CheckedChanged(object sender, System.EventArgs e)
        {
            // Writes the user's choice into the parameter, whose ValueChanged then runs the
            // handler above.
            btEnabledParameter.Value = checkBoxEnableBluetooth.Checked;
        }

        private void btDeviceAddressParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Pushes a changed device address into the read-only box; this is the only way its
            // text changes after Init.
            textBoxDeviceAddress.Text = btDeviceAddressParameter.Value;
        }

        private void btModuleFirmwareVersionParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            textBoxModuleFirmwareVersion.Text = btModuleFirmwareVersionParameter.Value;
        }

        private void btRadioPowerParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Moves the thumb to the new parameter value. The reboot check uses the enable
            // checkbox, not the track bar, to decide whether changes are editable.
            trackBarRadioPower.Value = btRadioPowerParameter.Value;

            if (checkBoxEnableBluetooth.Enabled)
            {
                SetRebootFlags();
            }
        }

        private void checkBoxForceBTClassicMode_CheckedChanged(object sender, System.EventArgs e)
        {
            // Mirrors btForceClassicModeParameter_ValueChanged below; changing this option never
            // sets the reboot flags.
            btForceClassicModeParameter.Value = checkBoxForceBTClassicMode.Checked;
        }

        private void btForceClassicModeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxForceBTClassicMode.Checked = btForceClassicModeParameter.Value;
        }

        private void reader1AssignedParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Unassign is enabled exactly while reader 1 is assigned. Assigning rebuilds the grid
            // row, and unassigning removes every grid row.
            buttonUnassign.Enabled = reader1AssignedParameter.Value;

            if (reader1AssignedParameter.Value)
            {
                AddAssignedDeviceInfoToGrid();
            }
            else
            {
                RemoveRowsFromGrid(dataGridViewBluetoothDevices.Rows.Count);
            }
        }

        private void baseAssignedParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Same as the reader handler, driven by the base station flag.
            buttonUnassign.Enabled = baseAssignedParameter.Value;

            if (baseAssignedParameter.Value)
            {
                AddAssignedDeviceInfoToGrid();
            }
            else
            {
                RemoveRowsFromGrid(dataGridViewBluetoothDevices.Rows.Count);
            }
        }

        private void baseSerNoParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Any change to one of the eight text parameters rebuilds the whole row, so the
            // handler does not need to know which field changed.
            AddAssignedDeviceInfoToGrid();
        }

        private void baseBTAddressParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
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

        private void reader1SerNoParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            AddAssignedDeviceInfoToGrid();
        }

        private void reader1BTAddressParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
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

        /// <summary>
        /// Binds a fresh DataTable with four localized columns, so the previous source and its row
        /// are discarded, then fills one row for the partner device. Parameters that do not exist
        /// leave their cell as DBNull. Column names must be distinct, because DataColumnCollection
        /// rejects duplicates.
        /// </summary>
        private void AddAssignedDeviceInfoToGrid()
        {
            //Create the Datatable that will be databound to the datagridview
            var myDatatable = new DataTable();
            myDatatable.Columns.Clear();
            myDatatable.Rows.Clear();

            myDatatable.Columns.Add(new DataColumn(UIResources.GetString("dGridBluetoothDevPropDevName")));
            myDatatable.Columns.Add(new DataColumn(UIResources.GetString("dGridBluetoothDevPropModel")));
            myDatatable.Columns.Add(new DataColumn(UIResources.GetString("dGridBluetoothDevPropBTAddr")));
            myDatatable.Columns.Add(new DataColumn(UIResources.GetString("dGridBluetoothDevPropSerNo")));

            // Binding regenerates the grid columns from the table, so their headers come from the
            // same resource keys SetLanguage uses.
            dataGridViewBluetoothDevices.DataSource = myDatatable;

            // NewRow only takes the table's schema; the row joins the table when InsertAt runs
            // below.
            var newRow = ((DataTable)dataGridViewBluetoothDevices.DataSource).NewRow();

            // The base station check comes first, so a device reporting both features shows reader
            // 1 data. A device reporting neither gets an empty row.
            if (mManager.DeviceDetails.Supports(ApplicationFeature.WirelessBase))
            {
                if (reader1DeviceNameParameter != null)
                {
                    newRow[0] = reader1DeviceNameParameter.Value;
                }

                if (reader1DeviceTypeParameter != null)
                {
                    newRow[1] = reader1DeviceTypeParameter.Value;
                }

                if (reader1MACAddressParameter != null)
                {
                    newRow[2] = reader1MACAddressParameter.Value;
                }

                if (reader1SerNoParameter != null)
                {
                    newRow[3] = reader1SerNoParameter.Value;
                }
            }
            else if (mManager.DeviceDetails.Supports(ApplicationFeature.WirelessReader))
            {
                if (baseDeviceNameParameter != null)
                {
                    newRow[0] = baseDeviceNameParameter.Value;
                }

                if (baseDeviceTypeParameter != null)
                {
                    newRow[1] = baseDeviceTypeParameter.Value;
                }

                if (baseMACAddressParameter != null)
                {
                    newRow[2] = baseMACAddressParameter.Value;
                }

                if (baseSerNoParameter != null)
                {
                    newRow[3] = baseSerNoParameter.Value;
                }
            }

            ((DataTable)dataGridViewBluetoothDevices.DataSource).Rows.InsertAt(newRow, 0);
        }

        /// <summary>
        /// Removes rows from the last index down so earlier indices stay valid; Rows = 2 removes
        /// index 1 then index 0, and Rows = 0 removes nothing.
        /// </summary>
        private void RemoveRowsFromGrid(int Rows)
        {
            //Remove loop must be in reverse cycle
            for (int x = Rows; x > 0; x--)
            {
                dataGridViewBluetoothDevices.Rows.RemoveAt(x - 1);
            }
        }

        private void SetRebootFlags()
        {
            // The chained assignment sets both the manager's reboot flag and this page's change
            // flag to true.
            AnyParameterChanges = mManager.ParameterChangesRebootRequired = true;
        }

        /// <summary>
        /// Clears only this page's flag; the manager's reboot flag is left as it is.
        /// </summary>
        public void ClearLocalRebootFlag()
        {
            AnyParameterChanges = false;
        }

        private void trackBarRadioPower_ValueChanged(object sender, EventArgs e)
        {
            // Writes the slider position into the parameter; the parameter's ValueChanged handler
            // then moves the thumb to the same value.
            btRadioPowerParameter.Value = trackBarRadioPower.Value;
        }

        /// <summary>
        /// Unassigns every assigned partner. Writing false to an assigned flag runs its handler,
        /// which disables the button and empties the grid.
        /// </summary>
        private void buttonUnassign_Click(object sender, EventArgs e)
        {
            //Lambda function
            Action UnassignWorker = () =>
            {
                if (reader1AssignedParameter != null)
                {
                    reader1AssignedParameter.Value = false;
                }

                if (baseAssignedParameter != null)
                {
                    baseAssignedParameter.Value = false;
                }

                // Clearing the page's and the manager's change and reboot flags after the flag
                // writes leaves no pending change recorded for the unassign.
                AnyParameterChanges = false;
                mManager.AnyParameterChanges = false;
                mManager.ParameterChangesRebootRequired = false;
            };

            // With unapplied changes the user is asked to apply them first. Only Yes runs the
            // apply worker. WaitForFinish blocks this UI thread until the apply ends. The unassign
            // below runs after the prompt unless the answer is Cancel.
            if (mManager.AnyParameterChanges)
            {
                var result = MessageBox.Show(this, UIResources.GetString("MessageBoxApplySettings"), UIResources.GetString("MessageBoxApplySettingsCaption"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Cancel)
                {
                    return;
                }
                if (result == DialogResult.Yes)
                {
                    ManagerBase.ApplyWorker worker = mManager.GetApplyWorker();
                    worker.StartWorker();
                    worker.WaitForFinish();

                    // The manual reboot notice appears only after Yes, and only when the apply
                    // still leaves the reboot flag set.
                    if (mManager.ParameterChangesRebootRequired)
                    {
                        MessageBox.Show(this, UIResources.GetString("MessageBoxManualRebootRequired"),
                            UIResources.GetString("MessageBoxApplyChangesAndRebootCaption"));
                    }
                }
            }

            // Runs after No, after Yes once the apply has finished, and right away when there were
            // no pending changes.
            UnassignWorker();
        }

        /// <summary>
        /// Not assigned in InitializeComponent, so it stays null and Dispose relies on the
        /// null-conditional call.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Releases the components container only on an explicit dispose, then lets the base class
        /// dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls created and laid out by InitializeComponent; Init and
        /// paramToSubscribe_ValueChanged toggle their visibility and enabled state.
        /// </summary>
        private Panel panelBluetoothSettings;
        private GroupBox groupBoxNetworkProperties;
        private Label labelDeviceAddress;
        private TextBox textBoxDeviceAddress;

        private GroupBox groupBoxAssociated;
        private DataGridView dataGridViewBluetoothDevices;
        private Panel panelNetworkProperties;
        private Panel panelAssociatedDevices;
        private Button buttonUnassign;
        private TextBox textBoxModuleFirmwareVersion;
        private Label labelModuleFirmwareVersion;
        private Label labelRadioPower;
        private TrackBar trackBarRadioPower;
        private CheckBox checkBoxForceBTClassicMode;
        private Label labelRadioPowerLow;
        private Label labelRadioPowerHigh;
        private Label labelRadioPowerMedium;
        private Panel panelRadioPower;
        private Panel panelModuleFirmwareVersion;
        private Panel panelForceBT21Mode;
        private TableLayoutPanel tableLayoutPanelNetworkProps;
        private Panel panelDeviceAddress;
        /// <summary>
        /// Holds the grid and the Unassign button inside the associated group.
        /// </summary>
        private Panel panel4;
        private Panel panelBluetoothInterface;
        private GroupBox groupBoxBluetoothInterface;
        private Panel panelEnableBluetooth;
        private CheckBox checkBoxEnableBluetooth;
        /// <summary>
        /// Shown by UpdateSettingsOverrideWarning only while the base station overrides the
        /// settings.
        /// </summary>
        private Panel panelSettingsOverride;
        private Label labelSettingsOverride;
        private PictureBox pictureBoxBaseOverride;

        /// <summary>
        /// Creates and nests the controls with layout suspended, then resumes it at the end. It
        /// wires four control events: the Unassign click, both checkboxes' CheckedChanged and the
        /// track bar's ValueChanged. Top-docked panels stack in reverse order of adding, so the
        /// interface group appears above the network group and the associated group.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BluetoothSettings));
            this.panelBluetoothSettings = new System.Windows.Forms.Panel();
            this.panelAssociatedDevices = new System.Windows.Forms.Panel();
            this.groupBoxAssociated = new System.Windows.Forms.GroupBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.dataGridViewBluetoothDevices = new System.Windows.Forms.DataGridView();
            this.buttonUnassign = new System.Windows.Forms.Button();
            this.panelNetworkProperties = new System.Windows.Forms.Panel();
            this.groupBoxNetworkProperties = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelNetworkProps = new System.Windows.Forms.TableLayoutPanel();
            this.panelDeviceAddress = new System.Windows.Forms.Panel();
            this.labelDeviceAddress = new System.Windows.Forms.Label();
            this.textBoxDeviceAddress = new System.Windows.Forms.TextBox();
            this.panelForceBT21Mode = new System.Windows.Forms.Panel();
            this.checkBoxForceBTClassicMode = new System.Windows.Forms.CheckBox();
            this.panelModuleFirmwareVersion = new System.Windows.Forms.Panel();
            this.labelModuleFirmwareVersion = new System.Windows.Forms.Label();
            this.textBoxModuleFirmwareVersion = new System.Windows.Forms.TextBox();
            this.panelRadioPower = new System.Windows.Forms.Panel();
            this.labelRadioPower = new System.Windows.Forms.Label();
            this.labelRadioPowerLow = new System.Windows.Forms.Label();
            this.trackBarRadioPower = new System.Windows.Forms.TrackBar();
            this.labelRadioPowerMedium = new System.Windows.Forms.Label();
            this.labelRadioPowerHigh = new System.Windows.Forms.Label();
            this.panelBluetoothInterface = new System.Windows.Forms.Panel();
            this.groupBoxBluetoothInterface = new System.Windows.Forms.GroupBox();
            this.panelSettingsOverride = new System.Windows.Forms.Panel();
            this.labelSettingsOverride = new System.Windows.Forms.Label();
            this.pictureBoxBaseOverride = new System.Windows.Forms.PictureBox();
            this.panelEnableBluetooth = new System.Windows.Forms.Panel();
            this.checkBoxEnableBluetooth = new System.Windows.Forms.CheckBox();
            this.panelBluetoothSettings.SuspendLayout();
            this.panelAssociatedDevices.SuspendLayout();
            this.groupBoxAssociated.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBluetoothDevices)).BeginInit();
            this.panelNetworkProperties.SuspendLayout();
            this.groupBoxNetworkProperties.SuspendLayout();
            this.tableLayoutPanelNetworkProps.SuspendLayout();
            this.panelDeviceAddress.SuspendLayout();
            this.panelForceBT21Mode.SuspendLayout();
            this.panelModuleFirmwareVersion.SuspendLayout();
            this.panelRadioPower.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarRadioPower)).BeginInit();
            this.panelBluetoothInterface.SuspendLayout();
            this.groupBoxBluetoothInterface.SuspendLayout();
            this.panelSettingsOverride.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBaseOverride)).BeginInit();
            this.panelEnableBluetooth.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBluetoothSettings
            // 
            this.panelBluetoothSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelBluetoothSettings.Controls.Add(this.panelAssociatedDevices);
            this.panelBluetoothSettings.Controls.Add(this.panelNetworkProperties);
            this.panelBluetoothSettings.Controls.Add(this.panelBluetoothInterface);
            this.panelBluetoothSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelBluetoothSettings.Location = new System.Drawing.Point(0, 0);
            this.panelBluetoothSettings.Name = "panelBluetoothSettings";
            this.panelBluetoothSettings.Padding = new System.Windows.Forms.Padding(6);
            this.panelBluetoothSettings.Size = new System.Drawing.Size(468, 437);
            this.panelBluetoothSettings.TabIndex = 0;
            // 
            // panelAssociatedDevices
            // 
            this.panelAssociatedDevices.AutoSize = true;
            this.panelAssociatedDevices.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelAssociatedDevices.Controls.Add(this.groupBoxAssociated);
            this.panelAssociatedDevices.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAssociatedDevices.Location = new System.Drawing.Point(6, 257);
            this.panelAssociatedDevices.Name = "panelAssociatedDevices";
            this.panelAssociatedDevices.Size = new System.Drawing.Size(456, 104);
            this.panelAssociatedDevices.TabIndex = 5;
            // 
            // groupBoxAssociated
            // 
            this.groupBoxAssociated.AutoSize = true;
            this.groupBoxAssociated.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxAssociated.Controls.Add(this.panel4);
            this.groupBoxAssociated.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxAssociated.Location = new System.Drawing.Point(0, 0);
            this.groupBoxAssociated.Name = "groupBoxAssociated";
            this.groupBoxAssociated.Size = new System.Drawing.Size(456, 104);
            this.groupBoxAssociated.TabIndex = 1;
            this.groupBoxAssociated.TabStop = false;
            this.groupBoxAssociated.Text = "associated base station / reader";
            // 
            // panel4
            // 
            this.panel4.AutoSize = true;
            this.panel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel4.Controls.Add(this.dataGridViewBluetoothDevices);
            this.panel4.Controls.Add(this.buttonUnassign);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(3, 16);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(450, 85);
            this.panel4.TabIndex = 8;
            // 
            // dataGridViewBluetoothDevices
            // 
            this.dataGridViewBluetoothDevices.AllowUserToAddRows = false;
            this.dataGridViewBluetoothDevices.AllowUserToDeleteRows = false;
            this.dataGridViewBluetoothDevices.AllowUserToResizeColumns = false;
            this.dataGridViewBluetoothDevices.AllowUserToResizeRows = false;
            this.dataGridViewBluetoothDevices.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewBluetoothDevices.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewBluetoothDevices.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dataGridViewBluetoothDevices.ColumnHeadersHeight = 21;
            this.dataGridViewBluetoothDevices.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewBluetoothDevices.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridViewBluetoothDevices.Location = new System.Drawing.Point(23, 13);
            this.dataGridViewBluetoothDevices.Name = "dataGridViewBluetoothDevices";
            this.dataGridViewBluetoothDevices.RowHeadersVisible = false;
            this.dataGridViewBluetoothDevices.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dataGridViewBluetoothDevices.Size = new System.Drawing.Size(403, 40);
            this.dataGridViewBluetoothDevices.TabIndex = 0;
            this.dataGridViewBluetoothDevices.TabStop = false;
            // 
            // buttonUnassign
            // 
            this.buttonUnassign.Location = new System.Drawing.Point(146, 59);
            this.buttonUnassign.Name = "buttonUnassign";
            this.buttonUnassign.Size = new System.Drawing.Size(157, 23);
            this.buttonUnassign.TabIndex = 7;
            this.buttonUnassign.Text = "unassign";
            this.buttonUnassign.UseVisualStyleBackColor = true;
            this.buttonUnassign.Click += new System.EventHandler(this.buttonUnassign_Click);
            // 
            // panelNetworkProperties
            // 
            this.panelNetworkProperties.AutoSize = true;
            this.panelNetworkProperties.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelNetworkProperties.Controls.Add(this.groupBoxNetworkProperties);
            this.panelNetworkProperties.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelNetworkProperties.Location = new System.Drawing.Point(6, 59);
            this.panelNetworkProperties.Name = "panelNetworkProperties";
            this.panelNetworkProperties.Size = new System.Drawing.Size(456, 198);
            this.panelNetworkProperties.TabIndex = 3;
            // 
            // groupBoxNetworkProperties
            // 
            this.groupBoxNetworkProperties.AutoSize = true;
            this.groupBoxNetworkProperties.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxNetworkProperties.Controls.Add(this.tableLayoutPanelNetworkProps);
            this.groupBoxNetworkProperties.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxNetworkProperties.Location = new System.Drawing.Point(0, 0);
            this.groupBoxNetworkProperties.Name = "groupBoxNetworkProperties";
            this.groupBoxNetworkProperties.Size = new System.Drawing.Size(456, 198);
            this.groupBoxNetworkProperties.TabIndex = 0;
            this.groupBoxNetworkProperties.TabStop = false;
            this.groupBoxNetworkProperties.Text = "network properties";
            // 
            // tableLayoutPanelNetworkProps
            // 
            this.tableLayoutPanelNetworkProps.AutoSize = true;
            this.tableLayoutPanelNetworkProps.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelNetworkProps.ColumnCount = 1;
            this.tableLayoutPanelNetworkProps.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelNetworkProps.Controls.Add(this.panelDeviceAddress, 0, 0);
            this.tableLayoutPanelNetworkProps.Controls.Add(this.panelForceBT21Mode, 0, 3);
            this.tableLayoutPanelNetworkProps.Controls.Add(this.panelModuleFirmwareVersion, 0, 1);
            this.tableLayoutPanelNetworkProps.Controls.Add(this.panelRadioPower, 0, 2);
            this.tableLayoutPanelNetworkProps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelNetworkProps.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanelNetworkProps.Name = "tableLayoutPanelNetworkProps";
            this.tableLayoutPanelNetworkProps.RowCount = 4;
            this.tableLayoutPanelNetworkProps.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelNetworkProps.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelNetworkProps.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelNetworkProps.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelNetworkProps.Size = new System.Drawing.Size(450, 179);
            this.tableLayoutPanelNetworkProps.TabIndex = 7;
            // 
            // panelDeviceAddress
            // 
            this.panelDeviceAddress.AutoSize = true;
            this.panelDeviceAddress.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelDeviceAddress.Controls.Add(this.labelDeviceAddress);
            this.panelDeviceAddress.Controls.Add(this.textBoxDeviceAddress);
            this.panelDeviceAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDeviceAddress.Location = new System.Drawing.Point(3, 3);
            this.panelDeviceAddress.Name = "panelDeviceAddress";
            this.panelDeviceAddress.Size = new System.Drawing.Size(456, 29);
            this.panelDeviceAddress.TabIndex = 6;
            // 
            // labelDeviceAddress
            // 
            this.labelDeviceAddress.AutoSize = true;
            this.labelDeviceAddress.Location = new System.Drawing.Point(0, 9);
            this.labelDeviceAddress.Name = "labelDeviceAddress";
            this.labelDeviceAddress.Size = new System.Drawing.Size(79, 13);
            this.labelDeviceAddress.TabIndex = 0;
            this.labelDeviceAddress.Text = "device address";
            // 
            // textBoxDeviceAddress
            // 
            this.textBoxDeviceAddress.Location = new System.Drawing.Point(181, 6);
            this.textBoxDeviceAddress.Name = "textBoxDeviceAddress";
            this.textBoxDeviceAddress.ReadOnly = true;
            this.textBoxDeviceAddress.Size = new System.Drawing.Size(241, 20);
            this.textBoxDeviceAddress.TabIndex = 1;
            // 
            // panelForceBT21Mode
            // 
            this.panelForceBT21Mode.AutoSize = true;
            this.panelForceBT21Mode.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelForceBT21Mode.Controls.Add(this.checkBoxForceBTClassicMode);
            this.panelForceBT21Mode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelForceBT21Mode.Location = new System.Drawing.Point(3, 147);
            this.panelForceBT21Mode.Name = "panelForceBT21Mode";
            this.panelForceBT21Mode.Size = new System.Drawing.Size(456, 29);
            this.panelForceBT21Mode.TabIndex = 5;
            // 
            // checkBoxForceBTClassicMode
            // 
            this.checkBoxForceBTClassicMode.AutoSize = true;
            this.checkBoxForceBTClassicMode.Location = new System.Drawing.Point(8, 9);
            this.checkBoxForceBTClassicMode.Name = "checkBoxForceBTClassicMode";
            this.checkBoxForceBTClassicMode.Size = new System.Drawing.Size(185, 17);
            this.checkBoxForceBTClassicMode.TabIndex = 3;
            this.checkBoxForceBTClassicMode.Text = "force bluetooth 2.1 (classic) mode";
            this.checkBoxForceBTClassicMode.UseVisualStyleBackColor = true;
            this.checkBoxForceBTClassicMode.CheckedChanged += new System.EventHandler(this.checkBoxForceBTClassicMode_CheckedChanged);
            // 
            // panelModuleFirmwareVersion
            // 
            this.panelModuleFirmwareVersion.AutoSize = true;
            this.panelModuleFirmwareVersion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelModuleFirmwareVersion.Controls.Add(this.labelModuleFirmwareVersion);
            this.panelModuleFirmwareVersion.Controls.Add(this.textBoxModuleFirmwareVersion);
            this.panelModuleFirmwareVersion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelModuleFirmwareVersion.Location = new System.Drawing.Point(3, 38);
            this.panelModuleFirmwareVersion.Name = "panelModuleFirmwareVersion";
            this.panelModuleFirmwareVersion.Size = new System.Drawing.Size(456, 29);
            this.panelModuleFirmwareVersion.TabIndex = 3;
            // 
            // labelModuleFirmwareVersion
            // 
            this.labelModuleFirmwareVersion.AutoSize = true;
            this.labelModuleFirmwareVersion.Location = new System.Drawing.Point(0, 9);
            this.labelModuleFirmwareVersion.Name = "labelModuleFirmwareVersion";
            this.labelModuleFirmwareVersion.Size = new System.Drawing.Size(120, 13);
            this.labelModuleFirmwareVersion.TabIndex = 0;
            this.labelModuleFirmwareVersion.Text = "module firmware version";
            // 
            // textBoxModuleFirmwareVersion
            // 
            this.textBoxModuleFirmwareVersion.Location = new System.Drawing.Point(182, 6);
            this.textBoxModuleFirmwareVersion.Name = "textBoxModuleFirmwareVersion";
            this.textBoxModuleFirmwareVersion.ReadOnly = true;
            this.textBoxModuleFirmwareVersion.Size = new System.Drawing.Size(241, 20);
            this.textBoxModuleFirmwareVersion.TabIndex = 1;
            // 
            // panelRadioPower
            // 
            this.panelRadioPower.AutoSize = true;
            this.panelRadioPower.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelRadioPower.Controls.Add(this.labelRadioPower);
            this.panelRadioPower.Controls.Add(this.labelRadioPowerLow);
            this.panelRadioPower.Controls.Add(this.trackBarRadioPower);
            this.panelRadioPower.Controls.Add(this.labelRadioPowerMedium);
            this.panelRadioPower.Controls.Add(this.labelRadioPowerHigh);
            this.panelRadioPower.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRadioPower.Location = new System.Drawing.Point(3, 73);
            this.panelRadioPower.Name = "panelRadioPower";
            this.panelRadioPower.Size = new System.Drawing.Size(456, 68);
            this.panelRadioPower.TabIndex = 4;
            // 
            // labelRadioPower
            // 
            this.labelRadioPower.AutoSize = true;
            this.labelRadioPower.Location = new System.Drawing.Point(0, 9);
            this.labelRadioPower.Name = "labelRadioPower";
            this.labelRadioPower.Size = new System.Drawing.Size(62, 13);
            this.labelRadioPower.TabIndex = 0;
            this.labelRadioPower.Text = "radio power";
            // 
            // labelRadioPowerLow
            // 
            this.labelRadioPowerLow.AutoSize = true;
            this.labelRadioPowerLow.Location = new System.Drawing.Point(178, 55);
            this.labelRadioPowerLow.Name = "labelRadioPowerLow";
            this.labelRadioPowerLow.Size = new System.Drawing.Size(23, 13);
            this.labelRadioPowerLow.TabIndex = 0;
            this.labelRadioPowerLow.Text = "low";
            // 
            // trackBarRadioPower
            // 
            this.trackBarRadioPower.Location = new System.Drawing.Point(175, 7);
            this.trackBarRadioPower.Name = "trackBarRadioPower";
            this.trackBarRadioPower.Size = new System.Drawing.Size(255, 45);
            this.trackBarRadioPower.TabIndex = 2;
            this.trackBarRadioPower.Value = 5;
            this.trackBarRadioPower.ValueChanged += new System.EventHandler(this.trackBarRadioPower_ValueChanged);
            // 
            // labelRadioPowerMedium
            // 
            this.labelRadioPowerMedium.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelRadioPowerMedium.Location = new System.Drawing.Point(245, 56);
            this.labelRadioPowerMedium.Name = "labelRadioPowerMedium";
            this.labelRadioPowerMedium.Size = new System.Drawing.Size(116, 12);
            this.labelRadioPowerMedium.TabIndex = 0;
            this.labelRadioPowerMedium.Text = "medium";
            this.labelRadioPowerMedium.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelRadioPowerHigh
            // 
            this.labelRadioPowerHigh.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.labelRadioPowerHigh.AutoSize = true;
            this.labelRadioPowerHigh.Location = new System.Drawing.Point(395, 55);
            this.labelRadioPowerHigh.Name = "labelRadioPowerHigh";
            this.labelRadioPowerHigh.Size = new System.Drawing.Size(27, 13);
            this.labelRadioPowerHigh.TabIndex = 0;
            this.labelRadioPowerHigh.Text = "high";
            this.labelRadioPowerHigh.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // panelBluetoothInterface
            // 
            this.panelBluetoothInterface.Controls.Add(this.groupBoxBluetoothInterface);
            this.panelBluetoothInterface.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelBluetoothInterface.Location = new System.Drawing.Point(6, 6);
            this.panelBluetoothInterface.Name = "panelBluetoothInterface";
            this.panelBluetoothInterface.Size = new System.Drawing.Size(456, 53);
            this.panelBluetoothInterface.TabIndex = 7;
            // 
            // groupBoxBluetoothInterface
            // 
            this.groupBoxBluetoothInterface.Controls.Add(this.panelSettingsOverride);
            this.groupBoxBluetoothInterface.Controls.Add(this.panelEnableBluetooth);
            this.groupBoxBluetoothInterface.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxBluetoothInterface.Location = new System.Drawing.Point(0, 0);
            this.groupBoxBluetoothInterface.Name = "groupBoxBluetoothInterface";
            this.groupBoxBluetoothInterface.Size = new System.Drawing.Size(456, 53);
            this.groupBoxBluetoothInterface.TabIndex = 0;
            this.groupBoxBluetoothInterface.TabStop = false;
            this.groupBoxBluetoothInterface.Text = "bluetooth interface";
            // 
            // panelSettingsOverride
            // 
            this.panelSettingsOverride.Controls.Add(this.labelSettingsOverride);
            this.panelSettingsOverride.Controls.Add(this.pictureBoxBaseOverride);
            this.panelSettingsOverride.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSettingsOverride.Location = new System.Drawing.Point(136, 16);
            this.panelSettingsOverride.Margin = new System.Windows.Forms.Padding(0);
            this.panelSettingsOverride.Name = "panelSettingsOverride";
            this.panelSettingsOverride.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.panelSettingsOverride.Size = new System.Drawing.Size(317, 34);
            this.panelSettingsOverride.TabIndex = 2;
            // 
            // labelSettingsOverride
            // 
            this.labelSettingsOverride.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSettingsOverride.Location = new System.Drawing.Point(24, 0);
            this.labelSettingsOverride.Margin = new System.Windows.Forms.Padding(0);
            this.labelSettingsOverride.Name = "labelSettingsOverride";
            this.labelSettingsOverride.Size = new System.Drawing.Size(293, 34);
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
            // panelEnableBluetooth
            // 
            this.panelEnableBluetooth.Controls.Add(this.checkBoxEnableBluetooth);
            this.panelEnableBluetooth.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelEnableBluetooth.Location = new System.Drawing.Point(3, 16);
            this.panelEnableBluetooth.Name = "panelEnableBluetooth";
            this.panelEnableBluetooth.Size = new System.Drawing.Size(133, 34);
            this.panelEnableBluetooth.TabIndex = 0;
            // 
            // checkBoxEnableBluetooth
            // 
            this.checkBoxEnableBluetooth.AutoSize = true;
            this.checkBoxEnableBluetooth.Location = new System.Drawing.Point(19, 10);
            this.checkBoxEnableBluetooth.Name = "checkBoxEnableBluetooth";
            this.checkBoxEnableBluetooth.Size = new System.Drawing.Size(58, 17);
            this.checkBoxEnableBluetooth.TabIndex = 0;
            this.checkBoxEnableBluetooth.Text = "enable";
            this.checkBoxEnableBluetooth.UseVisualStyleBackColor = true;
            this.checkBoxEnableBluetooth.CheckedChanged += new System.EventHandler(this.checkBoxEnableBluetooth_CheckedChanged);
            // 
            // BluetoothSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.panelBluetoothSettings);
            this.Name = "BluetoothSettings";
            this.Size = new System.Drawing.Size(468, 440);
            this.panelBluetoothSettings.ResumeLayout(false);
            this.panelBluetoothSettings.PerformLayout();
            this.panelAssociatedDevices.ResumeLayout(false);
            this.panelAssociatedDevices.PerformLayout();
            this.groupBoxAssociated.ResumeLayout(false);
            this.groupBoxAssociated.PerformLayout();
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBluetoothDevices)).EndInit();
            this.panelNetworkProperties.ResumeLayout(false);
            this.panelNetworkProperties.PerformLayout();
            this.groupBoxNetworkProperties.ResumeLayout(false);
            this.groupBoxNetworkProperties.PerformLayout();
            this.tableLayoutPanelNetworkProps.ResumeLayout(false);
            this.tableLayoutPanelNetworkProps.PerformLayout();
            this.panelDeviceAddress.ResumeLayout(false);
            this.panelDeviceAddress.PerformLayout();
            this.panelForceBT21Mode.ResumeLayout(false);
            this.panelForceBT21Mode.PerformLayout();
            this.panelModuleFirmwareVersion.ResumeLayout(false);
            this.panelModuleFirmwareVersion.PerformLayout();
            this.panelRadioPower.ResumeLayout(false);
            this.panelRadioPower.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarRadioPower)).EndInit();
            this.panelBluetoothInterface.ResumeLayout(false);
            this.groupBoxBluetoothInterface.ResumeLayout(false);
            this.panelSettingsOverride.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBaseOverride)).EndInit();
            this.panelEnableBluetooth.ResumeLayout(false);
            this.panelEnableBluetooth.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
