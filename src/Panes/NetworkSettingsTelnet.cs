/*
 * Binds the telnet port integer parameter, looked up by setup path, to a numeric up-down on a
 * settings tab page. Init runs only if the device reports telnet as configurable. It copies the
 * parameter's range, step and value into the control, registers a table-view node, and subscribes
 * to the parameter's changes; UnInit removes that subscription and clears the nodes. User edits go
 * back to the parameter on Return, on leaving the control and on mouse release. Parameter changes
 * come back to the control and, while it is enabled, raise the local and manager reboot flags.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UIBase.Controls;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Summary description for NetworkSettingsTelnet.
	/// </summary>
	public class NetworkSettingsTelnet : PaneTabPageBase
	{
		#region Form Controls

		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel panelTelnet;
		private System.Windows.Forms.GroupBox groupBoxTelnet;
		private CustomNumericUpDown numericUpDownTelnetPort;
		private System.Windows.Forms.Label labelTelnetPort;

		#endregion

		/// <summary>
		/// Path used by Init to fetch the port parameter from the manager's main setup.
		/// </summary>
		private string telnetPortPathId = "/Communication/Protocols/Telnet/Port";

		private SetupTree mSetup = null;
		private IntegerParameter telnetPortParameter = null;
			
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panelTelnet = new System.Windows.Forms.Panel();
			this.groupBoxTelnet = new System.Windows.Forms.GroupBox();
			this.numericUpDownTelnetPort = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
			this.labelTelnetPort = new System.Windows.Forms.Label();
			this.panelTelnet.SuspendLayout();
			this.groupBoxTelnet.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTelnetPort)).BeginInit();
			this.SuspendLayout();
			// 
			// panelTelnet
			// 
			this.panelTelnet.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.panelTelnet.Controls.Add(this.groupBoxTelnet);
			this.panelTelnet.Location = new System.Drawing.Point(3, 3);
			this.panelTelnet.Name = "panelTelnet";
			this.panelTelnet.Size = new System.Drawing.Size(426, 66);
			this.panelTelnet.TabIndex = 13;
			// 
			// groupBoxTelnet
			// 
			this.groupBoxTelnet.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.groupBoxTelnet.Controls.Add(this.numericUpDownTelnetPort);
			this.groupBoxTelnet.Controls.Add(this.labelTelnetPort);
			this.groupBoxTelnet.ForeColor = System.Drawing.SystemColors.ControlText;
			this.groupBoxTelnet.Location = new System.Drawing.Point(3, 3);
			this.groupBoxTelnet.Name = "groupBoxTelnet";
			this.groupBoxTelnet.Size = new System.Drawing.Size(420, 57);
			this.groupBoxTelnet.TabIndex = 0;
			this.groupBoxTelnet.TabStop = false;
			this.groupBoxTelnet.Text = "Telnet";
			// 
			// numericUpDownTelnetPort
			// 
			this.numericUpDownTelnetPort.Location = new System.Drawing.Point(205, 22);
			this.numericUpDownTelnetPort.Name = "numericUpDownTelnetPort";
			this.numericUpDownTelnetPort.Size = new System.Drawing.Size(137, 20);
			this.numericUpDownTelnetPort.TabIndex = 2;
			this.numericUpDownTelnetPort.TextAlign = HorizontalAlignment.Right;
			this.numericUpDownTelnetPort.Value = 23;
			this.numericUpDownTelnetPort.Leave += new System.EventHandler(this.numericUpDownTelnetPort_Leave);
			this.numericUpDownTelnetPort.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownTelnetPort_MouseUp);
			this.numericUpDownTelnetPort.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDownTelnetPort_KeyDown);
			// 
			// labelTelnetPort
			// 
			this.labelTelnetPort.AutoSize = true;
			this.labelTelnetPort.Location = new System.Drawing.Point(31, 24);
			this.labelTelnetPort.Name = "labelTelnetPort";
			this.labelTelnetPort.Size = new System.Drawing.Size(62, 13);
			this.labelTelnetPort.TabIndex = 1;
			this.labelTelnetPort.Text = "Telnet Port:";
			// 
			// NetworkSettingsTelnet
			// 
			this.Controls.Add(this.panelTelnet);
			this.Name = "NetworkSettingsTelnet";
			this.Size = new System.Drawing.Size(432, 72);
			this.panelTelnet.ResumeLayout(false);
			this.groupBoxTelnet.ResumeLayout(false);
			this.groupBoxTelnet.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTelnetPort)).EndInit();
			this.ResumeLayout(false);

		}
		#region event handlers

		/// <summary>
		/// Raised by SetRebootFlags and cleared only through ClearLocalRebootFlag or the property
		/// setter.
		/// </summary>
		private bool anyParameterChanges = false;

		/// <summary>
		/// Propagate AnyParameterChanges property to SetupToolForm.
		/// </summary>
		public bool AnyParameterChanges
		{
			get
			{
				return this.anyParameterChanges;
			}
			set
			{
				this.anyParameterChanges = value;
			}
		}
		public NetworkSettingsTelnet()
		{
			InitializeComponent();

		}

		public override void SetLanguage()
		{
			Text = UIResources.GetString("NetworkSettingsTabTelnet");
			this.groupBoxTelnet.Text = UIResources.GetString("gbTelnet");
			this.labelTelnetPort.Text = UIResources.GetString("lblTelnetPort");
		}
		public ArrayList GetParameters()
		{
			return mContentParameters;
		}
		/// <summary>
		/// False while no port parameter has been fetched; otherwise the parameter's Show
		/// expression, evaluated by the manager, decides.
		/// </summary>
		public bool AnyControlVisible{
			get
			{
				if(telnetPortParameter == null) {
					return false;
				}
				else {
					return mManager.EvaluateExpression(telnetPortParameter.Show, telnetPortParameter);
				}
			}
		}
		/// <summary>
		/// The header node is added and mManager is stored before the null check, so a null tree
		/// throws only after the pane's parameter list has been cleared.
		/// </summary>
		public void Init(SetupTree setupTree, ManagerBase manager)
		{
			// init base
			mContentParameters.Clear();
			ClearTableViewNodes();
			AddTableViewNode(new TableViewHeaderNode(this, (int)OtherPanes.Telnet));

			mManager = manager;

			if(setupTree == null)
			{
				throw new System.ArgumentNullException("setupTree");
			}
			else
			{
				mSetup = setupTree;
			}

			// When telnet cannot be configured, the panel is hidden and Init returns before
			// SubscribeDependentParams, so dependent-parameter changes are not followed.
			bool telnetMgmtSupported = mManager.DeviceDetails.IsCommLayerConfigurable(CommunicationLayerType.Telnet);
			panelTelnet.Visible = telnetMgmtSupported;
			if(telnetMgmtSupported == false)
			{return;}

			telnetPortParameter = (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObject(telnetPortPathId);
			if(telnetPortParameter == null)
			{
				panelTelnet.Visible = false;
				return;
			}
			else
			{
				mContentParameters.Add(telnetPortParameter);
				AddTableViewNode(new TableViewIntegerNode(this.labelTelnetPort, telnetPortParameter));
				panelTelnet.Visible = true;
				// Maximum, Minimum and Increment are copied before Value, so the parameter's value
				// is checked against the parameter's own range rather than the designer defaults.
				this.numericUpDownTelnetPort.Maximum = (decimal)telnetPortParameter.Max;
				this.numericUpDownTelnetPort.Minimum = (decimal)telnetPortParameter.Min;
				this.numericUpDownTelnetPort.Increment = (decimal)telnetPortParameter.Step;
				this.numericUpDownTelnetPort.Value = (decimal)telnetPortParameter.Value;
				// Records the committed port that the mouse-up handler compares against when it
				// steps over 80.
				lastTelnetPort = Convert.ToInt32(this.numericUpDownTelnetPort.Value);
				telnetPortParameter.ValueChanged += new ParameterValueChangedHandler(telnetPortParameter_ValueChanged);
			}

			SubscribeDependentParams();
		}

		/// <summary>
		/// Updated only from the parameter's value, in Init and in
		/// telnetPortParameter_ValueChanged, never from raw control edits.
		/// </summary>
		private int lastTelnetPort;

		// This method is localized uninit for panel
		public bool UnInit(SetupTree setupTree, ManagerBase manager)
		{
			// A new delegate for the same method and target compares equal, so this removes the
			// handler that Init added.
			if(telnetPortParameter != null)
			{
				telnetPortParameter.ValueChanged -= new ParameterValueChangedHandler(telnetPortParameter_ValueChanged);
			}

			UnSubscribeDependentParams();
			ClearTableViewNodes();
			UnInitPaneTabPageBase();

			return true;
		}
	
		private void SetRebootFlags()
		{
			// The manager's flag is set true first, and the same value is then copied into the
			// local flag.
			AnyParameterChanges = mManager.ParameterChangesRebootRequired = true;
		}

		public void ClearLocalRebootFlag()
		{
			AnyParameterChanges = false;
		}
	
		[Browsable(false)]
		[ReadOnly(true),
		Description("This object provides all the actual background funtionality of the Setup Tool.\n" +
			"It is analgous to the Model from the MVC pattern.")]
		public override void Cut()
		{
			// Acts only when the pane is visible and the spinner has focus with text selected;
			// otherwise nothing happens.
			if(!Visible)
				return;
			if ((numericUpDownTelnetPort.SelectionLength > 0) && numericUpDownTelnetPort.Focused)
			{
				this.numericUpDownTelnetPort.Cut();
				return;
			}
		}

		[Browsable(false),
		Description("This object provides all the actual background funtionality of the Setup Tool.\n" +
			"It is analgous to the Model from the MVC pattern."),
		ReadOnly(true)]
		public override void Copy()
		{
			if(!Visible)
				return;

			if ((numericUpDownTelnetPort.SelectionLength > 0) && numericUpDownTelnetPort.Focused)
			{
				this.numericUpDownTelnetPort.Copy();
				return;
			}
		}
		
		[Browsable(false)]
		[ReadOnly(true),
		Description("This object provides all the actual background funtionality of the Setup Tool.\n" +
			"It is analgous to the Model from the MVC pattern.")]
		public override void Paste()
		{
			if(!Visible)
				return;
			// Pastes only when the clipboard holds text and the spinner has focus.
			IDataObject data = Clipboard.GetDataObject();
			if(data.GetDataPresent(DataFormats.Text) && numericUpDownTelnetPort.Focused)
			{
				this.numericUpDownTelnetPort.Paste();
				return;
			}
		}

		#endregion

		protected override void paramToSubscribe_ValueChanged(
			object sender,
			ParameterValueChangedEventArgs e)
		{
			// mManager is null until Init has run.
			if(mManager == null){return;}

			if(telnetPortParameter != null)
			{
				// Visibility follows the Show expression, and the label and spinner are enabled
				// together from the State expression.
				panelTelnet.Visible = AnyControlVisible;
				labelTelnetPort.Enabled = numericUpDownTelnetPort.Enabled = mManager.EvaluateExpression(telnetPortParameter.State, telnetPortParameter);	
			}
		}

		private void telnetPortParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// Brings the control and lastTelnetPort in line with the parameter after any change,
			// including one made by this pane.
			this.numericUpDownTelnetPort.Value = (decimal)telnetPortParameter.Value;
			lastTelnetPort = Convert.ToInt32(this.numericUpDownTelnetPort.Value);
			// A change is counted as needing a reboot only while the spinner is enabled.
			if(this.numericUpDownTelnetPort.Enabled)
			{
				SetRebootFlags();
			}
		}

		private void numericUpDownTelnetPort_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Return commits the shown value to the parameter without waiting for focus to leave.
			if (e.KeyCode == Keys.Return)
			{
				this.telnetPortParameter.Value = Convert.ToInt32(this.numericUpDownTelnetPort.Value); ;
			}
		}

		private void numericUpDownTelnetPort_Leave(object sender, System.EventArgs e)
		{
			if (this.telnetPortParameter!=null)
			{
				this.telnetPortParameter.Value=Convert.ToInt32(this.numericUpDownTelnetPort.Value);
			}
			// If the user has cleared the text, the current Value is shown again.
			if (this.numericUpDownTelnetPort.Text=="")
			{
				this.numericUpDownTelnetPort.Text=this.numericUpDownTelnetPort.Value.ToString();
			}
		}

		private void numericUpDownTelnetPort_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// 80 is stepped over in the direction of travel: from a last port of 79, stepping up
			// to 80 gives 81; from 81, stepping down to 80 gives 79. The result is then committed.
			if (this.numericUpDownTelnetPort.Value == 80)
			{
				this.numericUpDownTelnetPort.Value += (lastTelnetPort < 80)? 1 : -1;
			}
			this.telnetPortParameter.Value = Convert.ToInt32(this.numericUpDownTelnetPort.Value); ;
		}

	}
}
