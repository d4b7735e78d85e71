/*
 * Binds a wireless idle-timeout integer parameter to a numeric box with a unit label, and a
 * no-timeout boolean parameter to a checkbox. Setting Manager stores it and runs Init only when
 * its SetupContainer exists. Init copies range, step, value and unit into the box, hides the
 * controls of any parameter that is missing and subscribes to value changes. Edits flow back
 * through numericUpDownIdleTimeout_ValueChanged and HandleCheckboxBoundToParam. A
 * dependent-parameter change re-evaluates each parameter's Show and State expressions to set
 * visibility and enabled state. Clearing Manager runs UnInit, which detaches the handlers.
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
	/// Pane that edits the idle timeout of a wireless reader and its no-timeout flag. The value box
	/// and the checkbox stay in step with the device parameters in both directions.
	/// </summary>
	public class TimeoutsWiFiDialog : PaneDialogBase
	{
		#region Fields

		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel panelBack;
		private System.Windows.Forms.GroupBox groupBoxTimeout;
		private System.Windows.Forms.Label labelIdleTimeout;
		private System.Windows.Forms.NumericUpDown numericUpDownIdleTimeout;
		private System.Windows.Forms.Label labelUnit;
		private System.Windows.Forms.CheckBox checkBoxNoTimeout;

		/// <summary>
		/// Null until Init finds an IntegerParameter at idleTimeoutPathId. Handlers that can run
		/// before that check for null first.
		/// </summary>
		private IntegerParameter idleTimeoutParameter = null;
		private BooleanParameter noTimeoutParameter = null;
		/// <summary>
		/// Assigned by the Manager setter even when SetupContainer is null, so the manager held may
		/// never have had Init run for it.
		/// </summary>
		private ManagerBase mManager;

		private string idleTimeoutPathId = "/Power Management/WiFi/Idle timeout";
		private string noTimeoutPathId = "/Power Management/WiFi/No timeout";

		#endregion

		/// <summary>
		/// Constructor.
		/// </summary>
		public TimeoutsWiFiDialog() : base()
		{
			InitializeComponent();
			this.Text = this.TitleText = UIResources.GetString("TimeoutsWiFiDialogName");
			// Name holds the English form while Text holds the localized title.
			this.Name = UIResources.GetString("TimeoutsWiFiDialogNameEnglish");
		}

		public override void SetLanguage()
		{
			this.Text = this.TitleText = UIResources.GetString("TimeoutsWiFiDialogName");
			this.Name = UIResources.GetString("TimeoutsWiFiDialogNameEnglish");
			groupBoxTimeout.Text = UIResources.GetString("gbTimeout");
			labelIdleTimeout.Text = UIResources.GetString("lblIdleTimeout");
			checkBoxNoTimeout.Text = UIResources.GetString("cbNoTimeout");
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
				if (value != null)
				{
					mManager = value;
					// While the manager has no SetupContainer, the controls keep their previous
					// binding or designer state.
					if (mManager.SetupContainer != null)
					{
						this.Init();
					}
				}
				else if (this.mManager != null)
				{
					this.UnInit();
					mManager = value;
				}
			}
		}

		#region Init / UnInit

		/// <summary>
		/// Binds the controls to the parameters; a parameter the device lacks hides its control.
		/// </summary>
		private void Init()
		{
			mContentParameters.Clear();
			ClearTableViewNodes();
			// The header node is added first so it comes before the parameter nodes.
			AddTableViewNode(new TableViewHeaderNode(this, 1));

			idleTimeoutParameter = mManager.CurrentParameter(idleTimeoutPathId) as IntegerParameter;
			if (idleTimeoutParameter == null)
			{
				// Label, box and unit are hidden together, so no orphan unit text remains on the
				// row.
				labelIdleTimeout.Visible = numericUpDownIdleTimeout.Visible = labelUnit.Visible = false;
			}
			else
			{
				mContentParameters.Add(idleTimeoutParameter);
				AddTableViewNode(new TableViewIntegerNode(labelIdleTimeout, idleTimeoutParameter));
				labelIdleTimeout.Visible = numericUpDownIdleTimeout.Visible = labelUnit.Visible = true;
				// Minimum and Maximum come first, or Value may fall outside the old range.
				numericUpDownIdleTimeout.Minimum = idleTimeoutParameter.Min;
				numericUpDownIdleTimeout.Maximum = idleTimeoutParameter.Max;
				// Arrow clicks move by the parameter's Step; with Step 5, one click takes 10 to
				// 15.
				numericUpDownIdleTimeout.Increment = idleTimeoutParameter.Step;
				// NumericUpDown throws for a Value outside Minimum..Maximum. With the designer
				// default range 0..100, a value of 300 is accepted only because Maximum was
				// already raised, for example to 3600.
				numericUpDownIdleTimeout.Value = idleTimeoutParameter.Value;
				// The designer leaves labelUnit empty, so this is where its text comes from.
				labelUnit.Text = idleTimeoutParameter.Unit;
				idleTimeoutParameter.ValueChanged += new ParameterValueChangedHandler(idleTimeoutParameter_ValueChanged);
			}

			noTimeoutParameter = mManager.CurrentParameter(noTimeoutPathId) as BooleanParameter;
			if (noTimeoutParameter == null)
			{
				checkBoxNoTimeout.Visible = false;
			}
			else
			{
				mContentParameters.Add(noTimeoutParameter);
				AddTableViewNode(new TableViewBooleanNode(checkBoxNoTimeout, noTimeoutParameter));
				checkBoxNoTimeout.Visible = true;
				checkBoxNoTimeout.Checked = noTimeoutParameter.Value;
				noTimeoutParameter.ValueChanged += new ParameterValueChangedHandler(noTimeoutParameter_ValueChanged);
			}

			// The group hides only when both parameters are missing.
			groupBoxTimeout.Visible = idleTimeoutParameter != null || noTimeoutParameter != null;
			SubscribeDependentParams();
		}

		/// <summary>
		/// Removes the handlers Init attached.
		/// </summary>
		private void UnInit()
		{
			if (idleTimeoutParameter != null)
			{
				// Removal with a new delegate works because delegates with the same target and
				// method compare equal.
				idleTimeoutParameter.ValueChanged -= new ParameterValueChangedHandler(idleTimeoutParameter_ValueChanged);
			}
			if (noTimeoutParameter != null)
			{
				noTimeoutParameter.ValueChanged -= new ParameterValueChangedHandler(noTimeoutParameter_ValueChanged);
			}
			UnSubscribeDependentParams();
			ClearTableViewNodes();
		}

		#endregion

		#region Event handlers

		private void idleTimeoutParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// The box's range was set from the same parameter in Init, so its own values normally
			// fit. Setting Value raises the box's ValueChanged when it differs.
			numericUpDownIdleTimeout.Value = idleTimeoutParameter.Value;
		}

		private void noTimeoutParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			checkBoxNoTimeout.Checked = noTimeoutParameter.Value;
		}

		/// <summary>
		/// Writes the typed value; the parameter ignores an unchanged value, so the echo from
		/// idleTimeoutParameter_ValueChanged ends here.
		/// </summary>
		private void numericUpDownIdleTimeout_ValueChanged(object sender, EventArgs e)
		{
			if (idleTimeoutParameter != null)
			{
				// The cast drops any fraction of the decimal; with default zero decimal places the
				// box holds whole numbers, so 30m becomes 30.
				idleTimeoutParameter.Value = (int)numericUpDownIdleTimeout.Value;
			}
		}

		private void checkBoxNoTimeout_CheckedChanged(object sender, EventArgs e)
		{
			// This is the same PaneBase helper the test-mode pane uses to push a checkbox state
			// into its parameter.
			PaneBase.HandleCheckboxBoundToParam(checkBoxNoTimeout, noTimeoutParameter);
		}

		protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// No manager means no expressions can be evaluated, so the controls keep their current
			// state.
			if (mManager == null)
				return;
			if (idleTimeoutParameter != null)
			{
				// Show controls whether the whole row is visible. State controls only whether the
				// box is editable, so the label and unit never grey out.
				labelIdleTimeout.Visible = numericUpDownIdleTimeout.Visible = labelUnit.Visible =
					mManager.EvaluateExpression(idleTimeoutParameter.Show, idleTimeoutParameter);
				numericUpDownIdleTimeout.Enabled =
					mManager.EvaluateExpression(idleTimeoutParameter.State, idleTimeoutParameter);
			}
			if (noTimeoutParameter != null)
			{
				// The checkbox follows the same Show and State split, each evaluated against its
				// own parameter.
				checkBoxNoTimeout.Visible = mManager.EvaluateExpression(noTimeoutParameter.Show, noTimeoutParameter);
				checkBoxNoTimeout.Enabled = mManager.EvaluateExpression(noTimeoutParameter.State, noTimeoutParameter);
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
			this.groupBoxTimeout = new System.Windows.Forms.GroupBox();
			this.labelIdleTimeout = new System.Windows.Forms.Label();
			this.numericUpDownIdleTimeout = new System.Windows.Forms.NumericUpDown();
			this.labelUnit = new System.Windows.Forms.Label();
			this.checkBoxNoTimeout = new System.Windows.Forms.CheckBox();
			this.panelBack.SuspendLayout();
			this.groupBoxTimeout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownIdleTimeout)).BeginInit();
			this.SuspendLayout();
			// 
			// panelBack
			// 
			this.panelBack.Controls.Add(this.groupBoxTimeout);
			this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBack.Location = new System.Drawing.Point(0, 32);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(464, 120);
			this.panelBack.TabIndex = 2;
			// 
			// groupBoxTimeout
			// 
			this.groupBoxTimeout.Controls.Add(this.labelIdleTimeout);
			this.groupBoxTimeout.Controls.Add(this.numericUpDownIdleTimeout);
			this.groupBoxTimeout.Controls.Add(this.labelUnit);
			this.groupBoxTimeout.Controls.Add(this.checkBoxNoTimeout);
			this.groupBoxTimeout.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxTimeout.Location = new System.Drawing.Point(0, 0);
			this.groupBoxTimeout.Name = "groupBoxTimeout";
			this.groupBoxTimeout.Size = new System.Drawing.Size(464, 88);
			this.groupBoxTimeout.TabIndex = 0;
			this.groupBoxTimeout.TabStop = false;
			this.groupBoxTimeout.Text = "Timeout";
			// 
			// labelIdleTimeout
			// 
			this.labelIdleTimeout.Location = new System.Drawing.Point(16, 26);
			this.labelIdleTimeout.Name = "labelIdleTimeout";
			this.labelIdleTimeout.Size = new System.Drawing.Size(160, 16);
			this.labelIdleTimeout.TabIndex = 0;
			this.labelIdleTimeout.Text = "Idle timeout:";
			// 
			// numericUpDownIdleTimeout
			// 
			this.numericUpDownIdleTimeout.Location = new System.Drawing.Point(184, 24);
			this.numericUpDownIdleTimeout.Name = "numericUpDownIdleTimeout";
			this.numericUpDownIdleTimeout.Size = new System.Drawing.Size(80, 20);
			this.numericUpDownIdleTimeout.TabIndex = 1;
			this.numericUpDownIdleTimeout.ValueChanged += new System.EventHandler(this.numericUpDownIdleTimeout_ValueChanged);
			// 
			// labelUnit
			// 
			this.labelUnit.Location = new System.Drawing.Point(272, 26);
			this.labelUnit.Name = "labelUnit";
			this.labelUnit.Size = new System.Drawing.Size(40, 16);
			this.labelUnit.TabIndex = 2;
			// 
			// checkBoxNoTimeout
			// 
			this.checkBoxNoTimeout.AutoSize = true;
			this.checkBoxNoTimeout.Location = new System.Drawing.Point(16, 56);
			this.checkBoxNoTimeout.Name = "checkBoxNoTimeout";
			this.checkBoxNoTimeout.Size = new System.Drawing.Size(98, 17);
			this.checkBoxNoTimeout.TabIndex = 3;
			this.checkBoxNoTimeout.Text = "No timeout";
			this.checkBoxNoTimeout.CheckedChanged += new System.EventHandler(this.checkBoxNoTimeout_CheckedChanged);
			// 
			// TimeoutsWiFiDialog
			// 
			this.Controls.Add(this.panelBack);
			this.Name = "TimeoutsWiFiDialog";
			this.Size = new System.Drawing.Size(464, 152);
			this.Controls.SetChildIndex(this.panelBack, 0);
			this.panelBack.ResumeLayout(false);
			this.groupBoxTimeout.ResumeLayout(false);
			this.groupBoxTimeout.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownIdleTimeout)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is created in InitializeComponent; the base call still runs when it is
			// null.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
