/*
 * Binds three check boxes on a dialog pane to three boolean decoder parameters, each looked up by
 * path from the current manager. Assigning Manager runs UnInit on any previous manager. It then
 * runs Init when the new manager has a SetupContainer. Init hides the check box for any parameter
 * the manager does not return, and wires up the rest. Edits flow both ways: a check box's
 * CheckedChanged writes its parameter, and a parameter's ValueChanged writes its check box.
 * paramToSubscribe_ValueChanged recomputes each bound box's visibility and enabled state from the
 * parameter's Show and State expressions.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	public class DataBarDialog : PaneDialogBase
	{
        /// <summary>
        /// Path ids passed to mManager.CurrentParameter in Init, one per check box.
        /// </summary>
        private string rssLimitedPathId = "/1D Barcode/Decoder/RSS/RSS Limited";
        private string rss14GroupPathId = "/1D Barcode/Decoder/RSS/RSS-14 Group";
        private string rssExpandedPathId = "/1D Barcode/Decoder/RSS/RSS Expanded";
		private System.ComponentModel.Container components;
		private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.Panel panelBack;
        private System.Windows.Forms.CheckBox checkBoxGS1DataBarLimited;
        private System.Windows.Forms.CheckBox checkBoxGS1DataBar;
        private System.Windows.Forms.CheckBox checkBoxGS1DataBarExpanded;
        /// <summary>
        /// Each stays null when the manager has no parameter at its path, and every handler below
        /// that touches one checks for null first, except the CheckedChanged handlers.
        /// </summary>
        private BooleanParameter rssLimitedParameter;
        private BooleanParameter rss14GroupParameter;
        private BooleanParameter rssExpandedParameter;
        private ManagerBase mManager;
		public DataBarDialog()
		{
			InitializeComponent();
            // Text and TitleText come from the localized resource string, while Name uses the
            // separate English-named resource; SetLanguage refreshes only the localized captions,
            // not Name.
            TitleText = Text = UIResources.GetString("DataBarPropertiesDialogName");
            Name = UIResources.GetString("DataBarPropertiesDialogNameEnglish");
		}

		public override void SetLanguage()
		{
            TitleText = Text = UIResources.GetString("DataBarPropertiesDialogName");
            checkBoxGS1DataBarLimited.Text = UIResources.GetString("cbGS1DataBarLimited");
            checkBoxGS1DataBar.Text = UIResources.GetString("cbGS1DataBar");
            checkBoxGS1DataBarExpanded.Text = UIResources.GetString("cbGS1DataBarExpanded");
		}
        [Description("This is the dockstyle that the dialog was designed to have"), Category("Layout"), Browsable(true)]
        public override DockStyle RecommendedDockStyle { get { return DockStyle.None; } }

        public void Init()
        {
            // Clearing first lets Init run again for a new manager without duplicate entries in
            // mContentParameters or the table view.
            mContentParameters.Clear();
            ClearTableViewNodes();
            AddTableViewNode(new TableViewHeaderNode(this, 1));

            // The cast throws InvalidCastException if the parameter at this path is not a
            // BooleanParameter; a null result passes through the cast and hides the box.
            rssLimitedParameter = (BooleanParameter)mManager.CurrentParameter(rssLimitedPathId);
            if (rssLimitedParameter == null)
            {
                checkBoxGS1DataBarLimited.Visible = false;
            }
            else
            {
                mContentParameters.Add(rssLimitedParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxGS1DataBarLimited, rssLimitedParameter));
                checkBoxGS1DataBarLimited.Visible = true;
                // Checked is copied before the ValueChanged subscription below, so this initial
                // sync cannot call back into rssLimitedParameter_ValueChanged.
                checkBoxGS1DataBarLimited.Checked = rssLimitedParameter.Value;
                rssLimitedParameter.ValueChanged += new ParameterValueChangedHandler(rssLimitedParameter_ValueChanged);
            }

            rss14GroupParameter = (BooleanParameter)mManager.CurrentParameter(rss14GroupPathId);
            if (rss14GroupParameter == null)
            {
                checkBoxGS1DataBar.Visible = false;
            }
            else
            {
                mContentParameters.Add(rss14GroupParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxGS1DataBar, rss14GroupParameter));
                checkBoxGS1DataBar.Visible = true;
                checkBoxGS1DataBar.Checked = rss14GroupParameter.Value;
                rss14GroupParameter.ValueChanged += new ParameterValueChangedHandler(rss14GroupParameter_ValueChanged);
            }

            rssExpandedParameter = (BooleanParameter)mManager.CurrentParameter(rssExpandedPathId);
            if (rssExpandedParameter == null)
            {
                checkBoxGS1DataBarExpanded.Visible = false;
            }
            else
            {
                mContentParameters.Add(rssExpandedParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxGS1DataBarExpanded, rssExpandedParameter));
                checkBoxGS1DataBarExpanded.Visible = true;
                checkBoxGS1DataBarExpanded.Checked = rssExpandedParameter.Value;
                rssExpandedParameter.ValueChanged += new ParameterValueChangedHandler(rssExpandedParameter_ValueChanged);
            }

            SubscribeDependentParams();
        }

        /// <summary>
        /// Detaches everything Init attached; the parameter fields keep their values until the next
        /// Init overwrites them.
        /// </summary>
        public void UnInit()
        {
            if (rssLimitedParameter != null)
            {
                // A fresh delegate removes the earlier one because delegates compare equal by
                // target and method.
                rssLimitedParameter.ValueChanged -= new ParameterValueChangedHandler(rssLimitedParameter_ValueChanged);
            }
            if (rss14GroupParameter != null)
            {
                rss14GroupParameter.ValueChanged -= new ParameterValueChangedHandler(rss14GroupParameter_ValueChanged);
            }
            if (rssExpandedParameter != null)
            {
                rssExpandedParameter.ValueChanged -= new ParameterValueChangedHandler(rssExpandedParameter_ValueChanged);
            }
            UnSubscribeDependentParams();
            ClearTableViewNodes();
        }

        protected override void Dispose(bool disposing)
		{
			// Only managed components are released here; the base class handles the rest.
			if(disposing)
			{
				if (components != null) components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataBarDialog));
            this.panelBack = new System.Windows.Forms.Panel();
            this.checkBoxGS1DataBarExpanded = new System.Windows.Forms.CheckBox();
            this.checkBoxGS1DataBar = new System.Windows.Forms.CheckBox();
            this.checkBoxGS1DataBarLimited = new System.Windows.Forms.CheckBox();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.panelBack.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.checkBoxGS1DataBarExpanded);
            this.panelBack.Controls.Add(this.checkBoxGS1DataBar);
            this.panelBack.Controls.Add(this.checkBoxGS1DataBarLimited);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 32);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(464, 160);
            this.panelBack.TabIndex = 2;
            // 
            // checkBoxGS1DataBarExpanded
            // 
            this.checkBoxGS1DataBarExpanded.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxGS1DataBarExpanded.Location = new System.Drawing.Point(24, 104);
            this.checkBoxGS1DataBarExpanded.Name = "checkBoxGS1DataBarExpanded";
            this.checkBoxGS1DataBarExpanded.Size = new System.Drawing.Size(192, 24);
            this.checkBoxGS1DataBarExpanded.TabIndex = 4;
            this.checkBoxGS1DataBarExpanded.CheckedChanged += new System.EventHandler(this.checkBoxRSSExpanded_CheckedChanged);
            // 
            // checkBoxGS1DataBar
            // 
            this.checkBoxGS1DataBar.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxGS1DataBar.Location = new System.Drawing.Point(24, 64);
            this.checkBoxGS1DataBar.Name = "checkBoxGS1DataBar";
            this.checkBoxGS1DataBar.Size = new System.Drawing.Size(192, 24);
            this.checkBoxGS1DataBar.TabIndex = 3;
            this.checkBoxGS1DataBar.CheckedChanged += new System.EventHandler(this.checkBoxRSS14Group_CheckedChanged);
            // 
            // checkBoxGS1DataBarLimited
            // 
            this.checkBoxGS1DataBarLimited.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxGS1DataBarLimited.Location = new System.Drawing.Point(24, 24);
            this.checkBoxGS1DataBarLimited.Name = "checkBoxGS1DataBarLimited";
            this.checkBoxGS1DataBarLimited.Size = new System.Drawing.Size(192, 24);
            this.checkBoxGS1DataBarLimited.TabIndex = 0;
            this.checkBoxGS1DataBarLimited.CheckedChanged += new System.EventHandler(this.checkBoxRSSLimited_CheckedChanged);
            // 
            // DataBarDialog
            // 
            this.Controls.Add(this.panelBack);
            this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
            this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
            this.Name = "DataBarDialog";
            this.Size = new System.Drawing.Size(464, 192);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Example: switching from manager A to B runs UnInit for A, stores B, then Init only if
        /// B.SetupContainer is non-null; assigning null after that runs UnInit and clears mManager,
        /// and assigning null when none is set does nothing.
        /// </summary>
        public override ManagerBase Manager
        {
            get { return mManager; }

            set
            {
                if (value != null)
                {
                    if (mManager != null)
                    {
                        UnInit();
                    }
                    mManager = value;
                    // Without a SetupContainer the manager is stored but no parameters are bound.
                    if (mManager.SetupContainer != null)
                    {
                        Init();
                    }
                }
                else if (mManager != null)
                {
                    UnInit();
                    mManager = null;
                }
            }
        }

        /// <summary>
        /// Show drives visibility and State drives whether the box is enabled, each evaluated
        /// against its own parameter; boxes with no parameter are left as Init set them.
        /// </summary>
        protected override void paramToSubscribe_ValueChanged(Object sender, ParameterValueChangedEventArgs e)
        {
            if (mManager == null)
                return;

            if (rssLimitedParameter != null)
            {
                checkBoxGS1DataBarLimited.Visible = mManager.EvaluateExpression(rssLimitedParameter.Show, rssLimitedParameter);
                checkBoxGS1DataBarLimited.Enabled = mManager.EvaluateExpression(rssLimitedParameter.State, rssLimitedParameter);
            }
            if (rss14GroupParameter != null)
            {
                checkBoxGS1DataBar.Visible = mManager.EvaluateExpression(rss14GroupParameter.Show, rss14GroupParameter);
                checkBoxGS1DataBar.Enabled = mManager.EvaluateExpression(rss14GroupParameter.State, rss14GroupParameter);
            }
            if (rssExpandedParameter != null)
            {
                checkBoxGS1DataBarExpanded.Visible = mManager.EvaluateExpression(rssExpandedParameter.Show, rssExpandedParameter);
                checkBoxGS1DataBarExpanded.Enabled = mManager.EvaluateExpression(rssExpandedParameter.State, rssExpandedParameter);
            }
        }

        /// <summary>
        /// Parameter-to-box direction; setting Checked raises CheckedChanged only when the value
        /// actually changes, which ends the round trip with checkBoxRSSLimited_CheckedChanged.
        /// </summary>
        private void rssLimitedParameter_ValueChanged(Object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxGS1DataBarLimited.Checked = rssLimitedParameter.Value;
        }

        private void rss14GroupParameter_ValueChanged(Object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxGS1DataBar.Checked = rss14GroupParameter.Value;
        }

        private void rssExpandedParameter_ValueChanged(Object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxGS1DataBarExpanded.Checked = rssExpandedParameter.Value;
        }

        /// <summary>
        /// Box-to-parameter direction, wired in InitializeComponent; the paired ValueChanged
        /// handler then writes the same value back, which leaves the box unchanged.
        /// </summary>
        private void checkBoxRSSLimited_CheckedChanged(object sender, System.EventArgs e)
        {
            rssLimitedParameter.Value = checkBoxGS1DataBarLimited.Checked;
        }

        /// <summary>
        /// Writes the GS1 DataBar box state into the RSS-14 Group parameter.
        /// </summary>
        private void checkBoxRSS14Group_CheckedChanged(object sender, System.EventArgs e)
        {
            rss14GroupParameter.Value = checkBoxGS1DataBar.Checked;
        }

        /// <summary>
        /// Writes the expanded box state into the RSS Expanded parameter.
        /// </summary>
        private void checkBoxRSSExpanded_CheckedChanged(object sender, System.EventArgs e)
        {
            rssExpandedParameter.Value = checkBoxGS1DataBarExpanded.Checked;
        }
	}	
}
