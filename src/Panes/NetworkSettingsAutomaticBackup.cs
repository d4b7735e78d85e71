/*
 * Settings pane that edits the device's automatic configuration backup over FTP: an enabled flag,
 * the server address and port, a user name, a password and a file name. Init looks up each
 * parameter by path in the manager's main setup tree, then shows or hides its controls, registers
 * it with the table view and the content list, and subscribes to its change event. UnInit removes
 * those subscriptions, so each Init should be paired with a later UnInit. Values flow both ways:
 * parameter change handlers copy values into the controls, and Enter, focus loss, mouse-up and
 * check events write control values back. The server address is checked as a domain name or IP
 * address, and the error icon is raised only while backup is enabled.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Media;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Pane tab page holding one group box of FTP backup controls, each bound to one parameter of
	/// the main setup tree.
	/// </summary>
	public class NetworkSettingsAutomaticBackup : Cognex.GalnoRia.DataMan.UI.Panes.PaneTabPageBase
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelAutomaticBackup;
		private System.Windows.Forms.GroupBox groupBoxAutomaticBackup;
		private System.Windows.Forms.TextBox textBoxFileName;
		private System.Windows.Forms.Label labelFileName;
		private System.Windows.Forms.TextBox textBoxPassword;
		private System.Windows.Forms.TextBox textBoxUsername;
		private System.Windows.Forms.Label labelPassword;
		private System.Windows.Forms.Label labelUsername;
		private Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown numericUpDownPort;
		private System.Windows.Forms.Label labelColon;
		private System.Windows.Forms.TextBox textBoxServerName;
		private System.Windows.Forms.Label labelServerAddress;
		/// <summary>
		/// Shows the invalid-address icon next to the server name box; an empty message string
		/// clears it.
		/// </summary>
		private System.Windows.Forms.ErrorProvider errorProviderDomainName;
		private System.Windows.Forms.CheckBox checkBoxEnable;

		/// <summary>
		/// Setup tree passed to the latest Init call.
		/// </summary>
		private Cognex.GalnoRia.DataMan.DataObjects.SetupTree mSetup;
		private System.Windows.Forms.Label labelPort;
		/// <summary>
		/// Parameter objects resolved in Init; any of them stays null when its path is absent from
		/// the setup tree, and every later use is expected to check for that.
		/// </summary>
		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter AutomaticBackupEnabledParameter;
		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.TextParameter serverNameParameter;
		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter serverPortParameter;
		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.TextParameter usernameParameter;
		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.TextParameter passwordParameter;
		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.TextParameter filenameParameter;
		/// <summary>
		/// Paths into the main setup tree that Init passes to ContentDataObject to find each backup
		/// parameter.
		/// </summary>
		private string AutomaticBackupEnabledPathId = "/Communication/Protocols/FTP/Configuration backup/Enabled";
		private string serverNamePathId	 = "/Communication/Protocols/FTP/Configuration backup/Server Name";
		private string serverPortPathId = "/Communication/Protocols/FTP/Configuration backup/Server Port";
		private string usernamePathId = "/Communication/Protocols/FTP/Configuration backup/User Name";
		private string passwordPathId = "/Communication/Protocols/FTP/Configuration backup/User Password";
		private string filenamePathId = "/Communication/Protocols/FTP/Configuration backup/File Name";

		/// <summary>
		/// Disposes the designer container, which owns the error provider, before the base control
		/// is disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose ();
				}
			}
			base.Dispose (disposing);
		}

		/// <summary>
		/// Builds the control layout: the password box masks its text, the user name box starts
		/// disabled, and each editable control gets its key, leave or mouse handlers that commit
		/// values to the parameters.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panelAutomaticBackup = new System.Windows.Forms.Panel();
			this.groupBoxAutomaticBackup = new System.Windows.Forms.GroupBox();
			this.textBoxFileName = new System.Windows.Forms.TextBox();
			this.labelFileName = new System.Windows.Forms.Label();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.textBoxUsername = new System.Windows.Forms.TextBox();
			this.labelPassword = new System.Windows.Forms.Label();
			this.labelUsername = new System.Windows.Forms.Label();
			this.numericUpDownPort = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
			this.labelColon = new System.Windows.Forms.Label();
			this.textBoxServerName = new System.Windows.Forms.TextBox();
			this.labelServerAddress = new System.Windows.Forms.Label();
			this.checkBoxEnable = new System.Windows.Forms.CheckBox();
			this.errorProviderDomainName = new System.Windows.Forms.ErrorProvider(this.components);
			this.panelAutomaticBackup.SuspendLayout();
			this.groupBoxAutomaticBackup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProviderDomainName)).BeginInit();
			this.SuspendLayout();
			// 
			// panelAutomaticBackup
			// 
			this.panelAutomaticBackup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
			this.panelAutomaticBackup.Controls.Add(this.groupBoxAutomaticBackup);
			this.panelAutomaticBackup.Location = new System.Drawing.Point(3, 3);
			this.panelAutomaticBackup.Name = "panelAutomaticBackup";
			this.panelAutomaticBackup.Size = new System.Drawing.Size(426, 171);
			this.panelAutomaticBackup.TabIndex = 13;
			// 
			// groupBoxAutomaticBackup
			// 
			this.groupBoxAutomaticBackup.Controls.Add(this.textBoxFileName);
			this.groupBoxAutomaticBackup.Controls.Add(this.labelFileName);
			this.groupBoxAutomaticBackup.Controls.Add(this.textBoxPassword);
			this.groupBoxAutomaticBackup.Controls.Add(this.textBoxUsername);
			this.groupBoxAutomaticBackup.Controls.Add(this.labelPassword);
			this.groupBoxAutomaticBackup.Controls.Add(this.labelUsername);
			this.groupBoxAutomaticBackup.Controls.Add(this.numericUpDownPort);
			this.groupBoxAutomaticBackup.Controls.Add(this.labelColon);
			this.groupBoxAutomaticBackup.Controls.Add(this.textBoxServerName);
			this.groupBoxAutomaticBackup.Controls.Add(this.labelServerAddress);
			this.groupBoxAutomaticBackup.Controls.Add(this.checkBoxEnable);
			this.groupBoxAutomaticBackup.ForeColor = System.Drawing.SystemColors.ControlText;
			this.groupBoxAutomaticBackup.Location = new System.Drawing.Point(3, 3);
			this.groupBoxAutomaticBackup.Name = "groupBoxAutomaticBackup";
			this.groupBoxAutomaticBackup.Size = new System.Drawing.Size(420, 165);
			this.groupBoxAutomaticBackup.TabIndex = 2;
			this.groupBoxAutomaticBackup.TabStop = false;
			this.groupBoxAutomaticBackup.Text = "automatic backup";
			// 
			// textBoxFileName
			// 
			this.textBoxFileName.Location = new System.Drawing.Point(157, 126);
			this.textBoxFileName.Name = "textBoxFileName";
			this.textBoxFileName.Size = new System.Drawing.Size(175, 20);
			this.textBoxFileName.TabIndex = 14;
			this.textBoxFileName.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBoxFileName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxFileName_KeyDown);
			this.textBoxFileName.Leave += new System.EventHandler(this.textBoxFileName_Leave);
			this.textBoxFileName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxFileName_KeyPress);
			// 
			// labelFileName
			// 
			this.labelFileName.AutoSize = true;
			this.labelFileName.Location = new System.Drawing.Point(24, 129);
			this.labelFileName.Name = "labelFileName";
			this.labelFileName.Size = new System.Drawing.Size(57, 13);
			this.labelFileName.TabIndex = 13;
			this.labelFileName.Text = "File Name:";
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.Location = new System.Drawing.Point(157, 100);
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.Size = new System.Drawing.Size(175, 20);
			this.textBoxPassword.TabIndex = 11;
			this.textBoxPassword.UseSystemPasswordChar = true;
			this.textBoxPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPassword_KeyDown);
			this.textBoxPassword.Leave += new System.EventHandler(this.textBoxPassword_Leave);
			// 
			// textBoxUsername
			// 
			this.textBoxUsername.Enabled = false;
			this.textBoxUsername.Location = new System.Drawing.Point(157, 74);
			this.textBoxUsername.Name = "textBoxUsername";
			this.textBoxUsername.Size = new System.Drawing.Size(175, 20);
			this.textBoxUsername.TabIndex = 10;
			this.textBoxUsername.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxUsername_KeyDown);
			this.textBoxUsername.Leave += new System.EventHandler(this.textBoxUsername_Leave);
			// 
			// labelPassword
			// 
			this.labelPassword.AutoSize = true;
			this.labelPassword.Location = new System.Drawing.Point(24, 103);
			this.labelPassword.Name = "labelPassword";
			this.labelPassword.Size = new System.Drawing.Size(56, 13);
			this.labelPassword.TabIndex = 9;
			this.labelPassword.Text = "Password:";
			// 
			// labelUsername
			// 
			this.labelUsername.AutoSize = true;
			this.labelUsername.Location = new System.Drawing.Point(24, 77);
			this.labelUsername.Name = "labelUsername";
			this.labelUsername.Size = new System.Drawing.Size(58, 13);
			this.labelUsername.TabIndex = 8;
			this.labelUsername.Text = "Username:";
			// 
			// numericUpDownPort
			// 
			this.numericUpDownPort.Location = new System.Drawing.Point(271, 48);
			this.numericUpDownPort.Name = "numericUpDownPort";
			this.numericUpDownPort.Size = new System.Drawing.Size(61, 20);
			this.numericUpDownPort.TabIndex = 7;
			this.numericUpDownPort.Leave += new System.EventHandler(this.numericUpDownPort_Leave);
			this.numericUpDownPort.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownPort_MouseUp);
			this.numericUpDownPort.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDownPort_KeyDown);
			// 
			// labelColon
			// 
			this.labelColon.AutoSize = true;
			this.labelColon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelColon.Location = new System.Drawing.Point(255, 51);
			this.labelColon.Name = "labelColon";
			this.labelColon.Size = new System.Drawing.Size(11, 13);
			this.labelColon.TabIndex = 6;
			this.labelColon.Text = ":";
			// 
			// textBoxServerName
			// 
			this.textBoxServerName.Location = new System.Drawing.Point(157, 48);
			this.textBoxServerName.Name = "textBoxServerName";
			this.textBoxServerName.Size = new System.Drawing.Size(92, 20);
			this.textBoxServerName.TabIndex = 5;
			this.textBoxServerName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxServerName_KeyDown);
			this.textBoxServerName.Leave += new System.EventHandler(this.textBoxServerName_Leave);
			// 
			// labelServerAddress
			// 
			this.labelServerAddress.AutoSize = true;
			this.labelServerAddress.Location = new System.Drawing.Point(24, 51);
			this.labelServerAddress.Name = "labelServerAddress";
			this.labelServerAddress.Size = new System.Drawing.Size(82, 13);
			this.labelServerAddress.TabIndex = 4;
			this.labelServerAddress.Text = "Server Address:";
			// 
			// checkBoxEnable
			// 
			this.checkBoxEnable.AutoSize = true;
			this.checkBoxEnable.Location = new System.Drawing.Point(11, 25);
			this.checkBoxEnable.Name = "checkBoxEnable";
			this.checkBoxEnable.Size = new System.Drawing.Size(64, 17);
			this.checkBoxEnable.TabIndex = 3;
			this.checkBoxEnable.Text = "enabled";
			this.checkBoxEnable.UseVisualStyleBackColor = true;
			this.checkBoxEnable.CheckedChanged += new System.EventHandler(this.checkBoxEnabled_CheckedChanged);
			// 
			// errorProviderDomainName
			// 
			this.errorProviderDomainName.ContainerControl = this;
			// 
			// NetworkSettingsAutomaticBackup
			// 
			this.Controls.Add(this.panelAutomaticBackup);
			this.Name = "NetworkSettingsAutomaticBackup";
			this.Size = new System.Drawing.Size(432, 177);
			this.panelAutomaticBackup.ResumeLayout(false);
			this.groupBoxAutomaticBackup.ResumeLayout(false);
			this.groupBoxAutomaticBackup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProviderDomainName)).EndInit();
			this.ResumeLayout(false);

		}


		/// <summary>
		/// Builds the controls; no parameter is bound until Init runs.
		/// </summary>
		public NetworkSettingsAutomaticBackup()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent ();
			// Port label created here rather than in the layout code; it serves as the label of
			// the port table-view node and receives translated text in SetLanguage.
			this.labelPort = new System.Windows.Forms.Label ();
		}

		/// <summary>
		/// Replaces the designer's placeholder texts with translated strings taken from the UI
		/// resources.
		/// </summary>
		public override void SetLanguage()
		{
			this.Text = UIResources.GetString ("NetworkSettingsTabAutomaticBackup");

			this.groupBoxAutomaticBackup.Text = UIResources.GetString ("gbAutomaticBackup");
			this.checkBoxEnable.Text = UIResources.GetString ("cbEnabled");
			this.labelServerAddress.Text = UIResources.GetString ("lblServerAddress");
			this.labelPort.Text = UIResources.GetString ("lblPort");
			this.labelUsername.Text = UIResources.GetString ("lblPasswordDialogUsername");
			this.labelPassword.Text = UIResources.GetString ("lblPasswordDialogPassword");
			this.labelFileName.Text = UIResources.GetString ("lblFileName");
		}

		/// <summary>
		/// Returns the parameters Init found, in the order enabled, server name, port, user name,
		/// password, file name, skipping any that were missing.
		/// </summary>
		public System.Collections.ArrayList GetParameters( )
		{
			return mContentParameters;
		}

		/// <summary>
		/// Binds the pane to the current device setup; calling it again first clears the parameter
		/// list and table nodes left from the previous binding.
		/// </summary>
		public void Init(SetupTree setupTree, ManagerBase manager)
		{
			// Reset runs before the null check, so a null setup tree still leaves the pane with an
			// empty list and just the header node.
			mContentParameters.Clear();
			ClearTableViewNodes();
			AddTableViewNode(new TableViewHeaderNode(this, 2));

			mManager = manager;

			if(setupTree == null)
			{
				throw new ArgumentNullException("setupTree");
			}

			mSetup = setupTree;

			// Devices without a configurable Ethernet layer keep every control unbound: no
			// parameters, no subscriptions and no dependent-parameter subscription.
			if(!mManager.DeviceDetails.IsCommLayerConfigurable(CommunicationLayerType.Ethernet))
			{
				return;
			}

			//Set up the content.
			AutomaticBackupEnabledParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObject (AutomaticBackupEnabledPathId);
			// Without the enabled flag the whole group box is hidden, which also hides every child
			// control regardless of later visibility settings.
			if (AutomaticBackupEnabledParameter == null)
			{
				this.checkBoxEnable.Visible = false;
				this.groupBoxAutomaticBackup.Visible = false;
				this.labelServerAddress.Visible = false;
				this.textBoxServerName.Visible = false;
				this.numericUpDownPort.Visible = false;
				this.labelUsername.Visible = false;
				this.textBoxUsername.Visible = false;
				this.labelPassword.Visible = false;
				this.textBoxPassword.Visible = false;
			}
			else
			{
				mContentParameters.Add (AutomaticBackupEnabledParameter);
				AddTableViewNode(new TableViewBooleanNode(checkBoxEnable, AutomaticBackupEnabledParameter));
				this.checkBoxEnable.Visible = true;
				this.groupBoxAutomaticBackup.Visible = true;
                this.checkBoxEnable.Checked = AutomaticBackupEnabledParameter.Value == true;
                // The check here reads whatever the server name box holds at this moment; the
                // server name section re-runs it once the stored name is loaded.
                errorProviderDomainName.SetError(textBoxServerName, (Cognex.GalnoRia.DataMan.Utils.GenericUtils.ValidDomainNameOrIPAddress(this.textBoxServerName.Text) || AutomaticBackupEnabledParameter.Value == false) ? String.Empty : UIResources.GetString("errorInvalidDomainNameIPAddress"));
				AutomaticBackupEnabledParameter.ValueChanged += new ParameterValueChangedHandler (AutomaticBackupEnabledParameter_ValueChanged);
			}

			// Each following section repeats one pattern: look the parameter up, hide its controls
			// if absent, or else register it, show and fill the controls, cap the text length and
			// subscribe to changes.
			serverNameParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.TextParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObject (serverNamePathId);
			if (serverNameParameter == null)
			{
				this.labelServerAddress.Visible = false;
				this.textBoxServerName.Visible = false;
				this.numericUpDownPort.Visible = false;
			}
			else
			{
				mContentParameters.Add(serverNameParameter);
				AddTableViewNode(new TableViewDomainNameOrIpAddressNode(labelServerAddress, serverNameParameter));
				this.labelServerAddress.Visible = true;
				this.textBoxServerName.Visible = true;
				this.textBoxServerName.Text = serverNameParameter.ValueString;
                // The enabled flag may be missing here, so a null flag is treated like disabled
                // and clears the error.
                errorProviderDomainName.SetError(textBoxServerName, (Cognex.GalnoRia.DataMan.Utils.GenericUtils.ValidDomainNameOrIPAddress(this.textBoxServerName.Text) || AutomaticBackupEnabledParameter == null || AutomaticBackupEnabledParameter.Value == false) ? String.Empty : UIResources.GetString("errorInvalidDomainNameIPAddress"));
				// A length of zero leaves the text box with its default maximum length.
				if (serverNameParameter.Length > 0)
				{
					this.textBoxServerName.MaxLength = serverNameParameter.Length;
				}
				serverNameParameter.ValueChanged += new ParameterValueChangedHandler (serverNameParameter_ValueChanged);
			}

			serverPortParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObject (serverPortPathId);
			// Server name and port share one row, so a missing port hides the whole row, even when
			// the server name was found above.
			if (serverPortParameter == null)
			{
				this.labelServerAddress.Visible = false;
				this.textBoxServerName.Visible = false;
				this.numericUpDownPort.Visible = false;
			}
			else
			{
				mContentParameters.Add(serverPortParameter);
				AddTableViewNode(new TableViewIntegerNode(labelPort, serverPortParameter));
				this.labelServerAddress.Visible = true;
				this.numericUpDownPort.Visible = true;
				// Range and step are set before Value so the stored port lies inside the allowed
				// range when it is assigned.
				this.numericUpDownPort.Maximum = serverPortParameter.Max;
				this.numericUpDownPort.Minimum = serverPortParameter.Min;
				this.numericUpDownPort.Increment = serverPortParameter.Step;
				this.numericUpDownPort.Value = serverPortParameter.Value;
				serverPortParameter.ValueChanged += new ParameterValueChangedHandler (serverPortParameter_ValueChanged);
			}

			usernameParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.TextParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObject (usernamePathId);
			if (usernameParameter == null)
			{
				this.labelUsername.Visible = false;
				this.textBoxUsername.Visible = false;
			}
			else
			{
				mContentParameters.Add(usernameParameter);
				AddTableViewNode(new TableViewTextNode(labelUsername, usernameParameter));
				this.labelUsername.Visible = true;
				this.textBoxUsername.Visible = true;
				this.textBoxUsername.Text = usernameParameter.ValueString;
				if (usernameParameter.Length > 0)
				{
					this.textBoxUsername.MaxLength = usernameParameter.Length;
				}
				usernameParameter.ValueChanged += new ParameterValueChangedHandler (usernameParameter_ValueChanged);
			}

			passwordParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.TextParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObject (passwordPathId);
			if (passwordParameter == null)
			{
				this.labelPassword.Visible = false;
				this.textBoxPassword.Visible = false;
			}
			else
			{
				mContentParameters.Add(passwordParameter);
				AddTableViewNode(new TableViewPasswordTextNode(labelPassword, passwordParameter));
				this.labelPassword.Visible = true;
				this.textBoxPassword.Visible = true;
				this.textBoxPassword.Text = passwordParameter.ValueString;
				if (passwordParameter.Length > 0)
				{
					this.textBoxPassword.MaxLength = passwordParameter.Length;
				}
				passwordParameter.ValueChanged += new ParameterValueChangedHandler (passwordParameter_ValueChanged);
			}

			filenameParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.TextParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObject (filenamePathId);
			if (filenameParameter == null)
			{
				this.labelFileName.Visible = false;
				this.textBoxFileName.Visible = false;
			}
			else
			{
				mContentParameters.Add(filenameParameter);
				AddTableViewNode(new TableViewTextNode(labelFileName, filenameParameter));
				this.labelFileName.Visible = true;
				this.textBoxFileName.Visible = true;
				this.textBoxFileName.Text = filenameParameter.ValueString;
				if (filenameParameter.Length > 0)
				{
					this.textBoxFileName.MaxLength = filenameParameter.Length;
				}
				filenameParameter.ValueChanged += new ParameterValueChangedHandler (filenameParameter_ValueChanged);
			}

			// Hooks the base-class handler that re-evaluates Show and State expressions when
			// parameters these depend on change.
			SubscribeDependentParams();
		}

		/// <summary>
		/// Detaches every handler Init attached, using null checks because any parameter may be
		/// absent; it always returns true.
		/// </summary>
		public bool UnInit(
			SetupTree setupTree,
			ManagerBase manager)
		{
			if (AutomaticBackupEnabledParameter != null)
			{
				AutomaticBackupEnabledParameter.ValueChanged -= new ParameterValueChangedHandler (AutomaticBackupEnabledParameter_ValueChanged);
			}

			if (serverNameParameter != null)
			{
				serverNameParameter.ValueChanged -= new ParameterValueChangedHandler (serverNameParameter_ValueChanged);
			}

			if (serverPortParameter != null)
			{
				serverPortParameter.ValueChanged -= new ParameterValueChangedHandler (serverPortParameter_ValueChanged);
			}

			if (usernameParameter != null)
			{
				usernameParameter.ValueChanged -= new ParameterValueChangedHandler (usernameParameter_ValueChanged);
			}

			if (passwordParameter != null)
			{
				passwordParameter.ValueChanged -= new ParameterValueChangedHandler (passwordParameter_ValueChanged);
			}

			if (filenameParameter != null)
			{
				filenameParameter.ValueChanged -= new ParameterValueChangedHandler (filenameParameter_ValueChanged);
			}

			// Dependent subscriptions are removed before the table nodes are cleared and the base
			// pane is released.
			UnSubscribeDependentParams();
			ClearTableViewNodes();
			UnInitPaneTabPageBase();

			return true;
		}

		#region PaneTabPageBase Members
		/// <summary>
		/// Cuts from the first focused field with a selection, checked in a fixed order; a hidden
		/// pane or a field without a selection does nothing.
		/// </summary>
		[System.ComponentModel.Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]		
		[System.ComponentModel.ReadOnly(true)]
		[System.ComponentModel.Browsable(false)]
		public override void Cut()
		{
			if (!this.Visible)
			{
				return;
			}
			else if (((this.textBoxServerName.SelectionLength > 0)) &&
				(this.textBoxServerName.Focused == true))
			{
				this.textBoxServerName.Cut();
			}
			else if (((this.textBoxUsername.SelectionLength > 0)) &&
				(this.textBoxUsername.Focused == true))
			{
				this.textBoxUsername.Cut();
			}
			else if (((this.textBoxPassword.SelectionLength > 0)) &&
				(this.textBoxPassword.Focused == true))
			{
				this.textBoxPassword.Cut();
			}
			else if (((this.textBoxFileName.SelectionLength > 0)) &&
				(this.textBoxFileName.Focused == true))
			{
				this.textBoxFileName.Cut();
			}
			else if ((this.numericUpDownPort.SelectionLength > 0) &&
				(this.numericUpDownPort.Focused == true))
			{
				this.numericUpDownPort.Cut();
			}
		}

		/// <summary>
		/// Copies from the first focused field with a selection, checked in the same order as Cut.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]		
		[System.ComponentModel.ReadOnly(true)]
		public override void Copy()
		{
			if (!this.Visible)
			{
				return;
			}
			else if (((this.textBoxServerName.SelectionLength > 0)) &&
				(this.textBoxServerName.Focused == true))
			{
				this.textBoxServerName.Copy();
			}
			else if (((this.textBoxUsername.SelectionLength > 0)) &&
				(this.textBoxUsername.Focused == true))
			{
				this.textBoxUsername.Copy();
			}
			else if (((this.textBoxPassword.SelectionLength > 0)) &&
				(this.textBoxPassword.Focused == true))
			{
				this.textBoxPassword.Copy();
			}
			else if (((this.textBoxFileName.SelectionLength > 0)) &&
				(this.textBoxFileName.Focused == true))
			{
				this.textBoxFileName.Copy();
			}
			else if ((this.numericUpDownPort.SelectionLength > 0) &&
				(this.numericUpDownPort.Focused == true))
			{
				this.numericUpDownPort.Copy();
			}
		}

		/// <summary>
		/// Pastes into whichever field has focus, but only when the clipboard holds text.
		/// </summary>
		[System.ComponentModel.Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]		
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.ReadOnly(true)]
		public override void Paste()
		{
			if (!this.Visible)
			{
				return;
			}
			else if (Clipboard.GetDataObject ().GetDataPresent (System.Windows.Forms.DataFormats.Text))
			{
				if ((this.textBoxServerName.Focused == true))
				{
					this.textBoxServerName.Paste();
				}
				else if ((this.textBoxUsername.Focused == true))
				{
					this.textBoxUsername.Paste();
				}
				else if ((this.textBoxPassword.Focused == true))
				{
					this.textBoxPassword.Paste();
				}
				else if ((this.textBoxFileName.Focused == true))
				{
					this.textBoxFileName.Paste();
				}
				else if (this.numericUpDownPort.Focused == true)
				{
					this.numericUpDownPort.Paste();
				}
			}
		}
		#endregion

		#region Params Value Changed Events
		/// <summary>
		/// Recomputes visibility and enabled state of each control from the parameter's Show and
		/// State expressions; it does nothing before Init has set the manager.
		/// </summary>
		protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if (mManager == null)
			{
				return;
			}

			if (AutomaticBackupEnabledParameter != null)
			{
				this.checkBoxEnable.Visible = mManager.EvaluateExpression (AutomaticBackupEnabledParameter.Show, AutomaticBackupEnabledParameter);
				this.checkBoxEnable.Enabled = mManager.EvaluateExpression (AutomaticBackupEnabledParameter.State, AutomaticBackupEnabledParameter);
			}

			// The address row is shown or enabled only when both the name and port expressions
			// allow it, e.g. Show true for the name but false for the port hides the row; if both
			// parameters are missing, both stay false.
			bool showServerName = false;
			bool enableServerName = false;
			if (serverNameParameter != null)
			{
				showServerName = mManager.EvaluateExpression(serverNameParameter.Show, serverNameParameter);
				enableServerName = mManager.EvaluateExpression(serverNameParameter.State, serverNameParameter);
			}

			if (serverPortParameter != null)
			{
				showServerName = showServerName && mManager.EvaluateExpression (serverPortParameter.Show, serverPortParameter);
				enableServerName = enableServerName && mManager.EvaluateExpression (serverPortParameter.State, serverPortParameter);
			}

			// Chained assignment gives the label, the name box and the port box the same value.
			this.labelServerAddress.Visible = this.textBoxServerName.Visible = this.numericUpDownPort.Visible = showServerName;
			this.labelServerAddress.Enabled = this.textBoxServerName.Enabled = this.numericUpDownPort.Enabled = enableServerName;

			if (usernameParameter != null)
			{
				this.labelUsername.Visible = this.textBoxUsername.Visible = mManager.EvaluateExpression(usernameParameter.Show, usernameParameter);
				this.labelUsername.Enabled = this.textBoxUsername.Enabled = mManager.EvaluateExpression(usernameParameter.State, usernameParameter);
			}

			if (passwordParameter != null)
			{
				this.labelPassword.Visible = this.textBoxPassword.Visible = mManager.EvaluateExpression(passwordParameter.Show, passwordParameter);
				this.labelPassword.Enabled = this.textBoxPassword.Enabled = mManager.EvaluateExpression(passwordParameter.State, passwordParameter);
			}

			if (filenameParameter != null)
			{
				this.labelFileName.Visible = this.textBoxFileName.Visible = mManager.EvaluateExpression(filenameParameter.Show, filenameParameter);
				this.labelFileName.Enabled = this.textBoxFileName.Enabled = mManager.EvaluateExpression(filenameParameter.State, filenameParameter);
			}
		}
		#endregion

		#region Local Parameter Event Handlers
		/// <summary>
		/// Mirrors a device-side change of the enabled flag into the check box and re-checks the
		/// server name, since the error only applies while backup is enabled.
		/// </summary>
		private void AutomaticBackupEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
            this.checkBoxEnable.Checked = AutomaticBackupEnabledParameter.Value == true;
            errorProviderDomainName.SetError(textBoxServerName, (Cognex.GalnoRia.DataMan.Utils.GenericUtils.ValidDomainNameOrIPAddress(this.textBoxServerName.Text) || AutomaticBackupEnabledParameter.Value == false) ? String.Empty : UIResources.GetString("errorInvalidDomainNameIPAddress"));
		}

		/// <summary>
		/// Updates the name box from the parameter and re-checks it, treating a missing enabled
		/// flag as disabled.
		/// </summary>
		private void serverNameParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			this.textBoxServerName.Text = serverNameParameter.ValueString;
            errorProviderDomainName.SetError(textBoxServerName, (Cognex.GalnoRia.DataMan.Utils.GenericUtils.ValidDomainNameOrIPAddress(this.textBoxServerName.Text) || AutomaticBackupEnabledParameter == null || AutomaticBackupEnabledParameter.Value == false) ? String.Empty : UIResources.GetString("errorInvalidDomainNameIPAddress"));
		}

		/// <summary>
		/// Mirrors device-side port, user name, password and file name changes into their controls.
		/// </summary>
		private void serverPortParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			this.numericUpDownPort.Value = serverPortParameter.Value;
		}

		private void usernameParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			this.textBoxUsername.Text = usernameParameter.ValueString;
		}

		private void passwordParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			this.textBoxPassword.Text = passwordParameter.ValueString;
		}

		private void filenameParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			this.textBoxFileName.Text = filenameParameter.ValueString;
		}
		#endregion

		#region Local Events Handlers

		/// <summary>
		/// Writes the check box state to the enabled flag; the flag's change handler then runs and
		/// updates the address error.
		/// </summary>
		private void checkBoxEnabled_CheckedChanged(object sender, EventArgs e)
		{
			AutomaticBackupEnabledParameter.Value = this.checkBoxEnable.Checked;
		}

		/// <summary>
		/// Enter commits the server name only when it is a valid domain name or IP address;
		/// otherwise the parameter keeps its old value.
		/// </summary>
		private void textBoxServerName_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				if (GenericUtils.ValidDomainNameOrIPAddress(this.textBoxServerName.Text))
				{
					this.errorProviderDomainName.SetError (this.textBoxServerName, String.Empty);
					serverNameParameter.ValueString = textBoxServerName.Text;
				}
				else
				{
					// Beeps and shows the error icon so an invalid address is visible even while
					// focus stays in the box.
					SystemSounds.Beep.Play ();
					this.errorProviderDomainName.SetError (this.textBoxServerName, UIResources.GetString ("errorInvalidDomainNameIPAddress"));
				}
			}
		}

		/// <summary>
		/// Losing focus applies the same validation as Enter, guarded against a missing server name
		/// parameter.
		/// </summary>
		private void textBoxServerName_Leave(object sender, EventArgs e)
		{
			if (serverNameParameter != null)
			{
				if (GenericUtils.ValidDomainNameOrIPAddress(this.textBoxServerName.Text))
				{
					this.errorProviderDomainName.SetError (this.textBoxServerName, String.Empty);
					serverNameParameter.ValueString = textBoxServerName.Text;
				}
				else
				{
					SystemSounds.Beep.Play ();
					this.errorProviderDomainName.SetError (this.textBoxServerName, UIResources.GetString ("errorInvalidDomainNameIPAddress"));
				}
			}
		}

		/// <summary>
		/// Enter writes the spinner's decimal value to the port parameter as an integer.
		/// </summary>
		private void numericUpDownPort_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				serverPortParameter.Value = System.Convert.ToInt32(this.numericUpDownPort.Value);
			}
		}

		/// <summary>
		/// Losing focus commits the port value when the parameter exists.
		/// </summary>
		private void numericUpDownPort_Leave(object sender, EventArgs e)
		{
			if (serverPortParameter != null)
			{
				serverPortParameter.Value = System.Convert.ToInt32(this.numericUpDownPort.Value);
			}

			// If the user emptied the text, the box shows the value it still holds.
			if (this.numericUpDownPort.Text == "")
			{
				this.numericUpDownPort.Text = this.numericUpDownPort.Value.ToString();
			}
		}

		/// <summary>
		/// Mouse-up commits the port, so clicks on the spin arrows take effect without Enter or
		/// focus loss.
		/// </summary>
		private void numericUpDownPort_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			serverPortParameter.Value = System.Convert.ToInt32(this.numericUpDownPort.Value);
		}

		/// <summary>
		/// Enter or focus loss copies the user name, password or file name text to its parameter as
		/// is, with no validation.
		/// </summary>
		private void textBoxUsername_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				usernameParameter.ValueString = textBoxUsername.Text;
			}
		}

		private void textBoxUsername_Leave(object sender, EventArgs e)
		{
			if (usernameParameter != null)
			{
				usernameParameter.ValueString = textBoxUsername.Text;
			}
		}

		private void textBoxPassword_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				passwordParameter.ValueString = textBoxPassword.Text;
			}
		}

		private void textBoxPassword_Leave(object sender, EventArgs e)
		{
			if (passwordParameter != null)
			{
				passwordParameter.ValueString = textBoxPassword.Text;
			}
		}

		/// <summary>
		/// Blocks and beeps on characters that are invalid at the caret position: in the folder
		/// part of the path the path-character set applies, in the final file name part the
		/// file-name set applies.
		/// </summary>
		private void textBoxFileName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// The file-name set comes from the platform's list of characters not allowed in file
			// names.
			char[] invalidFileChars = Path.GetInvalidFileNameChars();
			char[] invalidDirChars = Path.GetInvalidPathChars();
			// Folder-part set: the invalid path characters, with '*' placed in the first extra
			// slot and '?' written into the last copied slot.
			char[] invalidFilenameChars = new char[invalidDirChars.Length + 2];
			Array.Copy(invalidDirChars, invalidFilenameChars, invalidDirChars.Length);
			invalidFilenameChars[invalidDirChars.Length] = '*';
			invalidFilenameChars[invalidDirChars.Length-1] = '?';

			// The edit boundary is the last separator, either slash, or 0 when there is none; e.g.
			// for "dir/fi" it is 3, and a caret at 6 lies past it, so the file-name set applies.
			int editPos = Math.Max(0, textBoxFileName.Text.LastIndexOf('/'));
			editPos = Math.Max(editPos, textBoxFileName.Text.LastIndexOf('\\'));
			// Typing a separator moves the boundary to the end of the text, so the caret falls on
			// the folder side and the separator itself is checked against the folder set.
			if (e.KeyChar == '/'|| e.KeyChar == '\\')
			{
				editPos = textBoxFileName.Text.Length;
			}

			// A caret at or before the boundary uses the folder set; with empty text the boundary
			// is 0, so the first key is checked against the folder set.
			char[] chars_to_check = (textBoxFileName.SelectionStart <= editPos) ? invalidFilenameChars : invalidFileChars;
			foreach(char check_char in chars_to_check)
			{
				// Codes 1 to 31 are never blocked, which lets control keys such as Backspace (8)
				// through even though they appear in the invalid lists.
				if (check_char == e.KeyChar && (e.KeyChar<1||e.KeyChar>31))
				{
					e.Handled = true;
					System.Media.SystemSounds.Beep.Play();
				}
			}
		}
	
		/// <summary>
		/// Enter commits the file name text to its parameter.
		/// </summary>
		private void textBoxFileName_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				filenameParameter.ValueString = textBoxFileName.Text;
			}
		}

		/// <summary>
		/// Losing focus commits the file name when the parameter exists.
		/// </summary>
		private void textBoxFileName_Leave(object sender, EventArgs e)
		{
			if (filenameParameter != null)
			{
				filenameParameter.ValueString = textBoxFileName.Text;
			}
		}
		#endregion
	}
}
