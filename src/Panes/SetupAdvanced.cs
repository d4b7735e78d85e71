/*
 * Binds one read setup's automatic-exposure checkbox and its exposure, gain and target-brightness
 * boxes to parameters looked up by path in that setup. Init clears the base class's parameter list
 * and table nodes, then looks up each path and keeps its own reference only to the auto-regulation
 * parameter, because it alone is synced by hand in both directions: a parameter change sets the
 * checkbox, and a checkbox change goes through PaneBase.HandleCheckboxBoundToParam. UnInit
 * detaches that handler and calls Release, so each Init needs its matching UnInit before the next
 * Init on the same parameter, or the handler is attached twice. When a dependent parameter
 * changes, the checkbox's visibility and enabled state are worked out again from the parameter's
 * Show and State expressions.
 */
using System;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// The advanced block of one read setup: automatic exposure, and the exposure, gain and target
	/// brightness the setup uses. Pass the setup to edit to Init; every value is that setup's own
	/// copy of the parameter.
	/// </summary>
	public class SetupAdvanced : ParameterBoxTabPageBase
	{
		#region Private Members

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The setup from the last Init; all four path lookups read from it.
		/// </summary>
		private SetupTree mSetup;

		/// <summary>
		/// Null before Init, after UnInit, or when the setup has no BooleanParameter at its path;
		/// every use but the parameter's own change handler checks for null.
		/// </summary>
		private BooleanParameter autoRegulationParameter;

		/// <summary>
		/// Paths into the setup's content; a path the setup lacks leaves its control unbound.
		/// </summary>
		private string autoRegulationPathId = "/Camera/Auto regulation";
		private string exposurePathId = "/Camera/Exposure [us]";
		private string gainPathId = "/Camera/Gain";
		private string targetBrightnessPathId = "/Camera/Target brightness";

		#endregion

		#region Constructor, Dispose, Init and UnInit

		/// <summary>
		/// Initialize a new advanced setup block.
		/// </summary>
		public SetupAdvanced()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		public override void SetLanguage()
		{
			groupBoxAdvanced.Text = UIResources.GetString("MenuButtonItemViewAdvanced");
			checkBoxAutoRegulation.Text = UIResources.GetString("cbAutoRegulation");
			labelExposure.Text = UIResources.GetString("lblExposure_us");
			labelGain.Text = UIResources.GetString("lblGain");
			labelTargetBrightness.Text = UIResources.GetString("lblBrightness");
		}

		/// <summary>
		/// Binds the controls to the parameters of one read setup.
		/// </summary>
		/// <param name="setupTree">Setup to edit.</param>
		/// <param name="manager">Manager used to evaluate parameter expressions.</param>
		public void Init(SetupTree setupTree, ManagerBase manager)
		{
			if (setupTree == null)
			{
				throw new ArgumentNullException("setupTree");
			}
			// Emptied first so that an Init on a second setup does not keep the first setup's
			// parameters and table nodes.
			mContentParameters.Clear();
			ClearTableViewNodes();
			mSetup = setupTree;
			mManager = manager;

			// The as cast gives null both for a missing path and for a parameter of another type.
			autoRegulationParameter = mSetup.ContentDataObject(autoRegulationPathId) as BooleanParameter;
			checkBoxAutoRegulation.Visible = autoRegulationParameter != null;
			if (autoRegulationParameter != null)
			{
				mContentParameters.Add(autoRegulationParameter);
				AddTableViewNode(new TableViewBooleanNode(checkBoxAutoRegulation, autoRegulationParameter));
				// Setting Checked raises CheckedChanged; the field is already assigned by this
				// point, so that handler sees the parameter and does not skip it.
				checkBoxAutoRegulation.Checked = autoRegulationParameter.Value;
				autoRegulationParameter.ValueChanged += new ParameterValueChangedHandler(autoRegulationParameter_ValueChanged);
			}

			// Each lookup is cast on its own, so one missing path leaves the other two boxes
			// bound.
			BindInteger(labelExposure, numericUpDownExposure, mSetup.ContentDataObject(exposurePathId) as IntegerParameter);
			BindInteger(labelGain, numericUpDownGain, mSetup.ContentDataObject(gainPathId) as IntegerParameter);
			BindInteger(labelTargetBrightness, numericUpDownTargetBrightness, mSetup.ContentDataObject(targetBrightnessPathId) as IntegerParameter);

			// Comes after every parameter has been added to mContentParameters.
			SubscribeDependentParams();
		}

		/// <summary>
		/// Removes the handlers Init attached.
		/// </summary>
		/// <param name="setupTree">setup being unloaded.</param>
		/// <param name="manager">manager the setup was loaded with.</param>
		public void UnInit(SetupTree setupTree, ManagerBase manager)
		{
			if (autoRegulationParameter != null)
			{
				// A new delegate removes the earlier one because delegates compare equal by target
				// and method.
				autoRegulationParameter.ValueChanged -= new ParameterValueChangedHandler(autoRegulationParameter_ValueChanged);
			}
			Release();
			// Cleared after the handler is removed, so the checkbox handler and the dependency
			// handler skip it from now on.
			autoRegulationParameter = null;
		}

		#endregion

		#region Event Handlers

		private void autoRegulationParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// No null check is needed here: the handler is attached only to a non-null parameter
			// and removed before the field is cleared.
			checkBoxAutoRegulation.Checked = autoRegulationParameter.Value;
		}

		private void checkBoxAutoRegulation_CheckedChanged(object sender, EventArgs e)
		{
			if (autoRegulationParameter != null)
			{
				PaneBase.HandleCheckboxBoundToParam(checkBoxAutoRegulation, autoRegulationParameter);
			}
		}

		/// <summary>
		/// The exposure and gain boxes normally depend on automatic exposure being off.
		/// </summary>
		protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// The base handler runs first; mManager stays null until Init, so before then only the
			// base class reacts. Show decides Visible, which replaces the Visible set in Init, and
			// State decides Enabled.
			base.paramToSubscribe_ValueChanged(sender, e);
			if (mManager == null)
				return;
			if (autoRegulationParameter != null)
			{
				checkBoxAutoRegulation.Visible = mManager.EvaluateExpression(autoRegulationParameter.Show, autoRegulationParameter);
				checkBoxAutoRegulation.Enabled = mManager.EvaluateExpression(autoRegulationParameter.State, autoRegulationParameter);
			}
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBoxAdvanced = new System.Windows.Forms.GroupBox();
			this.checkBoxAutoRegulation = new System.Windows.Forms.CheckBox();
			this.labelExposure = new System.Windows.Forms.Label();
			this.numericUpDownExposure = new System.Windows.Forms.NumericUpDown();
			this.labelGain = new System.Windows.Forms.Label();
			this.numericUpDownGain = new System.Windows.Forms.NumericUpDown();
			this.labelTargetBrightness = new System.Windows.Forms.Label();
			this.numericUpDownTargetBrightness = new System.Windows.Forms.NumericUpDown();
			this.groupBoxAdvanced.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownExposure)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownGain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTargetBrightness)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBoxAdvanced
			// 
			this.groupBoxAdvanced.Controls.Add(this.checkBoxAutoRegulation);
			this.groupBoxAdvanced.Controls.Add(this.labelExposure);
			this.groupBoxAdvanced.Controls.Add(this.numericUpDownExposure);
			this.groupBoxAdvanced.Controls.Add(this.labelGain);
			this.groupBoxAdvanced.Controls.Add(this.numericUpDownGain);
			this.groupBoxAdvanced.Controls.Add(this.labelTargetBrightness);
			this.groupBoxAdvanced.Controls.Add(this.numericUpDownTargetBrightness);
			this.groupBoxAdvanced.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxAdvanced.Location = new System.Drawing.Point(0, 0);
			this.groupBoxAdvanced.Name = "groupBoxAdvanced";
			this.groupBoxAdvanced.Size = new System.Drawing.Size(400, 144);
			this.groupBoxAdvanced.TabIndex = 0;
			this.groupBoxAdvanced.TabStop = false;
			this.groupBoxAdvanced.Text = "Advanced";
			// 
			// checkBoxAutoRegulation
			// 
			this.checkBoxAutoRegulation.AutoSize = true;
			this.checkBoxAutoRegulation.Location = new System.Drawing.Point(12, 24);
			this.checkBoxAutoRegulation.Name = "checkBoxAutoRegulation";
			this.checkBoxAutoRegulation.Size = new System.Drawing.Size(140, 17);
			this.checkBoxAutoRegulation.TabIndex = 0;
			this.checkBoxAutoRegulation.Text = "Automatic exposure";
			this.checkBoxAutoRegulation.CheckedChanged += new System.EventHandler(this.checkBoxAutoRegulation_CheckedChanged);
			// 
			// labelExposure
			// 
			this.labelExposure.Location = new System.Drawing.Point(12, 55);
			this.labelExposure.Name = "labelExposure";
			this.labelExposure.Size = new System.Drawing.Size(150, 16);
			this.labelExposure.TabIndex = 1;
			this.labelExposure.Text = "Exposure (us):";
			// 
			// numericUpDownExposure
			// 
			this.numericUpDownExposure.Location = new System.Drawing.Point(168, 52);
			this.numericUpDownExposure.Name = "numericUpDownExposure";
			this.numericUpDownExposure.Size = new System.Drawing.Size(80, 20);
			this.numericUpDownExposure.TabIndex = 2;
			this.numericUpDownExposure.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
			// 
			// labelGain
			// 
			this.labelGain.Location = new System.Drawing.Point(12, 83);
			this.labelGain.Name = "labelGain";
			this.labelGain.Size = new System.Drawing.Size(150, 16);
			this.labelGain.TabIndex = 3;
			this.labelGain.Text = "Gain:";
			// 
			// numericUpDownGain
			// 
			this.numericUpDownGain.Location = new System.Drawing.Point(168, 80);
			this.numericUpDownGain.Name = "numericUpDownGain";
			this.numericUpDownGain.Size = new System.Drawing.Size(80, 20);
			this.numericUpDownGain.TabIndex = 4;
			this.numericUpDownGain.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
			// 
			// labelTargetBrightness
			// 
			this.labelTargetBrightness.Location = new System.Drawing.Point(12, 111);
			this.labelTargetBrightness.Name = "labelTargetBrightness";
			this.labelTargetBrightness.Size = new System.Drawing.Size(150, 16);
			this.labelTargetBrightness.TabIndex = 5;
			this.labelTargetBrightness.Text = "Brightness:";
			// 
			// numericUpDownTargetBrightness
			// 
			this.numericUpDownTargetBrightness.Location = new System.Drawing.Point(168, 108);
			this.numericUpDownTargetBrightness.Name = "numericUpDownTargetBrightness";
			this.numericUpDownTargetBrightness.Size = new System.Drawing.Size(80, 20);
			this.numericUpDownTargetBrightness.TabIndex = 6;
			this.numericUpDownTargetBrightness.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
			// 
			// SetupAdvanced
			// 
			this.Controls.Add(this.groupBoxAdvanced);
			this.Name = "SetupAdvanced";
			this.Size = new System.Drawing.Size(400, 144);
			this.groupBoxAdvanced.ResumeLayout(false);
			this.groupBoxAdvanced.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownExposure)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownGain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTargetBrightness)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.GroupBox groupBoxAdvanced;
		private System.Windows.Forms.CheckBox checkBoxAutoRegulation;
		private System.Windows.Forms.Label labelExposure;
		private System.Windows.Forms.NumericUpDown numericUpDownExposure;
		private System.Windows.Forms.Label labelGain;
		private System.Windows.Forms.NumericUpDown numericUpDownGain;
		private System.Windows.Forms.Label labelTargetBrightness;
		private System.Windows.Forms.NumericUpDown numericUpDownTargetBrightness;

		#endregion
	}
}
