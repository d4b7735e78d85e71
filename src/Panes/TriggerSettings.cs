/*
 * Tab page that binds one enumeration parameter and three integer device parameters to a combo box
 * and three numeric boxes. Init releases the previous binding, stores the manager, adds a header
 * node, binds each label-and-control pair through BindEnumeration or BindInteger, then subscribes
 * to dependent parameters. The designer wires all three numeric boxes to one shared
 * numericUpDown_ValueChanged handler and the combo box to comboBox_SelectedIndexChanged.
 * SetLanguage only replaces the captions.
 */
namespace Cognex.GalnoRia.DataMan.UI.Panes.Pane_Controls.RecipePane
{
	using System;
	using System.Windows.Forms;

	using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
	using Cognex.GalnoRia.DataMan.UI.Resources;
	using Cognex.GalnoRia.DataMan.UIBase;

	/// <summary>
	/// Trigger tab of the advanced light settings: the trigger type, the interval between
	/// self-triggered reads, the trigger timeout and the burst length. Each value box and the combo
	/// box stay in step with their device parameters in both directions.
	/// </summary>
	public class TriggerSettings : ParameterBoxTabPageBase
	{
		#region Fields

		private System.ComponentModel.IContainer components = null;

		#endregion

		#region Constants

		/// <summary>
		/// Paths passed to CurrentParameter. A parameter that is missing, or of another type,
		/// reaches its bind call as null through the as cast.
		/// </summary>
		private string triggerTypePathId = "/Communication/Interfaces/Input/Operation mode";
		private string intervalPathId = "/Camera/Trigger frequency [ms]";
		private string timeoutPathId = "/Decoder/External Timeout [ms]";
		private string burstLengthPathId = "/Communication/Interfaces/Input/Visible burst length";

		#endregion

		#region Constructors

		public TriggerSettings()
		{
			InitializeComponent();
		}

		#endregion

		#region Methods

		public override void SetLanguage()
		{
			this.Text = UIResources.GetString("tabPageTriggerSettings");
			this.groupBoxTrigger.Text = UIResources.GetString("tbTrigger");
			this.labelTriggerType.Text = UIResources.GetString("lblTriggerType");
			this.labelInterval.Text = UIResources.GetString("lblInterval");
			this.labelTimeout.Text = UIResources.GetString("lblTriggerTimout");
			this.labelBurstLength.Text = UIResources.GetString("lblBurstLength");
		}

