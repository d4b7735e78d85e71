/*
 * Shows and edits the Pharmacode decoder settings: an "Any" code-size flag, minimum and maximum
 * code size, orientation, and horizontal and vertical direction. Setting Manager calls Init, which
 * looks up each setting by path, hides the controls of any setting the manager does not return,
 * loads values into the controls, builds the table-view nodes and subscribes to each parameter's
 * ValueChanged. Changes then flow both ways: parameter events update the controls, and control
 * events write back to the parameters. Replacing or clearing the manager calls UnInit, which
 * detaches every handler Init attached, so Init and UnInit must stay symmetric.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Pane dialog that is bound to one ManagerBase at a time through the Manager property.
	/// </summary>
	public class PharmacodeDialog : PaneDialogBase
    {
        /// <summary>
        /// Backing field for Manager; it stays null until a manager is assigned, and Manager's
        /// setter is the only place shown that changes it.
        /// </summary>
        private Cognex.GalnoRia.DataMan.UIBase.ManagerBase mManager;

        #region Parameters

        // Pathes
        private string codeSizeMinPathId = "/1D Barcode/Decoder/Pharmacode/Code size min";
        /// <summary>
        /// Each path is a key passed to Manager.CurrentParameter in Init. If the manager returns
        /// null for a path, that setting's controls are hidden and it gets no table node.
        /// </summary>
        private string codeSizeMaxPathId = "/1D Barcode/Decoder/Pharmacode/Code size max";
        private string anyPathId = "/1D Barcode/Decoder/Pharmacode/Any";
        private string codeOrientationPathId = "/1D Barcode/Decoder/Pharmacode/Orientation";
        private string codeOrientationHorizDirPathId = "/1D Barcode/Decoder/Pharmacode/Horizontal direction";
        private string codeOrientationVertDirPathId = "/1D Barcode/Decoder/Pharmacode/Vertical direction";

        // Parameters
        private IntegerParameter codeSizeMinParameter = null;
        /// <summary>
        /// These stay null until Init finds them, so every use outside Init, and outside handlers
        /// that can only fire after Init, checks them for null first.
        /// </summary>
        private IntegerParameter codeSizeMaxParameter = null;
        private BooleanParameter anyParameter = null;
        private EnumerationParameter codeOrientationParameter = null;
        private EnumerationParameter codeOrientationHorizDirParameter = null;
        private EnumerationParameter codeOrientationVertDirParameter = null;
        #endregion

        #region Designer generated code

        #region Designer controls

        /// <summary>
        /// Owned by the designer code; Dispose releases it only when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelBack;
        private System.Windows.Forms.Panel panelCodeLength;
        private System.Windows.Forms.GroupBox groupBoxCodeSize;
        private System.Windows.Forms.Label labelCodeSizeMax;
        private System.Windows.Forms.Label labelCodeSizeMin;
        private System.Windows.Forms.TrackBar trackBarCodeSizeMin;
        private System.Windows.Forms.TrackBar trackBarCodeSizeMax;
        private System.Windows.Forms.TextBox textBoxCodeSizeMin;
        private System.Windows.Forms.Label labelMinLengthMin;
        private System.Windows.Forms.TextBox textBoxCodeSizeMax;
        private System.Windows.Forms.Label labelMaxLengthMax;
        private System.Windows.Forms.Label labelMinLengthMax;
        private System.Windows.Forms.Label labelMaxLengthMin;
        private System.Windows.Forms.Panel panelCodeOrientation;
        private System.Windows.Forms.GroupBox groupBoxCodeOrientation;
        private System.Windows.Forms.Label labelOrientation;
        private System.Windows.Forms.ComboBox comboBoxVerticalDirection;
        private System.Windows.Forms.ComboBox comboBoxHorizontalDirection;
        private System.Windows.Forms.ComboBox comboBoxOrientation;
        private System.Windows.Forms.Label labelVerticalDirection;
        private System.Windows.Forms.Label labelHorizontalDirection;
        private System.Windows.Forms.CheckBox checkBoxAny;

        #endregion

		/// <summary>
		/// Both TitleText and the form's Text come from the localized "PharmacodeProperties"
		/// string, while Name comes from a separate resource entry.
		/// </summary>
		public PharmacodeDialog()
		{
            // This call is required by the Windows Form Designer.
            InitializeComponent();
       		// InitializeComponent has already run at this point, so these assignments replace the
       		// designer-set Name.
       		TitleText = this.Text = UIResources.GetString("PharmacodeProperties");

            this.Name = UIResources.GetString("PharmacodePropertiesEnglish");
        }

		/// <summary>
		/// Reapplies every visible caption in the current UI language. The enumeration combos are
		/// rebuilt only for parameters Init has found, because before Init all three fields are
		/// null.
		/// </summary>
		public override void SetLanguage()
		{
			TitleText = this.Text = UIResources.GetString("PharmacodeProperties");

			groupBoxCodeSize.Text = UIResources.GetString("gbCodeSize");
            checkBoxAny.Text = UIResources.GetString("cbAny");
            labelCodeSizeMin.Text = UIResources.GetString("lblCodeSizeMin");
            labelCodeSizeMax.Text = UIResources.GetString("lblCodeSizeMax");

			groupBoxCodeOrientation.Text = UIResources.GetString("gbPharmacodeOrientation");
			labelOrientation.Text = UIResources.GetString("cbOrientation1D");
			labelHorizontalDirection.Text = UIResources.GetString("lblPharmacodeHorizontalDirection");
			labelVerticalDirection.Text = UIResources.GetString("lblPharmacodeVerticalDirection");

            // Reloading the combos through PaneUtils lets their item text follow the new language.
            // The enumeration handlers map between values and combo items through the parameters'
            // localized item tables.
            if (codeOrientationParameter != null)
            {
                PaneUtils.InitEnumerationCombo(comboBoxOrientation, codeOrientationParameter);
            }
            if (codeOrientationHorizDirParameter != null)
            {
                PaneUtils.InitEnumerationCombo(comboBoxHorizontalDirection, codeOrientationHorizDirParameter);
            }
            if (codeOrientationVertDirParameter != null)
            {
                PaneUtils.InitEnumerationCombo(comboBoxVerticalDirection, codeOrientationVertDirParameter);
            }
		}

		/// <summary>
		/// Tells the host not to dock this dialog.
		/// </summary>
		[Browsable(true),
		 Category("Layout"),
		 Description("This is the dockstyle that the dialog was designed to have")]
		public override DockStyle RecommendedDockStyle
		{
			get	{return DockStyle.None;}
		}
		#endregion

        #region Initial methods
        /// <summary>
        /// Rebuilds the whole dialog state for the current Manager, which the Manager setter
        /// guarantees is non-null when it calls this. The steps run in a fixed order: clear old
        /// content and nodes, add the opening header node, then handle each parameter, then
        /// subscribe to the dependent parameters. The table nodes end up in this order: header 1,
        /// code-size header, Any, min, max, closing header 2, orientation, horizontal direction,
        /// vertical direction.
        /// </summary>
        public void Init()
        {
            // Init may run again after a manager switch, so the list of content parameters is
            // emptied first to avoid duplicates.
            mContentParameters.Clear();

            ClearTableViewNodes();
            AddTableViewNode(new TableViewHeaderNode(this, 1));

            // Set to true as soon as any of the three code-size parameters exists; it controls
            // both the code-size panel and its table nodes.
            bool showPnlCodeLength = false;

            // The cast throws if the path resolves to a parameter of another type, so each path
            // must match its field's parameter type.
            anyParameter = (BooleanParameter)Manager.CurrentParameter(anyPathId);
            if (anyParameter == null)
            {
                checkBoxAny.Visible = false;
            }
            else
            {
                mContentParameters.Add(anyParameter);
                checkBoxAny.Visible = true;
                showPnlCodeLength = true;
                // Setting Checked raises CheckedChanged only when the state actually changes,
                // which writes the same value back to the parameter. That happens before the
                // ValueChanged subscription on the next line exists.
                checkBoxAny.Checked = anyParameter.Value;
                anyParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(anyParameter_ValueChanged);
            }

            codeSizeMinParameter = (IntegerParameter)Manager.CurrentParameter(codeSizeMinPathId);
            if (codeSizeMinParameter == null)
            {
                labelCodeSizeMin.Visible = false;
                labelMinLengthMin.Visible = false;
                labelMinLengthMax.Visible = false;
                trackBarCodeSizeMin.Visible = false;
                textBoxCodeSizeMin.Visible = false;
            }
            else
            {
                mContentParameters.Add(codeSizeMinParameter);
                labelCodeSizeMin.Visible = true;
                labelMinLengthMin.Visible = true;
                labelMinLengthMax.Visible = true;
                trackBarCodeSizeMin.Visible = true;
                textBoxCodeSizeMin.Visible = true;

                showPnlCodeLength = true;

                // Minimum and Maximum are set before Value, so the value is checked against the
                // parameter's own range. A WinForms TrackBar throws if Value lies outside Minimum
                // to Maximum.
                trackBarCodeSizeMin.Minimum = codeSizeMinParameter.Min;
                trackBarCodeSizeMin.Maximum = codeSizeMinParameter.Max;
                trackBarCodeSizeMin.SmallChange = codeSizeMinParameter.Step;
                // A page step is five value steps; for example, with Step 1, PageUp or PageDown
                // moves the slider by 5.
                trackBarCodeSizeMin.LargeChange = 5 * codeSizeMinParameter.Step;
                // This can raise the track bar's ValueChanged, whose handler writes the same
                // number back into codeSizeMinParameter.
                trackBarCodeSizeMin.Value = codeSizeMinParameter.Value;
                // These range labels replace the designer's placeholder "1" and "6" with the
                // parameter's real Min and Max.
                labelMinLengthMin.Text = codeSizeMinParameter.Min.ToString();
                labelMinLengthMax.Text = codeSizeMinParameter.Max.ToString();
                textBoxCodeSizeMin.Text = codeSizeMinParameter.ValueString;

                codeSizeMinParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(codeSizeMinParameter_ValueChanged);
            }

            // Same setup as the minimum size, applied to the maximum-size controls and parameter.
            codeSizeMaxParameter = (IntegerParameter)Manager.CurrentParameter(codeSizeMaxPathId);
            if (codeSizeMaxParameter == null)
            {
                labelCodeSizeMax.Visible = false;
                labelMaxLengthMin.Visible = false;
                labelMaxLengthMax.Visible = false;
                trackBarCodeSizeMax.Visible = false;
                textBoxCodeSizeMax.Visible = false;
            }
            else
            {
                mContentParameters.Add(codeSizeMaxParameter);
                labelCodeSizeMax.Visible = true;
                labelMaxLengthMin.Visible = true;
                labelMaxLengthMax.Visible = true;
                trackBarCodeSizeMax.Visible = true;
                textBoxCodeSizeMax.Visible = true;

                showPnlCodeLength = true;

                trackBarCodeSizeMax.Minimum = codeSizeMaxParameter.Min;
                trackBarCodeSizeMax.Maximum = codeSizeMaxParameter.Max;
                trackBarCodeSizeMax.SmallChange = codeSizeMaxParameter.Step;
                trackBarCodeSizeMax.LargeChange = 5 * codeSizeMaxParameter.Step;
                trackBarCodeSizeMax.Value = codeSizeMaxParameter.Value;
                labelMaxLengthMin.Text = codeSizeMaxParameter.Min.ToString();
                labelMaxLengthMax.Text = codeSizeMaxParameter.Max.ToString();
                textBoxCodeSizeMax.Text = codeSizeMaxParameter.ValueString;

                codeSizeMaxParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(codeSizeMaxParameter_ValueChanged);
            }

            // The code-size group is hidden as a whole only when none of Any, min or max exists.
            // Its header pair is added only then, so no empty section appears in the table view.
            panelCodeLength.Visible = showPnlCodeLength;
            if (showPnlCodeLength)
            {
                AddTableViewNode(new TableViewHeaderNode(groupBoxCodeSize, 2));
                if (anyParameter != null)
                {
                    AddTableViewNode(new TableViewBooleanNode(checkBoxAny, anyParameter));
                }
                if (codeSizeMinParameter != null)
                {
                    AddTableViewNode(new TableViewIntegerNode(labelCodeSizeMin, codeSizeMinParameter));
                }
                if (codeSizeMaxParameter != null)
                {
                    AddTableViewNode(new TableViewIntegerNode(labelCodeSizeMax, codeSizeMaxParameter));
                }
                // A header node with no control, which closes the code-size section opened by the
                // header node above.
                AddTableViewNode(new TableViewHeaderNode(2));
            }

            // The three enumeration settings follow the same pattern as above: hide when missing,
            // otherwise register, add a table node, fill the combo and subscribe.
            codeOrientationParameter = (EnumerationParameter)Manager.CurrentParameter(codeOrientationPathId);
            if (codeOrientationParameter == null)
            {
                // Pharmacode code orientation
                labelOrientation.Visible = false;
                comboBoxOrientation.Visible = false;
            }
            else
            {
                mContentParameters.Add(codeOrientationParameter);
                AddTableViewNode(new TableViewEnumerationNode(labelOrientation, codeOrientationParameter));
                // Pharmacode code orientation
                labelOrientation.Visible = true;
                comboBoxOrientation.Visible = true;
                PaneUtils.InitEnumerationCombo(comboBoxOrientation, codeOrientationParameter);

                codeOrientationParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(codeOrientationParameter_ValueChanged);
            }


            codeOrientationHorizDirParameter = (EnumerationParameter)Manager.CurrentParameter(codeOrientationHorizDirPathId);
            if (codeOrientationHorizDirParameter == null)
            {
                // Pharmacode horizontal direction
                labelHorizontalDirection.Visible = false;
                comboBoxHorizontalDirection.Visible = false;               
            }
            else
            {
                mContentParameters.Add(codeOrientationHorizDirParameter);
                AddTableViewNode(new TableViewEnumerationNode(labelHorizontalDirection, codeOrientationHorizDirParameter));
                // Pharmacode horizontal direction
                labelHorizontalDirection.Visible = true;
                comboBoxHorizontalDirection.Visible = true;
                PaneUtils.InitEnumerationCombo(comboBoxHorizontalDirection, codeOrientationHorizDirParameter);

                codeOrientationHorizDirParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(codeOrientationHorizDirParameter_ValueChanged);
            }

            codeOrientationVertDirParameter = (EnumerationParameter)Manager.CurrentParameter(codeOrientationVertDirPathId);
            if (codeOrientationVertDirParameter == null)
            {
                // Pharmacode vertical direction
                labelVerticalDirection.Visible = false;
                comboBoxVerticalDirection.Visible = false;    
            }
            else
            {
                mContentParameters.Add(codeOrientationVertDirParameter);
                AddTableViewNode(new TableViewEnumerationNode(labelVerticalDirection, codeOrientationVertDirParameter));
                // Pharmacode vertical direction
                labelVerticalDirection.Visible = true;
                comboBoxVerticalDirection.Visible = true;
                PaneUtils.InitEnumerationCombo(comboBoxVerticalDirection, codeOrientationVertDirParameter);

                codeOrientationVertDirParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(codeOrientationVertDirParameter_ValueChanged);
            }

            // Runs last, after every parameter field is set. paramToSubscribe_ValueChanged reads
            // these fields to decide visibility and enablement.
            SubscribeDependentParams();
        }

        /// <summary>
        /// Reverses Init so the old parameters no longer call into this dialog. Removing a new
        /// delegate instance works because C# delegates compare equal when they have the same
        /// target and the same method. Fields stay set, and mContentParameters is only cleared by
        /// the next Init.
        /// </summary>
        public void UnInit()
        {
            if (anyParameter != null)
            {
                anyParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(anyParameter_ValueChanged);
            }

            if (codeSizeMinParameter != null)
            {
                codeSizeMinParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(codeSizeMinParameter_ValueChanged);
            }

            if (codeSizeMaxParameter != null)
            {
                codeSizeMaxParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(codeSizeMaxParameter_ValueChanged);
            }

            if (codeOrientationParameter != null)
            {
                codeOrientationParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(codeOrientationParameter_ValueChanged);
            }

            if (codeOrientationHorizDirParameter != null)
            {
                codeOrientationHorizDirParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(codeOrientationHorizDirParameter_ValueChanged);
            }

            if (codeOrientationVertDirParameter != null)
            {
                codeOrientationVertDirParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(codeOrientationVertDirParameter_ValueChanged);
            }

            // Pairs with SubscribeDependentParams called at the end of Init.
            UnSubscribeDependentParams();

            ClearTableViewNodes();
        }
        #endregion

        /// <summary>
        /// Acts only while the dialog is visible and only on the focused code-size text box with a
        /// non-empty selection. Combo boxes are not cut from.
        /// </summary>
        public override void Cut()
        {
            if (Visible == false)
                return;
            if (textBoxCodeSizeMin.SelectionLength > 0)
                if (textBoxCodeSizeMin.Focused)
                    textBoxCodeSizeMin.Cut();
            if (textBoxCodeSizeMax.SelectionLength > 0)
                if (textBoxCodeSizeMax.Focused)
                    textBoxCodeSizeMax.Cut();
        }

        /// <summary>
        /// Text boxes copy their selection. A focused combo box puts its whole displayed text on
        /// the clipboard, and the true argument keeps that data there after the application exits.
        /// </summary>
        public override void Copy()
        {
            if (Visible == false)
                return;
            if (textBoxCodeSizeMin.SelectionLength > 0)
                if (textBoxCodeSizeMin.Focused)
                    textBoxCodeSizeMin.Copy();
            if (textBoxCodeSizeMax.SelectionLength > 0)
                if (textBoxCodeSizeMax.Focused)
                    textBoxCodeSizeMax.Copy();
            if (comboBoxOrientation.Focused)
                Clipboard.SetDataObject(comboBoxOrientation.Text, true);
            if (comboBoxHorizontalDirection.Focused)
                Clipboard.SetDataObject(comboBoxHorizontalDirection.Text, true);
            if (comboBoxVerticalDirection.Focused)
                Clipboard.SetDataObject(comboBoxVerticalDirection.Text, true);

        }

        /// <summary>
        /// Pastes only when the clipboard holds text, and only into the focused code-size text box.
        /// The pasted text reaches the parameter later, on Return or when focus leaves the box.
        /// </summary>
        public override void Paste()
        {
            if (Visible == false)
                return;
            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
            {
                if (textBoxCodeSizeMin.Focused)
                    textBoxCodeSizeMin.Paste();
                if (textBoxCodeSizeMax.Focused)
                    textBoxCodeSizeMax.Paste();
            }
        }

        /// <summary>
        /// Assigning a manager detaches from the previous one before storing the new one. Init runs
        /// only when the new manager has a SetupContainer. Assigning the same manager again still
        /// runs UnInit and then Init. Assigning null after a manager was set runs UnInit and clears
        /// the field; assigning null twice does nothing.
        /// </summary>
        public override Cognex.GalnoRia.DataMan.UIBase.ManagerBase Manager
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
                    if (mManager.SetupContainer != null)
                    {
                        Init();
                    }
                }
                else
                {
                    if (mManager != null)
                    {
                        UnInit();
                        mManager = null;
                    }
                }
            }
        }


        #region Event handlers

        /// <summary>
        /// Called when a parameter the dialog depends on changes. It re-evaluates each present
        /// parameter's Show expression into the Visible property of its controls and its State
        /// expression into their Enabled property. It returns early when no manager is bound. For
        /// min and max, the chained assignment gives the caption, both range labels, the track bar
        /// and the text box the same result.
        /// </summary>
        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (mManager == null)
                return;

            if (anyParameter != null)
            {
                checkBoxAny.Visible = mManager.EvaluateExpression(anyParameter.Show, anyParameter);
                checkBoxAny.Enabled = mManager.EvaluateExpression(anyParameter.State, anyParameter);
            }
            if (codeSizeMinParameter != null)
            {
                labelCodeSizeMin.Visible =
                            labelMinLengthMin.Visible =
                            labelMinLengthMax.Visible =
                            trackBarCodeSizeMin.Visible =
                            textBoxCodeSizeMin.Visible =
                    mManager.EvaluateExpression(codeSizeMinParameter.Show, codeSizeMinParameter);

                labelCodeSizeMin.Enabled =
                            labelMinLengthMin.Enabled =
                            labelMinLengthMax.Enabled =
                            trackBarCodeSizeMin.Enabled =
                            textBoxCodeSizeMin.Enabled =
                    mManager.EvaluateExpression(codeSizeMinParameter.State, codeSizeMinParameter);
            }

            if (codeSizeMaxParameter != null)
            {
                labelCodeSizeMax.Visible =
                            labelMaxLengthMin.Visible =
                            labelMaxLengthMax.Visible =
                            trackBarCodeSizeMax.Visible =
                            textBoxCodeSizeMax.Visible =
                    mManager.EvaluateExpression(codeSizeMaxParameter.Show, codeSizeMaxParameter);

                labelCodeSizeMax.Enabled =
                            labelMaxLengthMin.Enabled =
                            labelMaxLengthMax.Enabled =
                            trackBarCodeSizeMax.Enabled =
                            textBoxCodeSizeMax.Enabled =
                    mManager.EvaluateExpression(codeSizeMaxParameter.State, codeSizeMaxParameter);
            }

            if (codeOrientationParameter != null)
            {
                labelOrientation.Visible = comboBoxOrientation.Visible =
                    mManager.EvaluateExpression(codeOrientationParameter.Show, codeOrientationParameter);

                labelOrientation.Enabled = comboBoxOrientation.Enabled =
                    mManager.EvaluateExpression(codeOrientationParameter.State, codeOrientationParameter);
            }
            if (codeOrientationHorizDirParameter != null)
            {
                labelHorizontalDirection.Visible = comboBoxHorizontalDirection.Visible =
                    mManager.EvaluateExpression(codeOrientationHorizDirParameter.Show, codeOrientationHorizDirParameter);

                labelHorizontalDirection.Enabled = comboBoxHorizontalDirection.Enabled =
                    mManager.EvaluateExpression(codeOrientationHorizDirParameter.State, codeOrientationHorizDirParameter);
            }

            if (codeOrientationVertDirParameter != null)
            {
                labelVerticalDirection.Visible = comboBoxVerticalDirection.Visible =
                    mManager.EvaluateExpression(codeOrientationVertDirParameter.Show, codeOrientationVertDirParameter);

                labelVerticalDirection.Enabled = comboBoxVerticalDirection.Enabled =
                    mManager.EvaluateExpression(codeOrientationVertDirParameter.State, codeOrientationVertDirParameter);
            }
        }

        /// <summary>
        /// Keeps the check box in step with changes made to the parameter elsewhere, for example
        /// from the table view.
        /// </summary>
        private void anyParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxAny.Checked = anyParameter.Value;
        }

        /// <summary>
        /// Updates both the slider and the text box. Because the track bar's range came from the
        /// same parameter's Min and Max, its value should fall inside that range.
        /// </summary>
        private void codeSizeMinParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            trackBarCodeSizeMin.Value = codeSizeMinParameter.Value;
            textBoxCodeSizeMin.Text = codeSizeMinParameter.ValueString;
        }

        /// <summary>
        /// Mirror of the minimum-size update for the maximum-size controls.
        /// </summary>
        private void codeSizeMaxParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            trackBarCodeSizeMax.Value = codeSizeMaxParameter.Value;
            textBoxCodeSizeMax.Text = codeSizeMaxParameter.ValueString;
        }

        /// <summary>
        /// Val2ItemLocalized maps the stored value to the localized combo item. Changing
        /// SelectedItem raises SelectedIndexChanged, which writes the matching value back.
        /// </summary>
        private void codeOrientationParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            comboBoxOrientation.SelectedItem = codeOrientationParameter.Val2ItemLocalized[codeOrientationParameter.Value];
        }

        private void codeOrientationHorizDirParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            comboBoxHorizontalDirection.SelectedItem = codeOrientationHorizDirParameter.Val2ItemLocalized[codeOrientationHorizDirParameter.Value];
        }

        private void codeOrientationVertDirParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            comboBoxVerticalDirection.SelectedItem = codeOrientationVertDirParameter.Val2ItemLocalized[codeOrientationVertDirParameter.Value];
        }

        #endregion

        #region Control event handlers

        /// <summary>
        /// Pushes the user's choice to the parameter. This handler is wired in InitializeComponent,
        /// so it can fire before Init has set anyParameter.
        /// </summary>
        private void checkBoxAny_CheckedChanged(object sender, EventArgs e)
        {
            anyParameter.Value = checkBoxAny.Checked;
        }

        /// <summary>
        /// Releasing a key on the slider pushes its final position to the parameter, in addition to
        /// the ValueChanged path below.
        /// </summary>
        private void trackBarMinLength_KeyUp(object sender, KeyEventArgs e)
        {
            codeSizeMinParameter.Value = trackBarCodeSizeMin.Value;
        }

        private void trackBarMinLength_MouseUp(object sender, MouseEventArgs e)
        {
            codeSizeMinParameter.Value = trackBarCodeSizeMin.Value;
        }

        /// <summary>
        /// Fires for every slider movement, including positions set in code by Init and by the
        /// parameter handlers.
        /// </summary>
        private void trackBarCodeSizeMin_ValueChanged(object sender, EventArgs e)
        {           
            codeSizeMinParameter.Value = trackBarCodeSizeMin.Value;
        }

        private void trackBarMaxLength_KeyUp(object sender, KeyEventArgs e)
        {
            codeSizeMaxParameter.Value = trackBarCodeSizeMax.Value;
        }

        private void trackBarMaxLength_MouseUp(object sender, MouseEventArgs e)
        {
            codeSizeMaxParameter.Value = trackBarCodeSizeMax.Value;
        }

        private void trackBarCodeSizeMax_ValueChanged(object sender, EventArgs e)
        {
            codeSizeMaxParameter.Value = trackBarCodeSizeMax.Value;
        }

        /// <summary>
        /// ItemLocalizedToVal turns the selected localized item back into the enumeration value,
        /// and the (int) cast is what the parameter's Value expects.
        /// </summary>
        private void comboBoxOrientation_SelectedIndexChanged(object sender, EventArgs e)
        {
            codeOrientationParameter.Value = (int)codeOrientationParameter.ItemLocalizedToVal[comboBoxOrientation.SelectedItem];
        }

        private void comboBoxHorizontalDirection_SelectedIndexChanged(object sender, EventArgs e)
        {
            codeOrientationHorizDirParameter.Value = (int)codeOrientationHorizDirParameter.ItemLocalizedToVal[comboBoxHorizontalDirection.SelectedItem];
        }

        private void comboBoxVerticalDirection_SelectedIndexChanged(object sender, EventArgs e)
        {
            codeOrientationVertDirParameter.Value = (int)codeOrientationVertDirParameter.ItemLocalizedToVal[comboBoxVerticalDirection.SelectedItem];
        }

        /// <summary>
        /// Only the Return key commits typed text; other keys are left to the text box.
        /// Convert.ToInt32 throws FormatException for text such as "" or "abc", and
        /// OverflowException for text such as "99999999999". In either case the box is reset to the
        /// parameter's current ValueString.
        /// </summary>
        private void textBoxCodeSizeMin_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    codeSizeMinParameter.Value = Convert.ToInt32(textBoxCodeSizeMin.Text);
                }
                catch (Exception)
                {
                    // Its ok to return a value that is not allowed. The set-method will find the closest allowed value
                    textBoxCodeSizeMin.Text = codeSizeMinParameter.ValueString;
                }
            }
        }

        /// <summary>
        /// Commits the typed size whenever focus leaves the box, so a value takes effect without
        /// pressing Return. It uses the same parse-or-restore rule as the KeyDown handler.
        /// </summary>
        private void textBoxCodeSizeMin_Leave(object sender, EventArgs e)
        {
            try
            {
                codeSizeMinParameter.Value = Convert.ToInt32(textBoxCodeSizeMin.Text);
            }
            catch (Exception)
            {
                // Its ok to return a value that is not allowed. The set-method will find the closest allowed value
                textBoxCodeSizeMin.Text = codeSizeMinParameter.ValueString;
            }
        }

        /// <summary>
        /// Same Return-to-commit behaviour as for the minimum size, applied to the maximum text
        /// box.
        /// </summary>
        private void textBoxCodeSizeMax_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    codeSizeMaxParameter.Value = Convert.ToInt32(textBoxCodeSizeMax.Text);
                }
                catch (Exception)
                {
                    // Its ok to return a value that is not allowed. The set-method will find the closest allowed value
                    textBoxCodeSizeMax.Text = codeSizeMaxParameter.ValueString;
                }
            }
        }

        /// <summary>
        /// Commits or restores the maximum size when focus leaves the box, the same way as for the
        /// minimum.
        /// </summary>
        private void textBoxCodeSizeMax_Leave(object sender, EventArgs e)
        {
            try
            {
                codeSizeMaxParameter.Value = Convert.ToInt32(textBoxCodeSizeMax.Text);
            }
            catch (Exception)
            {
                // Its ok to return a value that is not allowed. The set-method will find the closest allowed value
                textBoxCodeSizeMax.Text = codeSizeMaxParameter.ValueString;
            }
        }
        #endregion

        #region Designer generated code
        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base class
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls, and wires their WinForms events to the control
        /// handlers above. The placeholder texts here, such as the "1" and "6" range labels and the
        /// English captions, are replaced by Init and SetLanguage. The track bars' BeginInit and
        /// EndInit bracket their property setup.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PharmacodeDialog));
            this.panelBack = new System.Windows.Forms.Panel();
            this.panelCodeOrientation = new System.Windows.Forms.Panel();
            this.groupBoxCodeOrientation = new System.Windows.Forms.GroupBox();
            this.comboBoxVerticalDirection = new System.Windows.Forms.ComboBox();
            this.comboBoxHorizontalDirection = new System.Windows.Forms.ComboBox();
            this.comboBoxOrientation = new System.Windows.Forms.ComboBox();
            this.labelVerticalDirection = new System.Windows.Forms.Label();
            this.labelHorizontalDirection = new System.Windows.Forms.Label();
            this.labelOrientation = new System.Windows.Forms.Label();
            this.panelCodeLength = new System.Windows.Forms.Panel();
            this.groupBoxCodeSize = new System.Windows.Forms.GroupBox();
            this.checkBoxAny = new System.Windows.Forms.CheckBox();
            this.labelMaxLengthMax = new System.Windows.Forms.Label();
            this.labelMinLengthMax = new System.Windows.Forms.Label();
            this.labelMaxLengthMin = new System.Windows.Forms.Label();
            this.labelMinLengthMin = new System.Windows.Forms.Label();
            this.textBoxCodeSizeMax = new System.Windows.Forms.TextBox();
            this.textBoxCodeSizeMin = new System.Windows.Forms.TextBox();
            this.trackBarCodeSizeMax = new System.Windows.Forms.TrackBar();
            this.trackBarCodeSizeMin = new System.Windows.Forms.TrackBar();
            this.labelCodeSizeMax = new System.Windows.Forms.Label();
            this.labelCodeSizeMin = new System.Windows.Forms.Label();
            this.panelBack.SuspendLayout();
            this.panelCodeOrientation.SuspendLayout();
            this.groupBoxCodeOrientation.SuspendLayout();
            this.panelCodeLength.SuspendLayout();
            this.groupBoxCodeSize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarCodeSizeMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarCodeSizeMin)).BeginInit();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.panelCodeOrientation);
            this.panelBack.Controls.Add(this.panelCodeLength);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 32);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(464, 397);
            this.panelBack.TabIndex = 1;
            // 
            // panelCodeOrientation
            // 
            this.panelCodeOrientation.Controls.Add(this.groupBoxCodeOrientation);
            this.panelCodeOrientation.Location = new System.Drawing.Point(0, 236);
            this.panelCodeOrientation.Name = "panelCodeOrientation";
            this.panelCodeOrientation.Size = new System.Drawing.Size(464, 160);
            this.panelCodeOrientation.TabIndex = 1;
            // 
            // groupBoxCodeOrientation
            // 
            this.groupBoxCodeOrientation.Controls.Add(this.comboBoxVerticalDirection);
            this.groupBoxCodeOrientation.Controls.Add(this.comboBoxHorizontalDirection);
            this.groupBoxCodeOrientation.Controls.Add(this.comboBoxOrientation);
            this.groupBoxCodeOrientation.Controls.Add(this.labelVerticalDirection);
            this.groupBoxCodeOrientation.Controls.Add(this.labelHorizontalDirection);
            this.groupBoxCodeOrientation.Controls.Add(this.labelOrientation);
            this.groupBoxCodeOrientation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxCodeOrientation.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxCodeOrientation.Location = new System.Drawing.Point(0, 0);
            this.groupBoxCodeOrientation.Name = "groupBoxCodeOrientation";
            this.groupBoxCodeOrientation.Size = new System.Drawing.Size(464, 160);
            this.groupBoxCodeOrientation.TabIndex = 0;
            this.groupBoxCodeOrientation.TabStop = false;
            this.groupBoxCodeOrientation.Text = "Code Orientation";
            // 
            // comboBoxVerticalDirection
            // 
            this.comboBoxVerticalDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVerticalDirection.FormattingEnabled = true;
            this.comboBoxVerticalDirection.Location = new System.Drawing.Point(242, 112);
            this.comboBoxVerticalDirection.Name = "comboBoxVerticalDirection";
            this.comboBoxVerticalDirection.Size = new System.Drawing.Size(157, 21);
            this.comboBoxVerticalDirection.TabIndex = 5;
            this.comboBoxVerticalDirection.SelectedIndexChanged += new System.EventHandler(this.comboBoxVerticalDirection_SelectedIndexChanged);
            // 
            // comboBoxHorizontalDirection
            // 
            this.comboBoxHorizontalDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxHorizontalDirection.FormattingEnabled = true;
            this.comboBoxHorizontalDirection.Location = new System.Drawing.Point(242, 72);
            this.comboBoxHorizontalDirection.Name = "comboBoxHorizontalDirection";
            this.comboBoxHorizontalDirection.Size = new System.Drawing.Size(157, 21);
            this.comboBoxHorizontalDirection.TabIndex = 4;
            this.comboBoxHorizontalDirection.SelectedIndexChanged += new System.EventHandler(this.comboBoxHorizontalDirection_SelectedIndexChanged);
            // 
            // comboBoxOrientation
            // 
            this.comboBoxOrientation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOrientation.FormattingEnabled = true;
            this.comboBoxOrientation.Location = new System.Drawing.Point(242, 32);
            this.comboBoxOrientation.Name = "comboBoxOrientation";
            this.comboBoxOrientation.Size = new System.Drawing.Size(157, 21);
            this.comboBoxOrientation.TabIndex = 3;
            this.comboBoxOrientation.SelectedIndexChanged += new System.EventHandler(this.comboBoxOrientation_SelectedIndexChanged);
            // 
            // labelVerticalDirection
            // 
            this.labelVerticalDirection.AutoSize = true;
            this.labelVerticalDirection.Location = new System.Drawing.Point(53, 115);
            this.labelVerticalDirection.Name = "labelVerticalDirection";
            this.labelVerticalDirection.Size = new System.Drawing.Size(87, 13);
            this.labelVerticalDirection.TabIndex = 2;
            this.labelVerticalDirection.Text = "Vertical Direction";
            // 
            // labelHorizontalDirection
            // 
            this.labelHorizontalDirection.AutoSize = true;
            this.labelHorizontalDirection.Location = new System.Drawing.Point(53, 75);
            this.labelHorizontalDirection.Name = "labelHorizontalDirection";
            this.labelHorizontalDirection.Size = new System.Drawing.Size(99, 13);
            this.labelHorizontalDirection.TabIndex = 1;
            this.labelHorizontalDirection.Text = "Horizontal Direction";
            // 
            // labelOrientation
            // 
            this.labelOrientation.AutoSize = true;
            this.labelOrientation.Location = new System.Drawing.Point(53, 35);
            this.labelOrientation.Name = "labelOrientation";
            this.labelOrientation.Size = new System.Drawing.Size(58, 13);
            this.labelOrientation.TabIndex = 0;
            this.labelOrientation.Text = "Orientation";
            // 
            // panelCodeLength
            // 
            this.panelCodeLength.Controls.Add(this.groupBoxCodeSize);
            this.panelCodeLength.Location = new System.Drawing.Point(0, 24);
            this.panelCodeLength.Name = "panelCodeLength";
            this.panelCodeLength.Size = new System.Drawing.Size(464, 201);
            this.panelCodeLength.TabIndex = 0;
            // 
            // groupBoxCodeSize
            // 
            this.groupBoxCodeSize.Controls.Add(this.checkBoxAny);
            this.groupBoxCodeSize.Controls.Add(this.labelMaxLengthMax);
            this.groupBoxCodeSize.Controls.Add(this.labelMinLengthMax);
            this.groupBoxCodeSize.Controls.Add(this.labelMaxLengthMin);
            this.groupBoxCodeSize.Controls.Add(this.labelMinLengthMin);
            this.groupBoxCodeSize.Controls.Add(this.textBoxCodeSizeMax);
            this.groupBoxCodeSize.Controls.Add(this.textBoxCodeSizeMin);
            this.groupBoxCodeSize.Controls.Add(this.trackBarCodeSizeMax);
            this.groupBoxCodeSize.Controls.Add(this.trackBarCodeSizeMin);
            this.groupBoxCodeSize.Controls.Add(this.labelCodeSizeMax);
            this.groupBoxCodeSize.Controls.Add(this.labelCodeSizeMin);
            this.groupBoxCodeSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxCodeSize.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxCodeSize.Location = new System.Drawing.Point(0, 0);
            this.groupBoxCodeSize.Name = "groupBoxCodeSize";
            this.groupBoxCodeSize.Size = new System.Drawing.Size(464, 201);
            this.groupBoxCodeSize.TabIndex = 0;
            this.groupBoxCodeSize.TabStop = false;
            this.groupBoxCodeSize.Text = "Code size";
            // 
            // checkBoxAny
            // 
            this.checkBoxAny.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxAny.Location = new System.Drawing.Point(16, 24);
            this.checkBoxAny.Name = "checkBoxAny";
            this.checkBoxAny.Size = new System.Drawing.Size(144, 24);
            this.checkBoxAny.TabIndex = 10;
            this.checkBoxAny.CheckedChanged += new System.EventHandler(this.checkBoxAny_CheckedChanged);
            // 
            // labelMaxLengthMax
            // 
            this.labelMaxLengthMax.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.labelMaxLengthMax.AutoSize = true;
            this.labelMaxLengthMax.Location = new System.Drawing.Point(396, 163);
            this.labelMaxLengthMax.Name = "labelMaxLengthMax";
            this.labelMaxLengthMax.Size = new System.Drawing.Size(13, 13);
            this.labelMaxLengthMax.TabIndex = 9;
            this.labelMaxLengthMax.Text = "6";
            // 
            // labelMinLengthMax
            // 
            this.labelMinLengthMax.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.labelMinLengthMax.AutoSize = true;
            this.labelMinLengthMax.Location = new System.Drawing.Point(396, 94);
            this.labelMinLengthMax.Name = "labelMinLengthMax";
            this.labelMinLengthMax.Size = new System.Drawing.Size(13, 13);
            this.labelMinLengthMax.TabIndex = 8;
            this.labelMinLengthMax.Text = "6";
            // 
            // labelMaxLengthMin
            // 
            this.labelMaxLengthMin.AutoSize = true;
            this.labelMaxLengthMin.Location = new System.Drawing.Point(208, 163);
            this.labelMaxLengthMin.Name = "labelMaxLengthMin";
            this.labelMaxLengthMin.Size = new System.Drawing.Size(13, 13);
            this.labelMaxLengthMin.TabIndex = 7;
            this.labelMaxLengthMin.Text = "1";
            // 
            // labelMinLengthMin
            // 
            this.labelMinLengthMin.AutoSize = true;
            this.labelMinLengthMin.Location = new System.Drawing.Point(208, 94);
            this.labelMinLengthMin.Name = "labelMinLengthMin";
            this.labelMinLengthMin.Size = new System.Drawing.Size(13, 13);
            this.labelMinLengthMin.TabIndex = 6;
            this.labelMinLengthMin.Text = "1";
            // 
            // textBoxCodeSizeMax
            // 
            this.textBoxCodeSizeMax.Location = new System.Drawing.Point(424, 126);
            this.textBoxCodeSizeMax.Name = "textBoxCodeSizeMax";
            this.textBoxCodeSizeMax.Size = new System.Drawing.Size(25, 20);
            this.textBoxCodeSizeMax.TabIndex = 5;
            this.textBoxCodeSizeMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxCodeSizeMax.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxCodeSizeMax_KeyDown);
            this.textBoxCodeSizeMax.Leave += new System.EventHandler(this.textBoxCodeSizeMax_Leave);
            // 
            // textBoxCodeSizeMin
            // 
            this.textBoxCodeSizeMin.Location = new System.Drawing.Point(424, 53);
            this.textBoxCodeSizeMin.Name = "textBoxCodeSizeMin";
            this.textBoxCodeSizeMin.Size = new System.Drawing.Size(25, 20);
            this.textBoxCodeSizeMin.TabIndex = 4;
            this.textBoxCodeSizeMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxCodeSizeMin.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxCodeSizeMin_KeyDown);
            this.textBoxCodeSizeMin.Leave += new System.EventHandler(this.textBoxCodeSizeMin_Leave);
            // 
            // trackBarCodeSizeMax
            // 
            this.trackBarCodeSizeMax.Location = new System.Drawing.Point(200, 126);
            this.trackBarCodeSizeMax.Name = "trackBarCodeSizeMax";
            this.trackBarCodeSizeMax.Size = new System.Drawing.Size(216, 45);
            this.trackBarCodeSizeMax.TabIndex = 3;
            this.trackBarCodeSizeMax.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarCodeSizeMax.ValueChanged += new System.EventHandler(this.trackBarCodeSizeMax_ValueChanged);
            this.trackBarCodeSizeMax.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarMaxLength_KeyUp);
            this.trackBarCodeSizeMax.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarMaxLength_MouseUp);
            // 
            // trackBarCodeSizeMin
            // 
            this.trackBarCodeSizeMin.Location = new System.Drawing.Point(200, 56);
            this.trackBarCodeSizeMin.Name = "trackBarCodeSizeMin";
            this.trackBarCodeSizeMin.Size = new System.Drawing.Size(216, 45);
            this.trackBarCodeSizeMin.TabIndex = 2;
            this.trackBarCodeSizeMin.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarCodeSizeMin.ValueChanged += new System.EventHandler(this.trackBarCodeSizeMin_ValueChanged);
            this.trackBarCodeSizeMin.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarMinLength_KeyUp);
            this.trackBarCodeSizeMin.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarMinLength_MouseUp);
            // 
            // labelCodeSizeMax
            // 
            this.labelCodeSizeMax.AutoSize = true;
            this.labelCodeSizeMax.Location = new System.Drawing.Point(8, 137);
            this.labelCodeSizeMax.Name = "labelCodeSizeMax";
            this.labelCodeSizeMax.Size = new System.Drawing.Size(75, 13);
            this.labelCodeSizeMax.TabIndex = 1;
            this.labelCodeSizeMax.Text = "Code size max";
            // 
            // labelCodeSizeMin
            // 
            this.labelCodeSizeMin.AutoSize = true;
            this.labelCodeSizeMin.Location = new System.Drawing.Point(8, 64);
            this.labelCodeSizeMin.Name = "labelCodeSizeMin";
            this.labelCodeSizeMin.Size = new System.Drawing.Size(72, 13);
            this.labelCodeSizeMin.TabIndex = 0;
            this.labelCodeSizeMin.Text = "Code size min";
            // 
            // PharmacodeDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelBack);
            this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
            this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
            this.Name = "PharmacodeDialog";
            this.Size = new System.Drawing.Size(464, 429);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.panelCodeOrientation.ResumeLayout(false);
            this.groupBoxCodeOrientation.ResumeLayout(false);
            this.groupBoxCodeOrientation.PerformLayout();
            this.panelCodeLength.ResumeLayout(false);
            this.groupBoxCodeSize.ResumeLayout(false);
            this.groupBoxCodeSize.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarCodeSizeMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarCodeSizeMin)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
