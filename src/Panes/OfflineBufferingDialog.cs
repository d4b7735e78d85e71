/*
 * Pane that binds three offline-buffering parameters (an enabled flag, a buffer size and an
 * overwrite flag) to two check boxes and a spin box, found by path among the manager's current
 * parameters. Setting Manager to one with a SetupContainer runs Init. Init shows only the controls
 * whose parameter exists, copies each value in, and subscribes so parameter changes flow back to
 * the controls; control events write user edits to the parameters. Setting Manager to null runs
 * UnInit to detach those handlers. Changes of dependent parameters re-evaluate each control's Show
 * and State expressions.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Pane that edits offline result buffering: whether the reader keeps the results it cannot
	/// send while the host is unreachable, how many it keeps, and whether new results overwrite
	/// the oldest once the buffer is full.
	/// </summary>
	public class OfflineBufferingDialog : PaneDialogBase
	{
		#region Fields

		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel panelBack;
		private System.Windows.Forms.GroupBox groupBoxOfflineBuffering;
		private System.Windows.Forms.CheckBox checkBoxOfflineBuffering;
		private System.Windows.Forms.Label labelResultsToBuffer;
		private System.Windows.Forms.NumericUpDown numericUpDownResultsToBuffer;
		private System.Windows.Forms.CheckBox checkBoxAllowBufferOverwrite;

		/// <summary>
		/// These hold the parameters found by the last Init. A null one has its control hidden and
		/// no value handler attached.
		/// </summary>
		private BooleanParameter enabledParameter = null;
		private IntegerParameter resultsToBufferParameter = null;
		private BooleanParameter allowOverwriteParameter = null;
		private ManagerBase mManager;

		/// <summary>
		/// An as cast in Init turns a missing path, or a parameter of another type, into null.
		/// </summary>
		private string enabledPathId = "/Communication/Offline buffering/Enabled";
		private string resultsToBufferPathId = "/Communication/Offline buffering/Results to buffer";
		private string allowOverwritePathId = "/Communication/Offline buffering/Allow buffer overwrite";

		#endregion

		/// <summary>
		/// Constructor.
		/// </summary>
		public OfflineBufferingDialog() : base()
		{
			InitializeComponent();
			this.Text = this.TitleText = UIResources.GetString("OfflineBufferingDialogName");
			this.Name = UIResources.GetString("OfflineBufferingDialogNameEnglish");
		}

		public override void SetLanguage()
		{
			this.Text = this.TitleText = UIResources.GetString("OfflineBufferingDialogName");
			this.Name = UIResources.GetString("OfflineBufferingDialogNameEnglish");
			groupBoxOfflineBuffering.Text = UIResources.GetString("gbOfflineBuffering");
			checkBoxOfflineBuffering.Text = UIResources.GetString("cbOfflineBuffering");
			labelResultsToBuffer.Text = UIResources.GetString("lblResultsToBuffer");
			checkBoxAllowBufferOverwrite.Text = UIResources.GetString("cbAllowBufferOverwrite");
		}

		/// <summary>
		/// DockStyle property.
		/// </summary>
		[Category("Layout")]
		[Description("This is the dockstyle that the dialog was designed to have")]
		[Browsable(true)]
		public override DockStyle RecommendedDockStyle
		{
			get { return DockStyle.None; }
		}

		/// <summary>
		/// A non-null manager initializes the dialog when its SetupContainer exists; null
		/// uninitializes it while the old manager is still held.
		/// </summary>
		public override ManagerBase Manager
		{
			get { return this.mManager; }
			set
			{
				// The manager is stored before Init because Init looks up the parameters through
				// mManager. Without a SetupContainer the manager is kept but nothing is bound.
				if (value != null)
				{
					mManager = value;
					if (mManager.SetupContainer != null)
					{
						this.Init();
					}
				}
				else if (this.mManager != null)
				{
					// UnInit works on the old parameter fields; the manager is cleared only after
					// the handlers are detached. Setting null when no manager is held does
					// nothing.
					this.UnInit();
					mManager = value;
				}
			}
		}

		#region Init / UnInit

		/// <summary>
		/// Binds the controls to the parameters; a parameter the device lacks hides its control,
		/// and a device with none of them leaves the dialog inactive.
		/// </summary>
		private void Init()
		{
			// Empties what the previous Init filled, so a rebind does not duplicate parameters or
			// table view rows.
			mContentParameters.Clear();
			ClearTableViewNodes();
			AddTableViewNode(new TableViewHeaderNode(this, 1));

			enabledParameter = mManager.CurrentParameter(enabledPathId) as BooleanParameter;
			checkBoxOfflineBuffering.Visible = enabledParameter != null;
			if (enabledParameter != null)
			{
				mContentParameters.Add(enabledParameter);
				AddTableViewNode(new TableViewBooleanNode(checkBoxOfflineBuffering, enabledParameter));
				// Copying the value into the check box raises CheckedChanged, which passes the box
				// and this parameter to HandleCheckboxBoundToParam.
				checkBoxOfflineBuffering.Checked = enabledParameter.Value;
				enabledParameter.ValueChanged += new ParameterValueChangedHandler(enabledParameter_ValueChanged);
			}

			resultsToBufferParameter = mManager.CurrentParameter(resultsToBufferPathId) as IntegerParameter;
			labelResultsToBuffer.Visible = numericUpDownResultsToBuffer.Visible = resultsToBufferParameter != null;
			if (resultsToBufferParameter != null)
			{
				mContentParameters.Add(resultsToBufferParameter);
				AddTableViewNode(new TableViewIntegerNode(labelResultsToBuffer, resultsToBufferParameter));
				// Range and step are set before Value because NumericUpDown throws
				// ArgumentOutOfRangeException for a Value outside Minimum to Maximum. Example: for
				// Min 1, Max 1000 and a value of 500, setting 500 first against the default
				// Maximum of 100 would throw.
				numericUpDownResultsToBuffer.Minimum = resultsToBufferParameter.Min;
				numericUpDownResultsToBuffer.Maximum = resultsToBufferParameter.Max;
				numericUpDownResultsToBuffer.Increment = resultsToBufferParameter.Step;
				numericUpDownResultsToBuffer.Value = resultsToBufferParameter.Value;
				// Setting the spin box Value from this handler raises its ValueChanged, which
				// writes the same number back to the parameter.
				resultsToBufferParameter.ValueChanged += new ParameterValueChangedHandler(resultsToBufferParameter_ValueChanged);
			}

			allowOverwriteParameter = mManager.CurrentParameter(allowOverwritePathId) as BooleanParameter;
			checkBoxAllowBufferOverwrite.Visible = allowOverwriteParameter != null;
			if (allowOverwriteParameter != null)
			{
				mContentParameters.Add(allowOverwriteParameter);
				AddTableViewNode(new TableViewBooleanNode(checkBoxAllowBufferOverwrite, allowOverwriteParameter));
				checkBoxAllowBufferOverwrite.Checked = allowOverwriteParameter.Value;
				allowOverwriteParameter.ValueChanged += new ParameterValueChangedHandler(allowOverwriteParameter_ValueChanged);
			}

			SubscribeDependentParams();
		}

		/// <summary>
		/// Removes the handlers Init attached.
		/// </summary>
		private void UnInit()
		{
			// Each removal builds a new delegate, yet it detaches the one Init added, because
			// delegates compare equal by target and method.
			if (enabledParameter != null)
			{
				enabledParameter.ValueChanged -= new ParameterValueChangedHandler(enabledParameter_ValueChanged);
			}
			if (resultsToBufferParameter != null)
			{
				resultsToBufferParameter.ValueChanged -= new ParameterValueChangedHandler(resultsToBufferParameter_ValueChanged);
			}
			if (allowOverwriteParameter != null)
			{
				allowOverwriteParameter.ValueChanged -= new ParameterValueChangedHandler(allowOverwriteParameter_ValueChanged);
			}
			// mContentParameters and the parameter fields are left as they are; the next Init
			// clears or replaces them.
			UnSubscribeDependentParams();
			ClearTableViewNodes();
		}

		#endregion

		#region Event handlers

		private void enabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			checkBoxOfflineBuffering.Checked = enabledParameter.Value;
		}

		private void resultsToBufferParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			numericUpDownResultsToBuffer.Value = resultsToBufferParameter.Value;
		}

		private void allowOverwriteParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			checkBoxAllowBufferOverwrite.Checked = allowOverwriteParameter.Value;
		}

		private void checkBoxOfflineBuffering_CheckedChanged(object sender, EventArgs e)
		{
			PaneBase.HandleCheckboxBoundToParam(checkBoxOfflineBuffering, enabledParameter);
		}

		private void numericUpDownResultsToBuffer_ValueChanged(object sender, EventArgs e)
		{
			// The spin box can change value while no parameter is bound, before Init or on a
			// device without this parameter, hence the null check.
			if (resultsToBufferParameter != null)
			{
				resultsToBufferParameter.Value = (int)numericUpDownResultsToBuffer.Value;
			}
		}

		private void checkBoxAllowBufferOverwrite_CheckedChanged(object sender, EventArgs e)
		{
			PaneBase.HandleCheckboxBoundToParam(checkBoxAllowBufferOverwrite, allowOverwriteParameter);
		}

		/// <summary>
		/// The buffer size and the overwrite flag follow their Show and State expressions, which
		/// normally depend on the enabled flag.
		/// </summary>
		protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// Expressions are evaluated through the manager, so nothing is updated while none is
			// held.
			if (mManager == null)
				return;
			if (enabledParameter != null)
			{
				// For each control, Show drives Visible and State drives Enabled. A parameter the
				// device lacks is skipped, so its control stays hidden as Init left it.
				checkBoxOfflineBuffering.Visible = mManager.EvaluateExpression(enabledParameter.Show, enabledParameter);
				checkBoxOfflineBuffering.Enabled = mManager.EvaluateExpression(enabledParameter.State, enabledParameter);
			}
			if (resultsToBufferParameter != null)
			{
				// The label and the spin box take one shared result, so they hide and grey out
				// together.
				labelResultsToBuffer.Visible = numericUpDownResultsToBuffer.Visible =
					mManager.EvaluateExpression(resultsToBufferParameter.Show, resultsToBufferParameter);
				labelResultsToBuffer.Enabled = numericUpDownResultsToBuffer.Enabled =
					mManager.EvaluateExpression(resultsToBufferParameter.State, resultsToBufferParameter);
			}
			if (allowOverwriteParameter != null)
			{
				checkBoxAllowBufferOverwrite.Visible = mManager.EvaluateExpression(allowOverwriteParameter.Show, allowOverwriteParameter);
				checkBoxAllowBufferOverwrite.Enabled = mManager.EvaluateExpression(allowOverwriteParameter.State, allowOverwriteParameter);
			}
		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify the contents of this method with
		/// the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panelBack = new System.Windows.Forms.Panel();
			this.groupBoxOfflineBuffering = new System.Windows.Forms.GroupBox();
			this.checkBoxOfflineBuffering = new System.Windows.Forms.CheckBox();
			this.labelResultsToBuffer = new System.Windows.Forms.Label();
			this.numericUpDownResultsToBuffer = new System.Windows.Forms.NumericUpDown();
			this.checkBoxAllowBufferOverwrite = new System.Windows.Forms.CheckBox();
			this.panelBack.SuspendLayout();
			this.groupBoxOfflineBuffering.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownResultsToBuffer)).BeginInit();
			this.SuspendLayout();
			// 
			// panelBack
			// 
			this.panelBack.Controls.Add(this.groupBoxOfflineBuffering);
			this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBack.Location = new System.Drawing.Point(0, 32);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(464, 136);
			this.panelBack.TabIndex = 2;
			// 
			// groupBoxOfflineBuffering
			// 
			this.groupBoxOfflineBuffering.Controls.Add(this.checkBoxOfflineBuffering);
			this.groupBoxOfflineBuffering.Controls.Add(this.labelResultsToBuffer);
			this.groupBoxOfflineBuffering.Controls.Add(this.numericUpDownResultsToBuffer);
			this.groupBoxOfflineBuffering.Controls.Add(this.checkBoxAllowBufferOverwrite);
			this.groupBoxOfflineBuffering.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxOfflineBuffering.Location = new System.Drawing.Point(0, 0);
			this.groupBoxOfflineBuffering.Name = "groupBoxOfflineBuffering";
			this.groupBoxOfflineBuffering.Size = new System.Drawing.Size(464, 112);
			this.groupBoxOfflineBuffering.TabIndex = 0;
			this.groupBoxOfflineBuffering.TabStop = false;
			this.groupBoxOfflineBuffering.Text = "Offline buffering";
			// 
			// checkBoxOfflineBuffering
			// 
			this.checkBoxOfflineBuffering.AutoSize = true;
			this.checkBoxOfflineBuffering.Location = new System.Drawing.Point(16, 24);
			this.checkBoxOfflineBuffering.Name = "checkBoxOfflineBuffering";
			this.checkBoxOfflineBuffering.Size = new System.Drawing.Size(140, 17);
			this.checkBoxOfflineBuffering.TabIndex = 0;
			this.checkBoxOfflineBuffering.Text = "Offline buffering";
			this.checkBoxOfflineBuffering.CheckedChanged += new System.EventHandler(this.checkBoxOfflineBuffering_CheckedChanged);
			// 
			// labelResultsToBuffer
			// 
			this.labelResultsToBuffer.Location = new System.Drawing.Point(16, 54);
			this.labelResultsToBuffer.Name = "labelResultsToBuffer";
			this.labelResultsToBuffer.Size = new System.Drawing.Size(160, 16);
			this.labelResultsToBuffer.TabIndex = 1;
			this.labelResultsToBuffer.Text = "Results to buffer:";
			// 
			// numericUpDownResultsToBuffer
			// 
			this.numericUpDownResultsToBuffer.Location = new System.Drawing.Point(184, 52);
			this.numericUpDownResultsToBuffer.Name = "numericUpDownResultsToBuffer";
			this.numericUpDownResultsToBuffer.Size = new System.Drawing.Size(80, 20);
			this.numericUpDownResultsToBuffer.TabIndex = 2;
			this.numericUpDownResultsToBuffer.ValueChanged += new System.EventHandler(this.numericUpDownResultsToBuffer_ValueChanged);
			// 
			// checkBoxAllowBufferOverwrite
			// 
			this.checkBoxAllowBufferOverwrite.AutoSize = true;
			this.checkBoxAllowBufferOverwrite.Location = new System.Drawing.Point(16, 82);
			this.checkBoxAllowBufferOverwrite.Name = "checkBoxAllowBufferOverwrite";
			this.checkBoxAllowBufferOverwrite.Size = new System.Drawing.Size(140, 17);
			this.checkBoxAllowBufferOverwrite.TabIndex = 3;
			this.checkBoxAllowBufferOverwrite.Text = "Allow buffer overwrite";
			this.checkBoxAllowBufferOverwrite.CheckedChanged += new System.EventHandler(this.checkBoxAllowBufferOverwrite_CheckedChanged);
			// 
			// OfflineBufferingDialog
			// 
			this.Controls.Add(this.panelBack);
			this.Name = "OfflineBufferingDialog";
			this.Size = new System.Drawing.Size(464, 168);
			this.Controls.SetChildIndex(this.panelBack, 0);
			this.panelBack.ResumeLayout(false);
			this.groupBoxOfflineBuffering.ResumeLayout(false);
			this.groupBoxOfflineBuffering.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownResultsToBuffer)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is created in InitializeComponent, so after construction it is non-null
			// here.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
