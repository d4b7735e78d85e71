/*
 * Edits three Code 128 decoder settings: an Any flag and a minimum and maximum code size, each
 * bound to a parameter that the manager looks up by path. Assigning Manager runs Init. Init
 * fetches each parameter, hides the controls of any that are absent, copies ranges and values into
 * the controls, subscribes to parameter changes and builds the table-view nodes. User edits flow
 * back to the parameters in three ways: a trackbar key or mouse release, Enter or leaving a text
 * box, or toggling the checkbox. Parameter ValueChanged events push values back into the controls,
 * and dependent-parameter changes re-evaluate visibility and enablement. UnInit, run before a
 * manager is replaced or cleared, removes the subscriptions that Init added.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// The Code128 properties dialog.
	/// </summary>
	public class Code128Dialog : PaneDialogBase
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.Panel panelBack;
        private System.Windows.Forms.Panel panelCodeSize;
        private System.Windows.Forms.GroupBox groupBoxCodeSize;
        private System.Windows.Forms.CheckBox checkBoxAny;
        /// <summary>
        /// Its range and value come from codeSizeMinParameter in Init. Dragging only updates the
        /// text box; the parameter is written when a key or mouse button is released over the bar.
        /// </summary>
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
		/// Set by Init from the manager and left null when the manager has no parameter at
		/// codeSizeMinPathId. In that case the min controls stay hidden and every later
		/// null-guarded step skips them.
		/// </summary>
		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter codeSizeMinParameter;
		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter codeSizeMaxParameter;
		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter	anyParameter;
		/// <summary>
		/// Assigned only through the Manager property; Init and the dependent-parameter handler
		/// both read it.
		/// </summary>
		private Cognex.GalnoRia.DataMan.UIBase.ManagerBase		mManager = null;
		#region Dispose
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are disposed only on an explicit Dispose call, not during
			// finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Code128Dialog));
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
            // Code128Dialog
            // 
            this.Controls.Add(this.panelBack);
            this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
            this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
            this.Name = "Code128Dialog";
            this.Size = new System.Drawing.Size(464, 295);
            this.VisibleChanged += new System.EventHandler(this.Code128Dialog_VisibleChanged);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.panelCodeSize.ResumeLayout(false);
            this.groupBoxCodeSize.ResumeLayout(false);
            this.groupBoxCodeSize.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarCodeSizeMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarCodeSizeMin)).EndInit();
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Init passes these paths to mManager.CurrentParameter and casts each result to the
        /// matching Integer or Boolean parameter type.
        /// </summary>
        string	codeSizeMinPathId = "/1D Barcode/Decoder/Code 128/Code size min";
        string	codeSizeMaxPathId = "/1D Barcode/Decoder/Code 128/Code size max";
        string	anyPathId = "/1D Barcode/Decoder/Code 128/Any";
        /// <summary>
        /// Constructor.
        /// </summary>
		public Code128Dialog()
		{
			InitializeComponent();
			// The visible title comes from a localized string, while Name is set from a separate
			// resource key that is not passed through SetLanguage.
			TitleText = this.Text = UI.Resources.UIResources.GetString("Code128Properties");
			this.Name = UI.Resources.UIResources.GetString("Code128PropertiesEnglish");
		}
        /// <summary>
        /// Sets the UI strings.
        /// </summary>
		public override void SetLanguage()
		{
			TitleText = this.Text = UI.Resources.UIResources.GetString("Code128Properties");
			groupBoxCodeSize.Text = UI.Resources.UIResources.GetString("gbCodeSize");
			checkBoxAny.Text = UI.Resources.UIResources.GetString("cbAny");
			labelCodeSizeMin.Text = UI.Resources.UIResources.GetString("lblCodeSizeMin");
			labelCodeSizeMax.Text = UI.Resources.UIResources.GetString("lblCodeSizeMax");
		}
        /// <summary>
        /// Gets the <i>System.Windows.Forms.DockStyle</i> that was chosen by the designer.
        /// </summary>
        [Browsable(true)]
        [Description("This is the dockstyle that the dialog was designed to have")]
        [Category("Layout")]
        public override DockStyle RecommendedDockStyle
		{
			// The dialog asks for no docking.
			get { return System.Windows.Forms.DockStyle.None; }
		}
		/// <summary>
		/// Calls event handlers to initialize the UI controls.
		/// </summary>
		public void Init()
		{
			// Init clears the content parameters and table-view nodes first, so running it again
			// after a manager swap rebuilds them rather than appending duplicates.
			mContentParameters.Clear();
			ClearTableViewNodes();
			AddTableViewNode(new Cognex.GalnoRia.DataMan.UIBase.TableViewHeaderNode(this, 1));
			// Becomes true if at least one of the three parameters exists; with none, the whole
			// code-size panel is hidden.
			bool enableCodeSize = false;
			anyParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter)mManager.CurrentParameter(anyPathId);
			if (anyParameter == null)
			{
				checkBoxAny.Visible = false;
			}
			else
			{
				mContentParameters.Add(anyParameter);
				checkBoxAny.Visible = true;
				enableCodeSize = true;
				// If this changes the box, CheckedChanged writes the same value back into the
				// parameter, and that happens before this dialog subscribes to the parameter on
				// the next line.
				checkBoxAny.Checked = anyParameter.Value;
				anyParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(anyParameter_ValueChanged);
			}
			codeSizeMinParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter)mManager.CurrentParameter(codeSizeMinPathId);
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
				enableCodeSize = true;
				// Minimum and Maximum are set before Value so the value is checked against the
				// parameter's own range rather than the previous one.
				trackBarCodeSizeMin.Minimum = codeSizeMinParameter.Min;
				trackBarCodeSizeMin.Maximum = codeSizeMinParameter.Max;
				trackBarCodeSizeMin.SmallChange = codeSizeMinParameter.Step;
				// Page moves are five steps, so a Step of 1 makes PageUp and PageDown move the bar
				// by 5.
				trackBarCodeSizeMin.LargeChange = 5 * codeSizeMinParameter.Step;
				// Setting Value raises the trackbar's ValueChanged, which writes the number into
				// the text box; the next lines then overwrite that text with the parameter's
				// ValueString.
				trackBarCodeSizeMin.Value = codeSizeMinParameter.Value;
				labelCodeSizeMinMin.Text = codeSizeMinParameter.Min.ToString();
				labelCodeSizeMinMax.Text = codeSizeMinParameter.Max.ToString();
				textBoxCodeSizeMinVal.Text = codeSizeMinParameter.ValueString;
				codeSizeMinParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(codeSizeMinParameter_ValueChanged);
			}
			codeSizeMaxParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter)mManager.CurrentParameter(codeSizeMaxPathId);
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
				enableCodeSize = true;
				trackBarCodeSizeMax.Minimum = codeSizeMaxParameter.Min;
				trackBarCodeSizeMax.Maximum = codeSizeMaxParameter.Max;
				trackBarCodeSizeMax.SmallChange = codeSizeMaxParameter.Step;
				trackBarCodeSizeMax.LargeChange = 5 * codeSizeMaxParameter.Step;
				trackBarCodeSizeMax.Value = codeSizeMaxParameter.Value;
				labelCodeSizeMaxMin.Text = codeSizeMaxParameter.Min.ToString();
				labelCodeSizeMaxMax.Text = codeSizeMaxParameter.Max.ToString();
				textBoxCodeSizeMaxVal.Text = codeSizeMaxParameter.ValueString;
				codeSizeMaxParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(codeSizeMaxParameter_ValueChanged);
			}
			// The panel is hidden only when all three lookups returned null.
			panelCodeSize.Visible = enableCodeSize;
			if (enableCodeSize)
			{
				// Nodes are added in display order: a header for the group box, one node per
				// parameter that exists, then a closing header node with no control.
				AddTableViewNode(new Cognex.GalnoRia.DataMan.UIBase.TableViewHeaderNode(groupBoxCodeSize, 2));
				if (anyParameter != null)
				{
					AddTableViewNode(new Cognex.GalnoRia.DataMan.UIBase.TableViewBooleanNode(checkBoxAny, anyParameter));
				}
				if (codeSizeMinParameter != null)
				{
					AddTableViewNode(new Cognex.GalnoRia.DataMan.UIBase.TableViewIntegerNode(labelCodeSizeMin, codeSizeMinParameter));
				}
				if (codeSizeMaxParameter != null)
				{
					AddTableViewNode(new Cognex.GalnoRia.DataMan.UIBase.TableViewIntegerNode(labelCodeSizeMax, codeSizeMaxParameter));
				}
				AddTableViewNode(new Cognex.GalnoRia.DataMan.UIBase.TableViewHeaderNode(2));
			}
			// Hooks the base class's dependent-parameter subscriptions, which lead to
			// paramToSubscribe_ValueChanged when those parameters change.
			SubscribeDependentParams();
		}
		/// <summary>
		/// Unsubscribes the UI controls from any paramaters they had reference to.
		/// </summary>
		public void UnInit()
		{
            // Each removal builds a new delegate, which still matches the one added in Init
            // because delegates compare equal by target and method.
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
            // UnInit clears the table-view nodes but leaves the parameter fields and
            // mContentParameters as they are; the next Init refills them.
            UnSubscribeDependentParams();
			ClearTableViewNodes();
		}
		#region Clipboard operations
        /// <summary>
        /// Performs the cut operation on whatever UI has focus.
        /// </summary>
		public override void Cut()
		{
			// Cut acts only while the dialog is shown and only on a size text box that has focus
			// and a non-empty selection; otherwise nothing happens.
			if (!this.Visible)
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
        /// <summary>
        /// Performs the copy operation on whatever UI has focus.
        /// </summary>
		public override void Copy()
		{
			if (!this.Visible)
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
		/// <summary>
		/// Toggles Enabled for every min-size control together, so they grey out as one unit.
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
		/// The Visible counterpart of the Enabled helper above, driven by the parameter's Show
		/// expression rather than its State expression.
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
        /// <summary>
        /// Performs the paste operation on whatever UI has focus.
        /// </summary>
        public override void Paste()
		{
            if (!this.Visible)
            {
                return;
            }
			// Paste goes only into a focused size text box, and only when the clipboard holds
			// text.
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
		#endregion
		#region Event handling
		/// <summary>
		/// Handles the <i>Layout</i> event.
		/// </summary>
		private void panelBack_Layout(object sender, LayoutEventArgs e)
		{
		}
        /// <summary>
        /// Gets or sets the <i>Manager</i> for this dialog.
        /// </summary>
		public override Cognex.GalnoRia.DataMan.UIBase.ManagerBase Manager
		{
			get
			{
				return mManager;
			}
			set
			{
				// A non-null manager first tears down the old one's subscriptions, then binds;
				// Init runs only if the new manager has a SetupContainer. Assigning null when a
				// manager is set unbinds and clears it; assigning null when none is set does
				// nothing.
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
				else if (mManager != null)
				{
					UnInit();
					mManager = null;
				}
			}
		}
		/// <summary>
		/// Handles the <i>anyParameter::ValueChanged</i> event.
		/// </summary>
		private void anyParameter_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
		{
			// Updates only while shown; Code128Dialog_VisibleChanged reapplies the value when the
			// dialog reappears.
			if (Visible)
			{
				checkBoxAny.Checked = anyParameter.Value;
			}
		}
		/// <summary>
		/// Handles the <i>codeSizeMinParameter::ValueChanged</i> event.
		/// </summary>
		private void codeSizeMinParameter_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
		{
			// Runs whether or not the dialog is visible. Setting the trackbar first makes its
			// ValueChanged write plain digits into the text box, which the following line replaces
			// with ValueString.
			trackBarCodeSizeMin.Value = codeSizeMinParameter.Value;
			textBoxCodeSizeMinVal.Text = codeSizeMinParameter.ValueString;
		}
		/// <summary>
		/// Handles the <i>ValueChanged</i> event.
		/// </summary>
		private void codeSizeMaxParameter_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
		{
			trackBarCodeSizeMax.Value = codeSizeMaxParameter.Value;
			textBoxCodeSizeMaxVal.Text = codeSizeMaxParameter.ValueString;
		}
		/// <summary>
		/// Handles the <i>CheckedChanged</i> event and sets the parameter value.
		/// </summary>
		private void checkBoxAny_CheckedChanged(object sender, System.EventArgs e)
		{
			// Every toggle, including a programmatic change to Checked, writes straight into the
			// parameter.
			anyParameter.Value = checkBoxAny.Checked;
		}
		/// <summary>
		/// Handles the <i>KeyUp</i> event and sets the parameter value.
		/// </summary>
		private void trackBarCodeSizeMin_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Fires on any key release while the bar has focus, not only arrow keys, and writes
			// the bar's current value each time.
			codeSizeMinParameter.Value = trackBarCodeSizeMin.Value;
		}
		/// <summary>
		/// Handles the <i>MouseUp</i> event and sets the parameter value.
		/// </summary>
		private void trackBarCodeSizeMin_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			codeSizeMinParameter.Value = trackBarCodeSizeMin.Value;
		}
		/// <summary>
		/// Handles the <i>KeyUp</i> event and sets the parameter value.
		/// </summary>
		private void trackBarCodeSizeMax_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			codeSizeMaxParameter.Value = trackBarCodeSizeMax.Value;
		}
		/// <summary>
		/// Handles the <i>MouseUp</i> event and sets the parameter value.
		/// </summary>
		private void trackBarCodeSizeMax_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			codeSizeMaxParameter.Value = trackBarCodeSizeMax.Value;
		}
		/// <summary>
		/// Handles the <i>ValueChanged</i> event.
		/// </summary>
		private void trackBarCodeSizeMin_ValueChanged(object sender, System.EventArgs e)
		{
			// Keeps the text box in step with the bar during a drag without touching the
			// parameter.
			textBoxCodeSizeMinVal.Text = trackBarCodeSizeMin.Value.ToString();
		}
		/// <summary>
		/// Handles the <i>ValueChanged</i> event.
		/// </summary>
		private void trackBarCodeSizeMax_ValueChanged(object sender, System.EventArgs e)
		{
			textBoxCodeSizeMaxVal.Text = trackBarCodeSizeMax.Value.ToString();
		}
        /// <summary>
        /// Handles the event for the DependentParams.
        /// </summary>
		protected override void paramToSubscribe_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
		{
			// Nothing is evaluated while there is no manager or while the dialog is hidden;
			// becoming visible triggers this handler again, so the controls catch up then.
			if (mManager == null)
			{
				return;
			}
            if (!this.Visible)
            {
                return;
            }
			if (codeSizeMinParameter != null)
			{
				// For each size parameter, the Show expression drives visibility and the State
				// expression drives enablement, both evaluated by the manager against that
				// parameter.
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
		/// Handles the <i>VisibleChanged</i> event.
		/// </summary>
		private void Code128Dialog_VisibleChanged(object sender, System.EventArgs e)
		{
			if (Visible)
			{
				if (anyParameter != null)
				{
					// Refreshes the checkbox in case anyParameter changed while the dialog was
					// hidden and its handler skipped the update.
					checkBoxAny.Checked = anyParameter.Value;
				}
				// Calls the dependent-parameter handler directly so visibility and enablement are
				// recomputed each time the dialog is shown.
				paramToSubscribe_ValueChanged(this, new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs(false));
			}
		}
		#endregion
        /// <summary>
        /// Handles KeyDown event for the textBoxCodeSizeMinVal control.
        /// </summary>
        private void textBoxCodeSizeMinVal_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Only Enter commits the typed value; other keys just edit the text.
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                try
                {
                    // Convert.ToInt32 throws FormatException for text such as "abc" or an empty
                    // box, and OverflowException beyond the int range. The catch also covers
                    // anything the parameter's setter throws, and in every case restores the box
                    // to the parameter's current ValueString.
                    codeSizeMinParameter.Value = System.Convert.ToInt32(textBoxCodeSizeMinVal.Text);
                }
                catch (Exception)
                {
                    textBoxCodeSizeMinVal.Text = codeSizeMinParameter.ValueString;
                }
            }
        }
        /// <summary>
        /// Handles Leave event for the textBoxCodeSizeMinVal control.
        /// </summary>
        private void textBoxCodeSizeMinVal_Leave(object sender, System.EventArgs e)
        {
            // Leaving the box commits in the same way as Enter, so pressing Enter and then tabbing
            // away writes the value twice.
            try
            {
                codeSizeMinParameter.Value = System.Convert.ToInt32(textBoxCodeSizeMinVal.Text);
            }
            catch (Exception)
            {
                textBoxCodeSizeMinVal.Text = codeSizeMinParameter.ValueString;
            }
        }
        /// <summary>
        /// Handles KeyDown event for the textBoxCodeSizeMaxVal control.
        /// </summary>
        private void textBoxCodeSizeMaxVal_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                try
                {
                    // Same commit-or-restore rule as the min box, applied to codeSizeMaxParameter.
                    codeSizeMaxParameter.Value = System.Convert.ToInt32(textBoxCodeSizeMaxVal.Text);
                }
                catch (Exception)
                {
                    textBoxCodeSizeMaxVal.Text = codeSizeMaxParameter.ValueString;
                }
            }
        }
        /// <summary>
        /// Handles Leave event for the textBoxCodeSizeMaxVal control.
        /// </summary>
        private void textBoxCodeSizeMaxVal_Leave(object sender, System.EventArgs e)
        {
            try
            {
                // Leaving the max box commits like Enter does; invalid text, such as "12a", is
                // replaced by the parameter's ValueString.
                codeSizeMaxParameter.Value = System.Convert.ToInt32(textBoxCodeSizeMaxVal.Text);
            }
            catch (Exception)
            {
                textBoxCodeSizeMaxVal.Text = codeSizeMaxParameter.ValueString;
            }
        }
    }
}
