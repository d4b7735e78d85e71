/*
 * Binds a fixed set of camera parameters, looked up by path from a manager, to Windows Forms
 * widgets in both directions. Init fetches each parameter, hides the widgets for any parameter the
 * manager lacks, loads the rest from the parameter's value, range and step, registers table view
 * nodes and subscribes to ValueChanged so parameter changes flow back into the widgets. Widget
 * events (track bar moves, Enter or focus loss in text boxes, radio and check box changes) write
 * back into the same parameters. paramToSubscribe_ValueChanged reapplies each parameter's Show and
 * State expressions to visibility and enabled state. UnInit detaches everything Init attached and
 * clears mManager, so the pair must be called in order.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI
{
	/// <summary>
	/// mManager, mContentParameters, AddTableViewNode, ClearTableViewNodes and the other members
	/// not declared here are inherited from PaneTabPageBase.
	/// </summary>
	public class ImagerControl: PaneTabPageBase
	{

		#region Private members

		/// <summary>
		/// Path keys passed to mManager.CurrentParameter in Init. A path the manager does not know
		/// yields a null parameter, and the matching widgets are hidden.
		/// </summary>
		private string autoRegulationPathId = "/Camera/Auto regulation";
		private string targetBrightnessPathId = "/Camera/Target brightness";
		private string exposurePathId_us = "/Camera/Exposure [us]";
		private string gainPathId = "/Camera/Gain";
		private string maxExposurePathId_us = "/Camera/Upper exposure limit [us]";
		private string flipVerticalPathId = "/Camera/Flip Vertical";
		private string flipHorizontalPathId = "/Camera/Flip Horizontal";
		/// <summary>
		/// Each field stays null until Init and stays null if its path is missing. Every null check
		/// in SetLanguage, paramToSubscribe_ValueChanged and UnInit keys off these fields. The UI
		/// handlers further down assume their parameter was found.
		/// </summary>
		private BooleanParameter autoRegulationParameter = null;
		private IntegerParameter targetBrightnessParameter = null;
		private IntegerParameter exposureParameter_us = null;
		private IntegerParameter gainParameter = null;
		private IntegerParameter maxExposureParameter_us = null;
		private BooleanParameter flipVerticalParameter = null;
		private BooleanParameter flipHorizontalParameter = null;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelMaxExposure;
		private System.Windows.Forms.TextBox textBoxMaxExposure;
		private System.Windows.Forms.Label labelMaxExposure;
		private System.Windows.Forms.GroupBox groupBoxManual;
		private System.Windows.Forms.Panel panelExposure;
		private System.Windows.Forms.Label labelExposure;
		private System.Windows.Forms.TextBox textBoxExposure;
		private System.Windows.Forms.Panel panelGain;
		private System.Windows.Forms.Label labelGain;
		private System.Windows.Forms.Panel panelGainRange;
		private System.Windows.Forms.Label labelGainLowest;
		private System.Windows.Forms.Label labelGainHighest;
		private System.Windows.Forms.TextBox textBoxGain;
		private System.Windows.Forms.TrackBar trackBarGain;
		private System.Windows.Forms.GroupBox groupBoxAuto;
		private System.Windows.Forms.Panel panelBrightnessRange;
		private System.Windows.Forms.Label labelTargetBrightnessMin;
		private System.Windows.Forms.Label labelTargetBrightnessMax;
		private System.Windows.Forms.TrackBar trackBarBrightness;
		private System.Windows.Forms.Label labelTargetBrightness;
		private System.Windows.Forms.TextBox textBoxTargetBrightness;
		private System.Windows.Forms.RadioButton radioButtonManual;
		private System.Windows.Forms.RadioButton radioButtonAuto;
		private System.Windows.Forms.GroupBox groupBoxImageMirroring;
		private System.Windows.Forms.CheckBox checkBoxFlipVertical;
		private System.Windows.Forms.CheckBox checkBoxFlipHorizontal;

		#endregion Private members

		#region Ctor/Dtor

		/// <summary>
		/// Only builds the designer controls. No parameter is bound until Init runs.
		/// </summary>
		public ImagerControl()
		{
			InitializeComponent();
		}

		#endregion Ctor/Dtor

		#region Initialization

		/// <summary>
		/// The two exposure labels are re-texted only when their parameter was loaded. Called
		/// before Init, they keep their designer text.
		/// </summary>
		public override void SetLanguage()
		{
			groupBoxAuto.Text = UIResources.GetString("rbAuto");
			labelTargetBrightness.Text = UIResources.GetString("lblBrightness");
			groupBoxManual.Text = UIResources.GetString("rbManual");
			labelGain.Text = UIResources.GetString("lblGain");
			labelGainLowest.Text = UIResources.GetString("Low");
			labelGainHighest.Text = UIResources.GetString("High");
			if (exposureParameter_us != null)
			{
				labelExposure.Text = UIResources.GetString("lblExposure_us");
			}
			if (maxExposureParameter_us != null)
			{
				labelMaxExposure.Text = UIResources.GetString("lblMaxExposure_us");
			}
			groupBoxImageMirroring.Text = UIResources.GetString("gbImageMirroring");
			checkBoxFlipHorizontal.Text = UIResources.GetString("cbFlipHorizontal");
			checkBoxFlipVertical.Text = UIResources.GetString("cbFlipVertical");
		}

		public void Init(ManagerBase manager)
		{
			//Clear Content Parameters 
			mContentParameters.Clear();
			
			// Clearing both the node list and mContentParameters first lets Init run again without
			// duplicating nodes or tuning subscriptions.
			ClearTableViewNodes();
			mManager = manager;

			Text = UIResources.GetString("gbCameraSettings");
			AddTableViewNode(new TableViewHeaderNode(this, 1));

			// A null result passes through the cast. A parameter of another type at this path
			// would throw InvalidCastException.
			autoRegulationParameter = (BooleanParameter)mManager.CurrentParameter(autoRegulationPathId);
			if (autoRegulationParameter == null)
			{
				radioButtonAuto.Visible = false;
				radioButtonManual.Visible = false;
			}
			else
			{
				mContentParameters.Add(autoRegulationParameter);
				AddTableViewNode(new TableViewBooleanNode(groupBoxAuto, autoRegulationParameter));

				radioButtonAuto.Visible = true;
				radioButtonManual.Visible = true;

				// Checking one radio button clears the other, because both share this control as
				// parent. Either branch therefore raises radioButtonAuto.CheckedChanged, whose
				// handler writes only when the value differs, so no write-back happens here.
				if (autoRegulationParameter.Value)
				{
					radioButtonAuto.Checked = true;
				}
				else
				{
					radioButtonManual.Checked = true;
				}

				// Subscribed after the initial state is set, so loading the radios does not
				// re-enter this handler.
				autoRegulationParameter.ValueChanged += new ParameterValueChangedHandler(autoRegulationParameter_ValueChanged);
			}


			targetBrightnessParameter = (IntegerParameter)mManager.CurrentParameter(targetBrightnessPathId);
			if (targetBrightnessParameter == null)
			{
				groupBoxAuto.Visible = false;
			}
			else
			{
				groupBoxAuto.Visible = true;

				mContentParameters.Add(targetBrightnessParameter);
				AddTableViewNode(new TableViewIntegerNode(labelTargetBrightness, targetBrightnessParameter));

				// Minimum and Maximum are assigned before Value because a TrackBar rejects a Value
				// outside its range. Assigning Value raises trackBarBrightness_ValueChanged, which
				// writes the same value back into the parameter.
				trackBarBrightness.Text = targetBrightnessParameter.ValueString;
				trackBarBrightness.Minimum = targetBrightnessParameter.Min;
				trackBarBrightness.Maximum = targetBrightnessParameter.Max;
				trackBarBrightness.Value = targetBrightnessParameter.Value;
				labelTargetBrightnessMin.Text = targetBrightnessParameter.Min.ToString();
				labelTargetBrightnessMax.Text = targetBrightnessParameter.Max.ToString();
				textBoxTargetBrightness.Text = targetBrightnessParameter.ValueString;
				trackBarBrightness.SmallChange = targetBrightnessParameter.Step;
				// Page Up/Down moves five steps. For example, Step 2 gives SmallChange 2 and
				// LargeChange 10.
				trackBarBrightness.LargeChange = 5 * targetBrightnessParameter.Step;

				targetBrightnessParameter.ValueChanged += new ParameterValueChangedHandler(targetBrightnessParameter_ValueChanged);
			}

			maxExposureParameter_us = (IntegerParameter)mManager.CurrentParameter(maxExposurePathId_us);
			if (maxExposureParameter_us == null)
			{
				// Only the text box is hidden; the panel and its label are left as they are.
				textBoxMaxExposure.Visible = false;
			}
			else
			{
				textBoxMaxExposure.Visible = true;

				mContentParameters.Add(maxExposureParameter_us);
				AddTableViewNode(new TableViewIntegerNode(labelMaxExposure, maxExposureParameter_us));

				textBoxMaxExposure.Text = maxExposureParameter_us.ValueString;

				maxExposureParameter_us.ValueChanged += new ParameterValueChangedHandler(maxExposureParameter_us_ValueChanged);
			}

			// Same pattern as max exposure: a plain text box with no range or step applied.
			exposureParameter_us = (IntegerParameter)mManager.CurrentParameter(exposurePathId_us);
			if (exposureParameter_us == null)
			{
				textBoxExposure.Visible = false;
			}
			else
			{
				textBoxExposure.Visible = true;

				mContentParameters.Add(exposureParameter_us);
				AddTableViewNode(new TableViewIntegerNode(labelExposure, exposureParameter_us));

				textBoxExposure.Text = exposureParameter_us.ValueString;

				exposureParameter_us.ValueChanged += new ParameterValueChangedHandler(exposureParameter_us_ValueChanged);
			}

			gainParameter = (IntegerParameter)mManager.CurrentParameter(gainPathId);
			// Without gain, the whole panel (label, range labels, text box and track bar) is
			// hidden.
			if (gainParameter == null)
				panelGain.Visible = false;
			else
			{
				mContentParameters.Add(gainParameter);
				AddTableViewNode(new TableViewIntegerNode(labelGain, gainParameter));
				panelGain.Visible = true;
				trackBarGain.Minimum = gainParameter.Min;
				trackBarGain.Maximum = gainParameter.Max;
				trackBarGain.Value = gainParameter.Value;
				textBoxGain.Text = gainParameter.ValueString;
				trackBarGain.SmallChange = gainParameter.Step;
				trackBarGain.LargeChange = 5 * gainParameter.Step;

				gainParameter.ValueChanged += new ParameterValueChangedHandler(gainParameter_ValueChanged);
			}

			flipVerticalParameter = (BooleanParameter)mManager.CurrentParameter(flipVerticalPathId);
			flipHorizontalParameter = (BooleanParameter)mManager.CurrentParameter(flipHorizontalPathId);
			// The mirroring group and its header node appear here only when both flip parameters
			// exist. paramToSubscribe_ValueChanged can later show the group for a single flip
			// parameter whose Show expression is true.
			if (flipHorizontalParameter != null && flipVerticalParameter != null)
			{
				groupBoxImageMirroring.Visible = true;
				AddTableViewNode(new TableViewHeaderNode(groupBoxImageMirroring, 2));
			}
			else
				groupBoxImageMirroring.Visible = false;

            if (flipHorizontalParameter == null)
                checkBoxFlipHorizontal.Visible = false;
            else
            {
                mContentParameters.Add(flipHorizontalParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxFlipHorizontal, flipHorizontalParameter));
                checkBoxFlipHorizontal.Visible = true;
                checkBoxFlipHorizontal.Checked = flipHorizontalParameter.Value;

                flipHorizontalParameter.ValueChanged += new ParameterValueChangedHandler(flipHorizontalParameter_ValueChanged);
            }

            if (flipVerticalParameter == null)
                checkBoxFlipVertical.Visible = false;
            else
            {
                mContentParameters.Add(flipVerticalParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxFlipVertical, flipVerticalParameter));
                checkBoxFlipVertical.Visible = true;
                checkBoxFlipVertical.Checked = flipVerticalParameter.Value;

                flipVerticalParameter.ValueChanged += new ParameterValueChangedHandler(flipVerticalParameter_ValueChanged);
            }

			// SubscribeTuningDependentParams walks mContentParameters, so it must run after every
			// Add above. Otherwise late parameters would not notify the tuning pane.
			SubscribeDependentParams();
		    SubscribeTuningDependentParams(true);
		}

		/// <summary>
		/// Cuts only from the focused text box with a non-empty selection. Nothing happens while
		/// the control is hidden or when no box qualifies.
		/// </summary>
		[Browsable(false), ReadOnly(true), Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Cut()
        {
            if (!Visible)
                return;
            if (this.textBoxTargetBrightness.SelectionLength > 0 && this.textBoxTargetBrightness.Focused)
                this.textBoxTargetBrightness.Cut();
            if (this.textBoxGain.SelectionLength > 0 && this.textBoxGain.Focused)
                this.textBoxGain.Cut();
            if (this.textBoxExposure.SelectionLength > 0 && this.textBoxExposure.Focused)
                this.textBoxExposure.Cut();
            if (this.textBoxMaxExposure.SelectionLength > 0 && this.textBoxMaxExposure.Focused)
                this.textBoxMaxExposure.Cut();
        }

        /// <summary>
        /// Same rule as Cut: the focused box with a non-empty selection, and only while the control
        /// is visible.
        /// </summary>
        [Browsable(false), ReadOnly(true), Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Copy()
        {
            if (!Visible)
                return;
            if (this.textBoxTargetBrightness.SelectionLength > 0 && this.textBoxTargetBrightness.Focused)
                this.textBoxTargetBrightness.Copy();
            if (this.textBoxGain.SelectionLength > 0 && this.textBoxGain.Focused)
                this.textBoxGain.Copy();
            if (this.textBoxExposure.SelectionLength > 0 && this.textBoxExposure.Focused)
                this.textBoxExposure.Copy();
            if (this.textBoxMaxExposure.SelectionLength > 0 && this.textBoxMaxExposure.Focused)
                this.textBoxMaxExposure.Copy();
        }

        /// <summary>
        /// Pastes only when the clipboard holds text, into whichever box has focus. Unlike Cut and
        /// Copy, no selection is needed.
        /// </summary>
        [Browsable(false), ReadOnly(true), Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Paste()
        {
            if (!Visible)
                return;
            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
            {
                if (this.textBoxTargetBrightness.Focused)
                    this.textBoxTargetBrightness.Paste();
                if (this.textBoxGain.Focused)
                    this.textBoxGain.Paste();
                if (this.textBoxExposure.Focused)
                    this.textBoxExposure.Paste();
                if (this.textBoxMaxExposure.Focused)
                    this.textBoxMaxExposure.Paste();
            }
        }

		/// <summary>
		/// Keeps the radio buttons in step with the parameter when it changes from elsewhere, such
		/// as the table view.
		/// </summary>
		private void autoRegulationParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if (autoRegulationParameter.Value)
			{
				radioButtonAuto.Checked = true;
			}
			else
			{
				radioButtonManual.Checked = true;
			}
		}

		/// <summary>
		/// Exposure is the only handler here that also sets mManager.AnyParameterChanges.
		/// </summary>
		private void exposureParameter_us_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			textBoxExposure.Text = exposureParameter_us.ValueString;
			mManager.AnyParameterChanges = true;
		}

		private void maxExposureParameter_us_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			textBoxMaxExposure.Text = maxExposureParameter_us.ValueString;
		}

		/// <summary>
		/// Assigning trackBarGain.Value raises trackBarGain_ValueChanged, which assigns the same
		/// value back to gainParameter.
		/// </summary>
		private void gainParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			trackBarGain.Text = gainParameter.ValueString;
			trackBarGain.Value = gainParameter.Value;
			textBoxGain.Text = gainParameter.ValueString;
		}

		private void targetBrightnessParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			trackBarBrightness.Text = targetBrightnessParameter.ValueString;
			trackBarBrightness.Value = targetBrightnessParameter.Value;
			textBoxTargetBrightness.Text = targetBrightnessParameter.ValueString;
		}
		#endregion Initialization

		#region EventsHandlers
		
		/// <summary>
		/// Runs on changes to dependent parameters and re-evaluates every loaded parameter's Show
		/// and State expressions. It returns at once after UnInit has set mManager to null.
		/// </summary>
		protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if (mManager == null)
			{
				return;
			}

			if (autoRegulationParameter != null)
			{
				// A single Show result drives both radio buttons, and a single State result
				// enables both radios plus groupBoxAuto.
				radioButtonManual.Visible = radioButtonAuto.Visible = 
					mManager.EvaluateExpression(autoRegulationParameter.Show, autoRegulationParameter);
				radioButtonManual.Enabled = radioButtonAuto.Enabled = groupBoxAuto.Enabled = 
					mManager.EvaluateExpression(autoRegulationParameter.State, autoRegulationParameter);
			}
			if (targetBrightnessParameter != null)
			{
				// Show and State cover the label, range labels, track bar and text box together,
				// but not groupBoxAuto itself.
				labelTargetBrightness.Visible = labelTargetBrightnessMax.Visible = labelTargetBrightnessMin.Visible = 
					trackBarBrightness.Visible = textBoxTargetBrightness.Visible = 
					mManager.EvaluateExpression(targetBrightnessParameter.Show, targetBrightnessParameter);
				labelTargetBrightness.Enabled = labelTargetBrightnessMax.Enabled = labelTargetBrightnessMin.Enabled = 
					trackBarBrightness.Enabled = textBoxTargetBrightness.Enabled = 
					mManager.EvaluateExpression(targetBrightnessParameter.State, targetBrightnessParameter);
			}

			if (maxExposureParameter_us != null)
			{
				panelMaxExposure.Visible = mManager.EvaluateExpression(
					maxExposureParameter_us.Show, maxExposureParameter_us);
				panelMaxExposure.Enabled = mManager.EvaluateExpression(
					maxExposureParameter_us.State, maxExposureParameter_us);
			}

			if (gainParameter != null)
			{
				panelGain.Visible = mManager.EvaluateExpression(gainParameter.Show, gainParameter);
				panelGain.Enabled = mManager.EvaluateExpression(gainParameter.State, gainParameter);
			}

			if (exposureParameter_us != null)
			{
				panelExposure.Visible = mManager.EvaluateExpression(
					exposureParameter_us.Show, exposureParameter_us);
				panelExposure.Enabled = mManager.EvaluateExpression(
					exposureParameter_us.State, exposureParameter_us);
			}

			// Both flip blocks compute the group's visibility as vertical Show OR horizontal Show,
			// so whichever runs last gives the same result. For example, vertical false and
			// horizontal true leaves the group visible with only the horizontal check box shown.
			if (flipVerticalParameter != null)
			{
				bool verticalVisible = mManager.EvaluateExpression(flipVerticalParameter.Show,
																	  flipVerticalParameter);
				bool horizontalVisible = flipHorizontalParameter != null &&
										 mManager.EvaluateExpression(flipHorizontalParameter.Show,
																		flipHorizontalParameter);
				checkBoxFlipVertical.Visible = verticalVisible;
				checkBoxFlipVertical.Enabled = mManager.EvaluateExpression(flipVerticalParameter.State,
																		   flipVerticalParameter);
				groupBoxImageMirroring.Visible = verticalVisible || horizontalVisible;
			}
				
			// A missing vertical parameter counts as not visible, so the group then follows only
			// the horizontal Show expression.
			if (flipHorizontalParameter != null)
			{
				bool verticalVisible = flipVerticalParameter != null &&
									   mManager.EvaluateExpression(flipVerticalParameter.Show,
																	  flipVerticalParameter);
				bool horizontalVisible = mManager.EvaluateExpression(flipHorizontalParameter.Show,
																		flipHorizontalParameter);
				checkBoxFlipHorizontal.Visible = horizontalVisible;
				checkBoxFlipHorizontal.Enabled = mManager.EvaluateExpression(flipHorizontalParameter.State,
																			 flipHorizontalParameter);
				
				groupBoxImageMirroring.Visible = verticalVisible || horizontalVisible;
			}
		}

        /// <summary>
        /// Attached to every parameter in mContentParameters. It passes the changed parameter to
        /// TuningPane.TuningInvalid, and does nothing when there is no tuning pane or the sender is
        /// not a ContentParameter.
        /// </summary>
        void tuningDependentParamToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
	    {
            if (PaneManager.TuningPane != null)
            {
                ContentParameter param = sender as ContentParameter;
                if (param != null)
                    PaneManager.TuningPane.TuningInvalid(param);
            }
	    }

		/// <summary>
		/// Assigning Checked raises CheckedChanged only when the state actually changes, so echoing
		/// the parameter does not loop.
		/// </summary>
		private void flipVerticalParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			checkBoxFlipVertical.Checked = flipVerticalParameter.Value;
		}

		private void flipHorizontalParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			checkBoxFlipHorizontal.Checked = flipHorizontalParameter.Value;
		}

		#endregion EventsHandlers

		#region UIEventsHandlers

		/// <summary>
		/// Only radioButtonAuto is wired to this handler. Clicking Manual unchecks Auto, which
		/// raises this handler too. The comparison skips the write when the change came from the
		/// parameter itself.
		/// </summary>
		private void radioButtonAuto_CheckedChanged(object sender, EventArgs e)
		{
			if (autoRegulationParameter.Value != radioButtonAuto.Checked)
			{
				autoRegulationParameter.Value = radioButtonAuto.Checked;
			}
		}

		/// <summary>
		/// MouseUp and KeyUp assign the value ValueChanged has already written, so each slider move
		/// sets the parameter at least once more with the same number.
		/// </summary>
		private void trackBarBrightness_MouseUp(object sender, MouseEventArgs e)
		{
			targetBrightnessParameter.Value = trackBarBrightness.Value;
		}

		private void trackBarBrightness_KeyUp(object sender, KeyEventArgs e)
		{
			targetBrightnessParameter.Value = trackBarBrightness.Value;
		}

		/// <summary>
		/// Fires on every tick of a drag or key press, so the parameter follows the slider
		/// continuously.
		/// </summary>
		private void trackBarBrightness_ValueChanged(object sender, EventArgs e)
		{
			targetBrightnessParameter.Value = trackBarBrightness.Value;
		}

		/// <summary>
		/// Gain track bar handlers repeat the brightness pattern: ValueChanged writes on every
		/// tick, MouseUp and KeyUp write the same value again.
		/// </summary>
		private void trackBarGain_MouseUp(object sender, MouseEventArgs e)
		{
			gainParameter.Value = trackBarGain.Value;
		}

		private void trackBarGain_KeyUp(object sender, KeyEventArgs e)
		{
			gainParameter.Value = trackBarGain.Value;
		}

		private void trackBarGain_ValueChanged(object sender, EventArgs e)
		{
			gainParameter.Value = trackBarGain.Value;
		}	
		
		/// <summary>
		/// Commits when focus leaves. Empty, non-numeric or out-of-int-range text throws in
		/// int.Parse, as does anything the parameter setter throws. The catch then restores the box
		/// to the current value. For example, "12a" reverts to the stored exposure text.
		/// </summary>
		private void textBoxExposure_Leave(object sender, EventArgs e)
		{
			try
			{
				exposureParameter_us.Value = int.Parse(textBoxExposure.Text);
			}
			catch (Exception)
			{
				textBoxExposure.Text = exposureParameter_us.ValueString;
			}
		}

		/// <summary>
		/// Enter commits the same way as Leave, so Enter followed by leaving the box parses and
		/// assigns twice. Other keys do nothing here.
		/// </summary>
		private void textBoxExposure_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				try
				{
					exposureParameter_us.Value = int.Parse(textBoxExposure.Text);
				}
				catch (Exception)
				{
					textBoxExposure.Text = exposureParameter_us.ValueString;
				}
			}
		}

		/// <summary>
		/// Same commit-or-revert rule as exposure, for the upper exposure limit.
		/// </summary>
		private void textBoxMaxExposure_Leave(object sender, EventArgs e)
		{
			try
			{
				maxExposureParameter_us.Value = int.Parse(textBoxMaxExposure.Text);
			}
			catch (Exception)
			{
				textBoxMaxExposure.Text = maxExposureParameter_us.ValueString;
			}
		}

		private void textBoxMaxExposure_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				try
				{
					maxExposureParameter_us.Value = int.Parse(textBoxMaxExposure.Text);
				}
				catch (Exception)
				{
					textBoxMaxExposure.Text = maxExposureParameter_us.ValueString;
				}
			}
		}

		/// <summary>
		/// Parsing into a local first means a parse failure never touches the parameter; only the
		/// setter call can change it.
		/// </summary>
		private void textBoxTargetBrightness_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				try
				{
					int value = int.Parse(textBoxTargetBrightness.Text);
					targetBrightnessParameter.Value = value;
				}
				catch (Exception)
				{
					textBoxTargetBrightness.Text = targetBrightnessParameter.ValueString;
				}
			}
		}

		private void textBoxTargetBrightness_Leave(object sender, EventArgs e)
		{
			try
			{
				int value = int.Parse(textBoxTargetBrightness.Text);

				targetBrightnessParameter.Value = value;
			}
			catch (Exception)
			{
				textBoxTargetBrightness.Text = targetBrightnessParameter.ValueString;
			}
		}

		/// <summary>
		/// Same Enter and Leave commit-or-revert rule as target brightness, applied to gain.
		/// </summary>
		private void textBoxGain_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				try
				{
					int value = int.Parse(textBoxGain.Text);

					gainParameter.Value = value;
				}
				catch (Exception)
				{
					textBoxGain.Text = gainParameter.ValueString;
				}
			}		
		}

		private void textBoxGain_Leave(object sender, EventArgs e)
		{
			try
			{
				int value = int.Parse(textBoxGain.Text);

				gainParameter.Value = value;
			}
			catch (Exception)
			{
				textBoxGain.Text = gainParameter.ValueString;
			}		
		}

		/// <summary>
		/// Each check box writes straight into its flip parameter. The parameter's ValueChanged
		/// echo sets the same Checked state, which raises no new event.
		/// </summary>
		private void checkBoxFlipHorizontal_CheckedChanged(object sender, EventArgs e)
		{
			flipHorizontalParameter.Value = checkBoxFlipHorizontal.Checked;
		}

		private void checkBoxFlipVertical_CheckedChanged(object sender, EventArgs e)
		{
			flipVerticalParameter.Value = checkBoxFlipVertical.Checked;
		}

		#endregion UIEventsHandlers

		#region UnInitialization

		/// <summary>
		/// Reverses Init. The null checks mirror which parameters Init found. Removing with a fresh
		/// delegate works because C# matches delegates by target and method. mContentParameters is
		/// not cleared here; the next Init clears it.
		/// </summary>
		public void UnInit(ManagerBase manager)
		{
			if (autoRegulationParameter != null)
			{
				autoRegulationParameter.ValueChanged -= new ParameterValueChangedHandler(autoRegulationParameter_ValueChanged);
			}
			
            if (targetBrightnessParameter != null)
			    targetBrightnessParameter.ValueChanged -= new ParameterValueChangedHandler(targetBrightnessParameter_ValueChanged);

            if (exposureParameter_us != null)
    			exposureParameter_us.ValueChanged -= new ParameterValueChangedHandler(exposureParameter_us_ValueChanged);

            if (gainParameter != null)
	    		gainParameter.ValueChanged -= new ParameterValueChangedHandler(gainParameter_ValueChanged);

            if (maxExposureParameter_us != null)
    			maxExposureParameter_us.ValueChanged -= new ParameterValueChangedHandler(maxExposureParameter_us_ValueChanged);

            if (flipVerticalParameter != null)
                flipVerticalParameter.ValueChanged -= new ParameterValueChangedHandler(flipVerticalParameter_ValueChanged);
            if (flipHorizontalParameter != null)
                flipHorizontalParameter.ValueChanged -= new ParameterValueChangedHandler(flipHorizontalParameter_ValueChanged);
            UnSubscribeDependentParams();
            // Detaches the tuning handler from the same list it was attached to, before mManager
            // is cleared.
            SubscribeTuningDependentParams(false);
			ClearTableViewNodes();
			// With mManager null, paramToSubscribe_ValueChanged returns early for any late
			// notifications.
			mManager = null;

			UnInitPaneTabPageBase();
		}

	    /// <summary>
	    /// Attaches or detaches tuningDependentParamToSubscribe_ValueChanged on each non-null
	    /// entry. Calling it twice with true would subscribe twice, so each change would notify the
	    /// tuning pane twice.
	    /// </summary>
	    private void SubscribeTuningDependentParams(bool subscribe)
	    {
            foreach (ContentParameter param in mContentParameters)
            {
                if (param != null)
                {
                    if (subscribe)
                        param.ValueChanged +=
                            new ParameterValueChangedHandler(tuningDependentParamToSubscribe_ValueChanged);
                    else
                        param.ValueChanged -=
                            new ParameterValueChangedHandler(tuningDependentParamToSubscribe_ValueChanged);
                }
            }
	    }

		#endregion UnInitialization

		#region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes only the designer's component container; child controls are disposed
			// through base.Dispose.
			if( disposing && components != null )
				components.Dispose();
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
            this.panelMaxExposure = new System.Windows.Forms.Panel();
            this.textBoxMaxExposure = new System.Windows.Forms.TextBox();
            this.labelMaxExposure = new System.Windows.Forms.Label();
            this.groupBoxManual = new System.Windows.Forms.GroupBox();
            this.panelExposure = new System.Windows.Forms.Panel();
            this.labelExposure = new System.Windows.Forms.Label();
            this.textBoxExposure = new System.Windows.Forms.TextBox();
            this.panelGain = new System.Windows.Forms.Panel();
            this.labelGain = new System.Windows.Forms.Label();
            this.panelGainRange = new System.Windows.Forms.Panel();
            this.labelGainLowest = new System.Windows.Forms.Label();
            this.labelGainHighest = new System.Windows.Forms.Label();
            this.textBoxGain = new System.Windows.Forms.TextBox();
            this.trackBarGain = new System.Windows.Forms.TrackBar();
            this.groupBoxAuto = new System.Windows.Forms.GroupBox();
            this.panelBrightnessRange = new System.Windows.Forms.Panel();
            this.labelTargetBrightnessMin = new System.Windows.Forms.Label();
            this.labelTargetBrightnessMax = new System.Windows.Forms.Label();
            this.trackBarBrightness = new System.Windows.Forms.TrackBar();
            this.labelTargetBrightness = new System.Windows.Forms.Label();
            this.textBoxTargetBrightness = new System.Windows.Forms.TextBox();
            this.radioButtonManual = new System.Windows.Forms.RadioButton();
            this.radioButtonAuto = new System.Windows.Forms.RadioButton();
            this.groupBoxImageMirroring = new System.Windows.Forms.GroupBox();
            this.checkBoxFlipVertical = new System.Windows.Forms.CheckBox();
            this.checkBoxFlipHorizontal = new System.Windows.Forms.CheckBox();
            this.panelMaxExposure.SuspendLayout();
            this.groupBoxManual.SuspendLayout();
            this.panelExposure.SuspendLayout();
            this.panelGain.SuspendLayout();
            this.panelGainRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarGain)).BeginInit();
            this.groupBoxAuto.SuspendLayout();
            this.panelBrightnessRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBrightness)).BeginInit();
            this.groupBoxImageMirroring.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMaxExposure
            // 
            this.panelMaxExposure.Controls.Add(this.textBoxMaxExposure);
            this.panelMaxExposure.Controls.Add(this.labelMaxExposure);
            this.panelMaxExposure.Location = new System.Drawing.Point(254, 93);
            this.panelMaxExposure.Name = "panelMaxExposure";
            this.panelMaxExposure.Size = new System.Drawing.Size(192, 29);
            this.panelMaxExposure.TabIndex = 10;
            // 
            // textBoxMaxExposure
            // 
            this.textBoxMaxExposure.Location = new System.Drawing.Point(91, 4);
            this.textBoxMaxExposure.Name = "textBoxMaxExposure";
            this.textBoxMaxExposure.Size = new System.Drawing.Size(101, 20);
            this.textBoxMaxExposure.TabIndex = 18;
            this.textBoxMaxExposure.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMaxExposure_KeyDown);
            this.textBoxMaxExposure.Leave += new System.EventHandler(this.textBoxMaxExposure_Leave);
            // 
            // labelMaxExposure
            // 
            this.labelMaxExposure.Location = new System.Drawing.Point(0, 0);
            this.labelMaxExposure.Name = "labelMaxExposure";
            this.labelMaxExposure.Size = new System.Drawing.Size(95, 29);
            this.labelMaxExposure.TabIndex = 4;
            this.labelMaxExposure.Text = "Maximum exposure (us)";
            this.labelMaxExposure.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBoxManual
            // 
            this.groupBoxManual.Controls.Add(this.panelExposure);
            this.groupBoxManual.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxManual.Location = new System.Drawing.Point(27, 124);
            this.groupBoxManual.Name = "groupBoxManual";
            this.groupBoxManual.Size = new System.Drawing.Size(202, 47);
            this.groupBoxManual.TabIndex = 13;
            this.groupBoxManual.TabStop = false;
            // 
            // panelExposure
            // 
            this.panelExposure.Controls.Add(this.labelExposure);
            this.panelExposure.Controls.Add(this.textBoxExposure);
            this.panelExposure.Location = new System.Drawing.Point(6, 13);
            this.panelExposure.Name = "panelExposure";
            this.panelExposure.Size = new System.Drawing.Size(192, 21);
            this.panelExposure.TabIndex = 1;
            // 
            // labelExposure
            // 
            this.labelExposure.Location = new System.Drawing.Point(0, 4);
            this.labelExposure.Name = "labelExposure";
            this.labelExposure.Size = new System.Drawing.Size(85, 23);
            this.labelExposure.TabIndex = 5;
            this.labelExposure.Text = "Exposure (us)";
            // 
            // textBoxExposure
            // 
            this.textBoxExposure.Location = new System.Drawing.Point(91, 0);
            this.textBoxExposure.MaxLength = 6;
            this.textBoxExposure.Name = "textBoxExposure";
            this.textBoxExposure.Size = new System.Drawing.Size(101, 20);
            this.textBoxExposure.TabIndex = 17;
            this.textBoxExposure.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxExposure_KeyDown);
            this.textBoxExposure.Leave += new System.EventHandler(this.textBoxExposure_Leave);
            // 
            // panelGain
            // 
            this.panelGain.Controls.Add(this.labelGain);
            this.panelGain.Controls.Add(this.panelGainRange);
            this.panelGain.Controls.Add(this.textBoxGain);
            this.panelGain.Controls.Add(this.trackBarGain);
            this.panelGain.Location = new System.Drawing.Point(255, 39);
            this.panelGain.Name = "panelGain";
            this.panelGain.Size = new System.Drawing.Size(192, 48);
            this.panelGain.TabIndex = 1;
            // 
            // labelGain
            // 
            this.labelGain.Location = new System.Drawing.Point(0, 2);
            this.labelGain.Name = "labelGain";
            this.labelGain.Size = new System.Drawing.Size(67, 41);
            this.labelGain.TabIndex = 0;
            this.labelGain.Text = "Gain:";
            // 
            // panelGainRange
            // 
            this.panelGainRange.Controls.Add(this.labelGainLowest);
            this.panelGainRange.Controls.Add(this.labelGainHighest);
            this.panelGainRange.Location = new System.Drawing.Point(75, 35);
            this.panelGainRange.Name = "panelGainRange";
            this.panelGainRange.Size = new System.Drawing.Size(80, 13);
            this.panelGainRange.TabIndex = 18;
            // 
            // labelGainLowest
            // 
            this.labelGainLowest.AutoSize = true;
            this.labelGainLowest.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelGainLowest.Location = new System.Drawing.Point(0, 0);
            this.labelGainLowest.Name = "labelGainLowest";
            this.labelGainLowest.Size = new System.Drawing.Size(35, 13);
            this.labelGainLowest.TabIndex = 3;
            this.labelGainLowest.Text = "label1";
            // 
            // labelGainHighest
            // 
            this.labelGainHighest.AutoSize = true;
            this.labelGainHighest.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelGainHighest.Location = new System.Drawing.Point(45, 0);
            this.labelGainHighest.Name = "labelGainHighest";
            this.labelGainHighest.Size = new System.Drawing.Size(35, 13);
            this.labelGainHighest.TabIndex = 4;
            this.labelGainHighest.Text = "label1";
            this.labelGainHighest.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textBoxGain
            // 
            this.textBoxGain.Location = new System.Drawing.Point(167, 0);
            this.textBoxGain.Name = "textBoxGain";
            this.textBoxGain.Size = new System.Drawing.Size(24, 20);
            this.textBoxGain.TabIndex = 2;
            this.textBoxGain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxGain_KeyDown);
            this.textBoxGain.Leave += new System.EventHandler(this.textBoxGain_Leave);
            // 
            // trackBarGain
            // 
            this.trackBarGain.Location = new System.Drawing.Point(67, 0);
            this.trackBarGain.Maximum = 19;
            this.trackBarGain.Minimum = 1;
            this.trackBarGain.Name = "trackBarGain";
            this.trackBarGain.Size = new System.Drawing.Size(98, 45);
            this.trackBarGain.TabIndex = 1;
            this.trackBarGain.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarGain.Value = 1;
            this.trackBarGain.ValueChanged += new System.EventHandler(this.trackBarGain_ValueChanged);
            this.trackBarGain.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarGain_KeyUp);
            this.trackBarGain.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarGain_MouseUp);
            // 
            // groupBoxAuto
            // 
            this.groupBoxAuto.Controls.Add(this.panelBrightnessRange);
            this.groupBoxAuto.Controls.Add(this.trackBarBrightness);
            this.groupBoxAuto.Controls.Add(this.labelTargetBrightness);
            this.groupBoxAuto.Controls.Add(this.textBoxTargetBrightness);
            this.groupBoxAuto.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxAuto.Location = new System.Drawing.Point(27, 34);
            this.groupBoxAuto.Name = "groupBoxAuto";
            this.groupBoxAuto.Size = new System.Drawing.Size(202, 72);
            this.groupBoxAuto.TabIndex = 11;
            this.groupBoxAuto.TabStop = false;
            // 
            // panelBrightnessRange
            // 
            this.panelBrightnessRange.Controls.Add(this.labelTargetBrightnessMin);
            this.panelBrightnessRange.Controls.Add(this.labelTargetBrightnessMax);
            this.panelBrightnessRange.Location = new System.Drawing.Point(82, 52);
            this.panelBrightnessRange.Name = "panelBrightnessRange";
            this.panelBrightnessRange.Size = new System.Drawing.Size(80, 13);
            this.panelBrightnessRange.TabIndex = 5;
            // 
            // labelTargetBrightnessMin
            // 
            this.labelTargetBrightnessMin.AutoSize = true;
            this.labelTargetBrightnessMin.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelTargetBrightnessMin.Location = new System.Drawing.Point(0, 0);
            this.labelTargetBrightnessMin.Name = "labelTargetBrightnessMin";
            this.labelTargetBrightnessMin.Size = new System.Drawing.Size(35, 13);
            this.labelTargetBrightnessMin.TabIndex = 3;
            this.labelTargetBrightnessMin.Text = "label1";
            // 
            // labelTargetBrightnessMax
            // 
            this.labelTargetBrightnessMax.AutoSize = true;
            this.labelTargetBrightnessMax.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelTargetBrightnessMax.Location = new System.Drawing.Point(45, 0);
            this.labelTargetBrightnessMax.Name = "labelTargetBrightnessMax";
            this.labelTargetBrightnessMax.Size = new System.Drawing.Size(35, 13);
            this.labelTargetBrightnessMax.TabIndex = 4;
            this.labelTargetBrightnessMax.Text = "label1";
            this.labelTargetBrightnessMax.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // trackBarBrightness
            // 
            this.trackBarBrightness.LargeChange = 20;
            this.trackBarBrightness.Location = new System.Drawing.Point(74, 17);
            this.trackBarBrightness.Maximum = 255;
            this.trackBarBrightness.Name = "trackBarBrightness";
            this.trackBarBrightness.Size = new System.Drawing.Size(98, 45);
            this.trackBarBrightness.TabIndex = 1;
            this.trackBarBrightness.TickFrequency = 50;
            this.trackBarBrightness.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarBrightness.ValueChanged += new System.EventHandler(this.trackBarBrightness_ValueChanged);
            this.trackBarBrightness.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarBrightness_KeyUp);
            this.trackBarBrightness.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarBrightness_MouseUp);
            // 
            // labelTargetBrightness
            // 
            this.labelTargetBrightness.Location = new System.Drawing.Point(7, 19);
            this.labelTargetBrightness.Name = "labelTargetBrightness";
            this.labelTargetBrightness.Size = new System.Drawing.Size(67, 34);
            this.labelTargetBrightness.TabIndex = 0;
            this.labelTargetBrightness.Text = "Target Brightness";
            // 
            // textBoxTargetBrightness
            // 
            this.textBoxTargetBrightness.Location = new System.Drawing.Point(174, 17);
            this.textBoxTargetBrightness.Name = "textBoxTargetBrightness";
            this.textBoxTargetBrightness.Size = new System.Drawing.Size(24, 20);
            this.textBoxTargetBrightness.TabIndex = 2;
            this.textBoxTargetBrightness.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxTargetBrightness_KeyDown);
            this.textBoxTargetBrightness.Leave += new System.EventHandler(this.textBoxTargetBrightness_Leave);
            // 
            // radioButtonManual
            // 
            this.radioButtonManual.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonManual.Location = new System.Drawing.Point(10, 124);
            this.radioButtonManual.Name = "radioButtonManual";
            this.radioButtonManual.Size = new System.Drawing.Size(16, 24);
            this.radioButtonManual.TabIndex = 12;
            // 
            // radioButtonAuto
            // 
            this.radioButtonAuto.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonAuto.Location = new System.Drawing.Point(11, 34);
            this.radioButtonAuto.Name = "radioButtonAuto";
            this.radioButtonAuto.Size = new System.Drawing.Size(15, 24);
            this.radioButtonAuto.TabIndex = 9;
            this.radioButtonAuto.CheckedChanged += new System.EventHandler(this.radioButtonAuto_CheckedChanged);
            // 
            // groupBoxImageMirroring
            // 
            this.groupBoxImageMirroring.Controls.Add(this.checkBoxFlipVertical);
            this.groupBoxImageMirroring.Controls.Add(this.checkBoxFlipHorizontal);
            this.groupBoxImageMirroring.Location = new System.Drawing.Point(27, 189);
            this.groupBoxImageMirroring.Name = "groupBoxImageMirroring";
            this.groupBoxImageMirroring.Size = new System.Drawing.Size(202, 78);
            this.groupBoxImageMirroring.TabIndex = 14;
            this.groupBoxImageMirroring.TabStop = false;
            this.groupBoxImageMirroring.Text = "image mirroring";
            // 
            // checkBoxFlipVertical
            // 
            this.checkBoxFlipVertical.AutoSize = true;
            this.checkBoxFlipVertical.Location = new System.Drawing.Point(7, 50);
            this.checkBoxFlipVertical.Name = "checkBoxFlipVertical";
            this.checkBoxFlipVertical.Size = new System.Drawing.Size(76, 17);
            this.checkBoxFlipVertical.TabIndex = 1;
            this.checkBoxFlipVertical.Text = "flip vertical";
            this.checkBoxFlipVertical.UseVisualStyleBackColor = true;
            this.checkBoxFlipVertical.CheckedChanged += new System.EventHandler(this.checkBoxFlipVertical_CheckedChanged);
            // 
            // checkBoxFlipHorizontal
            // 
            this.checkBoxFlipHorizontal.AutoSize = true;
            this.checkBoxFlipHorizontal.Location = new System.Drawing.Point(7, 27);
            this.checkBoxFlipHorizontal.Name = "checkBoxFlipHorizontal";
            this.checkBoxFlipHorizontal.Size = new System.Drawing.Size(87, 17);
            this.checkBoxFlipHorizontal.TabIndex = 0;
            this.checkBoxFlipHorizontal.Text = "flip horizontal";
            this.checkBoxFlipHorizontal.UseVisualStyleBackColor = true;
            this.checkBoxFlipHorizontal.CheckedChanged += new System.EventHandler(this.checkBoxFlipHorizontal_CheckedChanged);
            // 
            // ImagerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxImageMirroring);
            this.Controls.Add(this.panelMaxExposure);
            this.Controls.Add(this.panelGain);
            this.Controls.Add(this.groupBoxManual);
            this.Controls.Add(this.groupBoxAuto);
            this.Controls.Add(this.radioButtonManual);
            this.Controls.Add(this.radioButtonAuto);
            this.Name = "ImagerControl";
            this.Size = new System.Drawing.Size(450, 270);
            this.panelMaxExposure.ResumeLayout(false);
            this.panelMaxExposure.PerformLayout();
            this.groupBoxManual.ResumeLayout(false);
            this.panelExposure.ResumeLayout(false);
            this.panelExposure.PerformLayout();
            this.panelGain.ResumeLayout(false);
            this.panelGain.PerformLayout();
            this.panelGainRange.ResumeLayout(false);
            this.panelGainRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarGain)).EndInit();
            this.groupBoxAuto.ResumeLayout(false);
            this.groupBoxAuto.PerformLayout();
            this.panelBrightnessRange.ResumeLayout(false);
            this.panelBrightnessRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBrightness)).EndInit();
            this.groupBoxImageMirroring.ResumeLayout(false);
            this.groupBoxImageMirroring.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
		#endregion Component Designer generated code
	}
}