		/// <summary>
		/// Binds the controls to the parameters of the current read setup. The owner calls this for
		/// every manager (and read setup) without an UnInit in between, so the handlers of the
		/// previous binding are removed first.
		/// </summary>
		/// <param name="manager">manager for parameter access</param>
		public void Init(ManagerBase manager)
		{
			// Release runs while mManager still holds the previous manager, so the old handlers
			// are detached from the right parameters.
			Release();
			mManager = manager;
			// The header node goes in before the bound controls add theirs.
			AddTableViewNode(new TableViewHeaderNode(this, 1));

			// Each bind call gets the label together with its control, so both can be handled as
			// one row.
			BindEnumeration(this.labelTriggerType, this.comboBoxTriggerType, mManager.CurrentParameter(triggerTypePathId) as EnumerationParameter);
			BindInteger(this.labelInterval, this.numericUpDownInterval, mManager.CurrentParameter(intervalPathId) as IntegerParameter);
			BindInteger(this.labelTimeout, this.numericUpDownTimeout, mManager.CurrentParameter(timeoutPathId) as IntegerParameter);
			BindInteger(this.labelBurstLength, this.numericUpDownBurstLength, mManager.CurrentParameter(burstLengthPathId) as IntegerParameter);

			// Subscribing after all four binds means a dependent change sees every control already
			// bound.
			SubscribeDependentParams();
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
			this.groupBoxTrigger = new System.Windows.Forms.GroupBox();
			this.labelTriggerType = new System.Windows.Forms.Label();
			this.comboBoxTriggerType = new System.Windows.Forms.ComboBox();
			this.labelInterval = new System.Windows.Forms.Label();
			this.numericUpDownInterval = new System.Windows.Forms.NumericUpDown();
			this.labelTimeout = new System.Windows.Forms.Label();
			this.numericUpDownTimeout = new System.Windows.Forms.NumericUpDown();
			this.labelBurstLength = new System.Windows.Forms.Label();
			this.numericUpDownBurstLength = new System.Windows.Forms.NumericUpDown();
			this.groupBoxTrigger.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterval)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeout)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBurstLength)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBoxTrigger
			// 
			this.groupBoxTrigger.Controls.Add(this.labelTriggerType);
			this.groupBoxTrigger.Controls.Add(this.comboBoxTriggerType);
			this.groupBoxTrigger.Controls.Add(this.labelInterval);
			this.groupBoxTrigger.Controls.Add(this.numericUpDownInterval);
			this.groupBoxTrigger.Controls.Add(this.labelTimeout);
			this.groupBoxTrigger.Controls.Add(this.numericUpDownTimeout);
			this.groupBoxTrigger.Controls.Add(this.labelBurstLength);
			this.groupBoxTrigger.Controls.Add(this.numericUpDownBurstLength);
			this.groupBoxTrigger.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxTrigger.Location = new System.Drawing.Point(0, 0);
			this.groupBoxTrigger.Name = "groupBoxTrigger";
			this.groupBoxTrigger.Size = new System.Drawing.Size(456, 144);
			this.groupBoxTrigger.TabIndex = 0;
			this.groupBoxTrigger.TabStop = false;
			this.groupBoxTrigger.Text = "Trigger";
			// 
			// labelTriggerType
			// 
			this.labelTriggerType.Location = new System.Drawing.Point(12, 27);
			this.labelTriggerType.Name = "labelTriggerType";
			this.labelTriggerType.Size = new System.Drawing.Size(150, 16);
			this.labelTriggerType.TabIndex = 0;
			this.labelTriggerType.Text = "Trigger type:";
			// 
			// comboBoxTriggerType
			// 
			this.comboBoxTriggerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTriggerType.Location = new System.Drawing.Point(168, 24);
			this.comboBoxTriggerType.Name = "comboBoxTriggerType";
			this.comboBoxTriggerType.Size = new System.Drawing.Size(160, 21);
			this.comboBoxTriggerType.TabIndex = 1;
			this.comboBoxTriggerType.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
			// 
			// labelInterval
			// 
			this.labelInterval.Location = new System.Drawing.Point(12, 57);
			this.labelInterval.Name = "labelInterval";
			this.labelInterval.Size = new System.Drawing.Size(150, 16);
			this.labelInterval.TabIndex = 2;
			this.labelInterval.Text = "Interval:";
			// 
			// numericUpDownInterval
			// 
			this.numericUpDownInterval.Location = new System.Drawing.Point(168, 54);
			this.numericUpDownInterval.Name = "numericUpDownInterval";
			this.numericUpDownInterval.Size = new System.Drawing.Size(80, 20);
			this.numericUpDownInterval.TabIndex = 3;
			this.numericUpDownInterval.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
			// 
			// labelTimeout
			// 
			this.labelTimeout.Location = new System.Drawing.Point(12, 85);
			this.labelTimeout.Name = "labelTimeout";
			this.labelTimeout.Size = new System.Drawing.Size(150, 16);
			this.labelTimeout.TabIndex = 4;
			this.labelTimeout.Text = "Trigger timeout:";
			// 
			// numericUpDownTimeout
			// 
			this.numericUpDownTimeout.Location = new System.Drawing.Point(168, 82);
			this.numericUpDownTimeout.Name = "numericUpDownTimeout";
			this.numericUpDownTimeout.Size = new System.Drawing.Size(80, 20);
			this.numericUpDownTimeout.TabIndex = 5;
			this.numericUpDownTimeout.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
			// 
			// labelBurstLength
			// 
			this.labelBurstLength.Location = new System.Drawing.Point(12, 113);
			this.labelBurstLength.Name = "labelBurstLength";
			this.labelBurstLength.Size = new System.Drawing.Size(150, 16);
			this.labelBurstLength.TabIndex = 6;
			this.labelBurstLength.Text = "Burst length:";
			// 
			// numericUpDownBurstLength
			// 
			this.numericUpDownBurstLength.Location = new System.Drawing.Point(168, 110);
			this.numericUpDownBurstLength.Name = "numericUpDownBurstLength";
			this.numericUpDownBurstLength.Size = new System.Drawing.Size(80, 20);
			this.numericUpDownBurstLength.TabIndex = 7;
			this.numericUpDownBurstLength.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
			// 
			// TriggerSettings
			// 
			this.Controls.Add(this.groupBoxTrigger);
			this.Name = "TriggerSettings";
			this.Size = new System.Drawing.Size(456, 305);
			this.groupBoxTrigger.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterval)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeout)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBurstLength)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Every one of these is created in InitializeComponent, so SetLanguage and Init work only
		/// once the constructor has run.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBoxTrigger;
		private System.Windows.Forms.Label labelTriggerType;
		private System.Windows.Forms.ComboBox comboBoxTriggerType;
		private System.Windows.Forms.Label labelInterval;
		private System.Windows.Forms.NumericUpDown numericUpDownInterval;
		private System.Windows.Forms.Label labelTimeout;
		private System.Windows.Forms.NumericUpDown numericUpDownTimeout;
		private System.Windows.Forms.Label labelBurstLength;
		private System.Windows.Forms.NumericUpDown numericUpDownBurstLength;

		#endregion
	}
}
