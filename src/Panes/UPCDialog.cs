/*
 * A settings pane that binds up to five UPC/EAN decoder parameters from the manager to four check
 * boxes and one drop-down list. Assigning Manager runs Init, which looks up each parameter by
 * path, hides the controls of any parameter the manager does not return, and adds a table-view
 * node and a ValueChanged handler for each one it finds. UnInit removes those handlers and nodes.
 * Edits flow both ways: UI handlers write control state into the parameter, and parameter handlers
 * write the value back to the control while the pane is visible. Becoming visible resyncs every
 * control and re-evaluates each parameter's Show and State expressions.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Pane for the UPC/EAN decoder properties.
	/// </summary>
	public class UPCDialog : PaneDialogBase
    {
        #region Member objects

        /// <summary>
        /// Designer container; Dispose releases it only on the disposing path.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Panel panelBack;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.CheckBox checkBoxExpanded;
        private System.Windows.Forms.Label labelSupplementals;
        private System.Windows.Forms.ComboBox comboBoxSupplementals;
        private System.Windows.Forms.CheckBox checkBoxDeleteLeadingZeros;
        private System.Windows.Forms.CheckBox checkBoxAllowSupp;
        private System.Windows.Forms.CheckBox checkBoxUPCE1;

        /// <summary>
        /// Each path string below is the key passed to mManager.CurrentParameter in Init, and the
        /// field beside it holds that lookup's result; a null result means the controls for that
        /// setting stay hidden.
        /// </summary>
        private BooleanParameter expandedParameter;
        private string expandedPathId = "/1D Barcode/Decoder/UPC/EAN/Expanded";

        private EnumerationParameter supplementalsParameter;
        private string supplementalsPathId = "/1D Barcode/Decoder/UPC/EAN/Supplementals";

        private BooleanParameter deleteLeadingZerosParameter;
        private string deleteLeadingZerosPathId = "/1D Barcode/Decoder/UPC/EAN/Delete leading zeros";

        private BooleanParameter allowSuppParameter;
        private string allowSuppPathId = "/1D Barcode/Decoder/UPC/EAN/Allow EAN8 Supplementals";

        private BooleanParameter upce1Parameter;
        private string UPCE1PathId = "/1D Barcode/Decoder/UPC/EAN/UPCE1 Enabled";

        /// <summary>
        /// Set only through the Manager property; while it is null the pane has no bound parameters
        /// to act on.
        /// </summary>
        private ManagerBase mManager;

        #endregion
        #region Dispose, InitializeComponent

        // Clean up any resources being used.
        protected override void Dispose( bool disposing )
		{
			// Components are released only for an explicit Dispose, not when called from a
			// finalizer, where managed objects must not be touched.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base class still runs on both paths, so its own cleanup happens either way.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UPCDialog));
            this.panelBack = new System.Windows.Forms.Panel();
            this.checkBoxUPCE1 = new System.Windows.Forms.CheckBox();
            this.checkBoxAllowSupp = new System.Windows.Forms.CheckBox();
            this.checkBoxDeleteLeadingZeros = new System.Windows.Forms.CheckBox();
            this.comboBoxSupplementals = new System.Windows.Forms.ComboBox();
            this.labelSupplementals = new System.Windows.Forms.Label();
            this.checkBoxExpanded = new System.Windows.Forms.CheckBox();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.panelBack.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.checkBoxUPCE1);
            this.panelBack.Controls.Add(this.checkBoxAllowSupp);
            this.panelBack.Controls.Add(this.checkBoxDeleteLeadingZeros);
            this.panelBack.Controls.Add(this.comboBoxSupplementals);
            this.panelBack.Controls.Add(this.labelSupplementals);
            this.panelBack.Controls.Add(this.checkBoxExpanded);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 32);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(464, 287);
            this.panelBack.TabIndex = 2;
            // 
            // checkBoxUPCE1
            // 
            this.checkBoxUPCE1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxUPCE1.Location = new System.Drawing.Point(24, 216);
            this.checkBoxUPCE1.Name = "checkBoxUPCE1";
            this.checkBoxUPCE1.Size = new System.Drawing.Size(437, 24);
            this.checkBoxUPCE1.TabIndex = 5;
            this.checkBoxUPCE1.CheckedChanged += new System.EventHandler(this.checkBoxUPCE1_CheckedChanged);
            // 
            // checkBoxAllowSupp
            // 
            this.checkBoxAllowSupp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxAllowSupp.Location = new System.Drawing.Point(24, 168);
            this.checkBoxAllowSupp.Name = "checkBoxAllowSupp";
            this.checkBoxAllowSupp.Size = new System.Drawing.Size(437, 32);
            this.checkBoxAllowSupp.TabIndex = 4;
            this.checkBoxAllowSupp.CheckedChanged += new System.EventHandler(this.checkBoxAllowSupp_CheckedChanged);
            // 
            // checkBoxDeleteLeadingZeros
            // 
            this.checkBoxDeleteLeadingZeros.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxDeleteLeadingZeros.Location = new System.Drawing.Point(24, 128);
            this.checkBoxDeleteLeadingZeros.Name = "checkBoxDeleteLeadingZeros";
            this.checkBoxDeleteLeadingZeros.Size = new System.Drawing.Size(437, 24);
            this.checkBoxDeleteLeadingZeros.TabIndex = 3;
            this.checkBoxDeleteLeadingZeros.CheckedChanged += new System.EventHandler(this.checkBoxDeleteLeadingZeros_CheckedChanged);
            // 
            // comboBoxSupplementals
            // 
            this.comboBoxSupplementals.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSupplementals.Location = new System.Drawing.Point(24, 88);
            this.comboBoxSupplementals.Name = "comboBoxSupplementals";
            this.comboBoxSupplementals.Size = new System.Drawing.Size(136, 24);
            this.comboBoxSupplementals.TabIndex = 2;
            this.comboBoxSupplementals.SelectedIndexChanged += new System.EventHandler(this.comboBoxSupplementals_SelectedIndexChanged);
            // 
            // labelSupplementals
            // 
            this.labelSupplementals.Location = new System.Drawing.Point(24, 64);
            this.labelSupplementals.Name = "labelSupplementals";
            this.labelSupplementals.Size = new System.Drawing.Size(192, 23);
            this.labelSupplementals.TabIndex = 1;
            this.labelSupplementals.Text = "Supplementals";
            // 
            // checkBoxExpanded
            // 
            this.checkBoxExpanded.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxExpanded.Location = new System.Drawing.Point(24, 24);
            this.checkBoxExpanded.Name = "checkBoxExpanded";
            this.checkBoxExpanded.Size = new System.Drawing.Size(437, 24);
            this.checkBoxExpanded.TabIndex = 0;
            this.checkBoxExpanded.CheckedChanged += new System.EventHandler(this.checkBoxExpanded_CheckedChanged);
            // 
            // UPCDialog
            // 
            this.Controls.Add(this.panelBack);
            this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
            this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
            this.Name = "UPCDialog";
            this.Size = new System.Drawing.Size(464, 319);
            this.VisibleChanged += new System.EventHandler(this.UPCDialog_VisibleChanged);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #endregion
        #region Constructor

        public UPCDialog()
        {
            // Controls must exist before any text is assigned to them below.
            InitializeComponent();
            // TitleText and Text both get the localized title, while Name gets the separate
            // "UpcPropertiesEnglish" resource.
            this.TitleText = this.Text = UIResources.GetString("UpcProperties");
            this.Name = UIResources.GetString("UpcPropertiesEnglish");
        }

        #endregion
        #region Public / ParameterNode functions

        /// <summary>
        /// Reloads every caption from UIResources for the current language.
        /// </summary>
        public override void SetLanguage()
        {
            this.TitleText = this.Text = UIResources.GetString("UpcProperties");

            checkBoxExpanded.Text = UIResources.GetString("cbExpanded");
            labelSupplementals.Text = UIResources.GetString("lblSupplementals");
            checkBoxDeleteLeadingZeros.Text = UIResources.GetString("cbDeleteLeadingZeros");
            checkBoxAllowSupp.Text = UIResources.GetString("cbAllowSupp");
            checkBoxUPCE1.Text = UIResources.GetString("cbUPCE1");

            // The combo is refilled only when the enumeration is bound, because its items come
            // from that parameter's localized values.
            if (supplementalsParameter != null)
                PaneUtils.InitEnumerationCombo(comboBoxSupplementals, supplementalsParameter);
        }

        /// <summary>
		/// the dock style the dialog was designed for
		/// </summary>
		[Category("Layout"),
         Description("This is the dockstyle that the dialog was designed to have"),
         Browsable(true)]
		public override DockStyle RecommendedDockStyle
		{
			// Returns DockStyle.None, not the Fill the inner panel uses.
			get {return DockStyle.None;}
		}
        /// <summary>
        /// Expects mManager to be non-null; the Manager setter calls it only then and only when
        /// SetupContainer is present.
        /// </summary>
        public void Init()
        {
            // Both lists are cleared first so a repeated Init does not add each parameter and node
            // a second time.
            this.mContentParameters.Clear();
            this.ClearTableViewNodes();

            // The header node is added before any parameter node, so it comes first in the table
            // view.
            TableViewHeaderNode headerNode = new TableViewHeaderNode(this, TableViewUpdateStatus.Velocity);
            this.AddTableViewNode(headerNode);

            // The explicit cast passes a null result through to the check below but throws if the
            // path resolves to another parameter type.
            expandedParameter = (BooleanParameter)mManager.CurrentParameter(expandedPathId);
            if (expandedParameter == null)
            {
                checkBoxExpanded.Visible = false;
            }
            else 
            {
                this.mContentParameters.Add(expandedParameter);
                this.AddTableViewNode(new TableViewBooleanNode(checkBoxExpanded, expandedParameter));
                checkBoxExpanded.Visible = true;
                // Setting Checked can fire CheckedChanged, which writes the same value into the
                // parameter; this happens before the ValueChanged subscription on the next line is
                // added.
                checkBoxExpanded.Checked = expandedParameter.Value;
                expandedParameter.ValueChanged += new ParameterValueChangedHandler(expandedParameter_ValueChanged);
            }

            supplementalsParameter = (EnumerationParameter)mManager.CurrentParameter(supplementalsPathId);
            if (supplementalsParameter == null)
            {
                labelSupplementals.Visible = false;
                comboBoxSupplementals.Visible = false;
            }
            else 
            {
                this.mContentParameters.Add(supplementalsParameter);
                this.AddTableViewNode(new TableViewEnumerationNode(labelSupplementals, supplementalsParameter));
                labelSupplementals.Visible = true;
                comboBoxSupplementals.Visible = true;
                // PaneUtils fills the drop-down from the parameter; the parameter field is already
                // assigned, so a SelectedIndexChanged raised while filling can read it.
                PaneUtils.InitEnumerationCombo(comboBoxSupplementals, supplementalsParameter);
                supplementalsParameter.ValueChanged += new ParameterValueChangedHandler(supplementalsParameter_ValueChanged);
            }

            deleteLeadingZerosParameter = (BooleanParameter)mManager.CurrentParameter(deleteLeadingZerosPathId);
            if (deleteLeadingZerosParameter == null)
            {
                checkBoxDeleteLeadingZeros.Visible = false ;
            }
            else 
            {
                this.mContentParameters.Add(deleteLeadingZerosParameter);
                this.AddTableViewNode(new TableViewBooleanNode(checkBoxDeleteLeadingZeros, deleteLeadingZerosParameter));
                checkBoxDeleteLeadingZeros.Visible = true;
                checkBoxDeleteLeadingZeros.Checked = deleteLeadingZerosParameter.Value;
                deleteLeadingZerosParameter.ValueChanged += new ParameterValueChangedHandler(deleteLeadingZerosParameter_ValueChanged);
            }

            allowSuppParameter = (BooleanParameter)mManager.CurrentParameter(allowSuppPathId);
            if (allowSuppParameter == null)
            {
                checkBoxAllowSupp.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(allowSuppParameter);
                this.AddTableViewNode(new TableViewBooleanNode(checkBoxAllowSupp, allowSuppParameter));
                checkBoxAllowSupp.Visible = true;
                checkBoxAllowSupp.Checked = allowSuppParameter.Value;
                allowSuppParameter.ValueChanged += new ParameterValueChangedHandler(allowSuppParameter_ValueChanged);
            }

            upce1Parameter = (BooleanParameter)mManager.CurrentParameter(UPCE1PathId);
            if (upce1Parameter == null)
            {
                checkBoxUPCE1.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(upce1Parameter);
                this.AddTableViewNode(new TableViewBooleanNode(checkBoxUPCE1, upce1Parameter));
                checkBoxUPCE1.Visible = true;
                checkBoxUPCE1.Checked = upce1Parameter.Value;
                upce1Parameter.ValueChanged += new ParameterValueChangedHandler(upce1Parameter_ValueChanged);
            }

            // Runs last, after every parameter field has been resolved for this Init.
            SubscribeDependentParams();
        }
        /// <summary>
        /// Removing a freshly created delegate works because delegates compare equal when they
        /// share target and method. The parameter fields are not reset here; the next Init
        /// overwrites them.
        /// </summary>
        public void UnInit()
        {
            if (expandedParameter != null)
                expandedParameter.ValueChanged -= new ParameterValueChangedHandler(expandedParameter_ValueChanged);
            if (supplementalsParameter != null)
                supplementalsParameter.ValueChanged -= new ParameterValueChangedHandler(supplementalsParameter_ValueChanged);
            if (deleteLeadingZerosParameter != null)
                deleteLeadingZerosParameter.ValueChanged -= new ParameterValueChangedHandler(deleteLeadingZerosParameter_ValueChanged);
            if (allowSuppParameter != null)
                allowSuppParameter.ValueChanged -= new ParameterValueChangedHandler(allowSuppParameter_ValueChanged);
            if (upce1Parameter != null)
                upce1Parameter.ValueChanged -= new ParameterValueChangedHandler(upce1Parameter_ValueChanged);
            UnSubscribeDependentParams();
            ClearTableViewNodes();
        }

        public override void Cut()
		{
            if (!this.Visible) return;
        }
        /// <summary>
        /// Only the drop-down's text is copied, and only while it has focus; the true argument
        /// keeps the text on the clipboard after the application exits.
        /// </summary>
        public override void Copy()
		{
            if (!this.Visible) return;
            if (comboBoxSupplementals.Focused)
            {
                Clipboard.SetDataObject(comboBoxSupplementals.Text, true);
            }
        }
        public override void Paste()
		{
            if (!this.Visible) return;
            IDataObject data = Clipboard.GetDataObject();
			if (data.GetDataPresent(DataFormats.Text) == true)
			{
            }
        }

        public override ManagerBase Manager 
        {
            get {return mManager;}
            set
            {
                // A new manager UnInits the old one first, so no handlers stay attached to the
                // earlier parameters; Init only runs once a SetupContainer is present.
                if (value != null)
                {
                    if (mManager != null)
                    {
                        UnInit();
                    }
                    mManager = value;
                    // With no SetupContainer the manager is stored but nothing is bound; the pane
                    // stays unbound until a manager is assigned again and has one.
                    if (mManager.SetupContainer != null)
                    {
                        Init();
                    }
                }
                else
                {
                    // Assigning null when no manager is set does nothing.
                    if (mManager != null) 
                    {
                        UnInit();
                        mManager = null;
                    }
                }
            }
        }
        #endregion
        #region Event Handlers
        /// <summary>
        /// While hidden, parameter changes are ignored; UPCDialog_VisibleChanged catches up on
        /// every control when the pane is shown.
        /// </summary>
        void expandedParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (!this.Visible) return;
            checkBoxExpanded.Checked = expandedParameter.Value;
        }
        void supplementalsParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (!this.Visible) return;
            // Val2ItemLocalized maps the stored value to its localized list item. Selecting that
            // item fires SelectedIndexChanged, which writes the same value back into the
            // parameter.
            comboBoxSupplementals.SelectedItem = supplementalsParameter.Val2ItemLocalized[supplementalsParameter.Value];
        }
        void deleteLeadingZerosParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (!this.Visible) return;
            checkBoxDeleteLeadingZeros.Checked = deleteLeadingZerosParameter.Value;
        }
        void allowSuppParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (!this.Visible) return;
            checkBoxAllowSupp.Checked = allowSuppParameter.Value;
        }
        void upce1Parameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (!this.Visible) return;
            checkBoxUPCE1.Checked = upce1Parameter.Value;
        }
        #endregion

        #region UI Event Handlers
        /// <summary>
        /// Control-to-parameter direction; this handler does not check for a null parameter, unlike
        /// the handlers in the other direction.
        /// </summary>
        private void checkBoxExpanded_CheckedChanged(object sender, System.EventArgs e)
        {
            expandedParameter.Value = checkBoxExpanded.Checked;
        }
        private void comboBoxSupplementals_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Reverse of Val2ItemLocalized: the selected localized item is looked up in
            // ItemLocalizedToVal and unboxed to int, so the map's values must be boxed ints or the
            // cast throws.
            supplementalsParameter.Value = (int)supplementalsParameter.ItemLocalizedToVal[comboBoxSupplementals.SelectedItem];
        }
        private void checkBoxDeleteLeadingZeros_CheckedChanged(object sender, System.EventArgs e)
        {
            deleteLeadingZerosParameter.Value = checkBoxDeleteLeadingZeros.Checked;
        }
        private void checkBoxAllowSupp_CheckedChanged(object sender, System.EventArgs e)
        {
            allowSuppParameter.Value = checkBoxAllowSupp.Checked;
        }
        private void checkBoxUPCE1_CheckedChanged(object sender, System.EventArgs e)
        {
            upce1Parameter.Value = checkBoxUPCE1.Checked;
        }
        #endregion
        #region DependentParams functions
        /// <summary>
        /// Responds to value changed of one of the parameters to which we subscribe
        /// </summary>
        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // For each bound parameter, the manager evaluates its Show expression to set Visible
            // and its State expression to set Enabled. Parameters that Init did not find are
            // skipped, so their controls stay hidden.
            if (mManager == null) return;
            if (!this.Visible) return;

            // For example, if Show evaluates to false for the expanded parameter, its check box is
            // hidden even though Init showed it.
            if (expandedParameter != null)
            {
                checkBoxExpanded.Visible = mManager.EvaluateExpression(expandedParameter.Show, expandedParameter);
                checkBoxExpanded.Enabled = mManager.EvaluateExpression(expandedParameter.State, expandedParameter);
            }
            if (supplementalsParameter != null)
            {
                // The label and drop-down share one parameter, so both get the same visibility and
                // enabled state.
                comboBoxSupplementals.Visible = labelSupplementals.Visible = mManager.EvaluateExpression(supplementalsParameter.Show, supplementalsParameter);
                comboBoxSupplementals.Enabled = labelSupplementals.Enabled = mManager.EvaluateExpression(supplementalsParameter.State, supplementalsParameter);
            }
            if (deleteLeadingZerosParameter != null)
            {
                checkBoxDeleteLeadingZeros.Visible = mManager.EvaluateExpression(deleteLeadingZerosParameter.Show, deleteLeadingZerosParameter);
                checkBoxDeleteLeadingZeros.Enabled = mManager.EvaluateExpression(deleteLeadingZerosParameter.State, deleteLeadingZerosParameter);
            }
            if (allowSuppParameter != null)
            {
                checkBoxAllowSupp.Visible = mManager.EvaluateExpression(allowSuppParameter.Show, allowSuppParameter);
                checkBoxAllowSupp.Enabled = mManager.EvaluateExpression(allowSuppParameter.State, allowSuppParameter);
            }
            if (upce1Parameter != null)
            {
                checkBoxUPCE1.Visible = mManager.EvaluateExpression(upce1Parameter.Show, upce1Parameter);
                checkBoxUPCE1.Enabled = mManager.EvaluateExpression(upce1Parameter.State, upce1Parameter);
            }
        }
        #endregion

        /// <summary>
        /// Runs on both show and hide, but only acts on show.
        /// </summary>
        private void UPCDialog_VisibleChanged(object sender, System.EventArgs e)
        {
            // Pushes each bound parameter's current value into its control, covering changes that
            // the ValueChanged handlers skipped while hidden.
            if (Visible)
            {
                if (expandedParameter != null) checkBoxExpanded.Checked = expandedParameter.Value;
                if (supplementalsParameter != null) comboBoxSupplementals.SelectedItem = supplementalsParameter.Val2ItemLocalized[supplementalsParameter.Value];
                if (deleteLeadingZerosParameter != null) checkBoxDeleteLeadingZeros.Checked = deleteLeadingZerosParameter.Value;
                if (allowSuppParameter != null)  checkBoxAllowSupp.Checked = allowSuppParameter.Value;
                if (upce1Parameter != null)  checkBoxUPCE1.Checked = upce1Parameter.Value;
                // Calls the dependency handler directly, with the pane as sender, so the Show and
                // State expressions are evaluated again for the values just loaded.
                paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
            }
        }
    }
}
