/*
 * Edits the Codabar decoder settings held by a parameter manager, using three check boxes, an
 * "any" check box, and two track bar rows with text boxes. Setting Manager runs Init. Init looks
 * up six parameters by fixed path, hides the controls of any that are missing, loads values into
 * the rest, subscribes to their ValueChanged events and builds the table-view nodes. UnInit
 * removes those subscriptions and clears the nodes. Values flow both ways: control events write to
 * the parameters, and parameter events push values back into the controls. InitPanels stacks the
 * visible rows and sizes the dialog, and paramToSubscribe_ValueChanged re-evaluates each
 * parameter's Show and State expressions to toggle visibility and enabled state.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Each setting has a parameter reference next to its controls. A reference is null whenever
	/// the current manager has no parameter at that setting's path. Init, InitPanels, UnInit and
	/// the Show/State handler all branch on that null.
	/// </summary>
	public class CodabarDialog : PaneDialogBase
	{
		/// <summary>
		/// Created by InitializeComponent and released in Dispose when disposing is true.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel panelBack;
		private System.Windows.Forms.CheckBox checkBoxCheckChar;
		private System.Windows.Forms.CheckBox checkBoxTransmitCheckChar;
		private System.Windows.Forms.CheckBox checkBoxTransmitStartStopChar;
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

		/// <summary>
		/// Supplies the parameters and evaluates their Show and State expressions. It is only
		/// replaced through the Manager setter, which runs UnInit before and Init after the swap.
		/// </summary>
		ManagerBase        mManager;

		/// <summary>
		/// All six fields are reassigned on every Init from mManager.CurrentParameter. UnInit only
		/// unsubscribes and does not null them, so after UnInit they still refer to the last
		/// manager's parameters.
		/// </summary>
		private BooleanParameter checkCharParameter;
		private BooleanParameter transmitCheckCharParameter;
		private BooleanParameter transmitStartStopCharParameter;
		private BooleanParameter anyParameter;
		private IntegerParameter codeSizeMinParameter;
		private IntegerParameter codeSizeMaxParameter;

		/// <summary>
		/// The components container is released only on explicit disposal (disposing true). The
		/// base class then disposes its own resources in both cases.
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CodabarDialog));
            this.panelBack = new System.Windows.Forms.Panel();
            this.checkBoxTransmitStartStopChar = new System.Windows.Forms.CheckBox();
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
            this.panelBack.Controls.Add(this.checkBoxTransmitStartStopChar);
            this.panelBack.Controls.Add(this.checkBoxTransmitCheckChar);
            this.panelBack.Controls.Add(this.checkBoxCheckChar);
            this.panelBack.Controls.Add(this.panelCodeSize);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 32);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(464, 367);
            this.panelBack.TabIndex = 2;
            // 
            // checkBoxTransmitStartStopChar
            // 
            this.checkBoxTransmitStartStopChar.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxTransmitStartStopChar.Location = new System.Drawing.Point(24, 88);
            this.checkBoxTransmitStartStopChar.Name = "checkBoxTransmitStartStopChar";
            this.checkBoxTransmitStartStopChar.Size = new System.Drawing.Size(400, 24);
            this.checkBoxTransmitStartStopChar.TabIndex = 3;
            this.checkBoxTransmitStartStopChar.Text = "xmit start and stop char";
            this.checkBoxTransmitStartStopChar.CheckedChanged += new System.EventHandler(this.checkBoxTransmitStartStopChar_CheckedChanged);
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
            this.panelCodeSize.Location = new System.Drawing.Point(0, 120);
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
            this.trackBarCodeSizeMax.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarCodeSizeMax_KeyUp);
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
            this.trackBarCodeSizeMin.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarCodeSizeMin_KeyUp);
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
            // CodabarDialog
            // 
            this.Controls.Add(this.panelBack);
            this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
            this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
            this.Name = "CodabarDialog";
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
        #region predefined paths

        /// <summary>
        /// These are the keys passed to mManager.CurrentParameter in Init. A path that yields null
        /// hides the matching controls and leaves its parameter field null for the rest of the
        /// dialog's logic.
        /// </summary>
        private string checkCharPathId             = @"/1D Barcode/Decoder/Codabar/Check character";
        private string transmitCheckCharPathId     = @"/1D Barcode/Decoder/Codabar/Transmit check character";
        private string transmitStartStopCharPathId = @"/1D Barcode/Decoder/Codabar/Transmit start and stop character";
        private string anyPathId                   = @"/1D Barcode/Decoder/Codabar/Any";
        private string codeSizeMinPathId           = @"/1D Barcode/Decoder/Codabar/Code size min";
        private string codeSizeMaxPathId           = @"/1D Barcode/Decoder/Codabar/Code size max";
        #endregion

        #region constructor/destructor

        //---------------------------------------------------------------------------
		public CodabarDialog()
		{
			// The controls must exist before the title is set, because Text and TitleText are
			// assigned right after. Name comes from its own resource entry, separate from the
			// displayed title.
			InitializeComponent();
            TitleText = this.Text = UIResources.GetString("CodabarProperties");
            this.Name = UIResources.GetString("CodabarPropertiesEnglish");
		}

        /// <summary>
        /// Reapplies every localized caption. The min/max labels beside the track bars show numbers
        /// taken from the parameters, so Init fills them, not this method.
        /// </summary>
        public override void SetLanguage()
        {
            TitleText = this.Text = UIResources.GetString("CodabarProperties");
            checkBoxCheckChar.Text = UIResources.GetString("cbCheckChar");
            checkBoxTransmitCheckChar.Text = UIResources.GetString("cbTransmitCheckChar");
            checkBoxTransmitStartStopChar.Text = UIResources.GetString("cbTransmitStartStopChar");
            groupBoxCodeSize.Text = UIResources.GetString("gbCodeSize");
            checkBoxAny.Text = UIResources.GetString("cbAny");
            labelCodeSizeMin.Text = UIResources.GetString("lblCodeSizeMin");
            labelCodeSizeMax.Text = UIResources.GetString("lblCodeSizeMax");
        }

        #endregion
        /// <summary>
        /// Tells callers the dialog is meant to stay undocked. Its height is set explicitly by
        /// InitPanels instead of by docking.
        /// </summary>
        [
		System.ComponentModel.Browsable(true), 
		System.ComponentModel.Description("This is the dockstyle that the dialog was designed to have"),
		System.ComponentModel.Category("Layout"),
		]
		public override System.Windows.Forms.DockStyle RecommendedDockStyle
		{
			 get 
			{
				return DockStyle.None;
			}
		}

        /// <summary>
        /// Lays out only the rows whose parameter exists, each preceded by a 9-pixel gap, then fits
        /// the dialog height to the stack. It must run after Init has assigned the parameter
        /// fields.
        /// </summary>
        private void InitPanels()
        {
            // y is measured in panelBack's coordinates, since the check boxes and panelCodeSize
            // are all children of panelBack.
            int y = 0;
            if (checkCharParameter != null)
            {
                y += 9;
                checkBoxCheckChar.Top = y;
                y += checkBoxCheckChar.Height;
            }
            if (transmitCheckCharParameter != null)
            {
                y += 9;
                checkBoxTransmitCheckChar.Top = y;
                y += checkBoxTransmitCheckChar.Height;
            }
            if (transmitStartStopCharParameter != null)
            {
                y += 9;
                checkBoxTransmitStartStopChar.Top = y;
                y += checkBoxTransmitStartStopChar.Height;
            }
            // The code-size panel takes one slot if any of its three parameters exists. This is
            // the same condition that sets codeSizeAvailable in Init.
            if (anyParameter != null ||
                codeSizeMinParameter != null ||
                codeSizeMaxParameter != null)
            {
                y += 9;
                panelCodeSize.Top = y;
                y += panelCodeSize.Height;
            }
            // Worked example with all six parameters present and the designer heights (24 per
            // check box, 216 for the panel): y = 33, 66, 99, then 324. The dialog height becomes
            // 324 plus panelBack.Top.
            this.Height = y + panelBack.Top;
        }


        #region IDialog Members

        //---------------------------------------------------------------------------
        public void Init()
		{
			// Don't forget to unsubscribe parameter event when you UnInit your dialog.
			mContentParameters.Clear();

			// The node list is rebuilt from scratch, so calling Init twice does not duplicate
			// nodes. Nodes appear in the order the AddTableViewNode calls below are made.
			ClearTableViewNodes();
			AddTableViewNode(new TableViewHeaderNode(this, 1));


			// The explicit cast lets a null result through, which marks the setting as absent. A
			// parameter of another type at this path would raise InvalidCastException here.
			checkCharParameter =
				(BooleanParameter) mManager.CurrentParameter(checkCharPathId);
			if(checkCharParameter == null) 
			{
				checkBoxCheckChar.Visible = false; 
			}
			else 
			{
				mContentParameters.Add(checkCharParameter);
				AddTableViewNode(new TableViewBooleanNode(checkBoxCheckChar, checkCharParameter));
				checkBoxCheckChar.Visible = true;
				// Assigning Checked raises CheckedChanged when the state actually changes, and
				// that handler writes the same value back to the parameter.
				checkBoxCheckChar.Checked = checkCharParameter.Value;
				checkCharParameter.ValueChanged += new ParameterValueChangedHandler(checkCharParameter_ValueChanged);
			}

			transmitCheckCharParameter =
				(BooleanParameter) mManager.CurrentParameter(transmitCheckCharPathId);
			if(transmitCheckCharParameter == null) 
			{
				checkBoxTransmitCheckChar.Visible = false;
			}
			else 
			{
                mContentParameters.Add(transmitCheckCharParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxTransmitCheckChar, transmitCheckCharParameter));
				checkBoxTransmitCheckChar.Visible= true; 
				checkBoxTransmitCheckChar.Checked = transmitCheckCharParameter.Value;
				transmitCheckCharParameter.ValueChanged += new ParameterValueChangedHandler(transmitCheckCharParameter_ValueChanged);
			}

			transmitStartStopCharParameter =
				(BooleanParameter) mManager.CurrentParameter(transmitStartStopCharPathId);
			if(transmitStartStopCharParameter == null) 
			{
				checkBoxTransmitStartStopChar.Visible = false ;
			}
			else 
			{
                mContentParameters.Add(transmitStartStopCharParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxTransmitStartStopChar, transmitStartStopCharParameter));
				checkBoxTransmitStartStopChar.Visible= true;
				checkBoxTransmitStartStopChar.Checked = transmitStartStopCharParameter.Value;
				transmitStartStopCharParameter.ValueChanged += new ParameterValueChangedHandler(transmitStartStopCharParameter_ValueChanged);
			}

			// Becomes true if any of the any, min or max parameters is found. It decides whether
			// panelCodeSize is shown and whether its table-view group is added.
			bool codeSizeAvailable = false;
			anyParameter =
				(BooleanParameter) mManager.CurrentParameter(anyPathId);
			if(anyParameter == null) 
			{
				checkBoxAny.Visible= false;
			}
			else 
			{
				// Unlike the three check boxes above, no table node is added here. The any, min
				// and max nodes are added together inside the code-size group further down.
				mContentParameters.Add(anyParameter);
				checkBoxAny.Visible= true;
				codeSizeAvailable = true;
				checkBoxAny.Checked = anyParameter.Value;
				anyParameter.ValueChanged += new ParameterValueChangedHandler(anyParameter_ValueChanged);
			}

			codeSizeMinParameter =
				(IntegerParameter) mManager.CurrentParameter(codeSizeMinPathId);
			if(codeSizeMinParameter == null) 
			{
				trackBarCodeSizeMin.Visible  = false;
				labelCodeSizeMin.Visible     = false;
				labelCodeSizeMinMin.Visible  = false;
				labelCodeSizeMinMax.Visible  = false;
				textBoxCodeSizeMinVal.Visible = false; 
			}
			else 
			{
				mContentParameters.Add(codeSizeMinParameter);
				trackBarCodeSizeMin.Visible  = true;
				labelCodeSizeMin.Visible     = true;
				labelCodeSizeMinMin.Visible  = true;
				labelCodeSizeMinMax.Visible  = true;
				textBoxCodeSizeMinVal.Visible = true; 
				codeSizeAvailable            = true;
				// Minimum and Maximum are set before Value because a TrackBar throws
				// ArgumentOutOfRangeException for a Value outside its current range.
				trackBarCodeSizeMin.Minimum   = codeSizeMinParameter.Min;
				trackBarCodeSizeMin.Maximum   = codeSizeMinParameter.Max;
				trackBarCodeSizeMin.SmallChange = codeSizeMinParameter.Step;
				// With a Step of 2, arrow keys move the slider by 2 and Page Up/Down by 10.
				trackBarCodeSizeMin.LargeChange = 5 * codeSizeMinParameter.Step;
				trackBarCodeSizeMin.Value    = codeSizeMinParameter.Value;
				labelCodeSizeMinMin.Text     = codeSizeMinParameter.Min.ToString();
				labelCodeSizeMinMax.Text     = codeSizeMinParameter.Max.ToString();
				textBoxCodeSizeMinVal.Text    = codeSizeMinParameter.ValueString;
				codeSizeMinParameter.ValueChanged += new ParameterValueChangedHandler(codeSizeMinParameter_ValueChanged);
			}

			codeSizeMaxParameter =
				(IntegerParameter) mManager.CurrentParameter(codeSizeMaxPathId);
			if(codeSizeMaxParameter == null) 
			{
				trackBarCodeSizeMax.Visible  = false;
				labelCodeSizeMax.Visible     = false;
				labelCodeSizeMaxMin.Visible  = false;
				labelCodeSizeMaxMax.Visible  = false;
				textBoxCodeSizeMaxVal.Visible = false; 
			}
			else 
			{
				mContentParameters.Add(codeSizeMaxParameter);
				trackBarCodeSizeMax.Visible  = true;
				labelCodeSizeMax.Visible     = true;
				labelCodeSizeMaxMin.Visible  = true;
				labelCodeSizeMaxMax.Visible  = true;
				textBoxCodeSizeMaxVal.Visible = true; 
				codeSizeAvailable            = true;
				trackBarCodeSizeMax.Minimum   = codeSizeMaxParameter.Min;
				trackBarCodeSizeMax.Maximum   = codeSizeMaxParameter.Max;
				trackBarCodeSizeMax.SmallChange = codeSizeMaxParameter.Step;
				trackBarCodeSizeMax.LargeChange = 5 * codeSizeMaxParameter.Step;
				trackBarCodeSizeMax.Value    = codeSizeMaxParameter.Value;
				labelCodeSizeMaxMin.Text     = codeSizeMaxParameter.Min.ToString();
				labelCodeSizeMaxMax.Text     = codeSizeMaxParameter.Max.ToString();
				textBoxCodeSizeMaxVal.Text    = codeSizeMaxParameter.ValueString;
				codeSizeMaxParameter.ValueChanged += new ParameterValueChangedHandler(codeSizeMaxParameter_ValueChanged);
			}

			// Hides the whole group box when none of its three parameters exists, even though the
			// individual controls have already been hidden one by one.
			panelCodeSize.Visible= codeSizeAvailable ;
			if(codeSizeAvailable) 
			{
				// The group's nodes sit between a header built from groupBoxCodeSize and a header
				// node with no control. Each node is added only if its parameter exists.
				AddTableViewNode(new TableViewHeaderNode(groupBoxCodeSize, 2));
				if(anyParameter != null) 
				{
					AddTableViewNode(new TableViewBooleanNode(checkBoxAny, anyParameter));
				}
				if(codeSizeMinParameter != null) 
				{
					AddTableViewNode(new TableViewIntegerNode(labelCodeSizeMin, codeSizeMinParameter));
				}
				if(codeSizeMaxParameter != null) 
				{
					AddTableViewNode(new TableViewIntegerNode(labelCodeSizeMax, codeSizeMaxParameter));
				}
				AddTableViewNode(new TableViewHeaderNode(2));
			}

            // Layout comes after every field is assigned, because InitPanels decides which rows
            // take space from those nulls.
            InitPanels();

            // Paired with UnSubscribeDependentParams in UnInit. This must run on every Init, since
            // UnInit unsubscribes on every swap.
            SubscribeDependentParams();
		}
        //---------------------------------------------------------------------------
        public void UnInit()
		{
			// Removing with a new delegate works because delegates compare equal when the target
			// and method match, so this drops the handler Init attached. A null check guards each
			// parameter that was absent.
			if(checkCharParameter != null)
			{
				checkCharParameter.ValueChanged -= new ParameterValueChangedHandler(checkCharParameter_ValueChanged);
			}
			if(transmitCheckCharParameter != null) 
			{
				transmitCheckCharParameter.ValueChanged -= new ParameterValueChangedHandler(transmitCheckCharParameter_ValueChanged);
			}
			if(transmitStartStopCharParameter != null) 
			{
				transmitStartStopCharParameter.ValueChanged -= new ParameterValueChangedHandler(transmitStartStopCharParameter_ValueChanged);
			}
			if(anyParameter != null) 
			{
				anyParameter.ValueChanged -= new ParameterValueChangedHandler(anyParameter_ValueChanged);
			}
			if(codeSizeMinParameter != null) 
			{
				codeSizeMinParameter.ValueChanged -= new ParameterValueChangedHandler(codeSizeMinParameter_ValueChanged);
			}
			if(codeSizeMaxParameter != null) 
			{
				codeSizeMaxParameter.ValueChanged -= new ParameterValueChangedHandler(codeSizeMaxParameter_ValueChanged);
			}
            // Runs after the per-parameter handlers are removed, mirroring the order in Init.
            UnSubscribeDependentParams();

            // Leaves the table view empty until the next Init rebuilds it.
            ClearTableViewNodes();
        }
        //---------------------------------------------------------------------------
        public override void Cut()
        {
            // Clipboard commands reach this dialog even when it is hidden, so it acts only while
            // Visible.
            if (!Visible)
                return;
            // Only a code-size text box with focus and a non-empty selection is cut. The two
            // checks are independent, but at most one box can have focus.
            if (textBoxCodeSizeMinVal.SelectionLength > 0 && textBoxCodeSizeMinVal.Focused)
            {
                textBoxCodeSizeMinVal.Cut();
            }
            if (textBoxCodeSizeMaxVal.SelectionLength > 0 && textBoxCodeSizeMaxVal.Focused)
            {
                textBoxCodeSizeMaxVal.Cut();
            }
        }
        //---------------------------------------------------------------------------
        public override void Copy()
        {
            if (!Visible)
                return;
            if (textBoxCodeSizeMinVal.SelectionLength > 0 && textBoxCodeSizeMinVal.Focused)
            {
                textBoxCodeSizeMinVal.Copy();
            }
            if (textBoxCodeSizeMaxVal.SelectionLength > 0 && textBoxCodeSizeMaxVal.Focused)
            {
                textBoxCodeSizeMaxVal.Copy();
            }
        }
        //---------------------------------------------------------------------------
        public override void Paste()
        {
            if (!Visible)
                return;
            // Pastes only when the clipboard holds text, and only into whichever code-size box has
            // focus. The pasted text is not committed until Return or Leave.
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
		/// Enables or disables every control of the minimum row together: caption, slider, both
		/// range labels and the value box.
		/// </summary>
		private void EnableCodeSizeTrackBarMin(bool enable)
		{
			labelCodeSizeMin.Enabled    = enable;
			trackBarCodeSizeMin.Enabled = enable;
			labelCodeSizeMinMin.Enabled = enable;
			labelCodeSizeMinMax.Enabled = enable;
			textBoxCodeSizeMinVal.Enabled = enable;
		}
		/// <summary>
		/// Same as the minimum version, for the five controls of the maximum row.
		/// </summary>
		private void EnableCodeSizeTrackBarMax(bool enable)
		{
			labelCodeSizeMax.Enabled    = enable;
			trackBarCodeSizeMax.Enabled = enable;
			labelCodeSizeMaxMin.Enabled = enable;
			labelCodeSizeMaxMax.Enabled = enable;
			textBoxCodeSizeMaxVal.Enabled = enable;
		}
		/// <summary>
		/// Shows or hides the five controls of the minimum row together. This is driven by the
		/// parameter's Show expression.
		/// </summary>
		private void EnableCodeSizeTrackBarMinVisibility(bool enable)
		{
			labelCodeSizeMin.Visible    = enable;
			trackBarCodeSizeMin.Visible = enable;
			labelCodeSizeMinMin.Visible = enable;
			labelCodeSizeMinMax.Visible = enable;
			textBoxCodeSizeMinVal.Visible = enable;
		}
		/// <summary>
		/// Same as the minimum visibility helper, for the maximum row.
		/// </summary>
		private void EnableCodeSizeTrackBarMaxVisibility(bool enable)
		{
			labelCodeSizeMax.Visible    = enable;
			trackBarCodeSizeMax.Visible = enable;
			labelCodeSizeMaxMin.Visible = enable;
			labelCodeSizeMaxMax.Visible = enable;
			textBoxCodeSizeMaxVal.Visible = enable;
		}

        //---------------------------------------------------------------------------
        public override ManagerBase Manager
		{
			// Moving from manager A to B runs UnInit against A, stores B, then runs Init if B has
			// a SetupContainer. Setting null after A runs UnInit and clears the field. Setting
			// null when no manager is stored does nothing.
			set
			{
				if(value != null)
				{
					if(mManager != null)
						UnInit();
					mManager = value;
					// Without a SetupContainer the manager is stored but Init is skipped. The
					// parameter fields and controls keep whatever state they had.
					if(mManager.SetupContainer != null)
						Init();
				}
				else 
					if(mManager != null)
				{
					UnInit();
					mManager = null;
				}
			}	
			get 
			{
				return mManager;
			}
		}
        /// <summary>
        /// For each parameter that exists, re-evaluates its Show expression into Visible and its
        /// State expression into Enabled. Absent parameters stay hidden as Init left them.
        /// </summary>
        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Guards against a notification arriving after the manager was cleared, since every
            // evaluation goes through mManager.
            if (mManager == null) return;

            if (checkCharParameter != null)
            {
                checkBoxCheckChar.Visible = mManager.EvaluateExpression(checkCharParameter.Show,
                                                                                    checkCharParameter);
                checkBoxCheckChar.Enabled = mManager.EvaluateExpression(checkCharParameter.State,
                                                                                     checkCharParameter);
            }
            if (transmitCheckCharParameter != null)
            {
                checkBoxTransmitCheckChar.Visible = mManager.EvaluateExpression(transmitCheckCharParameter.Show,
                                                                                    transmitCheckCharParameter);
                checkBoxTransmitCheckChar.Enabled = mManager.EvaluateExpression(transmitCheckCharParameter.State,
                                                                                     transmitCheckCharParameter);
            }
            if (transmitStartStopCharParameter != null)
            {
                checkBoxTransmitStartStopChar.Visible = mManager.EvaluateExpression(transmitStartStopCharParameter.Show,
                                                                                    transmitStartStopCharParameter);
                checkBoxTransmitStartStopChar.Enabled = mManager.EvaluateExpression(transmitStartStopCharParameter.State,
                                                                                     transmitStartStopCharParameter);
            }
            if (anyParameter != null)
            {
                checkBoxAny.Visible = mManager.EvaluateExpression(anyParameter.Show,
                   anyParameter);
                checkBoxAny.Enabled = mManager.EvaluateExpression(anyParameter.State,
                    anyParameter);
            }
            if (codeSizeMinParameter != null)
            {
                // The slider rows use the helpers, so one expression result covers all five
                // controls of the row.
                EnableCodeSizeTrackBarMinVisibility(
                    mManager.EvaluateExpression(codeSizeMinParameter.Show, codeSizeMinParameter));
                EnableCodeSizeTrackBarMin(
                    mManager.EvaluateExpression(codeSizeMinParameter.State, codeSizeMinParameter));
            }
            if (codeSizeMaxParameter != null)
            {
                EnableCodeSizeTrackBarMaxVisibility(
                    mManager.EvaluateExpression(codeSizeMaxParameter.Show, codeSizeMaxParameter));
                EnableCodeSizeTrackBarMax(
                    mManager.EvaluateExpression(codeSizeMaxParameter.State, codeSizeMaxParameter));
            }

        }

        /// <summary>
        /// The handlers below keep the controls in step when a parameter changes from outside this
        /// dialog's own controls.
        /// </summary>
        private void checkCharParameter_ValueChanged(object sender,ParameterValueChangedEventArgs e)
		{
			checkBoxCheckChar.Checked= checkCharParameter.Value;
		}

		private void transmitCheckCharParameter_ValueChanged(object sender,ParameterValueChangedEventArgs e)
		{
			checkBoxTransmitCheckChar.Checked= transmitCheckCharParameter.Value;
		}

		private void transmitStartStopCharParameter_ValueChanged(object sender,ParameterValueChangedEventArgs e)
		{
			checkBoxTransmitStartStopChar.Checked= transmitStartStopCharParameter.Value;
		}

		private void anyParameter_ValueChanged(object sender,ParameterValueChangedEventArgs e)
		{
			checkBoxAny.Checked= anyParameter.Value;
		}

		/// <summary>
		/// Setting the track bar Value raises its ValueChanged, which writes the number as text.
		/// The next line then replaces that text with the parameter's ValueString.
		/// </summary>
		private void codeSizeMinParameter_ValueChanged(object sender,ParameterValueChangedEventArgs e)
		{
			trackBarCodeSizeMin.Value = codeSizeMinParameter.Value;
			textBoxCodeSizeMinVal.Text = codeSizeMinParameter.ValueString;
		}

		private void codeSizeMaxParameter_ValueChanged(object sender,ParameterValueChangedEventArgs e)
		{
			trackBarCodeSizeMax.Value = codeSizeMaxParameter.Value;
			textBoxCodeSizeMaxVal.Text = codeSizeMaxParameter.ValueString;
		}

		/// <summary>
		/// The handlers below write each check box state straight into its parameter on every
		/// change, including changes made by Init or by the parameter handlers.
		/// </summary>
		private void checkBoxCheckChar_CheckedChanged(object sender, System.EventArgs e)
		{
			checkCharParameter.Value = checkBoxCheckChar.Checked;
		}

		private void checkBoxTransmitCheckChar_CheckedChanged(object sender, System.EventArgs e)
		{
			transmitCheckCharParameter.Value = checkBoxTransmitCheckChar.Checked;
		}

		private void checkBoxTransmitStartStopChar_CheckedChanged(object sender, System.EventArgs e)
		{
			transmitStartStopCharParameter.Value = checkBoxTransmitStartStopChar.Checked;
		}

		private void checkBoxAny_CheckedChanged(object sender, System.EventArgs e)
		{
			anyParameter.Value = checkBoxAny.Checked;
		}

		/// <summary>
		/// The parameter is written when a key is released on the slider, not on every step.
		/// Holding an arrow key therefore commits once, when the key goes up.
		/// </summary>
		private void trackBarCodeSizeMin_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			codeSizeMinParameter.Value = trackBarCodeSizeMin.Value;
		}

		/// <summary>
		/// Dragging with the mouse updates only the text box; the parameter receives the final
		/// slider position here, on release.
		/// </summary>
		private void trackBarCodeSizeMin_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			codeSizeMinParameter.Value = trackBarCodeSizeMin.Value;
		}

		/// <summary>
		/// Mirrors the slider into the text box while it moves, without touching the parameter.
		/// </summary>
		private void trackBarCodeSizeMin_ValueChanged(object sender, System.EventArgs e)
		{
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

		/// <summary>
		/// Commits only on Return, so typing other keys leaves the parameter unchanged until Return
		/// or Leave.
		/// </summary>
		private void textBoxCodeSizeMinVal_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Return) 
			{
				try 
				{
					// "12" becomes 12. Text like "abc" or an empty box throws FormatException, and
					// a number beyond the int range throws OverflowException. The catch also
					// covers any exception from the parameter's setter, and in every case the box
					// is restored to the parameter's current ValueString.
					codeSizeMinParameter.Value = Convert.ToInt32(textBoxCodeSizeMinVal.Text);
				}
				catch(Exception) 
				{
					textBoxCodeSizeMinVal.Text = codeSizeMinParameter.ValueString;
				}	
			}
		}

		/// <summary>
		/// Commits whatever the box holds when focus leaves it. Pressing Return and then leaving
		/// the box writes the same value twice.
		/// </summary>
		private void textBoxCodeSizeMinVal_Leave(object sender, System.EventArgs e)
		{
			try 
			{
				codeSizeMinParameter.Value = Convert.ToInt32(textBoxCodeSizeMinVal.Text);
			}	
			catch(Exception) 
			{
				textBoxCodeSizeMinVal.Text = codeSizeMinParameter.ValueString;
			}	
		}

		/// <summary>
		/// Same Return-only commit as the minimum box, applied to the maximum parameter.
		/// </summary>
		private void textBoxCodeSizeMaxVal_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Return) 
			{
				try 
				{
					codeSizeMaxParameter.Value = Convert.ToInt32(textBoxCodeSizeMaxVal.Text);
				}
				catch(Exception) 
				{
					textBoxCodeSizeMaxVal.Text = codeSizeMaxParameter.ValueString;
				}	
			}
		}

		/// <summary>
		/// Commits the maximum box on focus loss. Unparsable or rejected text is replaced with the
		/// parameter's current ValueString.
		/// </summary>
		private void textBoxCodeSizeMaxVal_Leave(object sender, System.EventArgs e)
		{
			try 
			{
				codeSizeMaxParameter.Value = Convert.ToInt32(textBoxCodeSizeMaxVal.Text);
			}	
			catch(Exception) 
			{
				textBoxCodeSizeMaxVal.Text = codeSizeMaxParameter.ValueString;
			}	
		}

        
        #endregion
    }
}
