/*
 * A WinForms pane that edits one setup tree: its name, its enabled flag and, through the nested
 * SetupAdvanced control, its advanced settings. Init must be called with a non-null setup before
 * editing; it records the setup and its id, builds the table-view node list and subscribes to the
 * setup's name changes and the enabled parameter's value changes, which UnInit removes again.
 * Typed names are written to the setup on Return, on leaving the box, after a cut, or when
 * EnsureTransmittingSetupName is called. The checkbox and the enabled parameter are kept in step
 * both ways, and every change raises SetupEnabledChanged.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// A pane for editing a setup.  Pass the setup to edit to the Init member.
	/// The pane shows the setup name, its enabled state and the advanced
	/// setup settings.
	/// </summary>
	public class SetupControlContainer : PaneTabPageBase
    {
        #region Private Members

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelBack;
		private System.Windows.Forms.Panel panelSetupName;
		private System.Windows.Forms.TextBox textBoxSetupName;
		private System.Windows.Forms.GroupBox groupBoxSetupName;
		private System.Windows.Forms.Label labelName;
		private Cognex.GalnoRia.DataMan.UI.Panes.SetupAdvanced setupAdvanced;
        private CheckBox checkBoxEnabled;
        private BooleanParameter enabledParameter;

        private SetupTree mSetup;

        /// <summary>
        /// Content path used to look up the enabled parameter in the setup.
        /// </summary>
        private string setupEnabledPathId = "/Setup control/Enabled";
        /// <summary>
        /// Stays -1 until Init copies the setup's zero-based id.
        /// </summary>
        private int mId = -1;

        #endregion

        #region Constructor, Destructor, Dispose, and Init

        /// <summary>
        /// Initialize a new setup editor container.
        /// </summary>
        public SetupControlContainer()
        {
            InitializeComponent();

            // Stacks the advanced control 6 px under the name panel: the panel sits at y 6 with
            // height 64, so its bottom is 70 and the advanced control starts at 76, not the
            // designer's 72.
            setupAdvanced.Top = panelSetupName.Bottom + 6;
            setupAdvanced.Left = panelSetupName.Left;
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panelBack = new System.Windows.Forms.Panel();
			this.setupAdvanced = new Cognex.GalnoRia.DataMan.UI.Panes.SetupAdvanced();
			this.panelSetupName = new System.Windows.Forms.Panel();
			this.groupBoxSetupName = new System.Windows.Forms.GroupBox();
			this.checkBoxEnabled = new System.Windows.Forms.CheckBox();
			this.labelName = new System.Windows.Forms.Label();
			this.textBoxSetupName = new System.Windows.Forms.TextBox();
			this.panelBack.SuspendLayout();
			this.panelSetupName.SuspendLayout();
			this.groupBoxSetupName.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBack
			// 
			this.panelBack.Controls.Add(this.setupAdvanced);
			this.panelBack.Controls.Add(this.panelSetupName);
			this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBack.Location = new System.Drawing.Point(0, 0);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(400, 384);
			this.panelBack.TabIndex = 0;
			// 
			// setupAdvanced
			// 
			this.setupAdvanced.Location = new System.Drawing.Point(0, 72);
			this.setupAdvanced.Name = "setupAdvanced";
			this.setupAdvanced.Size = new System.Drawing.Size(400, 312);
			this.setupAdvanced.TabIndex = 3;
			// 
			// panelSetupName
			// 
			this.panelSetupName.Controls.Add(this.groupBoxSetupName);
			this.panelSetupName.Location = new System.Drawing.Point(0, 6);
			this.panelSetupName.Name = "panelSetupName";
			this.panelSetupName.Size = new System.Drawing.Size(400, 64);
			this.panelSetupName.TabIndex = 0;
			// 
			// groupBoxSetupName
			// 
			this.groupBoxSetupName.Controls.Add(this.checkBoxEnabled);
			this.groupBoxSetupName.Controls.Add(this.labelName);
			this.groupBoxSetupName.Controls.Add(this.textBoxSetupName);
			this.groupBoxSetupName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxSetupName.ForeColor = System.Drawing.SystemColors.ControlText;
			this.groupBoxSetupName.Location = new System.Drawing.Point(0, 0);
			this.groupBoxSetupName.Name = "groupBoxSetupName";
			this.groupBoxSetupName.Size = new System.Drawing.Size(400, 64);
			this.groupBoxSetupName.TabIndex = 0;
			this.groupBoxSetupName.TabStop = false;
			this.groupBoxSetupName.Text = "Setup Name";
			// 
			// checkBoxEnabled
			// 
			this.checkBoxEnabled.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxEnabled.Location = new System.Drawing.Point(16, 40);
			this.checkBoxEnabled.Name = "checkBoxEnabled";
			this.checkBoxEnabled.Size = new System.Drawing.Size(104, 16);
			this.checkBoxEnabled.TabIndex = 7;
			this.checkBoxEnabled.Text = "Enabled";
			this.checkBoxEnabled.CheckedChanged += new System.EventHandler(this.checkBoxEnabled_CheckedChanged);
			// 
			// labelName
			// 
			this.labelName.Location = new System.Drawing.Point(8, 16);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(56, 23);
			this.labelName.TabIndex = 6;
			this.labelName.Text = "Name:";
			// 
			// textBoxSetupName
			// 
			this.textBoxSetupName.Location = new System.Drawing.Point(72, 16);
			this.textBoxSetupName.MaxLength = 32;
			this.textBoxSetupName.Name = "textBoxSetupName";
			this.textBoxSetupName.Size = new System.Drawing.Size(216, 20);
			this.textBoxSetupName.TabIndex = 5;
			this.textBoxSetupName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSetupName_KeyDown);
			this.textBoxSetupName.Leave += new System.EventHandler(this.textBoxSetupName_Leave);
			// 
			// SetupControlContainer
			// 
			this.Controls.Add(this.panelBack);
			this.Name = "SetupControlContainer";
			this.Size = new System.Drawing.Size(400, 384);
			this.VisibleChanged += new System.EventHandler(this.SetupContainerControl_VisibleChanged);
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.SetupContainerControl_Layout);
			this.panelBack.ResumeLayout(false);
			this.panelSetupName.ResumeLayout(false);
			this.groupBoxSetupName.ResumeLayout(false);
			this.groupBoxSetupName.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

        public override void SetLanguage()
        {
            // The caption shows the id one-based: setup 0 appears as "1", and before Init (mId -1)
            // it appears as "0".
            string id = (mId + 1).ToString();
            groupBoxSetupName.Text = UIResources.FormatString("gbSetupName", id);
            labelName.Text = UIResources.GetString("lblName");
            checkBoxEnabled.Text = UIResources.GetString("cbEnabled");

            UpdatedTextBoxText();
            setupAdvanced.SetLanguage();
        }

        // enabled changed event code
        public delegate void EnabledChangedEventHandler(object sender, EnabledChangedEventArgs e);

        /// <summary>
        /// Immutable payload of SetupEnabledChanged, holding the enabled state at the moment it was
        /// raised.
        /// </summary>
        public class EnabledChangedEventArgs
        {
            private bool mEnabled;

            public EnabledChangedEventArgs(bool enabled)
            {
                mEnabled = enabled;
            }

            public bool Enabled
            {
                get { return mEnabled; }
            }
        }

        // define and add/removeevent
        public event EnabledChangedEventHandler SetupEnabledChanged;
        private void OnEnabledChanged(EnabledChangedEventArgs e)
        {
            // Reads the event into a local so the null check and the call use the same handler
            // list.
            EnabledChangedEventHandler setupEnabledChanged = SetupEnabledChanged;
            if (setupEnabledChanged != null)
            {
                setupEnabledChanged(this, e);
            }
        }

        /// <summary>
        /// Initialize the controller to edit a setup.
        /// </summary>
        /// <param name="setupTree">Setup to edit.</param>
        /// <param name="manager">Manager used to evaluate parameter expressions.</param>
        public void Init(SetupTree setupTree, ManagerBase manager)
        {
            // The previous node list and parameters are dropped before the null check below, so a
            // null setup still leaves the pane emptied with only the new header node.
            mContentParameters.Clear();
            ClearTableViewNodes();

            AddTableViewNode(
                new TableViewHeaderNode(this, TableViewHeaderNode.IndentLevels.Level1)
                );

            if (setupTree == null)
            {
                throw new System.ArgumentNullException("setupTree");
            }
            mSetup = setupTree;
            mId = mSetup.Id;

            mManager = manager;

            groupBoxSetupName.Text = UIResources.FormatString("gbSetupName", "" + (mSetup.Id + 1));

            setupTree.NameTranslatedChanged += new System.EventHandler(this.Setup_NameChanged);
            UpdatedTextBoxText();

            // A null result hides the checkbox; an object at this path that is not a
            // BooleanParameter makes the cast throw.
            enabledParameter = (BooleanParameter)mSetup.ContentDataObject(setupEnabledPathId);
            if (enabledParameter == null)
            {
                checkBoxEnabled.Visible = false;
            } 
            else
            {
                mContentParameters.Add(enabledParameter);
                AddTableViewNode(
                    new TableViewBooleanNode(checkBoxEnabled, enabledParameter)
                    );
                checkBoxEnabled.Visible = true;
                // Setting Checked to a different value fires checkBoxEnabled_CheckedChanged, which
                // writes the value back and raises the event, so the next line can raise it a
                // second time.
                checkBoxEnabled.Checked = enabledParameter.Value;
                OnEnabledChanged(new EnabledChangedEventArgs(checkBoxEnabled.Checked));
                // Subscribed only after the initial sync, so the sync above does not come back
                // through enabledParameter_ValueChanged.
                enabledParameter.ValueChanged += new ParameterValueChangedHandler(enabledParameter_ValueChanged);
            }

            setupAdvanced.Init(setupTree, manager);
            // Read only after setupAdvanced.Init, which fills the advanced control's nodes.
            AddRangeTableViewNode(setupAdvanced.GetTableViewNodes());
                        
            SubscribeDependentParams();
        }

        /// <summary>
        /// Uninitialize the controller.
        /// </summary>
        /// <param name="setupTree">setup being unloaded previously.</param>
        public void UnInit(SetupTree setupTree, ManagerBase manager)
        {
            if (mSetup != null)
            {
                // Removing a new delegate works because delegate equality compares target and
                // method.
                mSetup.NameTranslatedChanged -= new System.EventHandler(this.Setup_NameChanged);
            }
            if (enabledParameter != null)
            {
                enabledParameter.ValueChanged -= new ParameterValueChangedHandler(enabledParameter_ValueChanged);
            }

            setupAdvanced.UnInit(setupTree, manager);
            UnSubscribeDependentParams();
            ClearTableViewNodes();
            UnInitPaneTabPageBase();
        }

        // checkbox's id == setupTree's id
        public int Id
        {
            get
            {
                return mId;
            }
        }

        #endregion

        #region Text Box and Setup Name

        private void UpdatedTextBoxText()
        {
            if (mSetup != null)
            {
                // Also sets the pane's own Text; a null translated name shows as an empty string.
                this.Text = textBoxSetupName.Text = (mSetup.NameTranslated == null) ? "" : mSetup.NameTranslated;
            }
        }

        private void UpdateSetupName(String newName)
        {
            if (mSetup != null)
            {
                // With no setup loaded nothing happens; a loaded setup without a container throws
                // instead of being renamed.
                if (mSetup.SetupContainer == null)
                {
                    throw new System.InvalidOperationException();
                }
                mSetup.Name = newName;
            }
        }

        private void textBoxSetupName_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                UpdateSetupName(textBoxSetupName.Text);
                // Marks the key handled so Return is not processed further after committing.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Lets callers commit the typed name without waiting for Return or focus loss.
        /// </summary>
        public void EnsureTransmittingSetupName()
        {
            UpdateSetupName(textBoxSetupName.Text);
        }

        private void textBoxSetupName_Leave(object sender, System.EventArgs e)
		{
            UpdateSetupName(textBoxSetupName.Text);
		}

        private void Setup_NameChanged(object sender, EventArgs e)
        {
            UpdatedTextBoxText();
        }

        #endregion

        #region Event Handlers

        private void SetupContainerControl_VisibleChanged(object sender, EventArgs e)
        {
            this.PerformLayout();
        }

        private void SetupContainerControl_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {
            int botTrigScroller = setupAdvanced.Bottom;
            int spaceFromBottom = 5;

            // A zero bottom edge leaves the height alone; otherwise, with the advanced control at
            // 76 and 312 high, the pane becomes 388 + 5 = 393.
            if (botTrigScroller != 0)
            {
                this.Height = botTrigScroller + spaceFromBottom;
            }
        }

        private void enabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // When this runs because the checkbox wrote the parameter, Checked already holds this
            // value, and WinForms raises CheckedChanged only on a real change, so the two handlers
            // do not loop.
            checkBoxEnabled.Checked = enabledParameter.Value;
            OnEnabledChanged(new EnabledChangedEventArgs(checkBoxEnabled.Checked));
        }

        private void checkBoxEnabled_CheckedChanged(object sender, EventArgs e)
        {
            // Writes the user's choice into the parameter first, so listeners of
            // SetupEnabledChanged see a parameter that matches the checkbox.
            enabledParameter.Value = checkBoxEnabled.Checked;
            OnEnabledChanged(new EnabledChangedEventArgs(checkBoxEnabled.Checked));
        }
        #endregion

		#region Cut/Copy/Paste
        
		/// <summary>
		/// Cut
		/// </summary>
        public override void Cut()
        {
            if (!this.Visible)
            {
                return; // if the window isn't visible, don't do the cut
            }

            // Only a focused name box with a selection is cut, and the shortened name is committed
            // at once; the advanced control is asked to cut either way.
            if (textBoxSetupName.SelectionLength > 0 && textBoxSetupName.Focused)
            {
                textBoxSetupName.Cut();
                UpdateSetupName(textBoxSetupName.Text);
            }

            setupAdvanced.Cut();
        }

        /// <summary>
        /// Copy
        /// </summary>
        public override void Copy()
        {
            if (!this.Visible)
            {
                return; // if the window isn't visible, don't do the copy
            }

            if (textBoxSetupName.SelectionLength > 0 && textBoxSetupName.Focused)
            {
                textBoxSetupName.Copy();
            }

            setupAdvanced.Copy();
        }

        /// <summary>
        /// Paste
        /// </summary>
        public override void Paste()
        {
            if (!this.Visible)
            {
                return; // if the window isn't visible, don't do the paste
            }

            // A paste into the name box is not committed here; it is written on Return or when
            // focus leaves the box.
            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text)
                && textBoxSetupName.Focused)
            {
                textBoxSetupName.Paste();
            }

            setupAdvanced.Paste();
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Runs when a parameter subscribed through SubscribeDependentParams changes, re-evaluating
        /// the enabled parameter's Show and State expressions to set the checkbox's visibility and
        /// whether it accepts input.
        /// </summary>
        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (mManager == null)
            {
                return;
            }

            if (enabledParameter != null)
            {
                checkBoxEnabled.Visible = mManager.EvaluateExpression(enabledParameter.Show, enabledParameter);
                checkBoxEnabled.Enabled = mManager.EvaluateExpression(enabledParameter.State, enabledParameter);
            }
        }

        #endregion
    }
}
