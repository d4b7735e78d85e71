/*
 * Binds two decoder parameters under the EAN.UCC Composite path to controls: an enumeration shown
 * as two radio buttons and a boolean shown as a check box. Assigning a Manager that has a
 * SetupContainer runs Init, which looks up each parameter, hides its controls when the lookup
 * returns null, registers table view nodes, copies the current values into the controls and
 * subscribes to ValueChanged; UnInit removes those subscriptions. Values then flow both ways:
 * control events write the parameters, and parameter events update the controls. The overridden
 * paramToSubscribe_ValueChanged re-evaluates each parameter's Show and State expressions to set
 * visibility and enablement.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    public class EANUCCDialog : PaneDialogBase
    {
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.GroupBox groupBoxDataTransmissionMode;
        private System.Windows.Forms.CheckBox checkBoxEnableCCC;
        private System.Windows.Forms.Panel panelBack;
        private System.Windows.Forms.Panel panelDecodeStrategy;
        private System.Windows.Forms.RadioButton radioButtonStandard;
        private System.Windows.Forms.RadioButton radioButtonExtended;
        /// <summary>
        /// Set by Init from the manager; null when no parameter exists at the path, in which case
        /// Init hides the related controls.
        /// </summary>
        private EnumerationParameter dataTransmissionModeParameter;
        private BooleanParameter enableEANUCCCompositeCCCParameter;
        private ManagerBase mManager;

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
        
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EANUCCDialog));
			this.panelBack = new System.Windows.Forms.Panel();
			this.checkBoxEnableCCC = new System.Windows.Forms.CheckBox();
			this.panelDecodeStrategy = new System.Windows.Forms.Panel();
			this.groupBoxDataTransmissionMode = new System.Windows.Forms.GroupBox();
			this.radioButtonExtended = new System.Windows.Forms.RadioButton();
			this.radioButtonStandard = new System.Windows.Forms.RadioButton();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.panelBack.SuspendLayout();
			this.panelDecodeStrategy.SuspendLayout();
			this.groupBoxDataTransmissionMode.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBack
			// 
			this.panelBack.Controls.Add(this.checkBoxEnableCCC);
			this.panelBack.Controls.Add(this.panelDecodeStrategy);
			this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBack.Location = new System.Drawing.Point(0, 32);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(464, 167);
			this.panelBack.TabIndex = 2;
			// 
			// checkBoxEnableCCC
			// 
			this.checkBoxEnableCCC.AutoSize = true;
			this.checkBoxEnableCCC.Location = new System.Drawing.Point(24, 127);
			this.checkBoxEnableCCC.Name = "checkBoxEnableCCC";
			this.checkBoxEnableCCC.Size = new System.Drawing.Size(80, 17);
			this.checkBoxEnableCCC.TabIndex = 1;
			this.checkBoxEnableCCC.Text = "checkBox1";
			this.checkBoxEnableCCC.UseVisualStyleBackColor = true;
			this.checkBoxEnableCCC.CheckedChanged += new System.EventHandler(this.checkBoxEnableCCC_CheckedChanged);
			// 
			// panelDecodeStrategy
			// 
			this.panelDecodeStrategy.Controls.Add(this.groupBoxDataTransmissionMode);
			this.panelDecodeStrategy.Location = new System.Drawing.Point(0, 24);
			this.panelDecodeStrategy.Name = "panelDecodeStrategy";
			this.panelDecodeStrategy.Size = new System.Drawing.Size(464, 87);
			this.panelDecodeStrategy.TabIndex = 0;
			// 
			// groupBoxDataTransmissionMode
			// 
			this.groupBoxDataTransmissionMode.Controls.Add(this.radioButtonExtended);
			this.groupBoxDataTransmissionMode.Controls.Add(this.radioButtonStandard);
			this.groupBoxDataTransmissionMode.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxDataTransmissionMode.ForeColor = System.Drawing.SystemColors.ControlText;
			this.groupBoxDataTransmissionMode.Location = new System.Drawing.Point(0, 0);
			this.groupBoxDataTransmissionMode.Name = "groupBoxDataTransmissionMode";
			this.groupBoxDataTransmissionMode.Size = new System.Drawing.Size(464, 87);
			this.groupBoxDataTransmissionMode.TabIndex = 0;
			this.groupBoxDataTransmissionMode.TabStop = false;
			this.groupBoxDataTransmissionMode.Text = "Decode Strategy";
			// 
			// radioButtonExtended
			// 
			this.radioButtonExtended.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.helpProvider1.SetHelpString(this.radioButtonExtended, "This is just a dummy text");
			this.radioButtonExtended.Location = new System.Drawing.Point(24, 49);
			this.radioButtonExtended.Name = "radioButtonExtended";
			this.helpProvider1.SetShowHelp(this.radioButtonExtended, true);
			this.radioButtonExtended.Size = new System.Drawing.Size(434, 32);
			this.radioButtonExtended.TabIndex = 1;
			this.radioButtonExtended.Text = "Extended";
			this.radioButtonExtended.CheckedChanged += new System.EventHandler(this.radioButtonExtended_CheckedChanged);
			// 
			// radioButtonStandard
			// 
			this.radioButtonStandard.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.helpProvider1.SetHelpString(this.radioButtonStandard, "This is just a dummy text");
			this.radioButtonStandard.Location = new System.Drawing.Point(24, 16);
			this.radioButtonStandard.Name = "radioButtonStandard";
			this.helpProvider1.SetShowHelp(this.radioButtonStandard, true);
			this.radioButtonStandard.Size = new System.Drawing.Size(434, 32);
			this.radioButtonStandard.TabIndex = 0;
			this.radioButtonStandard.Text = "Standard";
			this.radioButtonStandard.CheckedChanged += new System.EventHandler(this.radioButtonStandard_CheckedChanged);
			// 
			// EANUCCDialog
			// 
			this.Controls.Add(this.panelBack);
			this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
			this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
			this.Name = "EANUCCDialog";
			this.Size = new System.Drawing.Size(464, 199);
			this.Controls.SetChildIndex(this.panelBack, 0);
			this.panelBack.ResumeLayout(false);
			this.panelBack.PerformLayout();
			this.panelDecodeStrategy.ResumeLayout(false);
			this.groupBoxDataTransmissionMode.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		/// <summary>
		/// Lookup keys passed to mManager.CurrentParameter in Init.
		/// </summary>
		private string dataTransmissionModePathId = "/1D Barcode/Decoder/EAN.UCC Composite/Data Transmission Mode";
		private string enableEANUCCCompositeCCCPathId = "/1D Barcode/Decoder/EAN.UCC Composite/Enable CC-C";

        public EANUCCDialog()
        {
            InitializeComponent();
            TitleText = this.Text = UIResources.GetString("EANUCCCompositePropertiesDialogName");
            // Text is localized, while Name is read from the English resource so it stays the same
            // in every UI language.
            this.Name = UIResources.GetString("EANUCCCompositePropertiesDialogNameEnglish");
        }

        /// <summary>
        /// Replaces the designer's placeholder texts with localized strings, and re-applies the
        /// title.
        /// </summary>
        public override void SetLanguage()
        {
            TitleText = this.Text = UIResources.GetString("EANUCCCompositePropertiesDialogName");
            groupBoxDataTransmissionMode.Text = UIResources.GetString("gbDataTransmissionMode");
            radioButtonStandard.Text = UIResources.GetString("rbStandardLinear2D");
            radioButtonExtended.Text = UIResources.GetString("rbLinearOnly");
            checkBoxEnableCCC.Text = UIResources.GetString("cbEANUCCCompositeCCC");
        }

		[Browsable(true), Category("Layout"), Description("This is the dockstyle that the dialog was designed to have")]
		public override DockStyle RecommendedDockStyle { get { return DockStyle.None; } }
        
		public void Init()
        {
            // Clearing first keeps a second Init, after a manager swap, from adding duplicate
            // parameters or table nodes; the header node always goes in before the parameter
            // nodes.
            mContentParameters.Clear();
            ClearTableViewNodes();
            AddTableViewNode(new TableViewHeaderNode(this, 1));

            // The direct cast throws InvalidCastException if the parameter found at this path is
            // not an EnumerationParameter.
            dataTransmissionModeParameter = (EnumerationParameter) mManager.CurrentParameter(dataTransmissionModePathId);
            if (dataTransmissionModeParameter == null)
                panelDecodeStrategy.Visible = false;
            else
            {
                mContentParameters.Add(dataTransmissionModeParameter);
                AddTableViewNode(new TableViewEnumerationNode(groupBoxDataTransmissionMode, dataTransmissionModeParameter));
                panelDecodeStrategy.Visible = true;
                // Each button is shown only if the enumeration offers its description, so a
                // parameter listing only "Linear-only" shows just the Extended button.
                radioButtonStandard.Visible = dataTransmissionModeParameter.Items2Val.Contains("Standard (linear and 2D)");
                radioButtonExtended.Visible = dataTransmissionModeParameter.Items2Val.Contains("Linear-only");
                // A description matching neither choice leaves both buttons as they were. Checking
                // a button here raises its CheckedChanged, which writes the matching value back to
                // the parameter.
                if (dataTransmissionModeParameter.ValueDescription.Equals("Standard (linear and 2D)"))
                    radioButtonStandard.Checked = true;
                else if (dataTransmissionModeParameter.ValueDescription.Equals("Linear-only"))
                    radioButtonExtended.Checked = true;
                // UnInit removes this handler with a new delegate; that works because delegates
                // with the same target and method compare equal.
                dataTransmissionModeParameter.ValueChanged += new ParameterValueChangedHandler(dataTransmissionModeParameter_ValueChanged);
            }

            enableEANUCCCompositeCCCParameter = (BooleanParameter)mManager.CurrentParameter(enableEANUCCCompositeCCCPathId);
            if (enableEANUCCCompositeCCCParameter == null)
                checkBoxEnableCCC.Visible = false;
            else
            {
                mContentParameters.Add(enableEANUCCCompositeCCCParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxEnableCCC, enableEANUCCCompositeCCCParameter));
                checkBoxEnableCCC.Visible = true;
                // CheckedChanged fires only if this actually changes the box, and then writes the
                // same value back to the parameter.
                checkBoxEnableCCC.Checked = enableEANUCCCompositeCCCParameter.Value;
                enableEANUCCCompositeCCCParameter.ValueChanged += new ParameterValueChangedHandler(enableEANUCCCompositeCCCParameter_ValueChanged);
            }
            
            SubscribeDependentParams();
        }

        /// <summary>
        /// The null checks cover parameters that Init did not find. mContentParameters is left as
        /// is, because the next Init clears it.
        /// </summary>
        public void UnInit()
        {
            if (dataTransmissionModeParameter != null)
                dataTransmissionModeParameter.ValueChanged -= new ParameterValueChangedHandler(dataTransmissionModeParameter_ValueChanged);
            if (enableEANUCCCompositeCCCParameter != null)
                enableEANUCCCompositeCCCParameter.ValueChanged -= new ParameterValueChangedHandler(enableEANUCCCompositeCCCParameter_ValueChanged);

            UnSubscribeDependentParams();
            ClearTableViewNodes();
        }
		
		public override ManagerBase Manager
		{
			get {return mManager;}
			set
			{
				// When a new manager replaces an existing one, the old bindings are removed first.
				// Init runs only if the new manager has a SetupContainer. Assigning null when no
				// manager is set does nothing.
				if (value != null)
				{
					if (mManager != null)
						UnInit();
					mManager = value;
					if (mManager.SetupContainer != null)
						Init();
				}
				else if (mManager != null)
				{
					UnInit();
					mManager = null;
				}
			}
		}

        #region event handlers

        private void dataTransmissionModeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Maps the parameter's description back to a button. Checking one radio button in the
            // group box unchecks the other.
            switch(dataTransmissionModeParameter.ValueDescription)
            {
                case "Standard (linear and 2D)":
                    radioButtonStandard.Checked = true;
                    break;
                
                case "Linear-only":
                    radioButtonExtended.Checked = true;
                    break;

                default:
                    // An unknown description leaves the buttons unchanged and is only logged.
                    Debug.print(this, 5, "Unexpected value in dataTransmissionModeParameter");
                    break;
            }
        }

        private void enableEANUCCCompositeCCCParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxEnableCCC.Checked = enableEANUCCCompositeCCCParameter.Value;
        }

        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Skips the work when no manager is attached or the dialog is hidden.
            if (mManager == null)
                return;

            if (!Visible)
                return;

            if (dataTransmissionModeParameter != null)
            {
                // The Show expression decides visibility and the State expression decides whether
                // the user can edit.
                groupBoxDataTransmissionMode.Visible = mManager.EvaluateExpression(dataTransmissionModeParameter.Show, dataTransmissionModeParameter);
                groupBoxDataTransmissionMode.Enabled = mManager.EvaluateExpression(dataTransmissionModeParameter.State, dataTransmissionModeParameter);
            }

            if (enableEANUCCCompositeCCCParameter != null)
            {
                checkBoxEnableCCC.Visible = mManager.EvaluateExpression(enableEANUCCCompositeCCCParameter.Show, enableEANUCCCompositeCCCParameter);
                checkBoxEnableCCC.Enabled = mManager.EvaluateExpression(enableEANUCCCompositeCCCParameter.State, enableEANUCCCompositeCCCParameter);
            }
        }

        private void radioButtonStandard_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Acts only when this button becomes checked. Clicking Extended also fires this
                // handler with Checked false, which is ignored. The description is looked up in
                // Items2Val to get the integer value to store. Exceptions from the lookup or the
                // assignment are logged at level 3.
                if(radioButtonStandard.Checked)
                    if (dataTransmissionModeParameter.Items2Val.Contains("Standard (linear and 2D)"))
                        dataTransmissionModeParameter.Value = (int)dataTransmissionModeParameter.Items2Val["Standard (linear and 2D)"];
            }
            catch (System.Exception ex)
            {
                Debug.print(this, 3, ex);
            }
        }

        private void radioButtonExtended_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Same pattern as the Standard handler, using the "Linear-only" entry.
                if(radioButtonExtended.Checked)
                    if (dataTransmissionModeParameter.Items2Val.Contains("Linear-only"))
                        dataTransmissionModeParameter.Value = (int)dataTransmissionModeParameter.Items2Val["Linear-only"];
            }
            catch (System.Exception ex)
            {
                Debug.print(this, 3, ex);
            }
        }
        
        private void checkBoxEnableCCC_CheckedChanged(object sender, System.EventArgs e)
        {
            // Writes the check state straight to the parameter, which raises its ValueChanged and
            // sets the box again to the same state.
            enableEANUCCCompositeCCCParameter.Value = checkBoxEnableCCC.Checked;
        }

		#endregion event handlers
    }
}
