/*
 * Binds the handheld output settings to three parameters from the manager's current parameters:
 * the good-read beep count, shown as a checkbox, the beep length in a numeric box, and the no-read
 * output string in a text box. Init looks up each path, hides the panel of any parameter it cannot
 * find, adds the ones it finds to mContentParameters, which GetParameters hands out, and attaches
 * change handlers. UnInit detaches those handlers and calls Release. Edits to the text box reach
 * the parameter only on Return, on leaving the box or after Cut, not on each keystroke. When a
 * dependent parameter changes, each panel's visibility and enabled state are worked out again from
 * that parameter's Show and State expressions.
 */
namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	using System;
	using System.Collections;
	using System.Windows.Forms;

	using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
	using Cognex.GalnoRia.DataMan.UI.Resources;
	using Cognex.GalnoRia.DataMan.UIBase;

	/// <summary>
	/// Outputs tab of the handheld system settings: the beeper on good reads, its beep length and
	/// the string sent for a no-read.
	/// </summary>
	public class SystemSettingsOutputHandheld : ParameterBoxTabPageBase
	{
		#region Fields

		/// <summary>
		/// An integer count shown as a checkbox: above 0 is checked.
		/// </summary>
		private IntegerParameter enableBeeperParameter;

		private IntegerParameter beepLengthParameter;

		private TextParameter outputStringParameter;

		private System.ComponentModel.IContainer components = null;

		#endregion

		#region Constants

		// The number of beeps doubles as the on/off switch of the beeper: 0 is off.
		private string enableBeeperPathId = "/Communication/Interfaces/Output/Good read/Number of beeps";

		/// <summary>
		/// Beep length; the parameter is bound only through BindInteger.
		/// </summary>
		private string beepLengthPathId = "/Communication/Interfaces/Output/Good read/Beep length";

		/// <summary>
		/// The no-read text; its length limit also comes from the parameter.
		/// </summary>
		private string outputStringPathId = "/Communication/Protocols/raw/Error code";

		#endregion

		#region Constructors

		public SystemSettingsOutputHandheld()
		{
			InitializeComponent();
		}

		#endregion

		#region Methods

		public override void SetLanguage()
		{
			this.Text = UIResources.GetString("tcOutputs");
			this.checkBoxEnableBeeper.Text = UIResources.GetString("cbEnableBeeperOnGoodReads");
			this.labelBeepLength.Text = UIResources.GetString("lblBeepLength_ms");
			this.labelOutputString.Text = UIResources.GetString("lblNoReadOutputString");
		}

		/// <summary>
		/// The parameters of this tab, filled by Init; the pane adds them to its own.
		/// </summary>
		public ArrayList GetParameters()
		{
			// Returns the list itself, not a copy, so a later Init clears and refills what the
			// caller holds.
			return mContentParameters;
		}

		/// <summary>
		/// Initialize the tab.
		/// </summary>
		/// <param name="manager">manager for parameter access</param>
		public void Init(ManagerBase manager)
		{
			mManager = manager;
			mContentParameters.Clear();
			ClearTableViewNodes();
			// The header node goes in before the parameter nodes.
			AddTableViewNode(new TableViewHeaderNode(this, 1));

			this.enableBeeperParameter = mManager.CurrentParameter(enableBeeperPathId) as IntegerParameter;
			this.panelBeeper.Visible = this.enableBeeperParameter != null;
			if (this.enableBeeperParameter != null)
			{
				mContentParameters.Add(this.enableBeeperParameter);
				AddTableViewNode(new TableViewIntegerNode(this.checkBoxEnableBeeper, this.enableBeeperParameter));
				// With a count of 3 the box is checked; the CheckedChanged this raises finds that
				// the box and the count agree, so the count stays at 3.
				this.checkBoxEnableBeeper.Checked = this.enableBeeperParameter.Value > 0;
				this.enableBeeperParameter.ValueChanged += this.enableBeeperParameter_ValueChanged;
			}

			this.beepLengthParameter = mManager.CurrentParameter(beepLengthPathId) as IntegerParameter;
			this.panelBeepLength.Visible = this.beepLengthParameter != null;
			// The panel is hidden before binding when the lookup gives null.
			BindInteger(this.labelBeepLength, this.numericUpDownBeepLength, this.beepLengthParameter);

			this.outputStringParameter = mManager.CurrentParameter(outputStringPathId) as TextParameter;
			this.panelOutputString.Visible = this.outputStringParameter != null;
			if (this.outputStringParameter != null)
			{
				mContentParameters.Add(this.outputStringParameter);
				AddTableViewNode(new TableViewTextNode(this.labelOutputString, this.outputStringParameter));
				// MaxLength stops typing past the parameter's Length.
				this.textBoxOutputString.MaxLength = this.outputStringParameter.Length;
				// Setting Text does not commit; only CommitOutputString writes the parameter.
				this.textBoxOutputString.Text = this.outputStringParameter.Value;
				this.outputStringParameter.ValueChanged += this.outputStringParameter_ValueChanged;
			}

			SubscribeDependentParams();
		}

		/// <summary>
		/// UnInitialize the tab.
		/// </summary>
		public void UnInit()
		{
			// Each handler is removed only when Init attached it.
			if (this.enableBeeperParameter != null)
			{
				this.enableBeeperParameter.ValueChanged -= this.enableBeeperParameter_ValueChanged;
			}
			if (this.outputStringParameter != null)
			{
				this.outputStringParameter.ValueChanged -= this.outputStringParameter_ValueChanged;
			}
			Release();
		}

		public override void Cut()
		{
			// Clipboard actions apply only while the tab is shown. Cut changes the text without a
			// Return or a Leave, so the result is committed straight away.
			if (this.Visible)
			{
				CutFrom(this.textBoxOutputString);
				CommitOutputString();
			}
		}

		public override void Copy()
		{
			if (this.Visible)
			{
				// Copy leaves the text unchanged and commits nothing.
				CopyFrom(this.textBoxOutputString);
			}
		}

		public override void Paste()
		{
			if (this.Visible)
			{
				// Pasted text is committed later, by Return or by leaving the box.
				PasteTo(this.textBoxOutputString);
			}
		}

		private void CommitOutputString()
		{
			// Before Init, or when the path is missing, typed text stays in the box only.
			if (this.outputStringParameter != null)
			{
				this.outputStringParameter.Value = this.textBoxOutputString.Text;
			}
		}

		#endregion

		#region Event handlers

		private void enableBeeperParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			this.checkBoxEnableBeeper.Checked = this.enableBeeperParameter.Value > 0;
		}

		private void outputStringParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			this.textBoxOutputString.Text = this.outputStringParameter.Value;
		}

		/// <summary>
		/// Checking gives one beep, unchecking none. A count of several beeps set elsewhere stays
		/// as it is while the box is already checked, because the box only reports a change.
		/// </summary>
		private void checkBoxEnableBeeper_CheckedChanged(object sender, EventArgs e)
		{
			if (this.enableBeeperParameter == null)
				return;
			// Writes only when the box and the count disagree: unchecking sets 0 and checking from
			// 0 sets 1.
			if (this.checkBoxEnableBeeper.Checked != (this.enableBeeperParameter.Value > 0))
			{
				this.enableBeeperParameter.Value = this.checkBoxEnableBeeper.Checked ? 1 : 0;
			}
		}

		private void textBoxOutputString_KeyDown(object sender, KeyEventArgs e)
		{
			// Return commits without leaving the box.
			if (e.KeyCode == Keys.Return)
			{
				CommitOutputString();
			}
		}

		private void textBoxOutputString_Leave(object sender, EventArgs e)
		{
			CommitOutputString();
		}

		protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// Before Init there is no manager to evaluate the expressions with.
			if (mManager == null)
				return;
			if (this.enableBeeperParameter != null)
			{
				// Show decides Visible, which replaces the Visible set in Init, and State decides
				// Enabled; the same holds for the other two panels.
				this.panelBeeper.Visible = mManager.EvaluateExpression(this.enableBeeperParameter.Show, this.enableBeeperParameter);
				this.panelBeeper.Enabled = mManager.EvaluateExpression(this.enableBeeperParameter.State, this.enableBeeperParameter);
			}
			if (this.beepLengthParameter != null)
			{
				this.panelBeepLength.Visible = mManager.EvaluateExpression(this.beepLengthParameter.Show, this.beepLengthParameter);
				this.panelBeepLength.Enabled = mManager.EvaluateExpression(this.beepLengthParameter.State, this.beepLengthParameter);
			}
			if (this.outputStringParameter != null)
			{
				this.panelOutputString.Visible = mManager.EvaluateExpression(this.outputStringParameter.Show, this.outputStringParameter);
				this.panelOutputString.Enabled = mManager.EvaluateExpression(this.outputStringParameter.State, this.outputStringParameter);
			}
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Designer Generated Code

		/// <summary>
		/// Required method for designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelBeeper = new System.Windows.Forms.Panel();
			this.checkBoxEnableBeeper = new System.Windows.Forms.CheckBox();
			this.panelBeepLength = new System.Windows.Forms.Panel();
			this.labelBeepLength = new System.Windows.Forms.Label();
			this.numericUpDownBeepLength = new System.Windows.Forms.NumericUpDown();
			this.panelOutputString = new System.Windows.Forms.Panel();
			this.labelOutputString = new System.Windows.Forms.Label();
			this.textBoxOutputString = new System.Windows.Forms.TextBox();
			this.panelBeeper.SuspendLayout();
			this.panelBeepLength.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBeepLength)).BeginInit();
			this.panelOutputString.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBeeper
			// 
			this.panelBeeper.Controls.Add(this.checkBoxEnableBeeper);
			this.panelBeeper.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelBeeper.Location = new System.Drawing.Point(0, 0);
			this.panelBeeper.Name = "panelBeeper";
			this.panelBeeper.Size = new System.Drawing.Size(444, 32);
			this.panelBeeper.TabIndex = 0;
			// 
			// checkBoxEnableBeeper
			// 
			this.checkBoxEnableBeeper.AutoSize = true;
			this.checkBoxEnableBeeper.Location = new System.Drawing.Point(9, 8);
			this.checkBoxEnableBeeper.Name = "checkBoxEnableBeeper";
			this.checkBoxEnableBeeper.Size = new System.Drawing.Size(160, 17);
			this.checkBoxEnableBeeper.TabIndex = 0;
			this.checkBoxEnableBeeper.Text = "Enable beeper on good reads";
			this.checkBoxEnableBeeper.UseVisualStyleBackColor = true;
			this.checkBoxEnableBeeper.CheckedChanged += new System.EventHandler(this.checkBoxEnableBeeper_CheckedChanged);
			// 
			// panelBeepLength
			// 
			this.panelBeepLength.Controls.Add(this.labelBeepLength);
			this.panelBeepLength.Controls.Add(this.numericUpDownBeepLength);
			this.panelBeepLength.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelBeepLength.Location = new System.Drawing.Point(0, 32);
			this.panelBeepLength.Name = "panelBeepLength";
			this.panelBeepLength.Size = new System.Drawing.Size(444, 32);
			this.panelBeepLength.TabIndex = 1;
			// 
			// labelBeepLength
			// 
			this.labelBeepLength.Location = new System.Drawing.Point(9, 9);
			this.labelBeepLength.Name = "labelBeepLength";
			this.labelBeepLength.Size = new System.Drawing.Size(160, 16);
			this.labelBeepLength.TabIndex = 0;
			this.labelBeepLength.Text = "Beep length (ms):";
			// 
			// numericUpDownBeepLength
			// 
			this.numericUpDownBeepLength.Location = new System.Drawing.Point(176, 6);
			this.numericUpDownBeepLength.Name = "numericUpDownBeepLength";
			this.numericUpDownBeepLength.Size = new System.Drawing.Size(80, 20);
			this.numericUpDownBeepLength.TabIndex = 1;
			this.numericUpDownBeepLength.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
			// 
			// panelOutputString
			// 
			this.panelOutputString.Controls.Add(this.labelOutputString);
			this.panelOutputString.Controls.Add(this.textBoxOutputString);
			this.panelOutputString.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelOutputString.Location = new System.Drawing.Point(0, 64);
			this.panelOutputString.Name = "panelOutputString";
			this.panelOutputString.Size = new System.Drawing.Size(444, 32);
			this.panelOutputString.TabIndex = 2;
			// 
			// labelOutputString
			// 
			this.labelOutputString.Location = new System.Drawing.Point(9, 9);
			this.labelOutputString.Name = "labelOutputString";
			this.labelOutputString.Size = new System.Drawing.Size(160, 16);
			this.labelOutputString.TabIndex = 0;
			this.labelOutputString.Text = "No-read output string:";
			// 
			// textBoxOutputString
			// 
			this.textBoxOutputString.Location = new System.Drawing.Point(176, 6);
			this.textBoxOutputString.Name = "textBoxOutputString";
			this.textBoxOutputString.Size = new System.Drawing.Size(200, 20);
			this.textBoxOutputString.TabIndex = 1;
			this.textBoxOutputString.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxOutputString_KeyDown);
			this.textBoxOutputString.Leave += new System.EventHandler(this.textBoxOutputString_Leave);
			// 
			// SystemSettingsOutputHandheld
			// 
			this.Controls.Add(this.panelOutputString);
			this.Controls.Add(this.panelBeepLength);
			this.Controls.Add(this.panelBeeper);
			this.Name = "SystemSettingsOutputHandheld";
			this.Size = new System.Drawing.Size(444, 462);
			this.panelBeeper.ResumeLayout(false);
			this.panelBeeper.PerformLayout();
			this.panelBeepLength.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBeepLength)).EndInit();
			this.panelOutputString.ResumeLayout(false);
			this.panelOutputString.PerformLayout();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Panel panelBeeper;
		private System.Windows.Forms.CheckBox checkBoxEnableBeeper;
		private System.Windows.Forms.Panel panelBeepLength;
		private System.Windows.Forms.Label labelBeepLength;
		private System.Windows.Forms.NumericUpDown numericUpDownBeepLength;
		private System.Windows.Forms.Panel panelOutputString;
		private System.Windows.Forms.Label labelOutputString;
		private System.Windows.Forms.TextBox textBoxOutputString;

		#endregion
	}
}
