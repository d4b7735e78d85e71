/*
 * Shows one encoder resolution setting on a settings tab page and keeps it in step with an integer
 * device parameter whose path names micrometres, while the spin box shows that value divided by
 * 1000. Init looks the parameter up by path and hides the controls if the manager has none.
 * Otherwise it scales the bounds, step and value, lists the parameter for GetParameters and the
 * table view, and subscribes to its changes. Edits go back to the parameter, multiplied by 1000,
 * on Enter, mouse-up or leaving the box. UnInit detaches the handler and clears the table view, so
 * each Init should be paired with an UnInit before the next Init.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Text;

using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	public class SystemSettingsEncoder : PaneTabPageBase
	{

		#region Variables

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel panelBack;
		
		private Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown numericUpDownEncoderResolution;
		private System.Windows.Forms.Label labelEncoderResolution;

		private System.Windows.Forms.GroupBox groupBoxEncoder;
		private System.Windows.Forms.Panel panelEncoder;

		#region DataMan 100 and 300
		/// <summary>
		/// Path used to look up the resolution parameter in the manager; if the manager returns
		/// null for it, Init hides both controls.
		/// </summary>
		private string encoderResolutionPathId = "/Encoder/Resolution (um)";
		#endregion

		#region DataMan 100 and 300
		/// <summary>
		/// Stays null until Init finds the parameter at the path above.
		/// </summary>
		private IntegerParameter encoderResolutionParameter;
		
		#endregion DataMan 100 and 300
		/// <summary>
		/// Created here rather than in InitializeComponent and not placed in the page layout; its
		/// text only captions the table view row.
		/// </summary>
		private System.Windows.Forms.Label labelEncoderResolutionForTableViewWithUm = new System.Windows.Forms.Label();

		#endregion Variables

		#region Construction/Destruction
		public SystemSettingsEncoder()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				
				if( components != null )
				{
					components.Dispose();
				}			

			}
			base.Dispose( disposing );
		}
		#endregion Construction/Destruction

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panelBack = new System.Windows.Forms.Panel();
			this.panelEncoder = new System.Windows.Forms.Panel();
			this.groupBoxEncoder = new System.Windows.Forms.GroupBox();
			this.numericUpDownEncoderResolution = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
			this.labelEncoderResolution = new System.Windows.Forms.Label();
			this.panelBack.SuspendLayout();
			this.panelEncoder.SuspendLayout();
			this.groupBoxEncoder.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownEncoderResolution)).BeginInit();
			this.SuspendLayout();
			// 
			// panelBack
			// 
			this.panelBack.Controls.Add(this.panelEncoder);
			this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBack.Location = new System.Drawing.Point(3, 3);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(450, 466);
			this.panelBack.TabIndex = 6;
			// 
			// panelEncoder
			// 
			this.panelEncoder.Controls.Add(this.groupBoxEncoder);
			this.panelEncoder.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelEncoder.Location = new System.Drawing.Point(0, 0);
			this.panelEncoder.Name = "panelEncoder";
			this.panelEncoder.Size = new System.Drawing.Size(450, 154);
			this.panelEncoder.TabIndex = 12;
			// 
			// groupBoxEncoder
			// 
			this.groupBoxEncoder.Controls.Add(this.numericUpDownEncoderResolution);
			this.groupBoxEncoder.Controls.Add(this.labelEncoderResolution);
			this.groupBoxEncoder.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxEncoder.Location = new System.Drawing.Point(0, 0);
			this.groupBoxEncoder.Name = "groupBoxEncoder";
			this.groupBoxEncoder.Size = new System.Drawing.Size(450, 154);
			this.groupBoxEncoder.TabIndex = 11;
			this.groupBoxEncoder.TabStop = false;
			// 
			// numericUpDownEncoderResolution
			// 
			this.numericUpDownEncoderResolution.DecimalPlaces = 3;
			this.numericUpDownEncoderResolution.Location = new System.Drawing.Point(200, 27);
			this.numericUpDownEncoderResolution.Maximum = new System.Decimal(new int[] {
																						   65535,
																						   0,
																						   0,
																						   0});
			this.numericUpDownEncoderResolution.Name = "numericUpDownEncoderResolution";
			this.numericUpDownEncoderResolution.Size = new System.Drawing.Size(100, 20);
			this.numericUpDownEncoderResolution.TabIndex = 9;
			this.numericUpDownEncoderResolution.Value = new System.Decimal(new int[] {
																						 22222,
																						 0,
																						 0,
																						 0});
			this.numericUpDownEncoderResolution.Leave += new System.EventHandler(this.numericUpDownEncoderResolution_Leave);
			this.numericUpDownEncoderResolution.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownEncoderResolution_MouseUp);
			this.numericUpDownEncoderResolution.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDownEncoderResolution_KeyDown);
			// 
			// labelEncoderResolution
			// 
			this.labelEncoderResolution.AutoSize = true;
			this.labelEncoderResolution.Location = new System.Drawing.Point(16, 30);
			this.labelEncoderResolution.Name = "labelEncoderResolution";
			this.labelEncoderResolution.Size = new System.Drawing.Size(80, 13);
			this.labelEncoderResolution.TabIndex = 8;
			this.labelEncoderResolution.Text = "resolution (mm):";
			// 
			// SystemSettingsEncoder
			// 
			this.Controls.Add(this.panelBack);
			this.Name = "SystemSettingsEncoder";
			this.Padding = new System.Windows.Forms.Padding(3);
			this.Size = new System.Drawing.Size(456, 472);
			this.panelBack.ResumeLayout(false);
			this.panelEncoder.ResumeLayout(false);
			this.groupBoxEncoder.ResumeLayout(false);
			this.groupBoxEncoder.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownEncoderResolution)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion Component Designer generated code

		#region Localization
		public override void SetLanguage()
		{			
			Text						= UIResources.GetString ( "tcEncoder" );
			labelEncoderResolution.Text = UIResources.GetString ( "lblResolution_mm" );

			// Setting this label too keeps the table view caption in the current language.
			labelEncoderResolutionForTableViewWithUm.Text = UIResources.GetString("Resolution_um");
		}
		#endregion // Localization



		#region Access to Paramerter handled by the control
		public ArrayList GetParameters()
		{
			return mContentParameters;
		}
		
		#endregion


		#region Initialize/End Pane

		public void Init(ManagerBase manager)
		{			
			// Clearing first keeps a repeated Init from listing the parameter twice.
			mContentParameters.Clear();

			ClearTableViewNodes();
			AddTableViewNode (new TableViewHeaderNode(this, 1 ));

			mManager = manager;

			#region DataMan 100 and 300
			// A direct cast, so a parameter at this path that is not an IntegerParameter throws
			// InvalidCastException.
			encoderResolutionParameter = (IntegerParameter)mManager.CurrentParameter(encoderResolutionPathId);

			if (encoderResolutionParameter == null)
			{
				labelEncoderResolution.Visible = false;
				numericUpDownEncoderResolution.Visible = false;
			}
			else
			{
				mContentParameters.Add(encoderResolutionParameter);

				labelEncoderResolutionForTableViewWithUm.Text = UIResources.GetString("Resolution_um");
				AddTableViewNode (new TableViewIntegerNode(labelEncoderResolutionForTableViewWithUm, encoderResolutionParameter));

			labelEncoderResolution.Visible		 = true;
				numericUpDownEncoderResolution.Visible = true;

				// Bounds are set before Value because NumericUpDown throws when Value lies outside
				// Minimum..Maximum. For example, a Max of 65535 becomes 65.535, and the three
				// decimal places set in InitializeComponent let a step of 1 show as 0.001.
				numericUpDownEncoderResolution.Maximum = (decimal)((decimal)encoderResolutionParameter.Max /1000.0M);
				numericUpDownEncoderResolution.Minimum = (decimal)((decimal)encoderResolutionParameter.Min /1000.0M);
				numericUpDownEncoderResolution.Increment = (decimal)((decimal)encoderResolutionParameter.Step /1000.0M);
				numericUpDownEncoderResolution.Value = (decimal)((decimal)encoderResolutionParameter.Value / 1000.0M);

				// Matched by the removal in UnInit; an Init without UnInit in between would attach
				// this handler twice.
				encoderResolutionParameter.ValueChanged += new ParameterValueChangedHandler (encoderResolutionParameter_ValueChanged);
			}


			#endregion

			// Paired with UnSubscribeDependentParams in UnInit.
			SubscribeDependentParams ();

			
		}

		/// <summary>
		/// Unintialize the pane
		/// </summary>
		public void UnInit()
		{
			#region DataMan 100 and 300
			if (encoderResolutionParameter != null)
			{
				// A new delegate instance still removes the handler because delegate equality
				// compares target and method.
				encoderResolutionParameter.ValueChanged -= new ParameterValueChangedHandler (encoderResolutionParameter_ValueChanged);
			}
			#endregion
			UnSubscribeDependentParams();
			ClearTableViewNodes();
			UnInitPaneTabPageBase();
		}

		#endregion Initialize/End Pane

		#region Public Menu Item Implementations (Cut, Copy, Paste)

		/// <summary>
		/// Cut button has been pressed.
		/// </summary>
		[Browsable(false)]
		[ReadOnly(true)]
		[Description(
			 "This object provides all the actual background funtionality of the Setup Tool.\n"+
			 "It is analgous to the Model from the MVC pattern.")]
		public override void Cut()
		{
			// Menu commands reach the page even when it is hidden, so it acts only while visible
			// and only on a focused box with a selection.
			if (Visible == false)
			{
				return;
			}
			
			if ( ( numericUpDownEncoderResolution.SelectionLength > 0 ) &&     numericUpDownEncoderResolution.Focused)
			{
				numericUpDownEncoderResolution.Cut();
			}
		}


		/// <summary>
		/// Copy the currently selected object to the clipboard.
		/// </summary>
		[Browsable(false)]
		[ReadOnly(true)]
		[Description(
			 "This object provides all the actual background funtionality of the Setup Tool.\n"+
			 "It is analgous to the Model from the MVC pattern.")]
		public override void Copy()
		{
			if (Visible == false)
			{
				return;
			}
			if ( ( numericUpDownEncoderResolution.SelectionLength > 0 ) &&     numericUpDownEncoderResolution.Focused)
			{
				numericUpDownEncoderResolution.Copy();
			}
		}

		/// <summary>
		/// Paste from clipboard.
		/// </summary>
		[Browsable(false)]
		[ReadOnly(true)]
		[Description(
			 "This object provides all the actual background funtionality of the Setup Tool.\n"+
			 "It is analgous to the Model from the MVC pattern.")]
		public override void Paste()
		{
			if (Visible == false)
			{
				return;
			}
			// Pastes only when the clipboard holds text and the box has focus.
			if (Clipboard.GetDataObject().GetDataPresent (DataFormats.Text) &&     numericUpDownEncoderResolution.Focused)
			{
				numericUpDownEncoderResolution.Paste();
			}
		}


		#endregion // Public Menu Item Implementations

		#region Parameter/Control specific Event Handling & Parameter Updates

		protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// Before Init has run there is no manager to evaluate expressions with.
			if (mManager == null)
			{
				return;
			}

			#region DataMan 100 and 300
			if (encoderResolutionParameter != null)
			{
				// The Show expression sets visibility and the State expression sets enablement,
				// each for the label and box together.
				labelEncoderResolution.Visible= numericUpDownEncoderResolution.Visible =  mManager.EvaluateExpression(encoderResolutionParameter.Show, encoderResolutionParameter);
				labelEncoderResolution.Enabled= numericUpDownEncoderResolution.Enabled =  mManager.EvaluateExpression(encoderResolutionParameter.State, encoderResolutionParameter);
			}
			#endregion
		}
		

		#region DataMan 100 and 300

		private void encoderResolutionParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// Setting Value here does not write back to the parameter, because only Leave, MouseUp
			// and KeyDown are wired to do that, so no update loop forms.
			numericUpDownEncoderResolution.Value = (decimal)((decimal)encoderResolutionParameter.Value / 1000.0M);
		}

		#endregion	

		#endregion // Parameter/Control specific Event Handling & Parameter Updates

		#region Handle Encoder resolution
	
		#region DataMan 100 and 300

		private void numericUpDownEncoderResolution_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				// For example, 22.222 becomes 22222. With three decimal places the product is a
				// whole number, so Convert.ToInt32 does not round.
				encoderResolutionParameter.Value = Convert.ToInt32(numericUpDownEncoderResolution.Value * 1000.0M);
			}
		}


		private void numericUpDownEncoderResolution_Leave(object sender, System.EventArgs e)
		{
			if (encoderResolutionParameter != null)
			{
				encoderResolutionParameter.Value = Convert.ToInt32(numericUpDownEncoderResolution.Value * 1000.0M);
			}

			// If the user cleared the text, the box shows Value again instead of staying blank.
			if (numericUpDownEncoderResolution.Text == "")
			{
				numericUpDownEncoderResolution.Text = numericUpDownEncoderResolution.Value.ToString();
			}

		}

		private void numericUpDownEncoderResolution_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Commits the value after a mouse click, such as on the spin arrows, without waiting
			// for Enter or for the box to lose focus.
			encoderResolutionParameter.Value = Convert.ToInt32(numericUpDownEncoderResolution.Value * 1000.0M);
		}

		#endregion

		#endregion Handle Encoder resolution
	}
}
