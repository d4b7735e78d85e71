/*
 * Tab page that binds an illumination mode combo box and two intensity spin boxes to three camera
 * parameters, looked up by path among the manager's current parameters. SetLanguage fills the
 * captions. Init first drops the previous binding, then adds a header node, binds each label and
 * control pair through the base class helpers, and finally subscribes to the parameters the
 * controls depend on.
 */
namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	using System;
	using System.Windows.Forms;

	using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
	using Cognex.GalnoRia.DataMan.UI.Resources;
	using Cognex.GalnoRia.DataMan.UIBase;

	/// <summary>
	/// Illumination tab of the advanced light settings: the internal illumination mode and its
	/// intensity, and the intensity of the bright field lights. Each value box and the combo box
	/// stay in step with their device parameters in both directions.
	/// </summary>
	public class LightSettings : ParameterBoxTabPageBase
	{
		#region Fields

		private System.ComponentModel.IContainer components = null;

		#endregion

		#region Constants

		/// <summary>
		/// These are the paths Init looks up. Its as casts yield null when a path is missing or
		/// holds a parameter of another type.
		/// </summary>
		private string illuminationPathId = "/Camera/Illumination";
		private string intensityPathId = "/Camera/Intensity";
		private string brightFieldIntensityPathId = "/Camera/Intensity (bright field)";

		#endregion

		#region Constructors

		public LightSettings()
		{
			InitializeComponent();
		}

		#endregion

		#region Methods

		public override void SetLanguage()
		{
			this.Text = UIResources.GetString("gbLightSettings");
			this.groupBoxIllumination.Text = UIResources.GetString("gbIllumination");
			this.labelIllumination.Text = UIResources.GetString("gbIlluminationSetting");
			this.labelIntensity.Text = UIResources.GetString("lblIntensity");
			this.labelBrightFieldIntensity.Text = UIResources.GetString("lblIntensityBrightField");
		}

		/// <summary>
		/// Binds the controls to the parameters of the current read setup. The owner calls this for
		/// every manager (and read setup) without an UnInit in between, so the handlers of the
		/// previous binding are removed first.
		/// </summary>
		/// <param name="manager">manager for parameter access</param>
		public void Init(ManagerBase manager)
		{
			// Runs before the new manager is stored, while the fields still describe the previous
			// binding, so repeated Init calls start from a clean state.
			Release();
			mManager = manager;
			AddTableViewNode(new TableViewHeaderNode(this, 1));

			// Each helper receives a label, its control and one parameter. A null from a failed
			// cast is passed on as is.
			BindEnumeration(this.labelIllumination, this.comboBoxIllumination, mManager.CurrentParameter(illuminationPathId) as EnumerationParameter);
			BindInteger(this.labelIntensity, this.numericUpDownIntensity, mManager.CurrentParameter(intensityPathId) as IntegerParameter);
			BindInteger(this.labelBrightFieldIntensity, this.numericUpDownBrightFieldIntensity, mManager.CurrentParameter(brightFieldIntensityPathId) as IntegerParameter);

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
			this.groupBoxIllumination = new System.Windows.Forms.GroupBox();
			this.labelIllumination = new System.Windows.Forms.Label();
			this.comboBoxIllumination = new System.Windows.Forms.ComboBox();
			this.labelIntensity = new System.Windows.Forms.Label();
			this.numericUpDownIntensity = new System.Windows.Forms.NumericUpDown();
			this.labelBrightFieldIntensity = new System.Windows.Forms.Label();
			this.numericUpDownBrightFieldIntensity = new System.Windows.Forms.NumericUpDown();
			this.groupBoxIllumination.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownIntensity)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightFieldIntensity)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBoxIllumination
			// 
			this.groupBoxIllumination.Controls.Add(this.labelIllumination);
			this.groupBoxIllumination.Controls.Add(this.comboBoxIllumination);
			this.groupBoxIllumination.Controls.Add(this.labelIntensity);
			this.groupBoxIllumination.Controls.Add(this.numericUpDownIntensity);
			this.groupBoxIllumination.Controls.Add(this.labelBrightFieldIntensity);
			this.groupBoxIllumination.Controls.Add(this.numericUpDownBrightFieldIntensity);
			this.groupBoxIllumination.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxIllumination.Location = new System.Drawing.Point(0, 0);
			this.groupBoxIllumination.Name = "groupBoxIllumination";
			this.groupBoxIllumination.Size = new System.Drawing.Size(456, 116);
			this.groupBoxIllumination.TabIndex = 0;
			this.groupBoxIllumination.TabStop = false;
			this.groupBoxIllumination.Text = "Illumination";
			// 
			// labelIllumination
			// 
			this.labelIllumination.Location = new System.Drawing.Point(12, 27);
			this.labelIllumination.Name = "labelIllumination";
			this.labelIllumination.Size = new System.Drawing.Size(150, 16);
			this.labelIllumination.TabIndex = 0;
			this.labelIllumination.Text = "Illumination setting";
			// 
			// comboBoxIllumination
			// 
			this.comboBoxIllumination.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxIllumination.Location = new System.Drawing.Point(168, 24);
			this.comboBoxIllumination.Name = "comboBoxIllumination";
			this.comboBoxIllumination.Size = new System.Drawing.Size(160, 21);
			this.comboBoxIllumination.TabIndex = 1;
			this.comboBoxIllumination.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
			// 
			// labelIntensity
			// 
			this.labelIntensity.Location = new System.Drawing.Point(12, 57);
			this.labelIntensity.Name = "labelIntensity";
			this.labelIntensity.Size = new System.Drawing.Size(150, 16);
			this.labelIntensity.TabIndex = 2;
			this.labelIntensity.Text = "Intensity:";
			// 
			// numericUpDownIntensity
			// 
			this.numericUpDownIntensity.Location = new System.Drawing.Point(168, 54);
			this.numericUpDownIntensity.Name = "numericUpDownIntensity";
			this.numericUpDownIntensity.Size = new System.Drawing.Size(80, 20);
			this.numericUpDownIntensity.TabIndex = 3;
			this.numericUpDownIntensity.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
			// 
			// labelBrightFieldIntensity
			// 
			this.labelBrightFieldIntensity.Location = new System.Drawing.Point(12, 85);
			this.labelBrightFieldIntensity.Name = "labelBrightFieldIntensity";
			this.labelBrightFieldIntensity.Size = new System.Drawing.Size(150, 16);
			this.labelBrightFieldIntensity.TabIndex = 4;
			this.labelBrightFieldIntensity.Text = "Bright field intensity:";
			// 
			// numericUpDownBrightFieldIntensity
			// 
			this.numericUpDownBrightFieldIntensity.Location = new System.Drawing.Point(168, 82);
			this.numericUpDownBrightFieldIntensity.Name = "numericUpDownBrightFieldIntensity";
			this.numericUpDownBrightFieldIntensity.Size = new System.Drawing.Size(80, 20);
			this.numericUpDownBrightFieldIntensity.TabIndex = 5;
			this.numericUpDownBrightFieldIntensity.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
			// 
			// LightSettings
			// 
			this.Controls.Add(this.groupBoxIllumination);
			this.Name = "LightSettings";
			this.Size = new System.Drawing.Size(456, 305);
			this.groupBoxIllumination.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownIntensity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightFieldIntensity)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// These controls are created in InitializeComponent. The combo box and both spin boxes are
		/// wired to shared handlers, comboBox_SelectedIndexChanged and numericUpDown_ValueChanged,
		/// which are not defined in this class.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBoxIllumination;
		private System.Windows.Forms.Label labelIllumination;
		private System.Windows.Forms.ComboBox comboBoxIllumination;
		private System.Windows.Forms.Label labelIntensity;
		private System.Windows.Forms.NumericUpDown numericUpDownIntensity;
		private System.Windows.Forms.Label labelBrightFieldIntensity;
		private System.Windows.Forms.NumericUpDown numericUpDownBrightFieldIntensity;

		#endregion
	}
}
