/*
 * Binds three Code 93 decoder settings, a boolean "Any" flag and integer minimum and maximum code
 * sizes, to a check box, two track bars and two text boxes. Assigning Manager runs UnInit against
 * any previous manager, then runs Init when the new manager has a SetupContainer. Init looks each
 * parameter up by path, hides the controls of any it cannot find, copies range, step and value
 * into the rest, subscribes to their ValueChanged events and builds table-view nodes. Edits flow
 * back to the parameters from the controls, while dependent-parameter changes re-evaluate Show and
 * State expressions to toggle visibility and enabled state.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;

using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	public class Code93Dialog : PaneDialogBase
	{
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.Panel panelBack;
		private System.Windows.Forms.Panel panelCodeSize;
      private System.Windows.Forms.GroupBox groupBoxCodeSize;
      private System.Windows.Forms.CheckBox checkBoxAny;
      private System.Windows.Forms.TrackBar trackBarCodeSizeMin;
      private System.Windows.Forms.Label labelCodeSizeMinMin;
      private System.Windows.Forms.Label labelCodeSizeMinMax;
      private System.Windows.Forms.Label labelCodeSizeMaxMax;
      private System.Windows.Forms.Label labelCodeSizeMaxMin;
      private System.Windows.Forms.TrackBar trackBarCodeSizeMax;
      private System.Windows.Forms.Label labelCodeSizeMin;
      private System.Windows.Forms.Label labelCodeSizeMax;
		private System.Windows.Forms.TextBox textBoxCodeSizeMinVal;
		private System.Windows.Forms.TextBox textBoxCodeSizeMaxVal;

		/// <summary>
		/// Null until Init fetches them, and still null afterwards when the manager has no
		/// parameter at the matching path; in that case the related controls are hidden.
		/// </summary>
		private IntegerParameter codeSizeMinParameter = null;
		private IntegerParameter codeSizeMaxParameter = null;
		private BooleanParameter anyParameter = null;

		private ManagerBase mManager = null;

		/// <summary>
		/// Path keys passed to mManager.CurrentParameter in Init; the returned objects are cast
		/// straight to the expected parameter type.
		/// </summary>
		private string codeSizeMinPathId = "/1D Barcode/Decoder/Code 93/Code size min";
		private string codeSizeMaxPathId = "/1D Barcode/Decoder/Code 93/Code size max";
		private string anyPathId = "/1D Barcode/Decoder/Code 93/Any";

		public Code93Dialog() : base()
		{
			InitializeComponent();

			// The caption comes from the localized resource, while Name uses the English resource
			// so it does not change with the language.
			TitleText = this.Text = UIResources.GetString("Code93Properties");
			this.Name = UIResources.GetString("Code93PropertiesEnglish");
		}

		/// <summary>
		/// Re-reads the localized captions for the title, group box, check box and the two slider
		/// labels; Name is left as set in the constructor.
		/// </summary>
		public override void SetLanguage()
		{
			TitleText = this.Text = UIResources.GetString("Code93Properties");

			groupBoxCodeSize.Text = UIResources.GetString("gbCodeSize");
			checkBoxAny.Text = UIResources.GetString("cbAny");
			labelCodeSizeMin.Text = UIResources.GetString("lblCodeSizeMin");
			labelCodeSizeMax.Text = UIResources.GetString("lblCodeSizeMax");
		}

        [
        DescriptionAttribute("This is the dockstyle that the dialog was designed to have"),
        BrowsableAttribute(true),
        CategoryAttribute("Layout")
        ]
		public override DockStyle RecommendedDockStyle
		{
			get
			{
				return DockStyle.None;
			}
		}

		#region Clean up any resources being used.

        /// <summary>
        /// Only the designer container is disposed here; parameter subscriptions are removed by
        /// UnInit through the Manager setter, not here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		#endregion

        private void InitializeComponent()
        {
          this.components = new System.ComponentModel.Container();
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Code93Dialog));
          this.panelBack = new System.Windows.Forms.Panel();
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
          this.helpProvider1 = new System.Windows.Forms.HelpProvider();
          this.panelBack.SuspendLayout();
          this.panelCodeSize.SuspendLayout();
          this.groupBoxCodeSize.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.trackBarCodeSizeMax)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.trackBarCodeSizeMin)).BeginInit();
          this.SuspendLayout();
          // 
          // panelBack
          // 
          this.panelBack.Controls.Add(this.panelCodeSize);
          this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
          this.panelBack.Location = new System.Drawing.Point(0, 32);
          this.panelBack.Name = "panelBack";
          this.panelBack.Size = new System.Drawing.Size(464, 263);
          this.panelBack.TabIndex = 2;
          this.panelBack.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelBack_Layout);
          // 
          // panelCodeSize
          // 
          this.panelCodeSize.Controls.Add(this.groupBoxCodeSize);
          this.panelCodeSize.Location = new System.Drawing.Point(0, 24);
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
          this.labelCodeSizeMax.Size = new System.Drawing.Size(186, 23);
          this.labelCodeSizeMax.TabIndex = 8;
          this.labelCodeSizeMax.Text = "Code size min";
          // 
          // labelCodeSizeMin
          // 
          this.labelCodeSizeMin.Location = new System.Drawing.Point(8, 64);
          this.labelCodeSizeMin.Name = "labelCodeSizeMin";
          this.labelCodeSizeMin.Size = new System.Drawing.Size(186, 23);
          this.labelCodeSizeMin.TabIndex = 7;
          this.labelCodeSizeMin.Text = "Code size min";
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
          this.checkBoxAny.CheckedChanged += new System.EventHandler(this.checkBoxAny_CheckedChanged);
          // 
          // Code93Dialog
          // 
          this.Controls.Add(this.panelBack);
          this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
          this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
          this.Name = "Code93Dialog";
          this.Size = new System.Drawing.Size(464, 295);
          this.VisibleChanged += new System.EventHandler(this.Code93Dialog_VisibleChanged);
          this.Controls.SetChildIndex(this.panelBack, 0);
          this.panelBack.ResumeLayout(false);
          this.panelCodeSize.ResumeLayout(false);
          this.groupBoxCodeSize.ResumeLayout(false);
          this.groupBoxCodeSize.PerformLayout();
          ((System.ComponentModel.ISupportInitialize)(this.trackBarCodeSizeMax)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.trackBarCodeSizeMin)).EndInit();
          this.ResumeLayout(false);

        }
		#region Initialize/Uninitialize functions

		/// <summary>
		/// Clearing mContentParameters and the table-view nodes first lets Init run again for a new
		/// manager without collecting duplicates.
		/// </summary>
		public void Init()
		{
			mContentParameters.Clear();
			ClearTableViewNodes();
			AddTableViewNode(new TableViewHeaderNode(this, TableViewVisibilityState.Show));

			// Becomes true as soon as any one of the three parameters is found, and decides
			// whether the code-size panel and its table-view section appear at all.
			bool	someVisible = false;

			anyParameter = (BooleanParameter)mManager.CurrentParameter(anyPathId);
			if (anyParameter == null)
			{
				checkBoxAny.Visible = false;
			}
			else
			{
				mContentParameters.Add(anyParameter);
				checkBoxAny.Visible = true;
				someVisible = true;

				// The check box is set before subscribing, and setting Checked raises
				// CheckedChanged, which writes the same value back to anyParameter.
				checkBoxAny.Checked = anyParameter.Value;
				anyParameter.ValueChanged += anyParameter_ValueChanged;
			}

			codeSizeMinParameter = (IntegerParameter)mManager.CurrentParameter(codeSizeMinPathId);
			if (codeSizeMinParameter == null)
			{
				trackBarCodeSizeMin.Visible = false;
				labelCodeSizeMin.Visible = false;
				labelCodeSizeMinMin.Visible = false;
				labelCodeSizeMinMax.Visible = false;
				textBoxCodeSizeMinVal.Visible = false;
			}
			else
			{
				mContentParameters.Add(codeSizeMinParameter);
				trackBarCodeSizeMin.Visible = true;
				labelCodeSizeMin.Visible = true;
				labelCodeSizeMinMin.Visible = true;
				labelCodeSizeMinMax.Visible = true;
				textBoxCodeSizeMinVal.Visible = true;
				someVisible = true;

				// Minimum and Maximum must be set before Value, because a TrackBar rejects a Value
				// outside its range; with Step 1, SmallChange is 1 and LargeChange is 5.
				trackBarCodeSizeMin.Minimum = codeSizeMinParameter.Min;
				trackBarCodeSizeMin.Maximum = codeSizeMinParameter.Max;
				trackBarCodeSizeMin.SmallChange = codeSizeMinParameter.Step;
				trackBarCodeSizeMin.LargeChange = 5 * codeSizeMinParameter.Step;
				trackBarCodeSizeMin.Value = codeSizeMinParameter.Value;

				labelCodeSizeMinMin.Text = codeSizeMinParameter.Min.ToString();
				labelCodeSizeMinMax.Text = codeSizeMinParameter.Max.ToString();
				// Setting the track bar Value already filled the text box through
				// trackBarCodeSizeMin_ValueChanged; this replaces that text with the parameter's
				// own formatting.
				textBoxCodeSizeMinVal.Text = codeSizeMinParameter.ValueString;

				codeSizeMinParameter.ValueChanged += codeSizeMinParameter_ValueChanged;
			}

			codeSizeMaxParameter = (IntegerParameter)mManager.CurrentParameter(codeSizeMaxPathId);
			if (codeSizeMaxParameter == null)
			{
				trackBarCodeSizeMax.Visible = false;
				labelCodeSizeMax.Visible = false;
				labelCodeSizeMaxMin.Visible = false;
				labelCodeSizeMaxMax.Visible = false;
				textBoxCodeSizeMaxVal.Visible = false;
			}
			else
			{
				mContentParameters.Add(codeSizeMaxParameter);
				trackBarCodeSizeMax.Visible = true;
				labelCodeSizeMax.Visible = true;
				labelCodeSizeMaxMin.Visible = true;
				labelCodeSizeMaxMax.Visible = true;
				textBoxCodeSizeMaxVal.Visible = true;
				someVisible = true;

				trackBarCodeSizeMax.Minimum = codeSizeMaxParameter.Min;
				trackBarCodeSizeMax.Maximum = codeSizeMaxParameter.Max;
				trackBarCodeSizeMax.SmallChange = codeSizeMaxParameter.Step;
				trackBarCodeSizeMax.LargeChange = 5 * codeSizeMaxParameter.Step;
				trackBarCodeSizeMax.Value = codeSizeMaxParameter.Value;

				labelCodeSizeMaxMin.Text = codeSizeMaxParameter.Min.ToString();
				labelCodeSizeMaxMax.Text = codeSizeMaxParameter.Max.ToString();
				textBoxCodeSizeMaxVal.Text = codeSizeMaxParameter.ValueString;

				codeSizeMaxParameter.ValueChanged += codeSizeMaxParameter_ValueChanged;
			}

			// If none of the three parameters exist, the whole code-size panel is hidden.
			panelCodeSize.Visible = someVisible;

			if (someVisible)
			{
				// The group header opens a section with one node per parameter found and is closed
				// by the trailing header node.
				AddTableViewNode(new TableViewHeaderNode(groupBoxCodeSize, TableViewVisibilityState.Unknown));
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
				AddTableViewNode(new TableViewHeaderNode(TableViewVisibilityState.Unknown));
			}

			// Registers with the base class for dependent parameters; UnInit undoes this with
			// UnSubscribeDependentParams.
			SubscribeDependentParams();
		}

		/// <summary>
		/// Detaches from each parameter that Init found so an old manager's parameters no longer
		/// drive these controls; the fields themselves are left for the next Init to overwrite.
		/// </summary>
		public void UnInit()
		{
			if (anyParameter != null)
			{
				anyParameter.ValueChanged -= anyParameter_ValueChanged;
			}
			if (codeSizeMinParameter != null)
			{
				codeSizeMinParameter.ValueChanged -= codeSizeMinParameter_ValueChanged;
			}
			if (codeSizeMaxParameter != null)
			{
				codeSizeMaxParameter.ValueChanged -= codeSizeMaxParameter_ValueChanged;
			}

			UnSubscribeDependentParams();
			ClearTableViewNodes();
		}
		#endregion

        /// <summary>
        /// Cut, Copy and Paste act only on the focused text box, and do nothing while the dialog is
        /// hidden.
        /// </summary>
        public override void Cut()
        {
			if (!Visible)
			{
				return;
			}

            if (textBoxCodeSizeMinVal.SelectionLength > 0 && textBoxCodeSizeMinVal.Focused)
            {
                textBoxCodeSizeMinVal.Cut();
            }
            if (textBoxCodeSizeMaxVal.SelectionLength > 0 && textBoxCodeSizeMaxVal.Focused)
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

            if (textBoxCodeSizeMinVal.SelectionLength > 0 && textBoxCodeSizeMinVal.Focused)
            {
                textBoxCodeSizeMinVal.Copy();
            }
            if (textBoxCodeSizeMaxVal.SelectionLength > 0 && textBoxCodeSizeMaxVal.Focused)
            {
                textBoxCodeSizeMaxVal.Copy();
            }
        }

        public override void Paste()
        {
			if (!Visible)
			{
				return;
			}

            // Pasted text is not committed to the parameter here; it is parsed later by the Return
            // key or Leave handler of that box.
            IDataObject iData = Clipboard.GetDataObject();
            if (iData.GetDataPresent(DataFormats.Text))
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

        #region Enable track bar functions
        /// <summary>
        /// Enables or disables the label, slider, bound labels and text box of one setting
        /// together, driven by the parameter's State expression.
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

        /// <summary>
        /// Shows or hides the same group of controls, driven by the parameter's Show expression.
        /// </summary>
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
        #endregion

        private void panelBack_Layout(object sender, LayoutEventArgs e)
        {
        }

		#region Manager Member
		public override ManagerBase Manager
		{
			get
			{
				return mManager;
			}
			set
			{
				// A new non-null manager first releases the old one through UnInit so handlers on
				// its parameters are removed before the fields are reassigned.
				if (value != null)
				{
					if (mManager != null)
					{
						UnInit();
					}
					mManager = value;
					// Without a SetupContainer, Init is skipped and the controls keep whatever
					// they showed before.
					if (mManager.SetupContainer != null)
					{
						Init();
					}
				}
				else if (mManager != null)
				{
					// Clearing the manager also releases its parameters and table-view nodes.
					UnInit();
					mManager = null;
				}
			}
		}
		#endregion
	
		#region parameter event handlers

        /// <summary>
        /// Changes arriving while hidden are ignored; Code93Dialog_VisibleChanged copies the value
        /// into the check box again when the dialog is shown.
        /// </summary>
        private void anyParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
			if (!Visible)
			{
				return;
			}

			checkBoxAny.Checked = anyParameter.Value;
        }

        /// <summary>
        /// Setting the slider value first updates the text box through its ValueChanged handler,
        /// then ValueString replaces that text with the parameter's formatting.
        /// </summary>
        private void codeSizeMinParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            trackBarCodeSizeMin.Value = codeSizeMinParameter.Value;
            textBoxCodeSizeMinVal.Text = codeSizeMinParameter.ValueString;
        }

        private void codeSizeMaxParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            trackBarCodeSizeMax.Value = codeSizeMaxParameter.Value;
            textBoxCodeSizeMaxVal.Text = codeSizeMaxParameter.ValueString;
        }
		#endregion

        #region Dialog event handlers
        /// <summary>
        /// Runs on every change of Checked, including the ones made from code in Init,
        /// VisibleChanged and anyParameter_ValueChanged.
        /// </summary>
        private void checkBoxAny_CheckedChanged(object sender, System.EventArgs e)
        {
            anyParameter.Value = checkBoxAny.Checked;
        }

        /// <summary>
        /// The slider value is committed only when a key or mouse button is released, so dragging
        /// updates just the text box and not the parameter at every step.
        /// </summary>
        private void trackBarCodeSizeMin_KeyUp(object sender, KeyEventArgs e)
        {
            codeSizeMinParameter.Value = trackBarCodeSizeMin.Value;
        }

        private void trackBarCodeSizeMin_MouseUp(object sender, MouseEventArgs e)
        {
            codeSizeMinParameter.Value = trackBarCodeSizeMin.Value;
        }

        private void trackBarCodeSizeMax_KeyUp(object sender, KeyEventArgs e)
        {
            codeSizeMaxParameter.Value = trackBarCodeSizeMax.Value;
        }

        private void trackBarCodeSizeMax_MouseUp(object sender, MouseEventArgs e)
        {
            codeSizeMaxParameter.Value = trackBarCodeSizeMax.Value;
        }

        /// <summary>
        /// Mirrors the slider into its text box while it moves; the parameter is written by the
        /// KeyUp and MouseUp handlers.
        /// </summary>
        private void trackBarCodeSizeMin_ValueChanged(object sender, System.EventArgs e)
        {
            textBoxCodeSizeMinVal.Text = trackBarCodeSizeMin.Value.ToString();
        }

        private void trackBarCodeSizeMax_ValueChanged(object sender, System.EventArgs e)
        {
            textBoxCodeSizeMaxVal.Text = trackBarCodeSizeMax.Value.ToString();
        }
		#endregion

		/// <summary>
		/// Ignored without a manager or while hidden; the Show expression sets visibility and the
		/// State expression sets enabled state for each code-size group that exists.
		/// </summary>
		protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if (mManager == null)
			{
				return;
			}

			if (!Visible)
			{
				return;
			}

			if (codeSizeMinParameter != null)
			{
                EnableCodeSizeTrackBarMinVisibility(mManager.EvaluateExpression(codeSizeMinParameter.Show, codeSizeMinParameter));
                EnableCodeSizeTrackBarMin(mManager.EvaluateExpression(codeSizeMinParameter.State, codeSizeMinParameter));
			}

			if (codeSizeMaxParameter != null)
			{
                EnableCodeSizeTrackBarMaxVisibility(mManager.EvaluateExpression(codeSizeMaxParameter.Show, codeSizeMaxParameter));
                EnableCodeSizeTrackBarMax(mManager.EvaluateExpression(codeSizeMaxParameter.State, codeSizeMaxParameter));
			}
		}

		/// <summary>
		/// Changes ignored while hidden are caught up on here: the check box is re-read and the
		/// Show and State expressions are evaluated again.
		/// </summary>
		private void Code93Dialog_VisibleChanged(object sender, EventArgs e)
		{
			if (Visible)
			{
				if (anyParameter != null)
				{
					checkBoxAny.Checked = anyParameter.Value;
				}

				paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
			}
		}
		
		#region Text box event handlers
		/// <summary>
		/// Return commits the typed text; Convert.ToInt32 throws for non-numeric or empty text and
		/// for values beyond the int range, and the catch then puts back the parameter's current
		/// ValueString, so "abc" reverts to the stored value.
		/// </summary>
		private void textBoxCodeSizeMinVal_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				try
				{
					int minValue = Convert.ToInt32(textBoxCodeSizeMinVal.Text);
					codeSizeMinParameter.Value = minValue;
				}
				catch (Exception)
				{
					textBoxCodeSizeMinVal.Text = codeSizeMinParameter.ValueString;
				}
			}
		}

		/// <summary>
		/// Same parse-and-commit as on Return, run when focus leaves the box, so pressing Return
		/// and then tabbing away writes the value twice.
		/// </summary>
		private void textBoxCodeSizeMinVal_Leave(object sender, EventArgs e)
		{
			try
			{
				int minValue = Convert.ToInt32(textBoxCodeSizeMinVal.Text);
				codeSizeMinParameter.Value = minValue;
			}
			catch (Exception)
			{
				textBoxCodeSizeMinVal.Text = codeSizeMinParameter.ValueString;
			}
		}

		/// <summary>
		/// Same Return handling as the minimum box, applied to the maximum code size.
		/// </summary>
		private void textBoxCodeSizeMaxVal_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				try
				{
					int maxValue = Convert.ToInt32(textBoxCodeSizeMaxVal.Text);
					codeSizeMaxParameter.Value = maxValue;
				}
				catch (Exception)
				{
					textBoxCodeSizeMaxVal.Text = codeSizeMaxParameter.ValueString;
				}
			}
		}

		/// <summary>
		/// Commits or reverts the maximum text box when it loses focus, in the same way as the
		/// minimum box.
		/// </summary>
		private void textBoxCodeSizeMaxVal_Leave(object sender, EventArgs e)
		{
			try
			{
				int maxValue = Convert.ToInt32(textBoxCodeSizeMaxVal.Text);
				codeSizeMaxParameter.Value = maxValue;
			}
			catch (Exception)
			{
				textBoxCodeSizeMaxVal.Text = codeSizeMaxParameter.ValueString;
			}
		}
		#endregion
	}
}
