/*
 * Binds four setup parameters to this pane's controls: the PROFINET enabled flag, a use-host-name
 * flag, the station name, and a connection status that is only displayed. Init looks each one up
 * by path in the manager's main setup, hides the controls of any that is missing, seeds the
 * controls from the values, and subscribes to ValueChanged; UnInit removes those subscriptions.
 * Edits flow both ways: control events write to the parameters, and the ValueChanged handlers
 * write back to the controls. The three editable parameters' handlers also mark a reboot as
 * required when their control is enabled. The use-name checkbox always shows the inverse of its
 * parameter.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	public class IndustrialProtocolsPROFINET : PaneTabPageBase
	{
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Paths Init uses to look up each parameter in the main setup; a path that returns null
        /// hides the matching controls.
        /// </summary>
        string profinetPathId = "/Communication/Protocols/PROFINET/Enabled";
        string useHostNamePathId = "/Communication/Protocols/PROFINET/Use Host Name";
        string nameOfStationPathId = "/Communication/Protocols/PROFINET/Name Of Station";
        string connectionStatusPathId = "/Communication/Protocols/Status";
        private System.Windows.Forms.Panel panelPROFINET;
        private System.Windows.Forms.CheckBox checkBoxPROFINET;
        private System.Windows.Forms.Panel panelInfo;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.PictureBox pictureBoxInfo;
        private System.Windows.Forms.SplitContainer splitContainerUpperQuarter;
        private System.Windows.Forms.SplitContainer splitContainerLowerQuarter;
        private System.Windows.Forms.CheckBox checkBoxUseNameOfStation;
        private System.Windows.Forms.Label labelNameOfStation;
        private System.Windows.Forms.TextBox textBoxNameOfStation;
        private System.Windows.Forms.Label labelStatus;

		SetupTree mSetup;
        /// <summary>
        /// Each stays null when its path was not found, and only non-null ones get ValueChanged
        /// subscriptions.
        /// </summary>
        BooleanParameter profinetParameter;
        BooleanParameter useHostNameParameter;
        TextParameter nameOfStationParameter;
        TextParameter connectionStatusParameter;

        /// <summary>
        /// The designer container is disposed only on explicit disposal; with disposing false the
        /// call goes straight to the base.
        /// </summary>
        protected override void Dispose(bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Builds an outer panel holding a horizontal split. Its fixed 42-pixel top holds the
        /// enable checkbox and the info panel. Its bottom is a second split with the station-name
        /// controls above and the status label in a fixed bottom panel. SetLanguage and Init
        /// overwrite several texts set here.
        /// </summary>
        private void InitializeComponent() {

 this.components = new System.ComponentModel.Container();
 this.panelPROFINET = new System.Windows.Forms.Panel();
 this.splitContainerUpperQuarter = new System.Windows.Forms.SplitContainer();
 this.panelInfo = new System.Windows.Forms.Panel();
 this.labelInfo = new System.Windows.Forms.Label();
 this.pictureBoxInfo = new System.Windows.Forms.PictureBox();
 this.checkBoxPROFINET = new System.Windows.Forms.CheckBox();
 this.splitContainerLowerQuarter = new System.Windows.Forms.SplitContainer();
 this.textBoxNameOfStation = new System.Windows.Forms.TextBox();
 this.labelNameOfStation = new System.Windows.Forms.Label();
 this.checkBoxUseNameOfStation = new System.Windows.Forms.CheckBox();
 this.labelStatus = new System.Windows.Forms.Label();
 this.panelPROFINET.SuspendLayout();
 this.splitContainerUpperQuarter.Panel1.SuspendLayout();
 this.splitContainerUpperQuarter.Panel2.SuspendLayout();
 this.splitContainerUpperQuarter.SuspendLayout();
 this.panelInfo.SuspendLayout();
 ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).BeginInit();
 this.splitContainerLowerQuarter.Panel1.SuspendLayout();
 this.splitContainerLowerQuarter.Panel2.SuspendLayout();
 this.splitContainerLowerQuarter.SuspendLayout();
 this.SuspendLayout();
 // 
 // panelPROFINET
 // 
 this.panelPROFINET.Controls.Add(this.splitContainerUpperQuarter);
 this.panelPROFINET.Dock = System.Windows.Forms.DockStyle.Fill;
 this.panelPROFINET.Location = new System.Drawing.Point(0, 0);
 this.panelPROFINET.Name = "panelPROFINET";
 this.panelPROFINET.Size = new System.Drawing.Size(490, 126);
 this.panelPROFINET.TabIndex = 13;
 // 
 // splitContainerUpperQuarter
 // 
 this.splitContainerUpperQuarter.Dock = System.Windows.Forms.DockStyle.Fill;
 this.splitContainerUpperQuarter.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
 this.splitContainerUpperQuarter.IsSplitterFixed = true;
 this.splitContainerUpperQuarter.Location = new System.Drawing.Point(0, 0);
 this.splitContainerUpperQuarter.Margin = new System.Windows.Forms.Padding(0);
 this.splitContainerUpperQuarter.Name = "splitContainerUpperQuarter";
 this.splitContainerUpperQuarter.Orientation = System.Windows.Forms.Orientation.Horizontal;
 // 
 // splitContainerUpperQuarter.Panel1
 // 
 this.splitContainerUpperQuarter.Panel1.Controls.Add(this.panelInfo);
 this.splitContainerUpperQuarter.Panel1.Controls.Add(this.checkBoxPROFINET);
 // 
 // splitContainerUpperQuarter.Panel2
 // 
 this.splitContainerUpperQuarter.Panel2.Controls.Add(this.splitContainerLowerQuarter);
 this.splitContainerUpperQuarter.Size = new System.Drawing.Size(490, 126);
 this.splitContainerUpperQuarter.SplitterDistance = 42;
 this.splitContainerUpperQuarter.SplitterWidth = 1;
 this.splitContainerUpperQuarter.TabIndex = 74;
 // 
 // panelInfo
 // 
 this.panelInfo.Controls.Add(this.labelInfo);
 this.panelInfo.Controls.Add(this.pictureBoxInfo);
 this.panelInfo.Location = new System.Drawing.Point(100, 13);
 this.panelInfo.Name = "panelInfo";
 this.panelInfo.Size = new System.Drawing.Size(387, 25);
 this.panelInfo.TabIndex = 14;
 // 
 // labelInfo
 // 
 this.labelInfo.AutoSize = true;
 this.labelInfo.Location = new System.Drawing.Point(25, 6);
 this.labelInfo.Name = "labelInfo";
 this.labelInfo.Size = new System.Drawing.Size(35, 13);
 this.labelInfo.TabIndex = 5;
 this.labelInfo.Text = "label1";
 // 
 // pictureBoxInfo
 // 
 this.pictureBoxInfo.ErrorImage = null;
 this.pictureBoxInfo.InitialImage = null;
 this.pictureBoxInfo.Location = new System.Drawing.Point(3, 5);
 this.pictureBoxInfo.Name = "pictureBoxInfo";
 this.pictureBoxInfo.Size = new System.Drawing.Size(16, 16);
 this.pictureBoxInfo.TabIndex = 4;
 this.pictureBoxInfo.TabStop = false;
 // 
 // checkBoxPROFINET
 // 
 this.checkBoxPROFINET.AutoSize = true;
 this.checkBoxPROFINET.Location = new System.Drawing.Point(12, 17);
 this.checkBoxPROFINET.Name = "checkBoxPROFINET";
 this.checkBoxPROFINET.Size = new System.Drawing.Size(65, 17);
 this.checkBoxPROFINET.TabIndex = 0;
 this.checkBoxPROFINET.Text = "Enabled";
 this.checkBoxPROFINET.UseVisualStyleBackColor = true;
 this.checkBoxPROFINET.CheckedChanged += new System.EventHandler(this.checkBoxPROFINET_CheckedChanged);
 // 
 // splitContainerLowerQuarter
 // 
 this.splitContainerLowerQuarter.Dock = System.Windows.Forms.DockStyle.Fill;
 this.splitContainerLowerQuarter.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
 this.splitContainerLowerQuarter.IsSplitterFixed = true;
 this.splitContainerLowerQuarter.Location = new System.Drawing.Point(0, 0);
 this.splitContainerLowerQuarter.Margin = new System.Windows.Forms.Padding(0);
 this.splitContainerLowerQuarter.Name = "splitContainerLowerQuarter";
 this.splitContainerLowerQuarter.Orientation = System.Windows.Forms.Orientation.Horizontal;
 // 
 // splitContainerLowerQuarter.Panel1
 // 
 this.splitContainerLowerQuarter.Panel1.Controls.Add(this.textBoxNameOfStation);
 this.splitContainerLowerQuarter.Panel1.Controls.Add(this.labelNameOfStation);
 this.splitContainerLowerQuarter.Panel1.Controls.Add(this.checkBoxUseNameOfStation);
 // 
 // splitContainerLowerQuarter.Panel2
 // 
 this.splitContainerLowerQuarter.Panel2.Controls.Add(this.labelStatus);
 this.splitContainerLowerQuarter.Size = new System.Drawing.Size(490, 83);
 this.splitContainerLowerQuarter.SplitterDistance = 57;
 this.splitContainerLowerQuarter.SplitterWidth = 1;
 this.splitContainerLowerQuarter.TabIndex = 0;
 // 
 // textBoxNameOfStation
 // 
 this.textBoxNameOfStation.Location = new System.Drawing.Point(195, 23);
 this.textBoxNameOfStation.MaxLength = 240;
 this.textBoxNameOfStation.Name = "textBoxNameOfStation";
 this.textBoxNameOfStation.Size = new System.Drawing.Size(259, 20);
 this.textBoxNameOfStation.TabIndex = 3;
 this.textBoxNameOfStation.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxNameOfStation_KeyDown);
 this.textBoxNameOfStation.Leave += new System.EventHandler(this.textBoxNameOfStation_Leave);
 this.textBoxNameOfStation.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxNameOfStation_Validating);
 // 
 // labelNameOfStation
 // 
 this.labelNameOfStation.AutoSize = true;
 this.labelNameOfStation.Location = new System.Drawing.Point(73, 26);
 this.labelNameOfStation.Name = "labelNameOfStation";
 this.labelNameOfStation.Size = new System.Drawing.Size(82, 13);
 this.labelNameOfStation.TabIndex = 2;
 this.labelNameOfStation.Text = "name of station:";
 // 
 // checkBoxUseNameOfStation
 // 
 this.checkBoxUseNameOfStation.AutoSize = true;
 this.checkBoxUseNameOfStation.Location = new System.Drawing.Point(45, 0);
 this.checkBoxUseNameOfStation.Name = "checkBoxUseNameOfStation";
 this.checkBoxUseNameOfStation.Size = new System.Drawing.Size(118, 17);
 this.checkBoxUseNameOfStation.TabIndex = 1;
 this.checkBoxUseNameOfStation.Text = "use name of station";
 this.checkBoxUseNameOfStation.UseVisualStyleBackColor = true;
 this.checkBoxUseNameOfStation.CheckedChanged += new System.EventHandler(this.checkBoxUseNameOfStation_CheckedChanged);
 // 
 // labelStatus
 // 
 this.labelStatus.BackColor = System.Drawing.Color.Transparent;
 this.labelStatus.Dock = System.Windows.Forms.DockStyle.Fill;
 this.labelStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
 this.labelStatus.Location = new System.Drawing.Point(0, 0);
 this.labelStatus.Name = "labelStatus";
 this.labelStatus.Size = new System.Drawing.Size(490, 25);
 this.labelStatus.TabIndex = 71;
 this.labelStatus.Text = "unknown status";
 this.labelStatus.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
 // 
 // IndustrialProtocolsPROFINET
 // 
 this.Controls.Add(this.panelPROFINET);
 this.Name = "IndustrialProtocolsPROFINET";
 this.Size = new System.Drawing.Size(490, 126);
 this.panelPROFINET.ResumeLayout(false);
 this.splitContainerUpperQuarter.Panel1.ResumeLayout(false);
 this.splitContainerUpperQuarter.Panel1.PerformLayout();
 this.splitContainerUpperQuarter.Panel2.ResumeLayout(false);
 this.splitContainerUpperQuarter.ResumeLayout(false);
 this.panelInfo.ResumeLayout(false);
 this.panelInfo.PerformLayout();
 ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).EndInit();
 this.splitContainerLowerQuarter.Panel1.ResumeLayout(false);
 this.splitContainerLowerQuarter.Panel1.PerformLayout();
 this.splitContainerLowerQuarter.Panel2.ResumeLayout(false);
 this.splitContainerLowerQuarter.ResumeLayout(false);
 this.ResumeLayout(false);

}

		#region IPaneTabPageInterface Members

        /// <summary>
        /// Set by SetRebootFlags and reset by ClearLocalRebootFlag or the property setter.
        /// </summary>
        private bool anyParameterChanges = false;
        /// <summary>
        /// Tells whether any of the parameters of this custom control changed
        /// </summary>
        public bool AnyParameterChanges
        {
            get { return anyParameterChanges; }
            set { anyParameterChanges = value; }
        }

		private bool ThumbnailCallback() 
		{
            return false;
		}

		public IndustrialProtocolsPROFINET() 
		{
			InitializeComponent();

            pictureBoxInfo.Image = SystemIcons.Information.ToBitmap();
            // A larger system icon is redrawn with bicubic interpolation into a new 16x16 bitmap
            // so it fits the 16x16 picture box; for example, a 32x32 icon is scaled to half.
            if (pictureBoxInfo.Image.Size.Width > 16)
            {
                Bitmap bitmap = new Bitmap(16, 16);
                Rectangle rectangle = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
                using (Graphics gr = Graphics.FromImage(bitmap))
                {
                    gr.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    gr.DrawImage(pictureBoxInfo.Image, rectangle);
                    pictureBoxInfo.Image = bitmap;
                }
            }
        }

        /// <summary>
        /// Reloads texts from the resources; the status line is rebuilt only when Init found a
        /// status parameter, so before Init it keeps its placeholder.
        /// </summary>
        public override void SetLanguage()
        {
            Text = UIResources.GetString("gbPROFINET");
            checkBoxPROFINET.Text = UIResources.GetString("cbEnabled");
            labelInfo.Text = UIResources.GetString("lblIndustrialProtocolsWarning");
            checkBoxUseNameOfStation.Text = UIResources.GetString("cbUseNameOfStation");
            labelNameOfStation.Text = UIResources.GetString("lblNameOfStation");
            if (connectionStatusParameter != null)
            {
                labelStatus.Text = UIResources.GetString("SLMPProtocolAddressBlockStatus") + ": " + connectionStatusParameter.ValueString;
            }
        }

        /// <summary>
        /// Returns parameters out of this pane.
        /// </summary>
        /// <returns></returns>
        public ArrayList GetParameters()
        {
            // Filled by Init in this order: enabled, use host name, station name, status; any
            // parameter that was not found is left out.
            return this.mContentParameters;
        }

        /// <summary>
        /// Tells whether the PROFINET protocol is enabled
        /// </summary>
        /// <returns>the PROFINET enabled status</returns>
        public bool ProtocolEnabled()
        {
            // Returns false both when the protocol is unavailable on the device and when it is
            // disabled.
            if (profinetParameter == null)
            {
                return false;
            }
            else
            {
                return profinetParameter.Value;
            }
        }

        public void Init(SetupTree setupTree, ManagerBase manager)
        {
            // Clearing first lets Init run again without duplicating parameters or table view
            // nodes.
            mContentParameters.Clear();
            ClearTableViewNodes();
            // enable using TAB + Arrows for navigation
            this.AddTableViewNode(new TableViewHeaderNode(this, 2));

            mManager = manager;
            if (setupTree == null)
				throw new ArgumentNullException("setupTree");
            mSetup = setupTree;
            // When the device cannot configure the PROFINET layer, the pane is hidden and
            // profinetParameter is reset so ProtocolEnabled returns false. The return also skips
            // SubscribeDependentParams, and the other three fields keep whatever they held.
            bool pnetAware = mManager.DeviceDetails.IsCommLayerConfigurable(CommunicationLayerType.Profinet);

            panelPROFINET.Visible = pnetAware;
            checkBoxPROFINET.Visible = pnetAware;

            if (!pnetAware)
            {
                profinetParameter = null;
                return;
            }

            // The direct cast throws InvalidCastException if the path holds a different parameter
            // type; null means the device has no such setting.
            profinetParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObject(profinetPathId);
            if (profinetParameter == null)
            {
                // Otherwise paramToSubscribe_ValueChanged shows panelInfo whenever the checkbox is
                // disabled, so both are hidden together here.
                checkBoxPROFINET.Visible = panelInfo.Visible = false;
            }
            else
            {
                mContentParameters.Add(profinetParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxPROFINET, profinetParameter));
                // change look check/unchecked from parameter object
                checkBoxPROFINET.Visible = true;
                // Seeding happens before the ValueChanged subscription, so the write-back from
                // checkBoxPROFINET_CheckedChanged cannot reach profinetParameter_ValueChanged and
                // set the reboot flags.
                checkBoxPROFINET.Checked = profinetParameter.Value;
                profinetParameter.ValueChanged += new ParameterValueChangedHandler(profinetParameter_ValueChanged);
            }

            useHostNameParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObject(useHostNamePathId);
            if (useHostNameParameter == null)
            {
                checkBoxUseNameOfStation.Visible = false;
                labelNameOfStation.Visible = false;
                textBoxNameOfStation.Visible = false;
            }
            else
            {
                mContentParameters.Add(useHostNameParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxUseNameOfStation, useHostNameParameter, true));
                // change look check/unchecked from parameter object
                checkBoxUseNameOfStation.Visible = true;
                labelNameOfStation.Visible = true;
                textBoxNameOfStation.Visible = true;
                // Inverted: checked means use the station name, so a Use Host Name value of true
                // shows as unchecked.
                checkBoxUseNameOfStation.Checked = !useHostNameParameter.Value;
                useHostNameParameter.ValueChanged += new ParameterValueChangedHandler(useHostNameParameter_ValueChanged);
            }

            nameOfStationParameter = (TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(nameOfStationPathId);
            // A missing station name hides the whole station-name group even if Use Host Name was
            // found.
            if (nameOfStationParameter == null)
            {
                checkBoxUseNameOfStation.Visible = false;
                labelNameOfStation.Visible = false;
                textBoxNameOfStation.Visible = false;
            }
            else
            {
                mContentParameters.Add(nameOfStationParameter);
                AddTableViewNode(new TableViewPROFINETStationNameNode(labelNameOfStation, nameOfStationParameter,
                    UIResources.GetString("InvalidPROFINETStationName")));
                // These controls are switched back on here once the station name parameter is
                // found; the use-name checkbox only if Use Host Name was found as well.
                checkBoxUseNameOfStation.Visible = useHostNameParameter != null;
                labelNameOfStation.Visible = true;
                textBoxNameOfStation.Visible = true;
                textBoxNameOfStation.Text = nameOfStationParameter.ValueString;

                // A positive parameter length replaces the designer's 240-character limit, and
                // zero keeps 240; for example, Length 64 limits typing to 64 characters.
                if (nameOfStationParameter.Length > 0)
                {
                    textBoxNameOfStation.MaxLength = nameOfStationParameter.Length;
                }

                nameOfStationParameter.ValueChanged += new ParameterValueChangedHandler(nameOfStationParameter_ValueChanged);
            }

            // Status is never written from this pane; its handler refreshes the label without
            // setting reboot flags.
            connectionStatusParameter = (TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(connectionStatusPathId);
            if (connectionStatusParameter == null)
            {
                labelStatus.Visible = false;
            }
            else
            {
                mContentParameters.Add(connectionStatusParameter);
                labelStatus.Visible = true;
                labelStatus.Text = UIResources.GetString("SLMPProtocolAddressBlockStatus") + ": " + connectionStatusParameter.ValueString;
                connectionStatusParameter.ValueChanged += new ParameterValueChangedHandler(connectionStatusParameter_ValueChanged);
            }
            // Dependency notifications arrive in paramToSubscribe_ValueChanged; UnInit undoes this
            // with UnSubscribeDependentParams.
            SubscribeDependentParams();
        }

		public bool UnInit(SetupTree setupTree, ManagerBase manager)
		{
            // Removing with a new delegate instance works because delegate equality compares the
            // target and the method.
            if (profinetParameter != null)
            {
                profinetParameter.ValueChanged -= new ParameterValueChangedHandler(profinetParameter_ValueChanged);
            }

            if (useHostNameParameter != null)
            {
                useHostNameParameter.ValueChanged -= new ParameterValueChangedHandler(useHostNameParameter_ValueChanged);
            }

            if (nameOfStationParameter != null)
            {
                nameOfStationParameter.ValueChanged -= new ParameterValueChangedHandler(nameOfStationParameter_ValueChanged);
            }

            if (connectionStatusParameter != null)
            {
                connectionStatusParameter.ValueChanged -= new ParameterValueChangedHandler(connectionStatusParameter_ValueChanged);
            }

            UnSubscribeDependentParams();
            ClearTableViewNodes();
            
			// calls pane logic
			UnInitPaneTabPageBase();
			// Always reports success; no step above returns a failure.
			return true;
		}

        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        [ReadOnly(true)]
        [Browsable(false)]
        public override void Cut()
        {
            // Clipboard commands act only while the pane is visible and the station-name box has
            // focus; Cut and Copy also need a non-empty selection.
            if (!Visible)
            {
                return;
            }

            if (textBoxNameOfStation.SelectionLength > 0 && textBoxNameOfStation.Focused)
            {
                textBoxNameOfStation.Cut();
            }
        }

        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        [ReadOnly(true)]
        [Browsable(false)]
        public override void Copy()
        {
            if (!Visible)
            {
                return;
            }

            if (textBoxNameOfStation.SelectionLength > 0 && textBoxNameOfStation.Focused)
            {
                textBoxNameOfStation.Copy();
            }
        }

        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        [ReadOnly(true)]
        [Browsable(false)]
        public override void Paste()
        {
            if (!Visible)
            {
                return;
            }

            // Paste needs text on the clipboard instead of a selection, so it can replace a
            // selection or insert at the caret.
            if (System.Windows.Forms.Clipboard.GetDataObject().GetDataPresent(System.Windows.Forms.DataFormats.Text) &&
                textBoxNameOfStation.Focused)
            {
                textBoxNameOfStation.Paste();
            }
        }
		
		#endregion

        /// <summary>
        /// if some dependant parameter is changed this method is being called to make 
        /// sure everything is updated accoriding to dependancy.
        /// </summary>
        /// <param name="e">the args of the event</param>
        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            //if we ar being destroyed - do nothing
            if (mManager == null)
            {
                return;
            }

            // For each parameter that is present, its Show expression sets visibility and its
            // State expression sets enablement. The info panel is shown exactly when the enable
            // checkbox is disabled.
            if (profinetParameter != null)
            {
                checkBoxPROFINET.Visible = mManager.EvaluateExpression(profinetParameter.Show, profinetParameter);
                checkBoxPROFINET.Enabled = mManager.EvaluateExpression(profinetParameter.State, profinetParameter);
                panelInfo.Visible = !checkBoxPROFINET.Enabled;
            }

            if (useHostNameParameter != null)
            {
                checkBoxUseNameOfStation.Visible = mManager.EvaluateExpression(useHostNameParameter.Show, useHostNameParameter);
                checkBoxUseNameOfStation.Enabled = mManager.EvaluateExpression(useHostNameParameter.State, useHostNameParameter);
            }

            if (nameOfStationParameter != null)
            {
                labelNameOfStation.Visible = textBoxNameOfStation.Visible = mManager.EvaluateExpression(nameOfStationParameter.Show, nameOfStationParameter);
                labelNameOfStation.Enabled = textBoxNameOfStation.Enabled = mManager.EvaluateExpression(nameOfStationParameter.State, nameOfStationParameter);
            }

            if (connectionStatusParameter != null)
            {
                labelStatus.Visible = mManager.EvaluateExpression(connectionStatusParameter.Show, connectionStatusParameter);
                labelStatus.Enabled = mManager.EvaluateExpression(connectionStatusParameter.State, connectionStatusParameter);
            }
        }

        private void profinetParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // When the user toggles the box, the value is already equal here, so setting Checked
            // raises no further CheckedChanged and the round trip ends.
            checkBoxPROFINET.Checked = profinetParameter.Value;

            // Changes that arrive while the control is disabled update the display without
            // requesting a reboot.
            if (checkBoxPROFINET.Enabled)
            {
                SetRebootFlags();
            }
        }

        private void useHostNameParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Same inversion as in Init: parameter true shows as unchecked.
            checkBoxUseNameOfStation.Checked = !useHostNameParameter.Value;

            if (checkBoxUseNameOfStation.Enabled)
            {
                SetRebootFlags();
            }
        }

        private void nameOfStationParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Overwrites any text typed but not yet committed with the parameter's current string.
            textBoxNameOfStation.Text = nameOfStationParameter.ValueString;

            // Enter and leaving the box both commit through the parameter, so each accepted edit
            // arrives here and sets the flags while the box is enabled.
            if (textBoxNameOfStation.Enabled)
            {
                SetRebootFlags();
            }
        }

        /// <summary>
        /// Rebuilds the same label format SetLanguage uses, so a language switch and a status
        /// change agree.
        /// </summary>
        private void connectionStatusParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            labelStatus.Text = UIResources.GetString("SLMPProtocolAddressBlockStatus") + ": " + connectionStatusParameter.ValueString;
        }

        private void SetRebootFlags()
        {
            // Sets the local flag and the manager's reboot-required flag together; only the local
            // flag is cleared again, by ClearLocalRebootFlag.
            AnyParameterChanges = mManager.ParameterChangesRebootRequired = true;
        }

        public void ClearLocalRebootFlag()
        {
            AnyParameterChanges = false;
        }

        private void checkBoxPROFINET_CheckedChanged(object sender, EventArgs e)
        {
            // Each user toggle writes straight to the parameter, and its ValueChanged handler then
            // sets the reboot flags.
            profinetParameter.Value = checkBoxPROFINET.Checked;
        }

        private void checkBoxUseNameOfStation_CheckedChanged(object sender, EventArgs e)
        {
            // Inverted write: checking the box sets Use Host Name to false.
            useHostNameParameter.Value = !checkBoxUseNameOfStation.Checked;
        }

        private void textBoxNameOfStation_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter commits here; other keys return at once.
            if (e.KeyCode != Keys.Return)
            {
                return;
            }

            // An invalid name shows an error and leaves both the parameter and the typed text
            // unchanged.
            if (!GenericUtils.IsValidPROFINETStationNameOrEmpty(textBoxNameOfStation.Text))
            {
                MessageBox.Show(this, UIResources.GetString("InvalidPROFINETStationName"), UIResources.GetString("MessageBoxErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            nameOfStationParameter.ValueString = textBoxNameOfStation.Text;
        }

        private void textBoxNameOfStation_Leave(object sender, EventArgs e)
        {
            // Leaving the box commits the text the same way Enter does, so a name is written even
            // if Enter is never pressed. The null check covers panes where the station-name path
            // was not found.
            if (nameOfStationParameter != null)
            {
                string newParamValue = textBoxNameOfStation.Text;
                if (!GenericUtils.IsValidPROFINETStationNameOrEmpty(newParamValue))
                {
                    MessageBox.Show(this, UIResources.GetString("InvalidPROFINETStationName"), UIResources.GetString("MessageBoxErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    nameOfStationParameter.ValueString = newParamValue;
                }
            }
        }

        private void textBoxNameOfStation_Validating(object sender, CancelEventArgs e)
        {
            // In WinForms, Leave fires before Validating. An invalid name therefore first shows
            // the error from textBoxNameOfStation_Leave, and then this cancel keeps focus in the
            // box.
            e.Cancel = !GenericUtils.IsValidPROFINETStationNameOrEmpty(textBoxNameOfStation.Text);
        }

    }
}
