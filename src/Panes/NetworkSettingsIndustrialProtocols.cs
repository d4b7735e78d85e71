/*
 * Shows one Ethernet/IP "Enabled" check box on a settings tab and keeps it in two-way sync with a
 * boolean setup parameter. Init must run first. It shows the controls only when the manager
 * reports an ES4 device, looks up the parameter by path and binds the check box to it. It also
 * subscribes to every parameter that the parameter's Show and State expressions depend on, so the
 * box's visibility and enabled state follow them. UnInit detaches the same handlers, and Cut, Copy
 * and Paste return early while the tab is hidden.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.Data;
using Cognex.GalnoRia.DataMan.UI.Resources;


namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	public class NetworkSettingsIndustrialProtocols : PaneTabPageBase
	{
		private SetupTree mSetup;
		private ManagerBase mManager;
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Null until Init finds it under ethernetIpPathId; stays null on non-ES4 devices or when
        /// the setup has no such entry.
        /// </summary>
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter ethernetIpParameter;
        private Panel panelIndustrialProtocols;
        private CheckBox checkBoxEnabled;
        /// <summary>
        /// Key into MainSetup.ContentDataObjects; the entry found there is cast to
        /// BooleanParameter.
        /// </summary>
        private string ethernetIpPathId = "/Communication/Protocols/EthernetIP/Enabled";
        private GroupBox groupBoxEthernetIP;

		#region Constructor
		public NetworkSettingsIndustrialProtocols()
		{
			InitializeComponent();
		}
		#endregion

        #region Public Methods 
        #region OVERRIDE Members
        public override void SetLanguage()
        {
            // Each string comes from UIResources by key, replacing the designer defaults such as
            // "Ethernet/IP" and "Enabled".
            Text = Resources.UIResources.GetString("NetworkSettingsTabIndustrialProtocols");
            groupBoxEthernetIP.Text = Resources.UIResources.GetString("gbEthernetIP");
            checkBoxEnabled.Text = Resources.UIResources.GetString("cbEnabled");
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) { components.Dispose();}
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
            this.panelIndustrialProtocols = new System.Windows.Forms.Panel();
            this.groupBoxEthernetIP = new System.Windows.Forms.GroupBox();
            this.checkBoxEnabled = new System.Windows.Forms.CheckBox();
            this.panelIndustrialProtocols.SuspendLayout();
            this.groupBoxEthernetIP.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelIndustrialProtocols
            // 
            this.panelIndustrialProtocols.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.panelIndustrialProtocols.Controls.Add(this.groupBoxEthernetIP);
            this.panelIndustrialProtocols.Location = new System.Drawing.Point(3, 3);
            this.panelIndustrialProtocols.Name = "panelIndustrialProtocols";
            this.panelIndustrialProtocols.Size = new System.Drawing.Size(426, 66);
            this.panelIndustrialProtocols.TabIndex = 13;
            // 
            // groupBoxEthernetIP
            // 
            this.groupBoxEthernetIP.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxEthernetIP.Controls.Add(this.checkBoxEnabled);
            this.groupBoxEthernetIP.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxEthernetIP.Location = new System.Drawing.Point(3, 3);
            this.groupBoxEthernetIP.Name = "groupBoxEthernetIP";
            this.groupBoxEthernetIP.Size = new System.Drawing.Size(420, 57);
            this.groupBoxEthernetIP.TabIndex = 0;
            this.groupBoxEthernetIP.TabStop = false;
            this.groupBoxEthernetIP.Text = "Ethernet/IP";
            // 
            // checkBoxEnabled
            // 
            this.checkBoxEnabled.AutoSize = true;
            this.checkBoxEnabled.Location = new System.Drawing.Point(31, 22);
            this.checkBoxEnabled.Name = "checkBoxEnabled";
            this.checkBoxEnabled.Size = new System.Drawing.Size(65, 17);
            this.checkBoxEnabled.TabIndex = 0;
            this.checkBoxEnabled.Text = "Enabled";
            this.checkBoxEnabled.UseVisualStyleBackColor = true;
            this.checkBoxEnabled.CheckedChanged += new System.EventHandler(this.checkBoxEnabled_CheckedChanged);
            // 
            // NetworkSettingsIndustrialProtocols
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.panelIndustrialProtocols);
            this.Name = "NetworkSettingsIndustrialProtocols";
            this.Size = new System.Drawing.Size(432, 72);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.NetworkSettingsIndustrialProtocols_Layout);
            this.panelIndustrialProtocols.ResumeLayout(false);
            this.groupBoxEthernetIP.ResumeLayout(false);
            this.groupBoxEthernetIP.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
        #endregion
        /// <summary>
        /// Returns the list field itself, not a copy, so callers see later Clear and Add calls made
        /// by Init.
        /// </summary>
        public ArrayList GetParameters()
        {
            return mContentParameters;
        }

        public void Init(SetupTree setupTree, ManagerBase manager)
        {
            // Clearing first drops the previous parameter, so UnInit must run before a repeated
            // Init or the old dependency handlers can no longer be found and removed.
            mContentParameters.Clear();

            // The manager is stored before the setupTree null check, so it is kept even when the
            // call throws.
            mManager = manager;

            if (setupTree == null)
            {
                throw new ArgumentNullException("setupTree");
            }

            mSetup = setupTree;

            bool isIndustrialProtocolSupported = mManager.IsDeviceIDOneOf(DeviceID.ES4);
            panelIndustrialProtocols.Visible = isIndustrialProtocolSupported;
            groupBoxEthernetIP.Visible = isIndustrialProtocolSupported;
            checkBoxEnabled.Visible = isIndustrialProtocolSupported;
            // On unsupported devices the list stays empty and no handlers are attached, so UnInit
            // has nothing to detach.
            if (!isIndustrialProtocolSupported) { return; }

            ethernetIpParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[this.ethernetIpPathId];
            // Added even when null; SubscribeDependentParams and UnSubscribeDependentParams skip
            // null entries.
            mContentParameters.Add(ethernetIpParameter);
            if (ethernetIpParameter == null)
            {
                groupBoxEthernetIP.Visible = false;
                checkBoxEnabled.Visible = false;
            }
            else
            {
                groupBoxEthernetIP.Visible = true;
                checkBoxEnabled.Visible = true;
                // Set before the ValueChanged subscription, so the CheckedChanged write-back this
                // may trigger does not re-enter ethernetIpParameter_ValueChanged.
                checkBoxEnabled.Checked = ethernetIpParameter.Value;

                ethernetIpParameter.ValueChanged += new ParameterValueChangedHandler(this.ethernetIpParameter_ValueChanged);
            }

            // Runs after the binding so the initial Show/State evaluation can override the Visible
            // = true set above.
            SubscribeDependentParams();
        }

        public bool UnInit(SetupTree setupTree, ManagerBase manager)
        {
            if (ethernetIpParameter != null)
            {
                ethernetIpParameter.ValueChanged -= new ParameterValueChangedHandler(this.ethernetIpParameter_ValueChanged);
            }

            UnSubscribeDependentParams();

            return true;
        }	
		#region Private methods to subscribe and unsubscribe params dependent on other, ones.

        /// <summary>
        /// For each parameter, ExpressionDependsOn gathers into contentParams2 the parameters that
        /// the Show and State expressions read, and each of them gets the handler. A parameter
        /// reached through both expressions may be collected and subscribed twice.
        /// </summary>
        private void SubscribeDependentParams()
        {
            ArrayList contentParams = GetParameters();

            foreach (ContentParameter contentParameter in contentParams)
            {
                if (contentParameter != null)
                {
                    ContentParameterCollection contentParams2 = new ContentParameterCollection();

                    this.mManager.ExpressionDependsOn(contentParameter.Show, contentParameter, contentParams2);
                    this.mManager.ExpressionDependsOn(contentParameter.State, contentParameter, contentParams2);

                    foreach (ContentParameter contentParam2 in contentParams2.ToArray())
                    {
                        if (contentParam2 != null)
                        {
                            contentParam2.ValueChanged += new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                        }
                    }
                }
            }

            // A synthetic event applies the current Show/State results once, without waiting for a
            // dependency to change.
            paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
        }

        /// <summary>
        /// Rebuilds the dependency set from the same expressions, so it detaches exactly what
        /// SubscribeDependentParams attached only while the list and expressions are unchanged.
        /// </summary>
        private void UnSubscribeDependentParams()
        {
            ArrayList contentParams = GetParameters();

            foreach (ContentParameter contentParameter in contentParams)
            {
                if (contentParameter != null)
                {
                    ContentParameterCollection contentParams2 = new ContentParameterCollection();

                    this.mManager.ExpressionDependsOn(contentParameter.Show, contentParameter, contentParams2);
                    this.mManager.ExpressionDependsOn(contentParameter.State, contentParameter, contentParams2);

                    foreach (ContentParameter contentParam2 in contentParams2.ToArray())
                    {
                        if (contentParam2 != null)
                        {
                            contentParam2.ValueChanged -= new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                        }
                    }
                }
            }
        }
		#endregion

        [ReadOnly(true), Browsable(false), Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Cut()
        {
            if (!this.Visible)
            {
                return;
            }
        }

        [ReadOnly(true), Browsable(false), Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Copy()
        {
            if (!this.Visible)
            {
                return;
            }
        }

        [ReadOnly(true), Browsable(false), Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Paste()
        {
            if (!this.Visible)
            {
                return;
            }

            // just pass through
            IDataObject iData = Clipboard.GetDataObject();

            // Determines whether data is present in a specific format.
            bool isPersent = iData != null && iData.GetDataPresent(DataFormats.Text);
        }
        #endregion

        #region Private methods
        

        private void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Guards calls that arrive before Init has stored a manager.
            if (mManager == null)
            {
                return;
            }

                if (ethernetIpParameter != null)
                {
                    // Show decides visibility and State decides whether the box can be clicked,
                    // both evaluated against the parameter's current setup.
                    checkBoxEnabled.Visible = mManager.EvaluateExpression(ethernetIpParameter.Show, ethernetIpParameter);
                    checkBoxEnabled.Enabled = mManager.EvaluateExpression(ethernetIpParameter.State, ethernetIpParameter);
                }
        }

        private void ethernetIpParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Setting Checked fires checkBoxEnabled_CheckedChanged, which writes the same value
            // back to the parameter.
            checkBoxEnabled.Checked = ethernetIpParameter.Value;
        }

        private void checkBoxEnabled_CheckedChanged(object sender, EventArgs e)
        {
            // Pushes the user's click into the setup parameter; this is the UI-to-model half of
            // the two-way binding.
            ethernetIpParameter.Value = checkBoxEnabled.Checked;
        }

        #endregion

        private void NetworkSettingsIndustrialProtocols_Layout(object sender, LayoutEventArgs e)
        {

        }
    }
}
