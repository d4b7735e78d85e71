/*
 * Binds three device settings to controls: an offline-buffering flag to a check box, an
 * inter-message delay to a track bar and text box, and a battery level to a progress bar. Each
 * setting is looked up by path in the manager's main setup. Assigning a Manager that has a setup
 * container runs Init, which looks up each parameter, hides its section when it is absent, fills
 * the controls and subscribes to ValueChanged; assigning null runs UnInit to detach. User edits
 * flow back to the parameters through control events. The parameters that each setting's Show and
 * State expressions read are also subscribed, so any change to them recomputes each section's
 * visibility and enabled state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Drawing.Printing;
using System.Diagnostics;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.Data;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.Utils;
using Debug = Cognex.GalnoRia.DataMan.Utils.Debug;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Settings pane for the Bluetooth interface.
	/// </summary>
    public class BluetoothDialog : PaneDialogBase
	{
		/// <summary>
		/// Supplies the setup container and the expression evaluation; it is only set through the
		/// Manager property.
		/// </summary>
		private ManagerBase mManager;
		/// <summary>
		/// Filled by Init from the setup's content objects; null means the setting is absent, and
		/// its section is hidden.
		/// </summary>
		private BooleanParameter offlineBufferingParameter = null;
        private IntegerParameter interMessageDelayParameter = null;
		private IntegerParameter batteryParameter = null;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.Panel panelOfflineBuffering;
		private System.Windows.Forms.GroupBox groupBoxOfflineBuffering;
		private System.Windows.Forms.CheckBox checkBoxOfflineBuffering;
		private System.Windows.Forms.TextBox textBoxMessageDelay;
		private System.Windows.Forms.TrackBar trackBarMessageDelay;
		private System.Windows.Forms.Panel panelInterMessageDelay;
		private System.Windows.Forms.Label labelMessageDelayMax;
		private System.Windows.Forms.Label labelMessageDelayMin;
		private System.Windows.Forms.GroupBox groupBoxInterMessageDelay;
		private System.Windows.Forms.Panel panelBattery;
		private System.Windows.Forms.GroupBox groupBoxBattery;
		private System.Windows.Forms.Label labelBatteryHigh;
		private System.Windows.Forms.Label labelBatteryLow;
		private System.Windows.Forms.ProgressBar progressBarBattery;
		private System.Windows.Forms.Panel panelBack;
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Keys into ContentDataObjects; each must match the setup's path text exactly or the
        /// lookup yields nothing.
        /// </summary>
        private string offlineBufferingPathId = "/Communication/Interfaces/Bluetooth/Offline buffering";
        private string interMessageDelayPathID = "/Communication/Interfaces/Bluetooth/Inter-message delay";
        private string batteryPathId = "/Power Management/Battery level";

		public BluetoothDialog()
		{
			InitializeComponent();
            // Each time the pane becomes visible, this refreshes the check box and re-runs the
            // Show/State evaluation, which paramToSubscribe_ValueChanged skips while the pane is
            // hidden.
            this.VisibleChanged += new System.EventHandler(this.NonprintingCharactersDialog_VisibleChanged);

            this.Text = TitleText = UIResources.GetString("BluetoothDialogName");
            this.Name = UIResources.GetString("BluetoothDialogNameEnglish");
		}

        /// <summary>
        /// Re-reads the title and the fixed label texts; the delay min/max labels are left alone
        /// because Init fills them from the parameter.
        /// </summary>
        public override void SetLanguage()
        {
            this.Text = TitleText = UIResources.GetString("BluetoothDialogName");
            this.Name = UIResources.GetString("BluetoothDialogNameEnglish");
            
            groupBoxOfflineBuffering.Text = UIResources.GetString("gbOfflineBuffering");
            checkBoxOfflineBuffering.Text = UIResources.GetString("cbOfflineBuffering");
            groupBoxInterMessageDelay.Text = UIResources.GetString("lblMessageDelay");
            groupBoxBattery.Text = UIResources.GetString("gbBattery");
            labelBatteryLow.Text = UIResources.GetString("lblBatteryLow");
            labelBatteryHigh.Text = UIResources.GetString("lblBatteryHigh");
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BluetoothDialog));
            this.panelBack = new System.Windows.Forms.Panel();
            this.panelInterMessageDelay = new System.Windows.Forms.Panel();
            this.labelMessageDelayMax = new System.Windows.Forms.Label();
            this.labelMessageDelayMin = new System.Windows.Forms.Label();
            this.trackBarMessageDelay = new System.Windows.Forms.TrackBar();
            this.textBoxMessageDelay = new System.Windows.Forms.TextBox();
            this.panelOfflineBuffering = new System.Windows.Forms.Panel();
            this.groupBoxOfflineBuffering = new System.Windows.Forms.GroupBox();
            this.checkBoxOfflineBuffering = new System.Windows.Forms.CheckBox();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.groupBoxInterMessageDelay = new System.Windows.Forms.GroupBox();
            this.panelBattery = new System.Windows.Forms.Panel();
            this.groupBoxBattery = new System.Windows.Forms.GroupBox();
            this.progressBarBattery = new System.Windows.Forms.ProgressBar();
            this.labelBatteryLow = new System.Windows.Forms.Label();
            this.labelBatteryHigh = new System.Windows.Forms.Label();
            this.panelBack.SuspendLayout();
            this.panelInterMessageDelay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMessageDelay)).BeginInit();
            this.panelOfflineBuffering.SuspendLayout();
            this.groupBoxOfflineBuffering.SuspendLayout();
            this.panelBattery.SuspendLayout();
            this.groupBoxBattery.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.panelBattery);
            this.panelBack.Controls.Add(this.panelInterMessageDelay);
            this.panelBack.Controls.Add(this.panelOfflineBuffering);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 32);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(458, 280);
            this.panelBack.TabIndex = 4;
            // 
            // panelInterMessageDelay
            // 
            this.panelInterMessageDelay.Controls.Add(this.labelMessageDelayMax);
            this.panelInterMessageDelay.Controls.Add(this.labelMessageDelayMin);
            this.panelInterMessageDelay.Controls.Add(this.trackBarMessageDelay);
            this.panelInterMessageDelay.Controls.Add(this.textBoxMessageDelay);
            this.panelInterMessageDelay.Controls.Add(this.groupBoxInterMessageDelay);
            this.panelInterMessageDelay.Location = new System.Drawing.Point(0, 94);
            this.panelInterMessageDelay.Name = "panelInterMessageDelay";
            this.panelInterMessageDelay.Size = new System.Drawing.Size(458, 90);
            this.panelInterMessageDelay.TabIndex = 4;
            // 
            // labelMessageDelayMax
            // 
            this.labelMessageDelayMax.AutoSize = true;
            this.labelMessageDelayMax.Location = new System.Drawing.Point(333, 65);
            this.labelMessageDelayMax.Name = "labelMessageDelayMax";
            this.labelMessageDelayMax.Size = new System.Drawing.Size(31, 13);
            this.labelMessageDelayMax.TabIndex = 5;
            this.labelMessageDelayMax.Text = "1000";
            // 
            // labelMessageDelayMin
            // 
            this.labelMessageDelayMin.AutoSize = true;
            this.labelMessageDelayMin.Location = new System.Drawing.Point(9, 65);
            this.labelMessageDelayMin.Name = "labelMessageDelayMin";
            this.labelMessageDelayMin.Size = new System.Drawing.Size(13, 13);
            this.labelMessageDelayMin.TabIndex = 4;
            this.labelMessageDelayMin.Text = "1";
            // 
            // trackBarMessageDelay
            // 
            this.trackBarMessageDelay.LargeChange = 100;
            this.trackBarMessageDelay.Location = new System.Drawing.Point(12, 28);
            this.trackBarMessageDelay.Maximum = 1000;
            this.trackBarMessageDelay.Minimum = 1;
            this.trackBarMessageDelay.Name = "trackBarMessageDelay";
            this.trackBarMessageDelay.Size = new System.Drawing.Size(356, 45);
            this.trackBarMessageDelay.TabIndex = 2;
            this.trackBarMessageDelay.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarMessageDelay.Value = 1;
            this.trackBarMessageDelay.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarMessageDelay_KeyUp);
            this.trackBarMessageDelay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarMessageDelay_MouseUp);
            // 
            // textBoxMessageDelay
            // 
            this.textBoxMessageDelay.Location = new System.Drawing.Point(374, 28);
            this.textBoxMessageDelay.Name = "textBoxMessageDelay";
            this.textBoxMessageDelay.Size = new System.Drawing.Size(59, 20);
            this.textBoxMessageDelay.TabIndex = 3;
            this.textBoxMessageDelay.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMessageDelay_KeyDown);
            this.textBoxMessageDelay.Leave += new System.EventHandler(this.textBoxMessageDelay_Leave);
            // 
            // panelOfflineBuffering
            // 
            this.panelOfflineBuffering.Controls.Add(this.groupBoxOfflineBuffering);
            this.panelOfflineBuffering.Location = new System.Drawing.Point(0, 24);
            this.panelOfflineBuffering.Name = "panelOfflineBuffering";
            this.panelOfflineBuffering.Size = new System.Drawing.Size(458, 64);
            this.panelOfflineBuffering.TabIndex = 0;
            // 
            // groupBoxOfflineBuffering
            // 
            this.groupBoxOfflineBuffering.Controls.Add(this.checkBoxOfflineBuffering);
            this.groupBoxOfflineBuffering.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxOfflineBuffering.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxOfflineBuffering.Location = new System.Drawing.Point(0, 0);
            this.groupBoxOfflineBuffering.Name = "groupBoxOfflineBuffering";
            this.groupBoxOfflineBuffering.Size = new System.Drawing.Size(458, 64);
            this.groupBoxOfflineBuffering.TabIndex = 2;
            this.groupBoxOfflineBuffering.TabStop = false;
            this.groupBoxOfflineBuffering.Text = "Offline Buffering";
            // 
            // checkBoxOfflineBuffering
            // 
            this.checkBoxOfflineBuffering.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpProvider1.SetHelpString(this.checkBoxOfflineBuffering, "This is just a dummy text");
            this.checkBoxOfflineBuffering.Location = new System.Drawing.Point(16, 24);
            this.checkBoxOfflineBuffering.Name = "checkBoxOfflineBuffering";
            this.helpProvider1.SetShowHelp(this.checkBoxOfflineBuffering, true);
            this.checkBoxOfflineBuffering.Size = new System.Drawing.Size(136, 24);
            this.checkBoxOfflineBuffering.TabIndex = 1;
            this.checkBoxOfflineBuffering.Text = "Enabled";
            this.checkBoxOfflineBuffering.CheckedChanged += new System.EventHandler(this.checkBoxOfflineBuffering_CheckedChanged);
            // 
            // groupBoxInterMessageDelay
            // 
            this.groupBoxInterMessageDelay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxInterMessageDelay.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxInterMessageDelay.Location = new System.Drawing.Point(0, 0);
            this.groupBoxInterMessageDelay.Name = "groupBoxInterMessageDelay";
            this.groupBoxInterMessageDelay.Size = new System.Drawing.Size(458, 90);
            this.groupBoxInterMessageDelay.TabIndex = 6;
            this.groupBoxInterMessageDelay.TabStop = false;
            this.groupBoxInterMessageDelay.Text = "Inter-Message Delay (ms)";
            // 
            // panelBattery
            // 
            this.panelBattery.Controls.Add(this.groupBoxBattery);
            this.panelBattery.Location = new System.Drawing.Point(0, 190);
            this.panelBattery.Name = "panelBattery";
            this.panelBattery.Size = new System.Drawing.Size(458, 90);
            this.panelBattery.TabIndex = 5;
            // 
            // groupBoxBattery
            // 
            this.groupBoxBattery.Controls.Add(this.labelBatteryHigh);
            this.groupBoxBattery.Controls.Add(this.labelBatteryLow);
            this.groupBoxBattery.Controls.Add(this.progressBarBattery);
            this.groupBoxBattery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxBattery.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxBattery.Location = new System.Drawing.Point(0, 0);
            this.groupBoxBattery.Name = "groupBoxBattery";
            this.groupBoxBattery.Size = new System.Drawing.Size(458, 90);
            this.groupBoxBattery.TabIndex = 0;
            this.groupBoxBattery.TabStop = false;
            this.groupBoxBattery.Text = "Battery";
            // 
            // progressBarBattery
            // 
            this.progressBarBattery.Location = new System.Drawing.Point(42, 23);
            this.progressBarBattery.Name = "progressBarBattery";
            this.progressBarBattery.Size = new System.Drawing.Size(375, 30);
            this.progressBarBattery.TabIndex = 0;
            // 
            // labelBatteryLow
            // 
            this.labelBatteryLow.AutoSize = true;
            this.labelBatteryLow.Location = new System.Drawing.Point(39, 64);
            this.labelBatteryLow.Name = "labelBatteryLow";
            this.labelBatteryLow.Size = new System.Drawing.Size(27, 13);
            this.labelBatteryLow.TabIndex = 1;
            this.labelBatteryLow.Text = "Low";
            // 
            // labelBatteryHigh
            // 
            this.labelBatteryHigh.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
            this.labelBatteryHigh.AutoSize = true;
            this.labelBatteryHigh.Location = new System.Drawing.Point(382, 64);
            this.labelBatteryHigh.Name = "labelBatteryHigh";
            this.labelBatteryHigh.Size = new System.Drawing.Size(29, 13);
            this.labelBatteryHigh.TabIndex = 2;
            this.labelBatteryHigh.Text = "High";
            // 
            // BluetoothDialog
            // 
            this.Controls.Add(this.panelBack);
            this.MenuItemImage = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImage")));
            this.MenuItemImageGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImageGr")));
            this.Name = "BluetoothDialog";
            this.Size = new System.Drawing.Size(458, 312);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.panelInterMessageDelay.ResumeLayout(false);
            this.panelInterMessageDelay.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMessageDelay)).EndInit();
            this.panelOfflineBuffering.ResumeLayout(false);
            this.groupBoxOfflineBuffering.ResumeLayout(false);
            this.panelBattery.ResumeLayout(false);
            this.groupBoxBattery.ResumeLayout(false);
            this.groupBoxBattery.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		///  Gets or sets the preferred dock direction for this control
		/// </summary>
		[Category("Layout"), Description("This is the dockstyle that the dialog was designed to have"), Browsable(true),]
		public override DockStyle RecommendedDockStyle
		{
			get
			{
				return DockStyle.None;
			}
		}

        public void Init()
        {
            // Init runs on every non-null Manager assignment, so the list is emptied first to keep
            // one entry per setting.
            mContentParameters.Clear();

            // Offline Buffering
            offlineBufferingParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[offlineBufferingPathId];
            // Added even when null; both dependency passes skip null entries.
            mContentParameters.Add(offlineBufferingParameter);

            if (offlineBufferingParameter == null)
            {
                panelOfflineBuffering.Visible = false;
                Debug.print(this, 2, "offlineBufferingParameter not present for Setup");
            }
            else
            {
                panelOfflineBuffering.Visible = true;
                checkBoxOfflineBuffering.Checked = offlineBufferingParameter.Value;
                offlineBufferingParameter.ValueChanged += new ParameterValueChangedHandler(offlineBufferingParameter_ValueChanged);
            }

            // Inter-Message Delay
            interMessageDelayParameter = (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[interMessageDelayPathID];
            mContentParameters.Add(interMessageDelayParameter);

            if (interMessageDelayParameter == null)
            {
                panelInterMessageDelay.Visible = false;
                Debug.print(this, 2, "Inter-message delay is not present for Setup");
            }
            else
            {
                panelInterMessageDelay.Visible = true;
                // The track bar keeps its designer range of 1 to 1000.
                trackBarMessageDelay.Value = interMessageDelayParameter.Value;
                textBoxMessageDelay.Text = interMessageDelayParameter.Value.ToString();
                // The labels show the parameter's own limits in place of the designer text "1" and
                // "1000".
                labelMessageDelayMin.Text = interMessageDelayParameter.Min.ToString();
                labelMessageDelayMax.Text = interMessageDelayParameter.Max.ToString();
                interMessageDelayParameter.ValueChanged += new ParameterValueChangedHandler(messageDelayParameter_ValueChanged);
            }

            // Battery
            batteryParameter = (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[batteryPathId];
            mContentParameters.Add(batteryParameter);
            if (null == batteryParameter)
            {
                groupBoxBattery.Visible = false;
                // The missing-parameter log line is suppressed when the manager reports the SE924
                // device ID.
                if (!mManager.IsDeviceIDOneOf(DeviceID.SE924))
                {
                    Debug.print(this, 2, "Battery level is not present for Setup");
                }
            }
            else
            {
                groupBoxBattery.Visible = true;
                // Minimum is set before Maximum and Value so the bar's range is in place before
                // the value is checked against it. A value outside Min..Max hides the section,
                // as the change handler does.
                progressBarBattery.Minimum = batteryParameter.Min;
                progressBarBattery.Maximum = batteryParameter.Max;
                // Example: with Min 0 and Max 100, a value of 120 leaves the bar untouched, hides
                // the group and logs the value at level 3.
                if (batteryParameter.Value >= batteryParameter.Min && batteryParameter.Value <= batteryParameter.Max)
                {
                    progressBarBattery.Value = batteryParameter.Value;
                }
                else
                {
                    groupBoxBattery.Visible = false;
                    Debug.print(this, 3, "Battery level is outside allowed range (" + batteryParameter.Value.ToString() + ")");
                }
                // Attached even when the value was out of range, so later values still reach the
                // bar; the group is shown again only through the Show evaluation.
                batteryParameter.ValueChanged += new ParameterValueChangedHandler(batteryParameter_ValueChanged);
            }

            // Runs after all three lookups so that mContentParameters is complete.
            SubscribeDependentParams();
        }

        /// <summary>
        /// Removing a freshly built delegate works because delegates with the same target and
        /// method compare equal.
        /// </summary>
        public void UnInit()
        {
            if (offlineBufferingParameter != null)
            {
                offlineBufferingParameter.ValueChanged -= new ParameterValueChangedHandler(offlineBufferingParameter_ValueChanged);
            }
            if (interMessageDelayParameter != null)
            {
                interMessageDelayParameter.ValueChanged -= new ParameterValueChangedHandler(messageDelayParameter_ValueChanged);
            }
            if (batteryParameter != null)
            {
                batteryParameter.ValueChanged -= new ParameterValueChangedHandler(batteryParameter_ValueChanged);
            }
            UnSubscribeDependentParams();
        }

        /// <summary>
        /// For each non-null parameter, a fresh collection is filled by ExpressionDependsOn with
        /// what its Show and State expressions refer to. paramToSubscribe_ValueChanged is then
        /// attached to each entry. A parameter referred to by several expressions is subscribed
        /// once per reference.
        /// </summary>
        private void SubscribeDependentParams()
        {
            ContentParameterCollection tmp;

            foreach (ContentParameter currentContentParameter in mContentParameters)
            {
                if (null != currentContentParameter)
                {
                    tmp = new ContentParameterCollection();
                    mManager.ExpressionDependsOn(currentContentParameter.Show, currentContentParameter, tmp);
                    mManager.ExpressionDependsOn(currentContentParameter.State, currentContentParameter, tmp);
                    // Iterates a copy of the collected parameters.
                    foreach (ContentParameter paramToSubscribe in tmp.ToArray())
                    {
                        if (null != paramToSubscribe)
                        {
                            paramToSubscribe.ValueChanged += new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                        }
                    }
                }
            }
            // Forces one evaluation so the sections match their expressions straight after Init;
            // if the pane is still hidden, it returns early and VisibleChanged repeats it later.
            paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
        }

        /// <summary>
        /// Rebuilds the same dependency sets as SubscribeDependentParams so that each removal pairs
        /// with an earlier addition; this depends on Show and State being unchanged between the two
        /// calls.
        /// </summary>
        private void UnSubscribeDependentParams()
        {
            ContentParameterCollection tmp;

            foreach (ContentParameter currentContentParameter in mContentParameters)
            {
                if (null != currentContentParameter)
                {
                    tmp = new ContentParameterCollection();
                    mManager.ExpressionDependsOn(currentContentParameter.Show, currentContentParameter, tmp);
                    mManager.ExpressionDependsOn(currentContentParameter.State, currentContentParameter, tmp);
                    foreach (ContentParameter paramToSubscribe in tmp.ToArray())
                    {
                        if (null != paramToSubscribe)
                        {
                            paramToSubscribe.ValueChanged -= new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the Manager for the Pane
        /// </summary>
        public override ManagerBase Manager
        {
            get
            {
                return mManager;
            }
            set
            {
                // A manager without a SetupContainer is stored but not bound; Init waits for a
                // later assignment.
                if (null != value)
                {
                    mManager = value;
                    if (null != mManager.SetupContainer)
                    {
                        Init();
                    }
                }
                else
                {
                    // On null, the previous manager's parameters are detached, but mManager still
                    // holds that manager.
                    if (null != mManager)
                    {
                        UnInit();
                    }
                }
            }
        }

        /// <summary>
        /// Ignores sender and args and recomputes all three sections. Each Show expression sets
        /// Visible and each State expression sets Enabled. Offline buffering is driven through its
        /// panel, while the delay and battery settings are driven through their group boxes.
        /// </summary>
        private void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (null == mManager)
            {
                return;
            }
            // Skipped while the pane is hidden; the VisibleChanged handler catches up when it is
            // shown.
            if (!this.Visible)
            {
                return;
            }
            // Make sure the dependent parameters are set properly,
            // register as being visible based on the param, if it exist
            if (offlineBufferingParameter != null)
            {
                panelOfflineBuffering.Visible = mManager.EvaluateExpression(offlineBufferingParameter.Show, offlineBufferingParameter);
                panelOfflineBuffering.Enabled = mManager.EvaluateExpression(offlineBufferingParameter.State, offlineBufferingParameter);
            }
            if (interMessageDelayParameter != null)
            {
                groupBoxInterMessageDelay.Visible = mManager.EvaluateExpression(interMessageDelayParameter.Show, interMessageDelayParameter);
                groupBoxInterMessageDelay.Enabled = mManager.EvaluateExpression(interMessageDelayParameter.State, interMessageDelayParameter);
            }
            if (batteryParameter != null)
            {
                groupBoxBattery.Visible = mManager.EvaluateExpression(batteryParameter.Show, batteryParameter);
                groupBoxBattery.Enabled = mManager.EvaluateExpression(batteryParameter.State, batteryParameter);
            }
        }

        private void offlineBufferingParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Setting Checked raises CheckedChanged, which writes the same value back to the
            // parameter.
            checkBoxOfflineBuffering.Checked = offlineBufferingParameter.Value;
        }

        private void messageDelayParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            trackBarMessageDelay.Value = interMessageDelayParameter.Value;
            // The text uses ValueString here, whereas Init uses Value.ToString().
            textBoxMessageDelay.Text = interMessageDelayParameter.ValueString;
        }

        private void batteryParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Applies the same range rule as Init. An in-range value updates the bar but does not
            // un-hide a group hidden earlier.
            if (batteryParameter.Value >= batteryParameter.Min && batteryParameter.Value <= batteryParameter.Max)
            {
                progressBarBattery.Value = batteryParameter.Value;
            }
            else
            {
                groupBoxBattery.Visible = false;
                Debug.print(this, 3, "Battery level is outside allowed range (" + batteryParameter.Value.ToString() + ")");
            }
        }

        private void NonprintingCharactersDialog_VisibleChanged(object sender, EventArgs e)
        {
            // Only the transition to visible does work.
            if (this.Visible)
            {
                if (null != offlineBufferingParameter)
                {
                    checkBoxOfflineBuffering.Checked = offlineBufferingParameter.Value;
                }
                paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
            }
        }

        private void checkBoxOfflineBuffering_CheckedChanged(object sender, EventArgs e)
        {
            offlineBufferingParameter.Value = checkBoxOfflineBuffering.Checked;
        }

        private void trackBarMessageDelay_KeyUp(object sender, KeyEventArgs e)
        {
            // The value is written only on key or mouse release, not while the thumb moves, so a
            // drag sends one value.
            interMessageDelayParameter.Value = trackBarMessageDelay.Value;
        }

        private void trackBarMessageDelay_MouseUp(object sender, MouseEventArgs e)
        {
            interMessageDelayParameter.Value = trackBarMessageDelay.Value;
        }

        private void textBoxMessageDelay_Leave(object sender, EventArgs e)
        {
            try
            {
                // Non-numeric, empty or overflowing text makes Convert.ToInt32 throw. For example,
                // "abc" throws; the exception is swallowed and the parameter and typed text stay
                // as they were.
                interMessageDelayParameter.Value = Convert.ToInt32(textBoxMessageDelay.Text);
            }
            catch { }
        }

        private void textBoxMessageDelay_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the Return key commits. Leaving the box also commits, so pressing Return and
            // then tabbing away writes the value twice.
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    interMessageDelayParameter.Value = Convert.ToInt32(textBoxMessageDelay.Text);
                }
                catch { }
            }
        }
	}
}
