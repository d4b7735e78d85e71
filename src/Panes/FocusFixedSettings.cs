/*
 * Runs a settings pane that binds focus-related device parameters, looked up by path through a
 * manager, to a track bar, a text box, a combo box and an info panel. Init reads each parameter,
 * hides the controls whose parameter is missing, copies values and ranges into the controls and
 * attaches ValueChanged handlers. Control edits write back to the parameters, and the handlers
 * push parameter changes back into the controls and set the manager's change flag. Every parameter
 * added to mContentParameters is also watched so that its changes invalidate the tuning pane.
 * UnInit removes what Init attached, so the two calls are meant to run as a pair.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.Data;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UIBase;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Pane page whose focus value controls follow one integer parameter. The sweep high range
	/// parameter is used when present, and otherwise the liquid lens value parameter.
	/// </summary>
	public class FocusFixedSettings: PaneTabPageBase
	{
		/// <summary>
		/// Designer component container, released in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel panelBack;
		private System.Windows.Forms.Label labelOperationMode;
		private System.Windows.Forms.ComboBox comboBoxOperationMode;
		private System.Windows.Forms.GroupBox groupBoxFocusValue;
		private System.Windows.Forms.Label labelFocusValueMax;
		private System.Windows.Forms.Label labelFocusValueMin;
		private System.Windows.Forms.TrackBar trackBarFocusValue;
		private System.Windows.Forms.TextBox textBoxFocusValue;
		private System.Windows.Forms.GroupBox groupBoxManualFocus;
		private System.Windows.Forms.Panel panelInfo;
		private System.Windows.Forms.Label labelInfo;
		private System.Windows.Forms.PictureBox pictureBoxInfo;

		/// <summary>
		/// Parameter paths passed to mManager.CurrentParameter in Init. The result is cast to the
		/// matching field type and checked for null.
		/// </summary>
		private string liquidLensEnablePathId = "/Camera/Liquid Lens/Enable";
		private string liquidLensValuePathId = "/Camera/Liquid Lens/Value";
		private string sweepRangeHighPathId = "/Camera/Liquid Lens/Sweep/Range High";
		private string liquidLensModePathId = "/Camera/Liquid Lens/Mode";
		private string lensControlPathId = "/Camera/Liquid Lens/Lens Control";
		/// <summary>
		/// Filled by Init. A null field means the device has no such parameter, and every handler
		/// tests these fields to choose which parameter to read or write.
		/// </summary>
		private BooleanParameter liquidLensEnableParameter = null;
		private IntegerParameter liquidLensValueParameter = null;
		private IntegerParameter sweepRangeHighParameter = null;
		private EnumerationParameter liquidLensModeParameter = null;
		private EnumerationParameter lensControlParameter = null;		

		/// <summary>
		/// Loads the system information icon into the 16x16 picture box. A larger icon, such as
		/// 32x32, is redrawn with bicubic interpolation into a new 16x16 bitmap, which then
		/// replaces the image.
		/// </summary>
		public FocusFixedSettings()
		{
			this.InitializeComponent();
			pictureBoxInfo.Image = SystemIcons.Information.ToBitmap();
			if(pictureBoxInfo.Image.Size.Width > 16)
			{
				// Bad! Draw the icon scaled
				Bitmap scaledBitmap = new Bitmap(16, 16);
				Rectangle destRect = new Rectangle(0, 0, scaledBitmap.Width, scaledBitmap.Height);            
				using (Graphics graphics = Graphics.FromImage(scaledBitmap)) 
				{
					graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
					graphics.DrawImage(pictureBoxInfo.Image, destRect);
					pictureBoxInfo.Image = scaledBitmap;
				}
			}
		}
		/// <summary>
		/// Picks the focus group caption from whether Init found the sweep parameter. Called before
		/// Init, it shows the generic caption with Far and Near end labels. In the sweep case the
		/// end labels keep the numeric min and max set by Init. The combo is refilled so its
		/// localized items match the current language.
		/// </summary>
		public override void SetLanguage()
		{
			this.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("tcManualFocus");
			labelOperationMode.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblOperationMode");
			labelInfo.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblAutoFocusWarning");
			if(sweepRangeHighParameter != null)
			{
				groupBoxFocusValue.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("gbFocusValueMm");
			}
			else
			{
				groupBoxFocusValue.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("gbFocusValue");
				labelFocusValueMin.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblFocusFar");
				labelFocusValueMax.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblFocusNear");
			}
			if(liquidLensModeParameter != null)
			{
				PaneUtils.InitEnumerationCombo(comboBoxOperationMode, liquidLensModeParameter);
			}
			this.PerformLayout();
		}
		/// <summary>
		/// Clears earlier content parameters and table view nodes first, so calling Init again does
		/// not add duplicates. If the enable parameter is missing or false, the whole pane is
		/// hidden and the method returns before reading the other parameters or subscribing
		/// anything.
		/// </summary>
		public void Init(ManagerBase manager)
		{
			mContentParameters.Clear();
			ClearTableViewNodes();
			AddTableViewNode(new TableViewHeaderNode(this, TableViewHeaderNode.TableViewHeaderType.Object));

			mManager = manager;
			liquidLensEnableParameter = (BooleanParameter)mManager.CurrentParameter(liquidLensEnablePathId);
			if((liquidLensEnableParameter != null) && liquidLensEnableParameter.Value)
			{
				panelBack.Visible = true;
			}
			else
			{
				panelBack.Visible = false;
				return;
			}
			// The lens value parameter is read only on CIC devices. On any other device it is
			// null, so only the sweep parameter can drive the slider.
			if(mManager.IsDeviceIDOneOf(DeviceID.CIC))
			{
				liquidLensValueParameter = (IntegerParameter)mManager.CurrentParameter(liquidLensValuePathId);
			}
			else
			{
				liquidLensValueParameter = null;
			}
			sweepRangeHighParameter = (IntegerParameter)mManager.CurrentParameter(sweepRangeHighPathId);
			// With neither parameter present, the whole focus value group and its controls are
			// hidden.
			if((liquidLensValueParameter == null) && (sweepRangeHighParameter == null))
			{
				groupBoxFocusValue.Visible = false;
				trackBarFocusValue.Visible = false;
				textBoxFocusValue.Visible = false;
				labelFocusValueMax.Visible = false;
				labelFocusValueMin.Visible = false;
			}
			else
			{
				groupBoxFocusValue.Visible = true;
				trackBarFocusValue.Visible = true;
				textBoxFocusValue.Visible = true;
				labelFocusValueMax.Visible = true;
				labelFocusValueMin.Visible = true;
				// The sweep parameter takes precedence when both exist.
				if(sweepRangeHighParameter != null)
				{
					mContentParameters.Add(sweepRangeHighParameter);
					AddTableViewNode(new TableViewIntegerNode(groupBoxFocusValue, sweepRangeHighParameter));
					trackBarFocusValue.Text = sweepRangeHighParameter.ValueString;
					// Minimum and Maximum are set before Value because TrackBar throws
					// ArgumentOutOfRangeException for a value outside its range.
					trackBarFocusValue.Minimum = sweepRangeHighParameter.Min;
					trackBarFocusValue.Maximum = sweepRangeHighParameter.Max;
					trackBarFocusValue.Value = sweepRangeHighParameter.Value;
					textBoxFocusValue.Text = sweepRangeHighParameter.ValueString;
					trackBarFocusValue.SmallChange = sweepRangeHighParameter.Step;
					// Keyboard paging moves five steps. For example, a step of 2 gives a
					// LargeChange of 10.
					trackBarFocusValue.LargeChange = 5 * sweepRangeHighParameter.Step;
					// Here the end labels show the numeric range. In the lens value branch they
					// keep the localized Far and Near texts.
					labelFocusValueMin.Text = sweepRangeHighParameter.Min.ToString();
					labelFocusValueMax.Text = sweepRangeHighParameter.Max.ToString();
					sweepRangeHighParameter.ValueChanged += new ParameterValueChangedHandler(sweepRangeHighParameter_ValueChanged);
				}
				else if(liquidLensValueParameter != null)
				{
					mContentParameters.Add(liquidLensValueParameter);
					AddTableViewNode(new TableViewIntegerNode(groupBoxFocusValue, liquidLensValueParameter));
					trackBarFocusValue.Text = liquidLensValueParameter.ValueString;
					trackBarFocusValue.Minimum = liquidLensValueParameter.Min;
					trackBarFocusValue.Maximum = liquidLensValueParameter.Max;
					trackBarFocusValue.Value = liquidLensValueParameter.Value;
					textBoxFocusValue.Text = liquidLensValueParameter.ValueString;
					trackBarFocusValue.SmallChange = liquidLensValueParameter.Step;
					trackBarFocusValue.LargeChange = 5 * liquidLensValueParameter.Step;
					liquidLensValueParameter.ValueChanged += new ParameterValueChangedHandler(liquidLensValue_ValueChanged);
				}
			}
			// Without a mode parameter, the mode label and combo are hidden and no handler is
			// attached.
			liquidLensModeParameter = (EnumerationParameter)mManager.CurrentParameter(liquidLensModePathId);
			if(liquidLensModeParameter == null)
			{
				labelOperationMode.Visible = false;
				comboBoxOperationMode.Visible = false;
			}
			else
			{
				mContentParameters.Add(liquidLensModeParameter);
				AddTableViewNode(new TableViewEnumerationNode(labelOperationMode, liquidLensModeParameter));
				labelOperationMode.Visible = true;
				comboBoxOperationMode.Visible = true;
				PaneUtils.InitEnumerationCombo(comboBoxOperationMode, liquidLensModeParameter);
				liquidLensModeParameter.ValueChanged += new ParameterValueChangedHandler(liquidLensModeParameter_ValueChanged);
			}

			lensControlParameter = (EnumerationParameter)mManager.CurrentParameter(lensControlPathId);
			if(lensControlParameter == null)
			{
				panelInfo.Visible = false;
			}
			else
			{
				mContentParameters.Add(lensControlParameter);
				// The info panel is shown only while the lens control value's description is
				// exactly "Height Sensor".
				panelInfo.Visible = (lensControlParameter.ValueDescription == "Height Sensor");
				lensControlParameter.ValueChanged += new ParameterValueChangedHandler(lensControlParameter_ValueChanged);
			}

			// Must come after every mContentParameters.Add above, because the tuning subscription
			// walks the list as it stands at this moment.
			SubscribeDependentParams();
			SubscribeTuningDependentParams(true);
		}

		/// <summary>
		/// Removing works with a new delegate instance because delegates compare equal by target
		/// and method.
		/// </summary>
		private void SubscribeTuningDependentParams(bool subscribe)
		{
			foreach (ContentParameter lParam in mContentParameters)
			{
				if (lParam != null)
				{
					if (subscribe)
						lParam.ValueChanged += new ParameterValueChangedHandler(tuningDependentParamToSubscribe_ValueChanged);
					else 
						lParam.ValueChanged -= new ParameterValueChangedHandler(tuningDependentParamToSubscribe_ValueChanged);
				}
			}
		}

		/// <summary>
		/// Mirrors Init's if/else-if choice, so only the value handler that Init attached is
		/// removed.
		/// </summary>
		public void UnInit(SetupTree setup, ManagerBase manager)
		{
			if (sweepRangeHighParameter != null)
			{
				sweepRangeHighParameter.ValueChanged -= new ParameterValueChangedHandler(sweepRangeHighParameter_ValueChanged);
			}
			else if (liquidLensValueParameter != null)
			{
				liquidLensValueParameter.ValueChanged -= new ParameterValueChangedHandler(liquidLensValue_ValueChanged);
			}
			if(liquidLensModeParameter != null)
			{
				liquidLensModeParameter.ValueChanged -= new ParameterValueChangedHandler(liquidLensModeParameter_ValueChanged);
			}
			if(lensControlParameter != null)
			{
				lensControlParameter.ValueChanged -= new ParameterValueChangedHandler(lensControlParameter_ValueChanged);
			}

			this.UnSubscribeDependentParams();
			this.SubscribeTuningDependentParams(false);
			ClearTableViewNodes();
			UnInitPaneTabPageBase();
		}
		/// <summary>
		/// Cuts only while the pane is visible and the text box has focus and a selection.
		/// </summary>
		[Browsable(false), ReadOnly(true), Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		public override void Cut()
		{
			if(!Visible)
			{
				return;
			}
			if(textBoxFocusValue.SelectionLength > 0 && textBoxFocusValue.Focused == true)
			{
				textBoxFocusValue.Cut();
			}
		}
		[Browsable(false), ReadOnly(true), Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		public override void Copy()
		{
			if(!Visible)
			{
				return;
			}
			if(textBoxFocusValue.SelectionLength > 0 && textBoxFocusValue.Focused == true)
			{
				textBoxFocusValue.Copy();
			}
			// A drop-down list combo has no text selection, so its whole displayed text is copied.
			// Passing true keeps the data on the clipboard after the application exits.
			if(comboBoxOperationMode.Focused)
			{
				Clipboard.SetDataObject(comboBoxOperationMode.Text, true);
			}
		}
		[Browsable(false), ReadOnly(true), Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		public override void Paste()
		{
			if(!Visible)
			{
				return;
			}
			// Pastes only when the clipboard holds text and the focus value box has focus.
			if(Clipboard.GetDataObject().GetDataPresent(DataFormats.Text) && textBoxFocusValue.Focused == true)
			{
				textBoxFocusValue.Paste();
			}
		}

		/// <summary>
		/// Tells the tuning pane, if one exists, which content parameter changed. Senders that are
		/// not ContentParameter are ignored.
		/// </summary>
		void tuningDependentParamToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if (PaneManager.TuningPane != null)
			{
				ContentParameter lParam = sender as ContentParameter;
				if (lParam != null)
				{
					PaneManager.TuningPane.TuningInvalid(lParam);
					return;
				}
			}
		}
		/// <summary>
		/// Re-evaluates the Show and State expressions of the active value parameter and of the
		/// mode parameter. All five focus controls share one visibility result and one enabled
		/// result.
		/// </summary>
		protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if(mManager == null)
			{
				return;
			}
			if(sweepRangeHighParameter != null)
			{
				groupBoxFocusValue.Visible = trackBarFocusValue.Visible = textBoxFocusValue.Visible = labelFocusValueMax.Visible = labelFocusValueMin.Visible = 
					mManager.EvaluateExpression(sweepRangeHighParameter.Show, sweepRangeHighParameter);
				groupBoxFocusValue.Enabled = trackBarFocusValue.Enabled = textBoxFocusValue.Enabled = labelFocusValueMax.Enabled = labelFocusValueMin.Enabled = 
					mManager.EvaluateExpression(sweepRangeHighParameter.State, sweepRangeHighParameter);
			}
			else if(liquidLensValueParameter != null)
			{
				groupBoxFocusValue.Visible = trackBarFocusValue.Visible = textBoxFocusValue.Visible = labelFocusValueMax.Visible = labelFocusValueMin.Visible = 
					mManager.EvaluateExpression(liquidLensValueParameter.Show, liquidLensValueParameter);
				groupBoxFocusValue.Enabled = trackBarFocusValue.Enabled = textBoxFocusValue.Enabled = labelFocusValueMax.Enabled = labelFocusValueMin.Enabled = 
					mManager.EvaluateExpression(liquidLensValueParameter.State, liquidLensValueParameter);
			}
			if(liquidLensModeParameter != null)
			{
				labelOperationMode.Visible = comboBoxOperationMode.Visible = mManager.EvaluateExpression(liquidLensModeParameter.Show, liquidLensModeParameter);
				labelOperationMode.Enabled = comboBoxOperationMode.Enabled = mManager.EvaluateExpression(liquidLensModeParameter.State, liquidLensModeParameter);
			}
		}

		/// <summary>
		/// Keeps the slider and text box in step when the lens value changes from any source, and
		/// flags the manager as having unsaved changes.
		/// </summary>
		private void liquidLensValue_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{	
			trackBarFocusValue.Text = liquidLensValueParameter.ValueString;
			trackBarFocusValue.Value = liquidLensValueParameter.Value;
			textBoxFocusValue.Text = liquidLensValueParameter.ValueString;
			mManager.AnyParameterChanges = true;
		}

		/// <summary>
		/// Refreshes the end labels as well, since the sweep parameter's range is read again on
		/// each change.
		/// </summary>
		private void sweepRangeHighParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			trackBarFocusValue.Text = sweepRangeHighParameter.ValueString;
			trackBarFocusValue.Value = sweepRangeHighParameter.Value;
			textBoxFocusValue.Text = sweepRangeHighParameter.ValueString;
			labelFocusValueMin.Text = sweepRangeHighParameter.Min.ToString();
			labelFocusValueMax.Text = sweepRangeHighParameter.Max.ToString();
			mManager.AnyParameterChanges = true;
		}

		private void liquidLensModeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// Maps the numeric value to its localized item so the combo shows the current mode.
			comboBoxOperationMode.SelectedItem = liquidLensModeParameter.Val2ItemLocalized[liquidLensModeParameter.Value];
		}

		private void lensControlParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			panelInfo.Visible = (lensControlParameter.ValueDescription == "Height Sensor");
		}

		/// <summary>
		/// Centres the focus group box, then sizes and centres the mode label and combo as one row.
		/// Widths start at 10 px as a floor. For example, with label text 86 px wide, a widest item
		/// of 100 px and a 17 px scroll bar, the combo is 122 px wide and the row is 86+122+10 =
		/// 218 px. On a 500 px pane that puts the label at 141 and the combo at 237.
		/// </summary>
		private void FocusFixedSettings_Layout(object sender, LayoutEventArgs e)
		{
			groupBoxFocusValue.Left = (Width - groupBoxFocusValue.Width) / 2;

			int labelAutoExposureModeWidth = 10;
			int comboBoxOperationModeWidth = 10;
			using (Graphics dc = labelOperationMode.CreateGraphics())
			{
				SizeF stringSize = dc.MeasureString(labelOperationMode.Text, labelOperationMode.Font);
				labelAutoExposureModeWidth = (int)Math.Ceiling(stringSize.Width);
			}
			using (Graphics comboGraphics = comboBoxOperationMode.CreateGraphics())
			{
				foreach (string item in comboBoxOperationMode.Items)
				{
					comboBoxOperationModeWidth = Math.Max(comboBoxOperationModeWidth, (int)Math.Ceiling(comboGraphics.MeasureString(item, comboBoxOperationMode.Font).Width));
				}
			}
			labelOperationMode.Width = labelAutoExposureModeWidth;
			// Adds room for the drop-down button plus a 5 px margin, so the widest item is not
			// clipped.
			comboBoxOperationMode.Width = comboBoxOperationModeWidth + System.Windows.Forms.SystemInformation.VerticalScrollBarWidth + 5;
			
			// place the label and combobox
			int labelCombinedWidth = labelOperationMode.Width + comboBoxOperationMode.Width + 10;
			labelOperationMode.Left = (Width - labelCombinedWidth) / 2;
			comboBoxOperationMode.Left = labelOperationMode.Right + 10;
		}
		/// <summary>
		/// The slider position is written only when the mouse is released, so dragging does not
		/// send each intermediate value.
		/// </summary>
		private void trackBarFocusValue_MouseUp(object sender, MouseEventArgs e)
		{
			if(sweepRangeHighParameter != null)
			{
				sweepRangeHighParameter.Value = trackBarFocusValue.Value;
			}
			else if(liquidLensValueParameter != null)
			{
				liquidLensValueParameter.Value = trackBarFocusValue.Value;
			}
		}

		/// <summary>
		/// Arrow and page keys commit when the key is released.
		/// </summary>
		private void trackBarFocusValue_KeyUp(object sender, KeyEventArgs e)
		{
			if(sweepRangeHighParameter != null)
			{
				sweepRangeHighParameter.Value = trackBarFocusValue.Value;
			}
			else if(liquidLensValueParameter != null)
			{
				liquidLensValueParameter.Value = trackBarFocusValue.Value;
			}
		}

		/// <summary>
		/// Enter commits the typed number. If parsing fails (not a number or out of int range), or
		/// the parameter setter throws, the text reverts to the parameter's current value string.
		/// </summary>
		private void textBoxFocusValue_KeyDown(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Return)
			{
				try
				{
					int newValue = int.Parse(textBoxFocusValue.Text);
					if(sweepRangeHighParameter != null)
					{
						sweepRangeHighParameter.Value = newValue;
					}
					else if(liquidLensValueParameter != null)
					{
						liquidLensValueParameter.Value = newValue;
					}
				}
				catch(Exception)
				{
					if(sweepRangeHighParameter != null)
					{
						textBoxFocusValue.Text = sweepRangeHighParameter.ValueString;
					}
					else if(liquidLensValueParameter != null)
					{
						textBoxFocusValue.Text = liquidLensValueParameter.ValueString;
					}
				}
			}
		}

		/// <summary>
		/// Losing focus commits or reverts the text in the same way as Enter.
		/// </summary>
		private void textBoxFocusValue_Leave(object sender, EventArgs e)
		{
			try
			{
				int newValue = int.Parse(textBoxFocusValue.Text);
				if(sweepRangeHighParameter != null)
				{
					sweepRangeHighParameter.Value = newValue;
				}
				else if(liquidLensValueParameter != null)
				{
					liquidLensValueParameter.Value = newValue;
				}
			}
			catch(Exception)
			{
				if(sweepRangeHighParameter != null)
				{
					textBoxFocusValue.Text = sweepRangeHighParameter.ValueString;
				}
				else if(liquidLensValueParameter != null)
				{
					textBoxFocusValue.Text = liquidLensValueParameter.ValueString;
				}
			}
		}

		/// <summary>
		/// Converts the selected localized item back to its numeric value and writes it to the mode
		/// parameter.
		/// </summary>
		private void comboBoxOperationMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			liquidLensModeParameter.Value = (int)liquidLensModeParameter.ItemLocalizedToVal[comboBoxOperationMode.SelectedItem];
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit dispose.
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Designer-built layout, which also wires the slider, text box, combo and Layout event
		/// handlers used above.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panelBack = new System.Windows.Forms.Panel();
			this.groupBoxManualFocus = new System.Windows.Forms.GroupBox();
			this.labelOperationMode = new System.Windows.Forms.Label();
			this.panelInfo = new System.Windows.Forms.Panel();
			this.labelInfo = new System.Windows.Forms.Label();
			this.pictureBoxInfo = new System.Windows.Forms.PictureBox();
			this.comboBoxOperationMode = new System.Windows.Forms.ComboBox();
			this.groupBoxFocusValue = new System.Windows.Forms.GroupBox();
			this.labelFocusValueMax = new System.Windows.Forms.Label();
			this.labelFocusValueMin = new System.Windows.Forms.Label();
			this.trackBarFocusValue = new System.Windows.Forms.TrackBar();
			this.textBoxFocusValue = new System.Windows.Forms.TextBox();
			this.panelBack.SuspendLayout();
			this.groupBoxManualFocus.SuspendLayout();
			this.panelInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).BeginInit();
			this.groupBoxFocusValue.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarFocusValue)).BeginInit();
			this.SuspendLayout();
			// 
			// panelBack
			// 
			this.panelBack.Controls.Add(this.groupBoxManualFocus);
			this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBack.Location = new System.Drawing.Point(0, 0);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(500, 195);
			this.panelBack.TabIndex = 6;
			// 
			// groupBoxManualFocus
			// 
			this.groupBoxManualFocus.Controls.Add(this.labelOperationMode);
			this.groupBoxManualFocus.Controls.Add(this.panelInfo);
			this.groupBoxManualFocus.Controls.Add(this.comboBoxOperationMode);
			this.groupBoxManualFocus.Controls.Add(this.groupBoxFocusValue);
			this.groupBoxManualFocus.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxManualFocus.ForeColor = System.Drawing.SystemColors.ControlText;
			this.groupBoxManualFocus.Location = new System.Drawing.Point(0, 0);
			this.groupBoxManualFocus.Name = "groupBoxManualFocus";
			this.groupBoxManualFocus.Size = new System.Drawing.Size(500, 195);
			this.groupBoxManualFocus.TabIndex = 48;
			this.groupBoxManualFocus.TabStop = false;
			// 
			// labelOperationMode
			// 
			this.labelOperationMode.Location = new System.Drawing.Point(124, 140);
			this.labelOperationMode.Name = "labelOperationMode";
			this.labelOperationMode.Size = new System.Drawing.Size(86, 13);
			this.labelOperationMode.TabIndex = 44;
			this.labelOperationMode.Text = "Operation Mode:";
			// 
			// panelInfo
			// 
			this.panelInfo.Controls.Add(this.labelInfo);
			this.panelInfo.Controls.Add(this.pictureBoxInfo);
			this.panelInfo.Location = new System.Drawing.Point(54, 9);
			this.panelInfo.Name = "panelInfo";
			this.panelInfo.Size = new System.Drawing.Size(387, 25);
			this.panelInfo.TabIndex = 48;
			// 
			// labelInfo
			// 
			this.labelInfo.AutoSize = true;
			this.labelInfo.Location = new System.Drawing.Point(25, 6);
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.Size = new System.Drawing.Size(35, 13);
			this.labelInfo.TabIndex = 5;
			this.labelInfo.Text = "label1";
			// 
			// pictureBoxInfo
			// 
			this.pictureBoxInfo.ErrorImage = null;
			this.pictureBoxInfo.InitialImage = null;
			this.pictureBoxInfo.Location = new System.Drawing.Point(3, 5);
			this.pictureBoxInfo.Name = "pictureBoxInfo";
			this.pictureBoxInfo.Size = new System.Drawing.Size(16, 16);
			this.pictureBoxInfo.TabIndex = 4;
			this.pictureBoxInfo.TabStop = false;
			// 
			// comboBoxOperationMode
			// 
			this.comboBoxOperationMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxOperationMode.FormattingEnabled = true;
			this.comboBoxOperationMode.Location = new System.Drawing.Point(236, 137);
			this.comboBoxOperationMode.Name = "comboBoxOperationMode";
			this.comboBoxOperationMode.Size = new System.Drawing.Size(143, 21);
			this.comboBoxOperationMode.TabIndex = 45;
			this.comboBoxOperationMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxOperationMode_SelectedIndexChanged);
			// 
			// groupBoxFocusValue
			// 
			this.groupBoxFocusValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxFocusValue.Controls.Add(this.labelFocusValueMax);
			this.groupBoxFocusValue.Controls.Add(this.labelFocusValueMin);
			this.groupBoxFocusValue.Controls.Add(this.trackBarFocusValue);
			this.groupBoxFocusValue.Controls.Add(this.textBoxFocusValue);
			this.groupBoxFocusValue.ForeColor = System.Drawing.SystemColors.ControlText;
			this.groupBoxFocusValue.Location = new System.Drawing.Point(95, 45);
			this.groupBoxFocusValue.Name = "groupBoxFocusValue";
			this.groupBoxFocusValue.Size = new System.Drawing.Size(308, 72);
			this.groupBoxFocusValue.TabIndex = 46;
			this.groupBoxFocusValue.TabStop = false;
			this.groupBoxFocusValue.Text = "Focus Value";
			// 
			// labelFocusValueMax
			// 
			this.labelFocusValueMax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelFocusValueMax.Location = new System.Drawing.Point(218, 49);
			this.labelFocusValueMax.Name = "labelFocusValueMax";
			this.labelFocusValueMax.Size = new System.Drawing.Size(35, 13);
			this.labelFocusValueMax.TabIndex = 4;
			this.labelFocusValueMax.Text = "label1";
			this.labelFocusValueMax.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelFocusValueMin
			// 
			this.labelFocusValueMin.Location = new System.Drawing.Point(17, 49);
			this.labelFocusValueMin.Name = "labelFocusValueMin";
			this.labelFocusValueMin.Size = new System.Drawing.Size(35, 13);
			this.labelFocusValueMin.TabIndex = 3;
			this.labelFocusValueMin.Text = "label1";
			// 
			// trackBarFocusValue
			// 
			this.trackBarFocusValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.trackBarFocusValue.LargeChange = 20;
			this.trackBarFocusValue.Location = new System.Drawing.Point(21, 17);
			this.trackBarFocusValue.Maximum = 64;
			this.trackBarFocusValue.Name = "trackBarFocusValue";
			this.trackBarFocusValue.Size = new System.Drawing.Size(224, 45);
			this.trackBarFocusValue.TabIndex = 2;
			this.trackBarFocusValue.TickFrequency = 50;
			this.trackBarFocusValue.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBarFocusValue.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarFocusValue_KeyUp);
			this.trackBarFocusValue.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarFocusValue_MouseUp);
			// 
			// textBoxFocusValue
			// 
			this.textBoxFocusValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxFocusValue.Location = new System.Drawing.Point(265, 17);
			this.textBoxFocusValue.Name = "textBoxFocusValue";
			this.textBoxFocusValue.Size = new System.Drawing.Size(36, 20);
			this.textBoxFocusValue.TabIndex = 28;
			this.textBoxFocusValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxFocusValue_KeyDown);
			this.textBoxFocusValue.Leave += new System.EventHandler(this.textBoxFocusValue_Leave);
			// 
			// FocusFixedSettings
			// 
			this.Controls.Add(this.panelBack);
			this.Name = "FocusFixedSettings";
			this.Size = new System.Drawing.Size(500, 195);
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.FocusFixedSettings_Layout);
			this.panelBack.ResumeLayout(false);
			this.groupBoxManualFocus.ResumeLayout(false);
			this.panelInfo.ResumeLayout(false);
			this.panelInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).EndInit();
			this.groupBoxFocusValue.ResumeLayout(false);
			this.groupBoxFocusValue.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarFocusValue)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region handhold support
		/// <summary>
		/// Always returns false.
		/// </summary>
		private bool ThumbnailCallback()
		{
			return false;
		}
		#endregion
	}
}
