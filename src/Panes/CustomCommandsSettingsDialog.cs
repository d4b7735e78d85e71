/*
 * Binds six device settings to checkboxes and text boxes on one pane: two on/off switches
 * (programmable serial trigger and echo commands), the trigger-on and trigger-off strings, and the
 * header and terminator strings. Assigning Manager runs Init, which looks each setting up by its
 * path in the main setup. Init hides the controls of any setting that is absent, fills the rest
 * from the setting values, registers table-view nodes and subscribes to each setting's
 * ValueChanged. Clearing Manager runs UnInit, which removes those subscriptions. Values flow both
 * ways: checkbox changes and text committed with Return or on leaving a box are written to the
 * settings, and setting changes are copied back into the controls.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.Business;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    /// <summary>
    /// Settings pane for the serial trigger strings and the command echo header and footer.
    /// </summary>
    public class CustomCommandsSettingsDialog : PaneDialogBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private HelpProvider helpProvider1;
        private Panel panelBack;
        private GroupBox groupBoxEchoCommands;
        private Label labelCommandHeader;
        private GroupBox groupBoxSerialTrigger;
        private Label labelTriggerOFF;
        private Label labelTriggerON;
        private TextBox textBoxTriggerOFF;
        private TextBox textBoxTriggerON;
        private TextBox textBoxCommandFooter;
        private TextBox textBoxCommandHeader;
        private Label labelCommandFooter;
        private CheckBox checkBoxEchoCommands;
        private CheckBox checkBoxSerialTrigger;

        /// <summary>
        /// Each parameter field is null when its path is not found in the main setup, and every
        /// later use of it is guarded by a null check, except in the control event handlers.
        /// </summary>
        private TextParameter SerialTriggerOnParameter;
        private TextParameter SerialTriggerOffParameter;
        private TextParameter protocolHeaderParameter;
        private TextParameter protocolTerminatorParameter;
        private BooleanParameter echoCommandsParameter;
        private BooleanParameter programmableSerialTriggerParameter;
        /// <summary>
        /// Set through the Manager property; Init reads the device details and the setup container
        /// from it.
        /// </summary>
        private ManagerBase mManager;

        /// <summary>
        /// Paths passed to ContentDataObject in Init, one per parameter field.
        /// </summary>
        private string serialTriggerOnPathId = "/Communication/Protocols/raw/Trigger on";
        private string serialTriggerOffPathId = "/Communication/Protocols/raw/Trigger off";
        private string protocolHeaderPathId = "/Communication/Protocols/raw/Protocol header";
        private string protocolTerminatorPathId = "/Communication/Protocols/raw/Protocol terminator";
        private string echoCommandsPathId = "/Communication/Protocols/raw/Echo commands";
        private string programmableSerialTriggerPathId = "/Communication/Protocols/raw/Programmable serial trigger";

        public CustomCommandsSettingsDialog()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // Only the title is localized here; the labels and group boxes keep their designer
            // placeholder text until SetLanguage runs.
            this.Text = this.TitleText = UIResources.GetString("dlgCustomCommands");
            this.Name = UIResources.GetString("CustomCommandsPaneNameEnglish");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released when disposing; the base class is disposed in
            // both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomCommandsSettingsDialog));
            this.panelBack = new System.Windows.Forms.Panel();
            this.checkBoxEchoCommands = new System.Windows.Forms.CheckBox();
            this.checkBoxSerialTrigger = new System.Windows.Forms.CheckBox();
            this.groupBoxEchoCommands = new System.Windows.Forms.GroupBox();
            this.textBoxCommandFooter = new System.Windows.Forms.TextBox();
            this.textBoxCommandHeader = new System.Windows.Forms.TextBox();
            this.labelCommandFooter = new System.Windows.Forms.Label();
            this.labelCommandHeader = new System.Windows.Forms.Label();
            this.groupBoxSerialTrigger = new System.Windows.Forms.GroupBox();
            this.labelTriggerOFF = new System.Windows.Forms.Label();
            this.labelTriggerON = new System.Windows.Forms.Label();
            this.textBoxTriggerOFF = new System.Windows.Forms.TextBox();
            this.textBoxTriggerON = new System.Windows.Forms.TextBox();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.panelBack.SuspendLayout();
            this.groupBoxEchoCommands.SuspendLayout();
            this.groupBoxSerialTrigger.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.checkBoxEchoCommands);
            this.panelBack.Controls.Add(this.checkBoxSerialTrigger);
            this.panelBack.Controls.Add(this.groupBoxEchoCommands);
            this.panelBack.Controls.Add(this.groupBoxSerialTrigger);
            this.panelBack.Location = new System.Drawing.Point(0, 32);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(464, 253);
            this.panelBack.TabIndex = 2;
            // 
            // checkBoxEchoCommands
            // 
            this.checkBoxEchoCommands.AutoSize = true;
            this.checkBoxEchoCommands.Location = new System.Drawing.Point(16, 132);
            this.checkBoxEchoCommands.Name = "checkBoxEchoCommands";
            this.checkBoxEchoCommands.Size = new System.Drawing.Size(15, 14);
            this.checkBoxEchoCommands.TabIndex = 4;
            this.checkBoxEchoCommands.UseVisualStyleBackColor = true;
            this.checkBoxEchoCommands.CheckedChanged += new System.EventHandler(this.checkBoxEchoCommands_CheckedChanged);
            // 
            // checkBoxSerialTrigger
            // 
            this.checkBoxSerialTrigger.AutoSize = true;
            this.checkBoxSerialTrigger.Location = new System.Drawing.Point(16, 24);
            this.checkBoxSerialTrigger.Name = "checkBoxSerialTrigger";
            this.checkBoxSerialTrigger.Size = new System.Drawing.Size(15, 14);
            this.checkBoxSerialTrigger.TabIndex = 3;
            this.checkBoxSerialTrigger.UseVisualStyleBackColor = true;
            this.checkBoxSerialTrigger.CheckedChanged += new System.EventHandler(this.checkBoxSerialTrigger_CheckedChanged);
            // 
            // groupBoxEchoCommands
            // 
            this.groupBoxEchoCommands.Controls.Add(this.textBoxCommandFooter);
            this.groupBoxEchoCommands.Controls.Add(this.textBoxCommandHeader);
            this.groupBoxEchoCommands.Controls.Add(this.labelCommandFooter);
            this.groupBoxEchoCommands.Controls.Add(this.labelCommandHeader);
            this.groupBoxEchoCommands.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxEchoCommands.Location = new System.Drawing.Point(43, 128);
            this.groupBoxEchoCommands.Name = "groupBoxEchoCommands";
            this.groupBoxEchoCommands.Size = new System.Drawing.Size(418, 106);
            this.groupBoxEchoCommands.TabIndex = 2;
            this.groupBoxEchoCommands.TabStop = false;
            this.groupBoxEchoCommands.Text = "groupBox1";
            // 
            // textBoxCommandFooter
            // 
            this.textBoxCommandFooter.Location = new System.Drawing.Point(141, 63);
            this.textBoxCommandFooter.Name = "textBoxCommandFooter";
            this.textBoxCommandFooter.Size = new System.Drawing.Size(249, 20);
            this.textBoxCommandFooter.TabIndex = 3;
            this.textBoxCommandFooter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxCommandFooter_KeyDown);
            this.textBoxCommandFooter.Leave += new System.EventHandler(this.textBoxCommandFooter_Leave);
            // 
            // textBoxCommandHeader
            // 
            this.textBoxCommandHeader.Location = new System.Drawing.Point(141, 30);
            this.textBoxCommandHeader.Name = "textBoxCommandHeader";
            this.textBoxCommandHeader.Size = new System.Drawing.Size(249, 20);
            this.textBoxCommandHeader.TabIndex = 2;
            this.textBoxCommandHeader.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxCommandHeader_KeyDown);
            this.textBoxCommandHeader.Leave += new System.EventHandler(this.textBoxCommandHeader_Leave);
            // 
            // labelCommandFooter
            // 
            this.labelCommandFooter.AutoSize = true;
            this.labelCommandFooter.Location = new System.Drawing.Point(19, 70);
            this.labelCommandFooter.Name = "labelCommandFooter";
            this.labelCommandFooter.Size = new System.Drawing.Size(35, 13);
            this.labelCommandFooter.TabIndex = 1;
            this.labelCommandFooter.Text = "label1";
            // 
            // labelCommandHeader
            // 
            this.labelCommandHeader.AutoSize = true;
            this.labelCommandHeader.Location = new System.Drawing.Point(19, 33);
            this.labelCommandHeader.Name = "labelCommandHeader";
            this.labelCommandHeader.Size = new System.Drawing.Size(35, 13);
            this.labelCommandHeader.TabIndex = 0;
            this.labelCommandHeader.Text = "label1";
            // 
            // groupBoxSerialTrigger
            // 
            this.groupBoxSerialTrigger.Controls.Add(this.labelTriggerOFF);
            this.groupBoxSerialTrigger.Controls.Add(this.labelTriggerON);
            this.groupBoxSerialTrigger.Controls.Add(this.textBoxTriggerOFF);
            this.groupBoxSerialTrigger.Controls.Add(this.textBoxTriggerON);
            this.groupBoxSerialTrigger.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxSerialTrigger.Location = new System.Drawing.Point(43, 18);
            this.groupBoxSerialTrigger.Name = "groupBoxSerialTrigger";
            this.groupBoxSerialTrigger.Size = new System.Drawing.Size(418, 96);
            this.groupBoxSerialTrigger.TabIndex = 1;
            this.groupBoxSerialTrigger.TabStop = false;
            this.groupBoxSerialTrigger.Text = "groupBoxSerialTrigger";
            // 
            // labelTriggerOFF
            // 
            this.labelTriggerOFF.AutoSize = true;
            this.labelTriggerOFF.Location = new System.Drawing.Point(19, 57);
            this.labelTriggerOFF.Name = "labelTriggerOFF";
            this.labelTriggerOFF.Size = new System.Drawing.Size(35, 13);
            this.labelTriggerOFF.TabIndex = 3;
            this.labelTriggerOFF.Text = "label1";
            // 
            // labelTriggerON
            // 
            this.labelTriggerON.AutoSize = true;
            this.labelTriggerON.Location = new System.Drawing.Point(19, 22);
            this.labelTriggerON.Name = "labelTriggerON";
            this.labelTriggerON.Size = new System.Drawing.Size(35, 13);
            this.labelTriggerON.TabIndex = 2;
            this.labelTriggerON.Text = "label1";
            // 
            // textBoxTriggerOFF
            // 
            this.textBoxTriggerOFF.Location = new System.Drawing.Point(141, 54);
            this.textBoxTriggerOFF.Name = "textBoxTriggerOFF";
            this.textBoxTriggerOFF.Size = new System.Drawing.Size(249, 20);
            this.textBoxTriggerOFF.TabIndex = 1;
            this.textBoxTriggerOFF.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxTriggerOFF_KeyDown);
            this.textBoxTriggerOFF.Leave += new System.EventHandler(this.textBoxTriggerOFF_Leave);
            // 
            // textBoxTriggerON
            // 
            this.textBoxTriggerON.Location = new System.Drawing.Point(141, 19);
            this.textBoxTriggerON.Name = "textBoxTriggerON";
            this.textBoxTriggerON.Size = new System.Drawing.Size(249, 20);
            this.textBoxTriggerON.TabIndex = 0;
            this.textBoxTriggerON.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxTriggerON_KeyDown);
            this.textBoxTriggerON.Leave += new System.EventHandler(this.textBoxTriggerON_Leave);
            // 
            // CustomCommandsSettingsDialog
            // 
            this.Controls.Add(this.panelBack);
            this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
            this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
            this.Name = "CustomCommandsSettingsDialog";
            this.Size = new System.Drawing.Size(464, 287);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.panelBack.PerformLayout();
            this.groupBoxEchoCommands.ResumeLayout(false);
            this.groupBoxEchoCommands.PerformLayout();
            this.groupBoxSerialTrigger.ResumeLayout(false);
            this.groupBoxSerialTrigger.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion


        #region Localization
        /// <summary>
        /// Replaces the "label1" and "groupBox1" placeholders set in InitializeComponent with
        /// resource strings, and refreshes the title.
        /// </summary>
        public override void SetLanguage()
        {
            this.Text = this.TitleText = UIResources.GetString("dlgCustomCommands");
            this.labelCommandFooter.Text = UIResources.GetString("lblCmdFooter");
            this.labelCommandHeader.Text = UIResources.GetString("lblCmdHeader");
            this.groupBoxEchoCommands.Text = UIResources.GetString("grpEchoCommands");
            this.groupBoxSerialTrigger.Text = UIResources.GetString("grpSerialTrigger");
            this.labelTriggerON.Text = UIResources.GetString("lblTriggerOn");
            this.labelTriggerOFF.Text = UIResources.GetString("lblTriggerOff");
        }
        #endregion

        [
       Description("This is the dockstyle that the dialog was designed to have"),
       Browsable(true),
       Category("Layout")
        ]
        public override DockStyle RecommendedDockStyle
        {
            get
            {
                // The pane requests no docking, so it keeps the fixed size set in
                // InitializeComponent.
                return DockStyle.None;
            }
        }

        /// <summary>
        /// Runs each time a manager with a setup container is assigned. Lookups go boolean, then
        /// text, so a group's switch decides whether its header nodes are added around its text
        /// nodes.
        /// </summary>
        public void Init()
        {
            // Empties the parameter list and the table-view nodes so a repeated Init does not add
            // duplicate entries.
            mContentParameters.Clear();
            ClearTableViewNodes();
            AddTableViewNode(new TableViewHeaderNode(this, 1));
            // On any mount type other than a reader, every control is hidden and the method
            // returns before any parameter is looked up or subscribed.
            if (mManager.DeviceDetails.MountType != DataManDeviceDetails.DeviceMountType.eReader)
            {
                groupBoxSerialTrigger.Visible = false;
                checkBoxSerialTrigger.Visible = false;
                labelTriggerON.Visible = false;
                labelTriggerOFF.Visible = false;
                textBoxTriggerON.Visible = false;
                textBoxTriggerOFF.Visible = false;
                groupBoxEchoCommands.Visible = false;
                checkBoxEchoCommands.Visible = false;
                labelCommandHeader.Visible = false;
                labelCommandFooter.Visible = false;
                textBoxCommandHeader.Visible = false;
                textBoxCommandFooter.Visible = false;
                return;
            }
            // A direct cast, so an object at this path that is not a BooleanParameter throws
            // InvalidCastException instead of yielding null.
            programmableSerialTriggerParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObject(programmableSerialTriggerPathId);
            if (programmableSerialTriggerParameter == null)
            {
                groupBoxSerialTrigger.Visible = false;
                checkBoxSerialTrigger.Visible = false;
                labelTriggerON.Visible = false;
                labelTriggerOFF.Visible = false;
                textBoxTriggerON.Visible = false;
                textBoxTriggerOFF.Visible = false;
            }
            echoCommandsParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObject(echoCommandsPathId);
            if (echoCommandsParameter == null)
            {
                groupBoxEchoCommands.Visible = false;
                checkBoxEchoCommands.Visible = false;
                labelCommandHeader.Visible = false;
                labelCommandFooter.Visible = false;
                textBoxCommandHeader.Visible = false;
                textBoxCommandFooter.Visible = false;
            }
            // When both switches are missing the pane shows nothing, so the text parameters are
            // never looked up and SubscribeDependentParams is not called.
            if (programmableSerialTriggerParameter == null && echoCommandsParameter == null) return;
            if (programmableSerialTriggerParameter != null)
            {
                mContentParameters.Add(programmableSerialTriggerParameter);
                // The boolean node is tied to the group box, and the header node of 3 added next
                // is paired with the header node of 2 added after the trigger text nodes.
                AddTableViewNode(new TableViewBooleanNode(groupBoxSerialTrigger, programmableSerialTriggerParameter));
                AddTableViewNode(new TableViewHeaderNode(3));
                labelTriggerOFF.Visible = true;
                labelTriggerON.Visible = true;
                textBoxTriggerON.Visible = true;
                textBoxTriggerOFF.Visible = true;
                checkBoxSerialTrigger.Visible = true;
                groupBoxSerialTrigger.Visible = true;
                // Assignment runs right to left: the checkbox takes the parameter value and both
                // text boxes are enabled only when it is true. A change in Checked raises
                // checkBoxSerialTrigger_CheckedChanged, which writes the same value back to the
                // parameter.
                this.textBoxTriggerOFF.Enabled = this.textBoxTriggerON.Enabled = this.checkBoxSerialTrigger.Checked = this.programmableSerialTriggerParameter.Value;
                this.programmableSerialTriggerParameter.ValueChanged += new ParameterValueChangedHandler(programmableSerialTriggerParameter_ValueChanged);
            }

            // Looked up even when the switch is missing. The text boxes are then children of a
            // hidden group box, so making them visible below does not show them.
            SerialTriggerOnParameter = (TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(serialTriggerOnPathId);
            if (SerialTriggerOnParameter == null)
            {
                textBoxTriggerON.Visible = false;
                labelTriggerON.Visible = false;
            }
            else
            {
                mContentParameters.Add(SerialTriggerOnParameter);
                AddTableViewNode(new TableViewTextNode(labelTriggerON, SerialTriggerOnParameter));
                labelTriggerON.Visible = true;
                textBoxTriggerON.Visible = true;
                textBoxTriggerON.Text = SerialTriggerOnParameter.Value;
                // A Length of zero or less keeps the text box's default limit; for example, a
                // Length of 8 caps typing at 8 characters.
                if (SerialTriggerOnParameter.Length > 0) textBoxTriggerON.MaxLength = SerialTriggerOnParameter.Length;
                // Keeps the text box in step when the value is changed elsewhere, for example by
                // another pane.
                SerialTriggerOnParameter.ValueChanged += new ParameterValueChangedHandler(SerialTriggerOnParameter_ValueChanged);
            }
            SerialTriggerOffParameter = (TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(serialTriggerOffPathId);
            if (SerialTriggerOffParameter == null)
            {
                labelTriggerOFF.Visible = false;
                textBoxTriggerOFF.Visible = false;
            }
            else
            {
                mContentParameters.Add(SerialTriggerOffParameter);
                AddTableViewNode(new TableViewTextNode(labelTriggerOFF, SerialTriggerOffParameter));
                labelTriggerOFF.Visible = true;
                textBoxTriggerOFF.Visible = true;
                textBoxTriggerOFF.Text = SerialTriggerOffParameter.Value;
                if (SerialTriggerOffParameter.Length > 0) textBoxTriggerOFF.MaxLength = SerialTriggerOffParameter.Length;
                SerialTriggerOffParameter.ValueChanged += new ParameterValueChangedHandler(SerialTriggerOffParameter_ValueChanged);
            }

            if (programmableSerialTriggerParameter != null)
            {
                // Closes the trigger group's node run opened by the header node of 3 above; it is
                // added only when that header was added.
                AddTableViewNode(new TableViewHeaderNode(2));
            }
            if (echoCommandsParameter != null)
            {
                mContentParameters.Add(echoCommandsParameter);
                AddTableViewNode(new TableViewBooleanNode(groupBoxEchoCommands, echoCommandsParameter));
                AddTableViewNode(new TableViewHeaderNode(3));
                labelCommandFooter.Visible = true;
                textBoxCommandFooter.Visible = true;
                labelCommandHeader.Visible = true;
                textBoxCommandHeader.Visible = true;
                checkBoxEchoCommands.Visible = true;
                groupBoxEchoCommands.Visible = true;
                // Same chained assignment as for the trigger switch: the checkbox state gates both
                // header and footer boxes.
                this.textBoxCommandHeader.Enabled = this.textBoxCommandFooter.Enabled = this.checkBoxEchoCommands.Checked = this.echoCommandsParameter.Value;
                this.echoCommandsParameter.ValueChanged += new ParameterValueChangedHandler(echoCommandsParameter_ValueChanged);
            }

            protocolHeaderParameter = (TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(protocolHeaderPathId);
            if (protocolHeaderParameter == null)
            {
                labelCommandHeader.Visible = false;
                textBoxCommandHeader.Visible = false;
            }
            else
            {
                mContentParameters.Add(protocolHeaderParameter);
                AddTableViewNode(new TableViewTextNode(labelCommandHeader, protocolHeaderParameter));
                labelCommandHeader.Visible = true;
                textBoxCommandHeader.Visible = true;
                textBoxCommandHeader.Text = protocolHeaderParameter.Value;
                // Same length rule as the trigger strings: MaxLength is set only for a positive
                // Length.
                if (protocolHeaderParameter.Length > 0) textBoxCommandHeader.MaxLength = protocolHeaderParameter.Length;
                protocolHeaderParameter.ValueChanged += new ParameterValueChangedHandler(protocolHeaderParameter_ValueChanged);
            }
            protocolTerminatorParameter = (TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(protocolTerminatorPathId);
            if (protocolTerminatorParameter == null)
            {
                labelCommandFooter.Visible = false;
                textBoxCommandFooter.Visible = false;
            }
            else
            {
                mContentParameters.Add(protocolTerminatorParameter);
                AddTableViewNode(new TableViewTextNode(labelCommandFooter, protocolTerminatorParameter));
                labelCommandFooter.Visible = true;
                textBoxCommandFooter.Visible = true;
                textBoxCommandFooter.Text = protocolTerminatorParameter.Value;
                if (protocolTerminatorParameter.Length > 0) textBoxCommandFooter.MaxLength = protocolTerminatorParameter.Length;
                protocolTerminatorParameter.ValueChanged += new ParameterValueChangedHandler(protocolTerminatorParameter_ValueChanged);
            }
            if (echoCommandsParameter != null)
            {
                // Closes the echo group's node run, matching the header node of 3 added with the
                // echo switch.
                AddTableViewNode(new TableViewHeaderNode(2));
            }
            // Runs only when at least one switch exists, and lets paramToSubscribe_ValueChanged
            // update visibility and enabled state when related parameters change.
            this.SubscribeDependentParams();
        }

        /// <summary>
        /// Undoes the subscriptions made by Init. The handlers are removed with new delegates;
        /// removal works because delegates for the same method on the same instance compare equal.
        /// The parameter list is not cleared here; Init clears it on its next run.
        /// </summary>
        public void UnInit()
        {
            if (programmableSerialTriggerParameter != null)
                ((ContentParameter)this.programmableSerialTriggerParameter).ValueChanged -= new ParameterValueChangedHandler(programmableSerialTriggerParameter_ValueChanged);
            if (SerialTriggerOnParameter != null)
                ((ContentParameter)this.SerialTriggerOnParameter).ValueChanged -= new ParameterValueChangedHandler(SerialTriggerOnParameter_ValueChanged);
            if (SerialTriggerOffParameter != null)
                ((ContentParameter)this.SerialTriggerOffParameter).ValueChanged -= new ParameterValueChangedHandler(SerialTriggerOffParameter_ValueChanged);
            if (echoCommandsParameter != null)
                ((ContentParameter)this.echoCommandsParameter).ValueChanged -= new ParameterValueChangedHandler(echoCommandsParameter_ValueChanged);
            if (protocolHeaderParameter != null)
                ((ContentParameter)this.protocolHeaderParameter).ValueChanged -= new ParameterValueChangedHandler(protocolHeaderParameter_ValueChanged);
            if (protocolTerminatorParameter != null)
                ((ContentParameter)this.protocolTerminatorParameter).ValueChanged -= new ParameterValueChangedHandler(protocolTerminatorParameter_ValueChanged);
            this.UnSubscribeDependentParams();
            ClearTableViewNodes();
        }

        public override ManagerBase Manager
        {
            get { return mManager; }
            // A non-null manager is stored and Init runs only when the manager has a setup
            // container. Assigning null runs UnInit only when a manager was set, then drops it.
            set
            {
                if (value != null)
                {
                    this.mManager = value;
                    if (this.mManager.SetupContainer != null)
                    {
                        this.Init();
                    }
                }
                else
                {
                    if (this.mManager != null)
                    {
                        this.UnInit();
                        this.mManager = null;
                    }
                }
            }
        }

        [
         Browsable(false),
         ReadOnly(true),
         Description("This object provides all the actual background funtionality of the Setup Tool.\n" +
            "It is analgous to the Model from the MVC pattern.")
        ]
        public override void Cut()
        {
            // A hidden pane ignores the command. Otherwise only the focused box with a non-empty
            // selection is cut; at most one box can hold focus.
            if (!this.Visible)
                return;
            if (this.textBoxTriggerON.SelectionLength > 0 && this.textBoxTriggerON.Focused)
                this.textBoxTriggerON.Cut();
            if (this.textBoxTriggerOFF.SelectionLength > 0 && this.textBoxTriggerOFF.Focused)
                this.textBoxTriggerOFF.Cut();
            if (this.textBoxCommandHeader.SelectionLength > 0 && this.textBoxCommandHeader.Focused )
                this.textBoxCommandHeader.Cut();
            if (this.textBoxCommandFooter.SelectionLength > 0 && this.textBoxCommandFooter.Focused)
                this.textBoxCommandFooter.Cut();
        }

        [
        Browsable(false),
        ReadOnly(true),
        Description("This object provides all the actual background funtionality of the Setup Tool.\n" +
            "It is analgous to the Model from the MVC pattern.")
       ]
        public override void Copy()
        {
            // Same rule as Cut: nothing happens while hidden or when the focused box has no
            // selection.
            if (!this.Visible)
                return;
            if (this.textBoxTriggerON.SelectionLength > 0 && this.textBoxTriggerON.Focused)
                this.textBoxTriggerON.Copy();
            if (this.textBoxTriggerOFF.SelectionLength > 0 && this.textBoxTriggerOFF.Focused)
                this.textBoxTriggerOFF.Copy();
            if (this.textBoxCommandHeader.SelectionLength > 0 && this.textBoxCommandHeader.Focused)
                this.textBoxCommandHeader.Copy();
            if (this.textBoxCommandFooter.SelectionLength > 0 && this.textBoxCommandFooter.Focused)
                this.textBoxCommandFooter.Copy();
        }

        [
        Browsable(false),
        ReadOnly(true),
        Description("This object provides all the actual background funtionality of the Setup Tool.\n" +
            "It is analgous to the Model from the MVC pattern.")
        ]
        public override void Paste()
        {
            if (!this.Visible)
                return;
            // Pastes only when the clipboard holds text. No selection is required: the text goes
            // in at the caret or replaces the selection of the focused box.
            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
            {
                if (this.textBoxTriggerON.Focused)
                    this.textBoxTriggerON.Paste();
                if (this.textBoxTriggerOFF.Focused)
                    this.textBoxTriggerOFF.Paste();
                if (this.textBoxCommandHeader.Focused)
                    this.textBoxCommandHeader.Paste();
                if (this.textBoxCommandFooter.Focused)
                    this.textBoxCommandFooter.Paste();
            }
        }

        /// <summary>
        /// Evaluates each switch's Show and State expressions through the manager to set visibility
        /// and enabled state of its checkbox and group box. The text boxes inside a group follow
        /// their group box, so they need no separate update. Skipped when no manager is assigned.
        /// </summary>
        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (mManager == null) return;
            if (programmableSerialTriggerParameter != null)
            {
                checkBoxSerialTrigger.Visible = groupBoxSerialTrigger.Visible = mManager.EvaluateExpression(this.programmableSerialTriggerParameter.Show, programmableSerialTriggerParameter);
                checkBoxSerialTrigger.Enabled = groupBoxSerialTrigger.Enabled = mManager.EvaluateExpression(this.programmableSerialTriggerParameter.State, programmableSerialTriggerParameter);
            }
            if (echoCommandsParameter != null)
            {
                checkBoxEchoCommands.Visible = groupBoxEchoCommands.Visible = mManager.EvaluateExpression(this.echoCommandsParameter.Show, echoCommandsParameter);
                checkBoxEchoCommands.Enabled = groupBoxEchoCommands.Enabled = mManager.EvaluateExpression(this.echoCommandsParameter.State, echoCommandsParameter);
            }
        }

        /// <summary>
        /// Mirrors a parameter change into the checkbox. If the value changed, CheckedChanged fires
        /// and re-enables or disables the text boxes to match.
        /// </summary>
        private void programmableSerialTriggerParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.checkBoxSerialTrigger.Checked = this.programmableSerialTriggerParameter.Value;
        }

        private void SerialTriggerOnParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Setting Text does not write back to the parameter, because the text boxes commit
            // only on Return or Leave.
            this.textBoxTriggerON.Text = this.SerialTriggerOnParameter.Value;
        }

        private void SerialTriggerOffParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.textBoxTriggerOFF.Text = this.SerialTriggerOffParameter.Value;
        }

        private void echoCommandsParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Same as the trigger switch: a changed Checked raises
            // checkBoxEchoCommands_CheckedChanged, which updates the enabled state of the header
            // and footer boxes.
            this.checkBoxEchoCommands.Checked = this.echoCommandsParameter.Value;
        }

        private void protocolHeaderParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Copies the new header value into its box without committing it back.
            this.textBoxCommandHeader.Text = this.protocolHeaderParameter.Value;
        }

        private void protocolTerminatorParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Copies the new terminator value into the footer box without committing it back.
            this.textBoxCommandFooter.Text = this.protocolTerminatorParameter.Value;
        }

        private void checkBoxSerialTrigger_CheckedChanged(object sender, EventArgs e)
        {
            // The parameter is assigned first and the text boxes second. If the parameter setter
            // throws, the enabled state stays unchanged and the exception is not caught here.
            this.textBoxTriggerOFF.Enabled = this.textBoxTriggerON.Enabled = this.programmableSerialTriggerParameter.Value =
                this.checkBoxSerialTrigger.Checked;          
        }

        private void textBoxTriggerON_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Return commits the text. Other keys only edit the box until focus leaves.
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    // Any exception from the setter, including a rejected value, is swallowed. The
                    // box then keeps the typed text while the parameter keeps its old value.
                    this.SerialTriggerOnParameter.Value = this.textBoxTriggerON.Text;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Commits on losing focus. After Return, leaving the box writes the same text a second
        /// time.
        /// </summary>
        private void textBoxTriggerON_Leave(object sender, EventArgs e)
        {
            try
            {
                this.SerialTriggerOnParameter.Value = this.textBoxTriggerON.Text;
            }
            catch
            {
            }
        }

        private void textBoxTriggerOFF_KeyDown(object sender, KeyEventArgs e)
        {
            // Return commits the trigger-off text, in the same way as the trigger-on box.
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    this.SerialTriggerOffParameter.Value = this.textBoxTriggerOFF.Text;
                }
                catch
                {
                }
            }
        }

        private void textBoxTriggerOFF_Leave(object sender, EventArgs e)
        {
            try
            {
                // Commits the trigger-off text on leaving the box; setter exceptions are swallowed
                // as with Return.
                this.SerialTriggerOffParameter.Value = this.textBoxTriggerOFF.Text;
            }
            catch
            {
            }
        }

        private void checkBoxEchoCommands_CheckedChanged(object sender, EventArgs e)
        {
            // Writes the checkbox state to the echo parameter, then enables or disables both
            // header and footer boxes with it.
            textBoxCommandHeader.Enabled = this.textBoxCommandFooter.Enabled =  this.echoCommandsParameter.Value =
                this.checkBoxEchoCommands.Checked;
        }

        private void textBoxCommandHeader_KeyDown(object sender, KeyEventArgs e)
        {
            // Return commits the header text; exceptions from the setter are swallowed.
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    this.protocolHeaderParameter.Value = this.textBoxCommandHeader.Text;
                }
                catch
                {
                }
            }
        }

        private void textBoxCommandHeader_Leave(object sender, EventArgs e)
        {
            try
            {
                // Commits the header text when the box loses focus.
                this.protocolHeaderParameter.Value = this.textBoxCommandHeader.Text;
            }
            catch
            {
            }
        }

        private void textBoxCommandFooter_KeyDown(object sender, KeyEventArgs e)
        {
            // Return commits the footer text to the terminator parameter.
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    this.protocolTerminatorParameter.Value = this.textBoxCommandFooter.Text;
                }
                catch
                {
                }
            }
        }

        private void textBoxCommandFooter_Leave(object sender, EventArgs e)
        {
            try
            {
                // Commits the footer text on leaving the box; a rejected value leaves the box and
                // the parameter out of step.
                this.protocolTerminatorParameter.Value = this.textBoxCommandFooter.Text;
            }
            catch
            {
            }
        }
        
    }
}
