/*
 * Binds the MSI decoder settings of the manager's current setup to WinForms controls and keeps
 * both sides in sync. Assigning Manager tears down any earlier binding with UnInit and then, when
 * the manager has a SetupContainer, runs Init. Init looks up each setting by path, hides the
 * controls of any that are missing, registers the rest as content parameters and table-view nodes,
 * and subscribes to their ValueChanged events. Control events write user edits back to the
 * parameters, and the parameter handlers push outside changes back into the controls.
 * paramToSubscribe_ValueChanged re-evaluates each parameter's Show and State expressions to set
 * control visibility and enabled state.
 */
namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
	using Cognex.GalnoRia.DataMan.UI.Resources;
	using Cognex.GalnoRia.DataMan.UIBase;

	/// <summary>
	/// Each parameter field is null until Init runs, and stays null when the current setup has no
	/// parameter at its path. Handlers are attached only to the parameters that were found.
	/// </summary>
	public class MsiDialog : PaneDialogBase
	{
		/// <summary>
		/// These paths are the keys passed to mManager.CurrentParameter. Init treats a null result
		/// as an absent setting and hides the matching controls.
		/// </summary>
		private const string checkCharacterPathId = "/1D Barcode/Decoder/MSI/Check character";
		private const string transmitCheckCharacterPathId = "/1D Barcode/Decoder/MSI/Transmit check character";
		private const string checkCharacterOptionPathId = "/1D Barcode/Decoder/MSI/Check char option";
        private const string anyPathId = "/1D Barcode/Decoder/MSI/Any";
		private const string codeSizeMinPathId = "/1D Barcode/Decoder/MSI/Code size min";
		private const string codeSizeMaxPathId = "/1D Barcode/Decoder/MSI/Code size max";

        /// <summary>
        /// Backing field for Manager. It is null while the dialog is detached, and
        /// paramToSubscribe_ValueChanged returns early in that state.
        /// </summary>
        ManagerBase mManager;

		/// <summary>
		/// Cached by Init and read by every handler below. UnInitControlValues removes the handlers
		/// but keeps these references, and the next Init overwrites them.
		/// </summary>
		private BooleanParameter checkCharacterParameter;
		private BooleanParameter transmitCheckCharacterParameter;
		private EnumerationParameter checkCharacterOptionParameter;
		private BooleanParameter anyParameter;
		private IntegerParameter codeSizeMinParameter;
		private IntegerParameter codeSizeMaxParameter;

		private System.Windows.Forms.Panel panelBack;
		private System.Windows.Forms.CheckBox checkBoxCheckChar;
		private System.Windows.Forms.CheckBox checkBoxTransmitCheckChar;
		private System.Windows.Forms.Panel panelCodeSize;
		private System.Windows.Forms.GroupBox groupBoxCodeSize;
		private System.Windows.Forms.CheckBox checkBoxAny;
		private System.Windows.Forms.TrackBar trackBarCodeSizeMin;
		private System.Windows.Forms.Label labelCodeSizeMinMin;
		private System.Windows.Forms.Label labelCodeSizeMinMax;
		private System.Windows.Forms.Label labelCodeSizeMin;
		private System.Windows.Forms.TextBox textBoxCodeSizeMinVal;
		private System.Windows.Forms.TrackBar trackBarCodeSizeMax;
		private System.Windows.Forms.Label labelCodeSizeMaxMin;
		private System.Windows.Forms.Label labelCodeSizeMaxMax;
		private System.Windows.Forms.Label labelCodeSizeMax;
		private System.Windows.Forms.TextBox textBoxCodeSizeMaxVal;
		private System.Windows.Forms.ComboBox comboBoxChecksumCalcMethod;
		private System.Windows.Forms.Label labelChecksumCalcMethod;

		/// <summary>
		/// Designer component container, released in Dispose when disposing is true.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public MsiDialog()
		{
			InitializeComponent();

            // The visible title and Text come from the localized "MSIProperties" resource, while
            // Name is set from a separate resource key.
            TitleText = this.Text = UIResources.GetString("MSIProperties");
            this.Name = UIResources.GetString("MSIPropertiesEnglish");
		}

        /// <summary>
        /// Re-reads every localized caption. The checksum combo is rebuilt only when an option
        /// parameter is bound, because InitEnumerationCombo takes that parameter as its source.
        /// </summary>
        public override void SetLanguage()
        {
            TitleText = this.Text = UIResources.GetString("MSIProperties");
            checkBoxCheckChar.Text = UIResources.GetString("cbCheckChar");
            checkBoxTransmitCheckChar.Text = UIResources.GetString("cbTransmitCheckChar");
            labelChecksumCalcMethod.Text = UIResources.GetString("labelChecksumCalculatingMethod");
            groupBoxCodeSize.Text = UIResources.GetString("gbCodeSize");
            checkBoxAny.Text = UIResources.GetString("cbAny");
            labelCodeSizeMin.Text = UIResources.GetString("lblCodeSizeMin");
            labelCodeSizeMax.Text = UIResources.GetString("lblCodeSizeMax");

            if (null != checkCharacterOptionParameter)
            {
                PaneUtils.InitEnumerationCombo(comboBoxChecksumCalcMethod, checkCharacterOptionParameter);
            }
        }

		[Category("Layout"),
		Description("This is the dockstyle that the dialog was designed to have"),
		Browsable(true)]
		public override System.Windows.Forms.DockStyle RecommendedDockStyle
		{
			// Always returns DockStyle.None, whatever the dialog's state.
			get { return DockStyle.None; }
		}

        public override ManagerBase Manager
		{
			get
			{
				return mManager;
			}
			set
			{
                // Assigning a new manager first unbinds the old one, so the old parameters lose
                // their handlers before the fields are overwritten. Init runs only when the new
                // manager has a SetupContainer. Assigning null just unbinds. Reassigning the same
                // manager runs UnInit and then Init again.
                if (null != value)
                {
                    if (null != mManager)
                    {
                        UnInit();
                    }
                    mManager = value;

                    if (null != mManager.SetupContainer)
                    {
                        Init();
                    }
                }
                else if (null != mManager)
                {
                    UnInit();

                    mManager = null;
                }
			}
        }

        public void Init()
        {
            // Clearing the content list and the nodes first lets a repeated Init start from an
            // empty list. The header node is always added first, so it tops the table view.
            mContentParameters.Clear();
            ClearTableViewNodes();

            AddTableViewNode(
                new TableViewHeaderNode(
                    this, (int) ManagerBase.TableViewParameterTypes.Parameter));

            // This is a direct cast, so a parameter of a different type at this path throws
            // InvalidCastException rather than being treated as missing.
            checkCharacterParameter = 
                (BooleanParameter)mManager.CurrentParameter(checkCharacterPathId);

            if (null == checkCharacterParameter)
            {
                checkBoxCheckChar.Visible = false;
            }
            else
            {
                mContentParameters.Add(checkCharacterParameter);

                AddTableViewNode(
                    new TableViewBooleanNode(
                        checkBoxCheckChar, 
                        checkCharacterParameter));

                checkBoxCheckChar.Visible = true;
                // Checked is set before the handler is attached. If the state changes, the
                // designer-wired CheckedChanged handler writes the same value back to the
                // parameter.
                checkBoxCheckChar.Checked = checkCharacterParameter.Value;

                checkCharacterParameter.ValueChanged +=
                    new ParameterValueChangedHandler(
                    checkCharParameter_ValueChanged);
            }

            transmitCheckCharacterParameter = 
                (BooleanParameter)mManager.CurrentParameter(transmitCheckCharacterPathId);

            if (null == transmitCheckCharacterParameter)
            {
                checkBoxTransmitCheckChar.Visible = false;
            }
            else
            {
                mContentParameters.Add(transmitCheckCharacterParameter);

                AddTableViewNode(
                    new TableViewBooleanNode(
                        checkBoxTransmitCheckChar, 
                        transmitCheckCharacterParameter));

                checkBoxTransmitCheckChar.Visible = true;
                checkBoxTransmitCheckChar.Checked = transmitCheckCharacterParameter.Value;

                transmitCheckCharacterParameter.ValueChanged +=
                    new ParameterValueChangedHandler(
                    transmitCheckCharParameter_ValueChanged);
            }

            checkCharacterOptionParameter = 
                (EnumerationParameter)mManager.CurrentParameter(
                    checkCharacterOptionPathId);

            if (null == checkCharacterOptionParameter)
            {
                comboBoxChecksumCalcMethod.Visible = false;
            }
            else
            {
                mContentParameters.Add(checkCharacterOptionParameter);

                // The table node for the option is bound to the label, not to the combo.
                AddTableViewNode(
                    new TableViewEnumerationNode(
                        labelChecksumCalcMethod, 
                        checkCharacterOptionParameter));

                comboBoxChecksumCalcMethod.Visible = true;
                // Filling the combo can raise SelectedIndexChanged, whose handler writes the
                // selected value back to the parameter.
                PaneUtils.InitEnumerationCombo(
                    comboBoxChecksumCalcMethod, 
                    checkCharacterOptionParameter);

                checkCharacterOptionParameter.ValueChanged +=
                    new ParameterValueChangedHandler(
                    checkCharacterOptionParameter_ValueChanged);
            }

            // Becomes true when any of the three code-size parameters is found. It then controls
            // whether panelCodeSize is shown and whether the code-size header and nodes are added.
            Boolean displayAdditional = false;

			// set up code size box parameters
			anyParameter = (BooleanParameter)mManager.CurrentParameter(anyPathId);

            if (null == anyParameter)
            {
                checkBoxAny.Visible = false;
            }
            else
            {
                // The Any node is not added to the table view here. It is added later inside the
                // code-size group, so the node order is header, Any, min, max, then a closing
                // header.
                mContentParameters.Add(anyParameter);

                checkBoxAny.Visible = true;
                displayAdditional = true;
                checkBoxAny.Checked = anyParameter.Value;

                anyParameter.ValueChanged +=
                    new ParameterValueChangedHandler(
                    anyParameter_ValueChanged);
            }
        
			codeSizeMinParameter = (IntegerParameter)mManager.CurrentParameter(
                codeSizeMinPathId);

            if (null == codeSizeMinParameter)
            {
                EnableCodeSizeTrackBarMinVisibility(false);
            }
            else
            {
                mContentParameters.Add(codeSizeMinParameter);

                EnableCodeSizeTrackBarMinVisibility(true);
                displayAdditional = true;
				// Minimum and Maximum are set before Value because TrackBar.Value throws
				// ArgumentOutOfRangeException outside that range. For example, Min 1, Max 20 and
				// Step 2 give SmallChange 2 and LargeChange 10.
				trackBarCodeSizeMin.Minimum = codeSizeMinParameter.Min;
				trackBarCodeSizeMin.Maximum = codeSizeMinParameter.Max;
				trackBarCodeSizeMin.SmallChange = codeSizeMinParameter.Step;
				trackBarCodeSizeMin.LargeChange = 5 * codeSizeMinParameter.Step;
				// Setting Value raises trackBarCodeSizeMin_ValueChanged, which writes the number
				// into the text box. The next lines then overwrite it with the parameter's own
				// ValueString.
				trackBarCodeSizeMin.Value = codeSizeMinParameter.Value;

				labelCodeSizeMinMin.Text = codeSizeMinParameter.Min.ToString();
				labelCodeSizeMinMax.Text = codeSizeMinParameter.Max.ToString();

				textBoxCodeSizeMinVal.Text = codeSizeMinParameter.ValueString;

				codeSizeMinParameter.ValueChanged +=
					new ParameterValueChangedHandler(
					codeSizeMinParameter_ValueChanged);
            }

			codeSizeMaxParameter = (IntegerParameter)mManager.CurrentParameter(
                codeSizeMaxPathId);

            if (null == codeSizeMaxParameter)
            {
                EnableCodeSizeTrackBarMaxVisibility(false);
            }
            else
            {
                mContentParameters.Add(codeSizeMaxParameter);

                EnableCodeSizeTrackBarMaxVisibility(true);
                displayAdditional = true;
				trackBarCodeSizeMax.Minimum = codeSizeMaxParameter.Min;
				trackBarCodeSizeMax.Maximum = codeSizeMaxParameter.Max;
				trackBarCodeSizeMax.SmallChange = codeSizeMaxParameter.Step;
				trackBarCodeSizeMax.LargeChange = 5 * codeSizeMaxParameter.Step;
				trackBarCodeSizeMax.Value = codeSizeMaxParameter.Value;

				labelCodeSizeMaxMin.Text = codeSizeMaxParameter.Min.ToString();
				labelCodeSizeMaxMax.Text = codeSizeMaxParameter.Max.ToString();

				textBoxCodeSizeMaxVal.Text = codeSizeMaxParameter.ValueString;

				codeSizeMaxParameter.ValueChanged += 
				new ParameterValueChangedHandler(
					codeSizeMaxParameter_ValueChanged);
            }

            // The whole code-size group is hidden only when Any, min and max are all missing.
            panelCodeSize.Visible = displayAdditional;

            if (displayAdditional)
            {
	            // The group header is tied to groupBoxCodeSize. The header added at the end, which
	            // has only a type, closes the group.
	            AddTableViewNode(
		            new TableViewHeaderNode(
			            groupBoxCodeSize, (int) ManagerBase.TableViewParameterTypes.Header));

				if (null != anyParameter)
				{
					AddTableViewNode(
						new TableViewBooleanNode(
							checkBoxAny, anyParameter));	
				}

				if (null != codeSizeMinParameter)
				{
					AddTableViewNode(
						new TableViewIntegerNode(
							labelCodeSizeMin, codeSizeMinParameter));
				}

				if (null != codeSizeMaxParameter)
				{
					AddTableViewNode(
						new TableViewIntegerNode(
							labelCodeSizeMax, codeSizeMaxParameter));
				}

	            AddTableViewNode(
		            new TableViewHeaderNode(
			            (int) ManagerBase.TableViewParameterTypes.Header));
	        }

            // This call comes after all fields are assigned, so any call into
            // paramToSubscribe_ValueChanged sees the bound parameters.
            SubscribeDependentParams();
        }

        /// <summary>
        /// Removes every ValueChanged handler that Init added. A freshly built delegate still
        /// removes the old one, because delegate equality compares the target and the method.
        /// </summary>
        private void UnInitControlValues()
        {
            if (null != checkCharacterParameter)
            {
                checkCharacterParameter.ValueChanged -=
                    new ParameterValueChangedHandler(
                    checkCharParameter_ValueChanged);
            }

            if (null != transmitCheckCharacterParameter)
            {
                transmitCheckCharacterParameter.ValueChanged -=
                    new ParameterValueChangedHandler(
                    transmitCheckCharParameter_ValueChanged);
            }

            if (null != checkCharacterOptionParameter)
            {
                checkCharacterOptionParameter.ValueChanged -=
                    new ParameterValueChangedHandler(
                    checkCharacterOptionParameter_ValueChanged);
            }

            if (null != anyParameter)
            {
                anyParameter.ValueChanged -=
                    new ParameterValueChangedHandler(
                    anyParameter_ValueChanged);
            }

            if (null != codeSizeMinParameter)
            {
                codeSizeMinParameter.ValueChanged -=
                    new ParameterValueChangedHandler(
                    codeSizeMinParameter_ValueChanged);
            }

            if (null != codeSizeMaxParameter)
            {
                codeSizeMaxParameter.ValueChanged -=
                    new ParameterValueChangedHandler(
                    codeSizeMaxParameter_ValueChanged);
            }

            UnSubscribeDependentParams();

            ClearTableViewNodes();
        }

        /// <summary>
        /// Teardown counterpart of Init. The Manager setter calls it before binding a new manager
        /// and when detaching.
        /// </summary>
        public void UnInit()
        {
            UnSubscribeDependentParams();
            UnInitControlValues();
            ClearTableViewNodes();
        }
    
        /// <summary>
        /// Acts only while the dialog is visible and a code-size text box has focus with selected
        /// text. Only one control can hold focus, so at most one branch runs, and other controls
        /// are ignored.
        /// </summary>
        public override void Cut()
        {
            if (!Visible)
            {
                return;
            }

			if ((textBoxCodeSizeMinVal.SelectionLength > 0) &&
				textBoxCodeSizeMinVal.Focused)
			{
				textBoxCodeSizeMinVal.Cut();
			}

			if ((textBoxCodeSizeMaxVal.SelectionLength > 0) &&
				textBoxCodeSizeMaxVal.Focused)
			{
				textBoxCodeSizeMaxVal.Cut();
            }
        }

        public override void Copy()
        {
            if (!Visible)
            {
                return;
            }

			if ((textBoxCodeSizeMinVal.SelectionLength > 0) &&
				textBoxCodeSizeMinVal.Focused)
			{
				textBoxCodeSizeMinVal.Copy();
			}

			if ((textBoxCodeSizeMaxVal.SelectionLength > 0) &&
				textBoxCodeSizeMaxVal.Focused)
			{
				textBoxCodeSizeMaxVal.Copy();
            }
        }

        /// <summary>
        /// Pastes only text data into whichever code-size box has focus. The pasted number does not
        /// reach the parameter until Enter is pressed or focus leaves the box.
        /// </summary>
        public override void Paste()
        {
            if (!Visible)
            {
                return;
            }

			if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
			{
				if (textBoxCodeSizeMinVal.Focused)
				{
					textBoxCodeSizeMinVal.Paste();
				}

				if (textBoxCodeSizeMaxVal.Focused)
				{
					textBoxCodeSizeMaxVal.Paste();
				}
        	}
    	}

    /// <summary>
    /// Enables or disables all five controls of the minimum row together. The max variant does the
    /// same for its row, and the Visibility variants toggle Visible instead.
    /// </summary>
    private void EnableCodeSizeTrackBarMin(bool enable)
    {
		labelCodeSizeMin.Enabled = enable;
		trackBarCodeSizeMin.Enabled = enable;
		labelCodeSizeMinMin.Enabled = enable;
		labelCodeSizeMinMax.Enabled = enable;
		textBoxCodeSizeMinVal.Enabled = enable;
    }

    private void EnableCodeSizeTrackBarMax(bool enable)
    {
		labelCodeSizeMax.Enabled = enable;
		trackBarCodeSizeMax.Enabled = enable;
		labelCodeSizeMaxMin.Enabled = enable;
		labelCodeSizeMaxMax.Enabled = enable;
		textBoxCodeSizeMaxVal.Enabled = enable;
    }

    private void EnableCodeSizeTrackBarMinVisibility(bool enable)
    {
		labelCodeSizeMin.Visible = enable;
		trackBarCodeSizeMin.Visible = enable;
		labelCodeSizeMinMin.Visible = enable;
		labelCodeSizeMinMax.Visible = enable;
		textBoxCodeSizeMinVal.Visible = enable;
    }

    private void EnableCodeSizeTrackBarMaxVisibility(bool enable)
    {
		labelCodeSizeMax.Visible = enable;
		trackBarCodeSizeMax.Visible = enable;
		labelCodeSizeMaxMin.Visible = enable;
		labelCodeSizeMaxMax.Visible = enable;
		textBoxCodeSizeMaxVal.Visible = enable;
    }

    /// <summary>
    /// For each bound parameter, the manager evaluates the Show expression to set visibility and
    /// the State expression to set the enabled state. The checksum option combo is not re-evaluated
    /// here, so its visibility stays as Init left it.
    /// </summary>
    protected override void paramToSubscribe_ValueChanged(
        object sender, ParameterValueChangedEventArgs e)
    {
        if (null == mManager)
        {
            return;
        }

        if (null != checkCharacterParameter)
        {
            checkBoxCheckChar.Visible = mManager.EvaluateExpression(checkCharacterParameter.Show, checkCharacterParameter);
            checkBoxCheckChar.Enabled = mManager.EvaluateExpression(checkCharacterParameter.State, checkCharacterParameter);
        }

        if (null != transmitCheckCharacterParameter)
        {
            checkBoxTransmitCheckChar.Visible = mManager.EvaluateExpression(transmitCheckCharacterParameter.Show, transmitCheckCharacterParameter);
            checkBoxTransmitCheckChar.Enabled = mManager.EvaluateExpression(transmitCheckCharacterParameter.State, transmitCheckCharacterParameter);
        }

        if (null != anyParameter)
        {
            checkBoxAny.Visible = mManager.EvaluateExpression(anyParameter.Show, anyParameter);
            checkBoxAny.Enabled = mManager.EvaluateExpression(anyParameter.State, anyParameter);
        }

        if (null != codeSizeMinParameter)
        {
            EnableCodeSizeTrackBarMinVisibility (mManager.EvaluateExpression(codeSizeMinParameter.Show, codeSizeMinParameter));
            EnableCodeSizeTrackBarMin(mManager.EvaluateExpression(codeSizeMinParameter.State, codeSizeMinParameter));
        }

        if (null != codeSizeMaxParameter)
        {
            EnableCodeSizeTrackBarMaxVisibility (mManager.EvaluateExpression(codeSizeMaxParameter.Show, codeSizeMaxParameter));
            EnableCodeSizeTrackBarMax(mManager.EvaluateExpression(codeSizeMaxParameter.State, codeSizeMaxParameter));
        }
    }

	private void checkCharParameter_ValueChanged( 
		object sender, ParameterValueChangedEventArgs e )
	{
		// Mirrors a parameter change into the checkbox. CheckBox raises CheckedChanged only when
		// the state actually changes, so an unchanged value does not start another write to the
		// parameter.
		checkBoxCheckChar.Checked = checkCharacterParameter.Value;
	}

	private void transmitCheckCharParameter_ValueChanged( 
		object sender, ParameterValueChangedEventArgs e )
	{
		checkBoxTransmitCheckChar.Checked = transmitCheckCharacterParameter.Value;
	}

	private void checkCharacterOptionParameter_ValueChanged( 
		object sender, ParameterValueChangedEventArgs e )
	{
		// Val2ItemLocalized maps the stored value to its localized display item. Selecting that
		// item raises SelectedIndexChanged only if the index changes.
		comboBoxChecksumCalcMethod.SelectedItem =
			checkCharacterOptionParameter.Val2ItemLocalized[
				checkCharacterOptionParameter.Value];
	}

	private void anyParameter_ValueChanged( 
		object sender, ParameterValueChangedEventArgs e )
	{
		checkBoxAny.Checked = anyParameter.Value;
	}
		
	private void codeSizeMinParameter_ValueChanged( 
		object sender, ParameterValueChangedEventArgs e )
	{
		// Setting the trackbar raises its ValueChanged, which writes the raw number into the text
		// box. The next line replaces it with the parameter's ValueString.
		trackBarCodeSizeMin.Value = codeSizeMinParameter.Value;
		textBoxCodeSizeMinVal.Text = codeSizeMinParameter.ValueString;
	}

	private void codeSizeMaxParameter_ValueChanged( 
		object sender, ParameterValueChangedEventArgs e )
	{
		trackBarCodeSizeMax.Value = codeSizeMaxParameter.Value;
		textBoxCodeSizeMaxVal.Text = codeSizeMaxParameter.ValueString;
	}

	private void checkBoxCheckChar_CheckedChanged(object sender, System.EventArgs e)
	{
		// Control-to-parameter direction: each user toggle is written straight to the parameter.
		checkCharacterParameter.Value = checkBoxCheckChar.Checked;
	}

	private void checkBoxTransmitCheckChar_CheckedChanged(object sender, System.EventArgs e)
	{
		transmitCheckCharacterParameter.Value = checkBoxTransmitCheckChar.Checked;
	}

	private void comboBoxChecksumCalcMethod_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		// Reverse lookup from the selected localized item to its value, cast to int before it is
		// stored.
		checkCharacterOptionParameter.Value =
			(int) checkCharacterOptionParameter.ItemLocalizedToVal[
				comboBoxChecksumCalcMethod.SelectedItem];
		}

	private void checkBoxAny_CheckedChanged(object sender, System.EventArgs e)
	{
		anyParameter.Value = checkBoxAny.Checked;
	}

	private void trackBarCodeSizeMin_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
	{
		// Trackbars commit only on key or mouse release, not on every ValueChanged. Dragging from
		// 4 to 9 updates the text box at each step, and the parameter receives 9 once, on MouseUp.
		codeSizeMinParameter.Value = trackBarCodeSizeMin.Value;
	}

	private void trackBarCodeSizeMin_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
	{
		codeSizeMinParameter.Value = trackBarCodeSizeMin.Value;
	}

	private void trackBarCodeSizeMin_ValueChanged(object sender, System.EventArgs e)
	{
		// Only mirrors the thumb position into the text box. The parameter is not written here.
		textBoxCodeSizeMinVal.Text = trackBarCodeSizeMin.Value.ToString();
	}

	private void trackBarCodeSizeMax_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
	{
		codeSizeMaxParameter.Value = trackBarCodeSizeMax.Value;
	}

	private void trackBarCodeSizeMax_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
	{
		codeSizeMaxParameter.Value = trackBarCodeSizeMax.Value;
	}

	private void trackBarCodeSizeMax_ValueChanged(object sender, System.EventArgs e)
	{
		textBoxCodeSizeMaxVal.Text = trackBarCodeSizeMax.Value.ToString();
	}

	private void textBoxCodeSizeMinVal_KeyDown(
		object sender, System.Windows.Forms.KeyEventArgs e)
	{
		// Enter commits the typed text. Convert.ToInt32 throws FormatException for empty or
		// non-numeric text such as "abc", and OverflowException outside the int range. Those
		// errors, and any exception from the Value setter, restore the box from ValueString.
		if (e.KeyCode == System.Windows.Forms.Keys.Return)
		{
			try
			{
				codeSizeMinParameter.Value = Convert.ToInt32(
					textBoxCodeSizeMinVal.Text);
			}
			catch (Exception)
			{
				textBoxCodeSizeMinVal.Text = codeSizeMinParameter.ValueString;
			}
		}
	}

	private void textBoxCodeSizeMinVal_Leave(
		object sender, System.EventArgs e)
	{
		// Leaving the box commits the same way as Enter, so tabbing or clicking away also writes
		// the value or reverts the text.
		try
		{
			codeSizeMinParameter.Value = Convert.ToInt32(
				textBoxCodeSizeMinVal.Text);
		}
		catch (Exception)
		{
			textBoxCodeSizeMinVal.Text = codeSizeMinParameter.ValueString;
		}
	}

	private void textBoxCodeSizeMaxVal_KeyDown(
		object sender, System.Windows.Forms.KeyEventArgs e)
	{
		// Same Enter-to-commit and revert-on-error rule as the minimum box, applied to the maximum
		// parameter.
		if (e.KeyCode == System.Windows.Forms.Keys.Return)
		{
			try
			{
				codeSizeMaxParameter.Value = Convert.ToInt32(
					textBoxCodeSizeMaxVal.Text);
			}
			catch (Exception)
			{
				textBoxCodeSizeMaxVal.Text = codeSizeMaxParameter.ValueString;
			}
		}
	}

	private void textBoxCodeSizeMaxVal_Leave(object sender, System.EventArgs e)
	{
		// Same commit-on-leave rule as the minimum box, applied to the maximum parameter.
		try
		{
			codeSizeMaxParameter.Value = Convert.ToInt32(
				textBoxCodeSizeMaxVal.Text);
		}
		catch (Exception)
		{
			textBoxCodeSizeMaxVal.Text = codeSizeMaxParameter.ValueString;
		}
	}

	#region Component Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Designer components are released only on an explicit dispose. The base class is
			// always disposed.
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Required method for code support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MsiDialog));
			this.panelBack = new System.Windows.Forms.Panel();
			this.comboBoxChecksumCalcMethod = new System.Windows.Forms.ComboBox();
			this.labelChecksumCalcMethod = new System.Windows.Forms.Label();
			this.checkBoxTransmitCheckChar = new System.Windows.Forms.CheckBox();
			this.checkBoxCheckChar = new System.Windows.Forms.CheckBox();
			this.panelCodeSize = new System.Windows.Forms.Panel();
			this.groupBoxCodeSize = new System.Windows.Forms.GroupBox();
			this.textBoxCodeSizeMaxVal = new System.Windows.Forms.TextBox();
			this.textBoxCodeSizeMinVal = new System.Windows.Forms.TextBox();
			this.labelCodeSizeMax = new System.Windows.Forms.Label();
			this.labelCodeSizeMin = new System.Windows.Forms.Label();
			this.labelCodeSizeMaxMax = new System.Windows.Forms.Label();
			this.labelCodeSizeMaxMin = new System.Windows.Forms.Label();
			this.trackBarCodeSizeMax = new System.Windows.Forms.TrackBar();
			this.labelCodeSizeMinMax = new System.Windows.Forms.Label();
			this.labelCodeSizeMinMin = new System.Windows.Forms.Label();
			this.trackBarCodeSizeMin = new System.Windows.Forms.TrackBar();
			this.checkBoxAny = new System.Windows.Forms.CheckBox();
			this.panelBack.SuspendLayout();
			this.panelCodeSize.SuspendLayout();
			this.groupBoxCodeSize.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarCodeSizeMax)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarCodeSizeMin)).BeginInit();
			this.SuspendLayout();
			// 
			// panelBack
			// 
			this.panelBack.Controls.Add(this.comboBoxChecksumCalcMethod);
			this.panelBack.Controls.Add(this.labelChecksumCalcMethod);
			this.panelBack.Controls.Add(this.checkBoxTransmitCheckChar);
			this.panelBack.Controls.Add(this.checkBoxCheckChar);
			this.panelBack.Controls.Add(this.panelCodeSize);
			this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBack.Location = new System.Drawing.Point(0, 32);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(464, 367);
			this.panelBack.TabIndex = 2;
			// 
			// comboBoxChecksumCalcMethod
			// 
			this.comboBoxChecksumCalcMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxChecksumCalcMethod.FormattingEnabled = true;
			this.comboBoxChecksumCalcMethod.Location = new System.Drawing.Point(212, 93);
			this.comboBoxChecksumCalcMethod.Name = "comboBoxChecksumCalcMethod";
			this.comboBoxChecksumCalcMethod.Size = new System.Drawing.Size(236, 21);
			this.comboBoxChecksumCalcMethod.TabIndex = 4;
			this.comboBoxChecksumCalcMethod.SelectedIndexChanged += new System.EventHandler(this.comboBoxChecksumCalcMethod_SelectedIndexChanged);
			// 
			// labelChecksumCalcMethod
			// 
			this.labelChecksumCalcMethod.Location = new System.Drawing.Point(24, 83);
			this.labelChecksumCalcMethod.Name = "labelChecksumCalcMethod";
			this.labelChecksumCalcMethod.Size = new System.Drawing.Size(182, 41);
			this.labelChecksumCalcMethod.TabIndex = 3;
			this.labelChecksumCalcMethod.Text = "checksum calculating method";
			this.labelChecksumCalcMethod.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkBoxTransmitCheckChar
			// 
			this.checkBoxTransmitCheckChar.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxTransmitCheckChar.Location = new System.Drawing.Point(24, 56);
			this.checkBoxTransmitCheckChar.Name = "checkBoxTransmitCheckChar";
			this.checkBoxTransmitCheckChar.Size = new System.Drawing.Size(400, 24);
			this.checkBoxTransmitCheckChar.TabIndex = 2;
			this.checkBoxTransmitCheckChar.Text = "xmit check char";
			this.checkBoxTransmitCheckChar.CheckedChanged += new System.EventHandler(this.checkBoxTransmitCheckChar_CheckedChanged);
			// 
			// checkBoxCheckChar
			// 
			this.checkBoxCheckChar.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxCheckChar.Location = new System.Drawing.Point(24, 24);
			this.checkBoxCheckChar.Name = "checkBoxCheckChar";
			this.checkBoxCheckChar.Size = new System.Drawing.Size(400, 24);
			this.checkBoxCheckChar.TabIndex = 1;
			this.checkBoxCheckChar.Text = "check char";
			this.checkBoxCheckChar.CheckedChanged += new System.EventHandler(this.checkBoxCheckChar_CheckedChanged);
			// 
			// panelCodeSize
			// 
			this.panelCodeSize.Controls.Add(this.groupBoxCodeSize);
			this.panelCodeSize.Location = new System.Drawing.Point(0, 127);
			this.panelCodeSize.Name = "panelCodeSize";
			this.panelCodeSize.Size = new System.Drawing.Size(464, 216);
			this.panelCodeSize.TabIndex = 0;
			// 
			// groupBoxCodeSize
			// 
			this.groupBoxCodeSize.Controls.Add(this.textBoxCodeSizeMaxVal);
			this.groupBoxCodeSize.Controls.Add(this.textBoxCodeSizeMinVal);
			this.groupBoxCodeSize.Controls.Add(this.labelCodeSizeMax);
			this.groupBoxCodeSize.Controls.Add(this.labelCodeSizeMin);
			this.groupBoxCodeSize.Controls.Add(this.labelCodeSizeMaxMax);
			this.groupBoxCodeSize.Controls.Add(this.labelCodeSizeMaxMin);
			this.groupBoxCodeSize.Controls.Add(this.trackBarCodeSizeMax);
			this.groupBoxCodeSize.Controls.Add(this.labelCodeSizeMinMax);
			this.groupBoxCodeSize.Controls.Add(this.labelCodeSizeMinMin);
			this.groupBoxCodeSize.Controls.Add(this.trackBarCodeSizeMin);
			this.groupBoxCodeSize.Controls.Add(this.checkBoxAny);
			this.groupBoxCodeSize.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxCodeSize.ForeColor = System.Drawing.SystemColors.ControlText;
			this.groupBoxCodeSize.Location = new System.Drawing.Point(0, 0);
			this.groupBoxCodeSize.Name = "groupBoxCodeSize";
			this.groupBoxCodeSize.Size = new System.Drawing.Size(464, 216);
			this.groupBoxCodeSize.TabIndex = 0;
			this.groupBoxCodeSize.TabStop = false;
			// 
			// textBoxCodeSizeMaxVal
			// 
			this.textBoxCodeSizeMaxVal.Location = new System.Drawing.Point(424, 136);
			this.textBoxCodeSizeMaxVal.Name = "textBoxCodeSizeMaxVal";
			this.textBoxCodeSizeMaxVal.Size = new System.Drawing.Size(24, 20);
			this.textBoxCodeSizeMaxVal.TabIndex = 10;
			this.textBoxCodeSizeMaxVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxCodeSizeMaxVal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxCodeSizeMaxVal_KeyDown);
			this.textBoxCodeSizeMaxVal.Leave += new System.EventHandler(this.textBoxCodeSizeMaxVal_Leave);
			// 
			// textBoxCodeSizeMinVal
			// 
			this.textBoxCodeSizeMinVal.Location = new System.Drawing.Point(424, 56);
			this.textBoxCodeSizeMinVal.Name = "textBoxCodeSizeMinVal";
			this.textBoxCodeSizeMinVal.Size = new System.Drawing.Size(24, 20);
			this.textBoxCodeSizeMinVal.TabIndex = 9;
			this.textBoxCodeSizeMinVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxCodeSizeMinVal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxCodeSizeMinVal_KeyDown);
			this.textBoxCodeSizeMinVal.Leave += new System.EventHandler(this.textBoxCodeSizeMinVal_Leave);
			// 
			// labelCodeSizeMax
			// 
			this.labelCodeSizeMax.Location = new System.Drawing.Point(8, 144);
			this.labelCodeSizeMax.Name = "labelCodeSizeMax";
			this.labelCodeSizeMax.Size = new System.Drawing.Size(186, 48);
			this.labelCodeSizeMax.TabIndex = 8;
			this.labelCodeSizeMax.Text = "code size min";
			// 
			// labelCodeSizeMin
			// 
			this.labelCodeSizeMin.Location = new System.Drawing.Point(8, 64);
			this.labelCodeSizeMin.Name = "labelCodeSizeMin";
			this.labelCodeSizeMin.Size = new System.Drawing.Size(186, 48);
			this.labelCodeSizeMin.TabIndex = 7;
			this.labelCodeSizeMin.Text = "code size min";
			// 
			// labelCodeSizeMaxMax
			// 
			this.labelCodeSizeMaxMax.Location = new System.Drawing.Point(328, 184);
			this.labelCodeSizeMaxMax.Name = "labelCodeSizeMaxMax";
			this.labelCodeSizeMaxMax.Size = new System.Drawing.Size(80, 24);
			this.labelCodeSizeMaxMax.TabIndex = 6;
			this.labelCodeSizeMaxMax.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelCodeSizeMaxMin
			// 
			this.labelCodeSizeMaxMin.Location = new System.Drawing.Point(208, 184);
			this.labelCodeSizeMaxMin.Name = "labelCodeSizeMaxMin";
			this.labelCodeSizeMaxMin.Size = new System.Drawing.Size(88, 23);
			this.labelCodeSizeMaxMin.TabIndex = 5;
			// 
			// trackBarCodeSizeMax
			// 
			this.trackBarCodeSizeMax.Location = new System.Drawing.Point(200, 136);
			this.trackBarCodeSizeMax.Name = "trackBarCodeSizeMax";
			this.trackBarCodeSizeMax.Size = new System.Drawing.Size(216, 45);
			this.trackBarCodeSizeMax.TabIndex = 4;
			this.trackBarCodeSizeMax.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBarCodeSizeMax.ValueChanged += new System.EventHandler(this.trackBarCodeSizeMax_ValueChanged);
			this.trackBarCodeSizeMax.KeyUp += new KeyEventHandler(this.trackBarCodeSizeMax_KeyUp);
			this.trackBarCodeSizeMax.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarCodeSizeMax_MouseUp);
			// 
			// labelCodeSizeMinMax
			// 
			this.labelCodeSizeMinMax.Location = new System.Drawing.Point(328, 104);
			this.labelCodeSizeMinMax.Name = "labelCodeSizeMinMax";
			this.labelCodeSizeMinMax.Size = new System.Drawing.Size(80, 24);
			this.labelCodeSizeMinMax.TabIndex = 3;
			this.labelCodeSizeMinMax.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelCodeSizeMinMin
			// 
			this.labelCodeSizeMinMin.Location = new System.Drawing.Point(208, 104);
			this.labelCodeSizeMinMin.Name = "labelCodeSizeMinMin";
			this.labelCodeSizeMinMin.Size = new System.Drawing.Size(88, 23);
			this.labelCodeSizeMinMin.TabIndex = 2;
			// 
			// trackBarCodeSizeMin
			// 
			this.trackBarCodeSizeMin.Location = new System.Drawing.Point(200, 56);
			this.trackBarCodeSizeMin.Name = "trackBarCodeSizeMin";
			this.trackBarCodeSizeMin.Size = new System.Drawing.Size(216, 45);
			this.trackBarCodeSizeMin.TabIndex = 1;
			this.trackBarCodeSizeMin.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBarCodeSizeMin.ValueChanged += new System.EventHandler(this.trackBarCodeSizeMin_ValueChanged);
			this.trackBarCodeSizeMin.KeyUp += new KeyEventHandler(this.trackBarCodeSizeMin_KeyUp);
			this.trackBarCodeSizeMin.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarCodeSizeMin_MouseUp);
			// 
			// checkBoxAny
			// 
			this.checkBoxAny.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxAny.Location = new System.Drawing.Point(16, 24);
			this.checkBoxAny.Name = "checkBoxAny";
			this.checkBoxAny.Size = new System.Drawing.Size(144, 24);
			this.checkBoxAny.TabIndex = 0;
			this.checkBoxAny.Text = "any";
			this.checkBoxAny.CheckedChanged += new System.EventHandler(this.checkBoxAny_CheckedChanged);
			// 
			// MsiDialog
			// 
			this.Controls.Add(this.panelBack);
			this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
			this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
			this.Name = "MsiDialog";
			this.Size = new System.Drawing.Size(464, 399);
			this.Controls.SetChildIndex(this.panelBack, 0);
			this.panelBack.ResumeLayout(false);
			this.panelCodeSize.ResumeLayout(false);
			this.groupBoxCodeSize.ResumeLayout(false);
			this.groupBoxCodeSize.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarCodeSizeMax)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarCodeSizeMin)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
