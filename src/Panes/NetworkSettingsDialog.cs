/*
 * Hosts a tabbed pane of network sub-panels and decides, each time a manager with a setup
 * container is assigned, which tabs appear and which parameters the dialog exposes. Init
 * initialises each sub-panel against the manager's main setup tree, adds its tab and appends its
 * parameters to mContentParameters when it reports itself active, and removes the tab otherwise.
 * Clearing the Manager property runs UnInit before dropping the reference. Language, cut, copy and
 * paste requests are forwarded to the sub-panels. On leaving the Telnet or network-client panel, a
 * reboot request goes to the manager if that panel reports parameter changes; its local reboot
 * flag is cleared on entering.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	public class NetworkSettingsDialog : PaneDialogBase
	{
		/// <summary>
		/// Path looked up in the main setup by Init; the boolean found there, together with the
		/// WiFi check, decides whether Telnet settings are replaced by the base-station warning.
		/// </summary>
		private const string baseAssignedPathId = "/Communication/Base station/Assigned";
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel panelBack;
		private System.Windows.Forms.Panel panelNetworkSettings;
		private Cognex.GalnoRia.DataMan.UI.Panes.NetworkSettingsAuthenticate networkSettingsAuthenticate;
		private Cognex.GalnoRia.DataMan.UI.Panes.NetworkSettingsTelnet networkSettingsTelnet;
		private Cognex.GalnoRia.DataMan.UI.Panes.NetworkSettingsFTPImage networkSettingsFTPImage;
		private Cognex.GalnoRia.DataMan.UI.Panes.NetworkSettingsFTPResult networkSettingsFTPResult;
		private Cognex.GalnoRia.DataMan.UI.Panes.NetworkSettingsAutomaticBackup networkSettingsAutomaticBackup;
		private Cognex.GalnoRia.DataMan.UI.Panes.NetworkSettingsNetworkClient networkSettingsNetworkClient;
		private System.Windows.Forms.TabControl tabControlNetworkSettings;
		private System.Windows.Forms.TabPage tabPageAuthentication;
		private System.Windows.Forms.TabPage tabPageTelnet;
		private System.Windows.Forms.TabPage tabPageFTPImage;
		private System.Windows.Forms.TabPage tabPageFTPResult;
		private System.Windows.Forms.TabPage tabPageAutomaticBackup;
		private System.Windows.Forms.TabPage tabPageNetworkClient;
		/// <summary>
		/// Alternative content for the FTP Image tab; Init places either this panel or
		/// networkSettingsFTPImage on the tab, never both, depending on the device details.
		/// </summary>
		private FTPImageSettings ftpImageSettings = null;
		/// <summary>
		/// Shown in place of the Telnet panel when Init finds that Telnet is configured on the base
		/// station.
		/// </summary>
		private System.Windows.Forms.Panel panelConfigureOnBaseWarning;
		private System.Windows.Forms.Label labelConfigureTelnetPortOnBase;
		private System.Windows.Forms.PictureBox pictureBoxConfigureOnBase;
		/// <summary>
		/// Contains the actual value of the "Base Was Assigned" parameter.
		/// </summary>
		private BooleanParameter baseAssignedParameter;
		/// <summary>
		/// Assigned only through the Manager property; Init and UnInit both read it, so it must be
		/// set before either runs.
		/// </summary>
		private ManagerBase mManager;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the explicit dispose path releases the designer component container; the base
			// class handles the rest in both cases.
			if( disposing )
			{
				if(components != null) components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NetworkSettingsDialog));
			this.panelNetworkSettings = new System.Windows.Forms.Panel();
			this.tabControlNetworkSettings = new System.Windows.Forms.TabControl();
			this.tabPageAuthentication = new System.Windows.Forms.TabPage();
			this.networkSettingsAuthenticate = new Cognex.GalnoRia.DataMan.UI.Panes.NetworkSettingsAuthenticate();
			this.tabPageTelnet = new System.Windows.Forms.TabPage();
			this.panelConfigureOnBaseWarning = new System.Windows.Forms.Panel();
			this.pictureBoxConfigureOnBase = new System.Windows.Forms.PictureBox();
			this.labelConfigureTelnetPortOnBase = new System.Windows.Forms.Label();
			this.networkSettingsTelnet = new Cognex.GalnoRia.DataMan.UI.Panes.NetworkSettingsTelnet();
			this.tabPageFTPImage = new System.Windows.Forms.TabPage();
			this.ftpImageSettings = new Cognex.GalnoRia.DataMan.UI.Panes.FTPImageSettings();
			this.networkSettingsFTPImage = new Cognex.GalnoRia.DataMan.UI.Panes.NetworkSettingsFTPImage();
			this.tabPageFTPResult = new System.Windows.Forms.TabPage();
			this.networkSettingsFTPResult = new Cognex.GalnoRia.DataMan.UI.Panes.NetworkSettingsFTPResult();
			this.tabPageAutomaticBackup = new System.Windows.Forms.TabPage();
			this.networkSettingsAutomaticBackup = new Cognex.GalnoRia.DataMan.UI.Panes.NetworkSettingsAutomaticBackup();
			this.tabPageNetworkClient = new System.Windows.Forms.TabPage();
			this.networkSettingsNetworkClient = new Cognex.GalnoRia.DataMan.UI.Panes.NetworkSettingsNetworkClient();
			this.panelBack = new System.Windows.Forms.Panel();
			this.panelNetworkSettings.SuspendLayout();
			this.tabControlNetworkSettings.SuspendLayout();
			this.tabPageAuthentication.SuspendLayout();
			this.tabPageTelnet.SuspendLayout();
			this.panelConfigureOnBaseWarning.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxConfigureOnBase)).BeginInit();
			this.tabPageFTPImage.SuspendLayout();
			this.tabPageFTPResult.SuspendLayout();
			this.tabPageAutomaticBackup.SuspendLayout();
			this.tabPageNetworkClient.SuspendLayout();
			this.panelBack.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelNetworkSettings
			// 
			this.panelNetworkSettings.Controls.Add(this.tabControlNetworkSettings);
			this.panelNetworkSettings.Location = new System.Drawing.Point(0, 6);
			this.panelNetworkSettings.Name = "panelNetworkSettings";
			this.panelNetworkSettings.Size = new System.Drawing.Size(473, 390);
			this.panelNetworkSettings.TabIndex = 3;
			// 
			// tabControlNetworkSettings
			// 
			this.tabControlNetworkSettings.Controls.Add(this.tabPageAuthentication);
			this.tabControlNetworkSettings.Controls.Add(this.tabPageTelnet);
			this.tabControlNetworkSettings.Controls.Add(this.tabPageFTPImage);
			this.tabControlNetworkSettings.Controls.Add(this.tabPageFTPResult);
			this.tabControlNetworkSettings.Controls.Add(this.tabPageAutomaticBackup);
			this.tabControlNetworkSettings.Controls.Add(this.tabPageNetworkClient);
			this.tabControlNetworkSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlNetworkSettings.Location = new System.Drawing.Point(0, 0);
			this.tabControlNetworkSettings.Name = "tabControlNetworkSettings";
			this.tabControlNetworkSettings.SelectedIndex = 0;
			this.tabControlNetworkSettings.Size = new System.Drawing.Size(473, 390);
			this.tabControlNetworkSettings.TabIndex = 5;
			this.tabControlNetworkSettings.SelectedIndexChanged += new System.EventHandler(this.tabControlNetworkSettings_SelectedIndexChanged);
			// 
			// tabPageAuthentication
			// 
			this.tabPageAuthentication.BackColor = System.Drawing.Color.Transparent;
			this.tabPageAuthentication.Controls.Add(this.networkSettingsAuthenticate);
			this.tabPageAuthentication.Location = new System.Drawing.Point(4, 22);
			this.tabPageAuthentication.Name = "tabPageAuthentication";
			this.tabPageAuthentication.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageAuthentication.Size = new System.Drawing.Size(465, 364);
			this.tabPageAuthentication.TabIndex = 0;
			this.tabPageAuthentication.Text = "Authentication";
			// 
			// networkSettingsAuthenticate
			// 
			this.networkSettingsAuthenticate.BackColor = System.Drawing.SystemColors.Control;
			this.networkSettingsAuthenticate.Dock = System.Windows.Forms.DockStyle.Fill;
			this.networkSettingsAuthenticate.Location = new System.Drawing.Point(3, 3);
			this.networkSettingsAuthenticate.Name = "networkSettingsAuthenticate";
			this.networkSettingsAuthenticate.Size = new System.Drawing.Size(459, 358);
			this.networkSettingsAuthenticate.TabIndex = 0;
			// 
			// tabPageTelnet
			// 
			this.tabPageTelnet.BackColor = System.Drawing.Color.Transparent;
			this.tabPageTelnet.Controls.Add(this.panelConfigureOnBaseWarning);
			this.tabPageTelnet.Controls.Add(this.networkSettingsTelnet);
			this.tabPageTelnet.Location = new System.Drawing.Point(4, 22);
			this.tabPageTelnet.Name = "tabPageTelnet";
			this.tabPageTelnet.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageTelnet.Size = new System.Drawing.Size(465, 364);
			this.tabPageTelnet.TabIndex = 1;
			this.tabPageTelnet.Text = "Telnet";
			// 
			// panelConfigureOnBaseWarning
			// 
			this.panelConfigureOnBaseWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.panelConfigureOnBaseWarning.Controls.Add(this.pictureBoxConfigureOnBase);
			this.panelConfigureOnBaseWarning.Controls.Add(this.labelConfigureTelnetPortOnBase);
			this.panelConfigureOnBaseWarning.Location = new System.Drawing.Point(90, 16);
			this.panelConfigureOnBaseWarning.Name = "panelConfigureOnBaseWarning";
			this.panelConfigureOnBaseWarning.Size = new System.Drawing.Size(285, 27);
			this.panelConfigureOnBaseWarning.TabIndex = 39;
			// 
			// pictureBoxConfigureOnBase
			// 
			this.pictureBoxConfigureOnBase.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxConfigureOnBase.Image")));
			this.pictureBoxConfigureOnBase.Location = new System.Drawing.Point(3, 3);
			this.pictureBoxConfigureOnBase.Name = "pictureBoxConfigureOnBase";
			this.pictureBoxConfigureOnBase.Size = new System.Drawing.Size(16, 16);
			this.pictureBoxConfigureOnBase.TabIndex = 38;
			this.pictureBoxConfigureOnBase.TabStop = false;
			// 
			// labelConfigureTelnetPortOnBase
			// 
			this.labelConfigureTelnetPortOnBase.AutoSize = true;
			this.labelConfigureTelnetPortOnBase.Location = new System.Drawing.Point(25, 6);
			this.labelConfigureTelnetPortOnBase.Name = "labelConfigureTelnetPortOnBase";
			this.labelConfigureTelnetPortOnBase.Size = new System.Drawing.Size(200, 13);
			this.labelConfigureTelnetPortOnBase.TabIndex = 37;
			this.labelConfigureTelnetPortOnBase.Text = "Configure IP settings on the base station ";
			// 
			// networkSettingsTelnet
			// 
			this.networkSettingsTelnet.AnyParameterChanges = false;
			this.networkSettingsTelnet.BackColor = System.Drawing.SystemColors.Control;
			this.networkSettingsTelnet.Dock = System.Windows.Forms.DockStyle.Fill;
			this.networkSettingsTelnet.Location = new System.Drawing.Point(3, 3);
			this.networkSettingsTelnet.Name = "networkSettingsTelnet";
			this.networkSettingsTelnet.Size = new System.Drawing.Size(459, 358);
			this.networkSettingsTelnet.TabIndex = 1;
			this.networkSettingsTelnet.Leave += new System.EventHandler(this.networkSettingsTelnet_Leave);
			this.networkSettingsTelnet.Enter += new System.EventHandler(this.networkSettingsTelnet_Enter);
			// 
			// tabPageFTPImage
			// 
			this.tabPageFTPImage.BackColor = System.Drawing.Color.Transparent;
			this.tabPageFTPImage.Controls.Add(this.ftpImageSettings);
			this.tabPageFTPImage.Controls.Add(this.networkSettingsFTPImage);
			this.tabPageFTPImage.Location = new System.Drawing.Point(4, 22);
			this.tabPageFTPImage.Name = "tabPageFTPImage";
			this.tabPageFTPImage.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageFTPImage.Size = new System.Drawing.Size(465, 364);
			this.tabPageFTPImage.TabIndex = 2;
			this.tabPageFTPImage.Text = "FTP Image";
			// 
			// ftpImageSettings
			// 
			this.ftpImageSettings.AutoScroll = true;
			this.ftpImageSettings.BufferedImageCount = 0;
			this.ftpImageSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ftpImageSettings.Location = new System.Drawing.Point(3, 3);
			this.ftpImageSettings.Name = "ftpImageSettings";
			this.ftpImageSettings.Size = new System.Drawing.Size(459, 358);
			this.ftpImageSettings.TabIndex = 3;
			// 
			// networkSettingsFTPImage
			// 
			this.networkSettingsFTPImage.BackColor = System.Drawing.SystemColors.Control;
			this.networkSettingsFTPImage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.networkSettingsFTPImage.Location = new System.Drawing.Point(3, 3);
			this.networkSettingsFTPImage.Name = "networkSettingsFTPImage";
			this.networkSettingsFTPImage.Size = new System.Drawing.Size(459, 358);
			this.networkSettingsFTPImage.TabIndex = 2;
			// 
			// tabPageFTPResult
			// 
			this.tabPageFTPResult.BackColor = System.Drawing.Color.Transparent;
			this.tabPageFTPResult.Controls.Add(this.networkSettingsFTPResult);
			this.tabPageFTPResult.Location = new System.Drawing.Point(4, 22);
			this.tabPageFTPResult.Name = "tabPageFTPResult";
			this.tabPageFTPResult.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageFTPResult.Size = new System.Drawing.Size(465, 364);
			this.tabPageFTPResult.TabIndex = 3;
			this.tabPageFTPResult.Text = "FTP Result";
			// 
			// networkSettingsFTPResult
			// 
			this.networkSettingsFTPResult.BackColor = System.Drawing.SystemColors.Control;
			this.networkSettingsFTPResult.Dock = System.Windows.Forms.DockStyle.Fill;
			this.networkSettingsFTPResult.Location = new System.Drawing.Point(3, 3);
			this.networkSettingsFTPResult.Name = "networkSettingsFTPResult";
			this.networkSettingsFTPResult.Size = new System.Drawing.Size(459, 358);
			this.networkSettingsFTPResult.TabIndex = 3;
			// 
			// tabPageAutomaticBackup
			// 
			this.tabPageAutomaticBackup.BackColor = System.Drawing.Color.Transparent;
			this.tabPageAutomaticBackup.Controls.Add(this.networkSettingsAutomaticBackup);
			this.tabPageAutomaticBackup.Location = new System.Drawing.Point(4, 22);
			this.tabPageAutomaticBackup.Name = "tabPageAutomaticBackup";
			this.tabPageAutomaticBackup.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageAutomaticBackup.Size = new System.Drawing.Size(465, 364);
			this.tabPageAutomaticBackup.TabIndex = 3;
			this.tabPageAutomaticBackup.Text = "automatic backup";
			// 
			// networkSettingsAutomaticBackup
			// 
			this.networkSettingsAutomaticBackup.BackColor = System.Drawing.SystemColors.Control;
			this.networkSettingsAutomaticBackup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.networkSettingsAutomaticBackup.Location = new System.Drawing.Point(3, 3);
			this.networkSettingsAutomaticBackup.Name = "networkSettingsAutomaticBackup";
			this.networkSettingsAutomaticBackup.Size = new System.Drawing.Size(459, 358);
			this.networkSettingsAutomaticBackup.TabIndex = 3;
			// 
			// tabPageNetworkClient
			// 
			this.tabPageNetworkClient.BackColor = System.Drawing.Color.Transparent;
			this.tabPageNetworkClient.Controls.Add(this.networkSettingsNetworkClient);
			this.tabPageNetworkClient.Location = new System.Drawing.Point(4, 22);
			this.tabPageNetworkClient.Name = "tabPageNetworkClient";
			this.tabPageNetworkClient.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageNetworkClient.Size = new System.Drawing.Size(465, 364);
			this.tabPageNetworkClient.TabIndex = 4;
			this.tabPageNetworkClient.Text = "network client";
			// 
			// networkSettingsNetworkClient
			// 
			this.networkSettingsNetworkClient.AnyParameterChanges = false;
			this.networkSettingsNetworkClient.BackColor = System.Drawing.SystemColors.Control;
			this.networkSettingsNetworkClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.networkSettingsNetworkClient.Location = new System.Drawing.Point(3, 3);
			this.networkSettingsNetworkClient.Name = "networkSettingsNetworkClient";
			this.networkSettingsNetworkClient.Size = new System.Drawing.Size(459, 358);
			this.networkSettingsNetworkClient.TabIndex = 4;
			this.networkSettingsNetworkClient.Leave += new System.EventHandler(this.networkSettingsNetworkClient_Leave);
			this.networkSettingsNetworkClient.Enter += new System.EventHandler(this.networkSettingsNetworkClient_Enter);
			// 
			// panelBack
			// 
			this.panelBack.Controls.Add(this.panelNetworkSettings);
			this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBack.Location = new System.Drawing.Point(0, 32);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(475, 399);
			this.panelBack.TabIndex = 4;
			// 
			// NetworkSettingsDialog
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.panelBack);
			this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
			this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
			this.Name = "NetworkSettingsDialog";
			this.Size = new System.Drawing.Size(475, 431);
			this.Controls.SetChildIndex(this.panelBack, 0);
			this.panelNetworkSettings.ResumeLayout(false);
			this.tabControlNetworkSettings.ResumeLayout(false);
			this.tabPageAuthentication.ResumeLayout(false);
			this.tabPageTelnet.ResumeLayout(false);
			this.panelConfigureOnBaseWarning.ResumeLayout(false);
			this.panelConfigureOnBaseWarning.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxConfigureOnBase)).EndInit();
			this.tabPageFTPImage.ResumeLayout(false);
			this.tabPageFTPResult.ResumeLayout(false);
			this.tabPageAutomaticBackup.ResumeLayout(false);
			this.tabPageNetworkClient.ResumeLayout(false);
			this.panelBack.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Builds the designer layout first, so the tab pages exist before the title is set from
		/// resources.
		/// </summary>
		public NetworkSettingsDialog()
			: base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.Text = this.TitleText = UIResources.GetString("NetworkSettingsDialogName");
			// Name comes from the English resource string, so it stays the same when SetLanguage
			// later relocalises Text and TitleText.
			this.Name = UIResources.GetString("NetworkSettingsDialogNameEnglish");
		}

		/// <summary>
		/// Each sub-panel refreshes its own Text first, and the tab captions are then copied from
		/// those Text values, so the captions must be set after the sub-panel calls.
		/// </summary>
		public override void SetLanguage()
		{
			this.Text = this.TitleText = UIResources.GetString("NetworkSettingsDialogName");
			this.networkSettingsAuthenticate.SetLanguage();
			this.networkSettingsTelnet.SetLanguage();
			this.networkSettingsFTPImage.SetLanguage();
            ftpImageSettings.SetLanguage();
			this.networkSettingsFTPResult.SetLanguage();
			this.networkSettingsAutomaticBackup.SetLanguage();
			this.networkSettingsNetworkClient.SetLanguage();

			this.tabPageAuthentication.Text = networkSettingsAuthenticate.Text;
			this.tabPageTelnet.Text = networkSettingsTelnet.Text;
			this.tabPageFTPImage.Text = networkSettingsFTPImage.Text;
			this.tabPageFTPResult.Text = networkSettingsFTPResult.Text;
			this.tabPageAutomaticBackup.Text = networkSettingsAutomaticBackup.Text;
			this.tabPageNetworkClient.Text = networkSettingsNetworkClient.Text;

			labelConfigureTelnetPortOnBase.Text = UIResources.GetString("lblConfigureTelnetPortOnBase");
		}

		#region properties

		[Browsable(true),
		Category("Layout"),
		Description("This is the dockstyle that the dialog was designed to have")]
		public override DockStyle RecommendedDockStyle
		{
			get
			{
				// The dialog is designed to keep its fixed size rather than dock.
				return DockStyle.None;
			}
		}

		[Browsable(true),
		Category("Appearance"),
		Description("This is the set of tab pages displayed on this dialog")]
		public override TabPage CurrentTabPage
		{
			get
			{
				// TabControl returns null here when Init has removed every tab page.
				return this.tabControlNetworkSettings.SelectedTab;
			}
		}
		#endregion properties

		/// <summary>
		/// Clears the collected parameters and table view nodes and adds a fresh header node before
		/// rebuilding, so repeated calls do not duplicate entries. Every add or remove is guarded
		/// by Contains. A re-added page is appended at the end of the tab strip: if Authentication
		/// was removed on one call and comes back on the next, it then sits after Network Client.
		/// </summary>
		private void Init()
		{
			SetupTree setupTree = mManager.SetupContainer.MainSetup;
			mContentParameters.Clear();

			ClearTableViewNodes();
			AddTableViewNode(new TableViewHeaderNode(this, 1));

			// Hiding the whole tab control does not stop the sub-panels below from being
			// initialised or from contributing parameters.
			bool tabControlVisible = mManager.DeviceDetails.IsCommLayerConfigurable(CommunicationLayerType.ETHERNET);
			this.tabControlNetworkSettings.Visible = tabControlVisible;

			networkSettingsAuthenticate.Init(setupTree, mManager);
			if (networkSettingsAuthenticate.Active)
			{
				mContentParameters.AddRange(networkSettingsAuthenticate.GetParameters().ToArray());
				if (! this.tabControlNetworkSettings.Controls.Contains(this.tabPageAuthentication))
				{
					this.tabControlNetworkSettings.Controls.Add(this.tabPageAuthentication);
				}
			}
			else if (this.tabControlNetworkSettings.Controls.Contains(this.tabPageAuthentication))
			{
				this.tabControlNetworkSettings.Controls.Remove(this.tabPageAuthentication);
			}

			// The Telnet tab needs both an active panel and at least one visible control; an
			// active panel with nothing visible still contributes its parameters, but its tab is
			// removed.
			bool telnetHasContent = false;			
			networkSettingsTelnet.Init(setupTree, mManager);
			if (networkSettingsTelnet.Active)
			{
				mContentParameters.AddRange(networkSettingsTelnet.GetParameters().ToArray());
				telnetHasContent = networkSettingsTelnet.AnyControlVisible;
			}
			if (telnetHasContent)
			{
				if (! this.tabControlNetworkSettings.Controls.Contains(this.tabPageTelnet))
				{
					this.tabControlNetworkSettings.Controls.Add(this.tabPageTelnet);
				}
			}
			else if (this.tabControlNetworkSettings.Controls.Contains(this.tabPageTelnet))
			{
				this.tabControlNetworkSettings.Controls.Remove(this.tabPageTelnet);
			}

			// Only the chosen panel is initialised. Because both panels fill the tab page, the
			// other one is first removed from the page. For example, if this flag is true and
			// ftpImageSettings reports inactive, the whole tab is removed and
			// networkSettingsFTPImage is not initialised at all.
			if (mManager.DeviceDetails.IsFTPImageSupportedButImageLiftIsNot)
			{
				this.ftpImageSettings.Init(mManager);
				if (this.ftpImageSettings.Active)
				{
					if (this.tabPageFTPImage.Controls.Contains(this.networkSettingsFTPImage))
					{
						this.tabPageFTPImage.Controls.Remove(this.networkSettingsFTPImage);
					}
					if (!this.tabPageFTPImage.Controls.Contains(this.ftpImageSettings))
					{
						this.tabPageFTPImage.Controls.Add(this.ftpImageSettings);
					}

					mContentParameters.AddRange(this.ftpImageSettings.GetParameters().ToArray());
					if (!this.tabControlNetworkSettings.Controls.Contains(this.tabPageFTPImage))
					{
						this.tabControlNetworkSettings.Controls.Add(this.tabPageFTPImage);
					}
				}
				else if (this.tabControlNetworkSettings.Controls.Contains(this.tabPageFTPImage))
				{
					this.tabControlNetworkSettings.Controls.Remove(this.tabPageFTPImage);
				}
			}
			else
			{
				this.networkSettingsFTPImage.Init(setupTree, mManager);
				if (this.networkSettingsFTPImage.Active)
				{
					if (this.tabPageFTPImage.Controls.Contains(this.ftpImageSettings))
					{
						this.tabPageFTPImage.Controls.Remove(this.ftpImageSettings);
					}
					if (!this.tabPageFTPImage.Controls.Contains(this.networkSettingsFTPImage))
					{
						this.tabPageFTPImage.Controls.Add(this.networkSettingsFTPImage);
					}

					mContentParameters.AddRange(this.networkSettingsFTPImage.GetParameters().ToArray());
					if (!this.tabControlNetworkSettings.Controls.Contains(this.tabPageFTPImage))
					{
						this.tabControlNetworkSettings.Controls.Add(this.tabPageFTPImage);
					}
				}
				else if (this.tabControlNetworkSettings.Controls.Contains(this.tabPageFTPImage))
				{
					this.tabControlNetworkSettings.Controls.Remove(this.tabPageFTPImage);
				}
			}

			this.networkSettingsFTPResult.Init(setupTree, mManager);
			if (this.networkSettingsFTPResult.Active)
			{
				mContentParameters.AddRange(networkSettingsFTPResult.GetParameters().ToArray());
				if (! this.tabControlNetworkSettings.Controls.Contains(this.tabPageFTPResult))
				{
					this.tabControlNetworkSettings.Controls.Add(this.tabPageFTPResult);
				}
			}
			else if (this.tabControlNetworkSettings.Controls.Contains(this.tabPageFTPResult))
			{
				this.tabControlNetworkSettings.Controls.Remove(this.tabPageFTPResult);
			}

			this.networkSettingsAutomaticBackup.Init(setupTree, mManager);
			if (this.networkSettingsAutomaticBackup.Active)
			{
				mContentParameters.AddRange(networkSettingsAutomaticBackup.GetParameters().ToArray());
				if (! this.tabControlNetworkSettings.Controls.Contains(this.tabPageAutomaticBackup))
				{
					this.tabControlNetworkSettings.Controls.Add(this.tabPageAutomaticBackup);
				}
			}
			else if (this.tabControlNetworkSettings.Controls.Contains(this.tabPageAutomaticBackup))
			{
				this.tabControlNetworkSettings.Controls.Remove(this.tabPageAutomaticBackup);
			}

			this.networkSettingsNetworkClient.Init(setupTree, mManager);
			if (networkSettingsNetworkClient.Active)
			{
				mContentParameters.AddRange(this.networkSettingsNetworkClient.GetParameters().ToArray());
				if (! this.tabControlNetworkSettings.Controls.Contains(this.tabPageNetworkClient))
				{
					this.tabControlNetworkSettings.Controls.Add(this.tabPageNetworkClient);
				}
			}
			else if (this.tabControlNetworkSettings.Controls.Contains(this.tabPageNetworkClient))
			{
				this.tabControlNetworkSettings.Controls.Remove(this.tabPageNetworkClient);
			}
			// Telnet counts as on the base only when the base-assigned parameter exists, is true
			// and the reader is WiFi. A path that yields null leaves it false, so the normal
			// Telnet panel stays visible and the warning stays hidden.
			bool telnetIsOnBase = false;
			baseAssignedParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObject(baseAssignedPathId);
			if (baseAssignedParameter != null)
			{
				if (baseAssignedParameter.Value && mManager.IsWiFiReader())
				{
					telnetIsOnBase = true;
				}
			}
			networkSettingsTelnet.Visible = !telnetIsOnBase;
			panelConfigureOnBaseWarning.Visible = telnetIsOnBase;
		}

		/// <summary>
		/// Releases the six NetworkSettings panels from the current manager, passing null where
		/// Init passed the setup tree.
		/// </summary>
		private void UnInit()
		{
			networkSettingsAuthenticate.UnInit(null, mManager);
			networkSettingsTelnet.UnInit(null, mManager);
			networkSettingsFTPImage.UnInit(null, mManager);
			networkSettingsFTPResult.UnInit(null, mManager);
			networkSettingsAutomaticBackup.UnInit(null, mManager);
			networkSettingsNetworkClient.UnInit(null, mManager);
		}

		/// <summary>
		/// Matches the control Name such as "tabPageTelnet", not the caption, with a case-sensitive
		/// comparison. Only pages currently in the tab control are searched, so a page removed by
		/// Init gives false and a debug message.
		/// </summary>
		public override bool SetCurrentTabPageByName(string tabPageName)
		{
			// see if a page by the input name exists, and if so, select it
			foreach (TabPage tabPage in tabControlNetworkSettings.TabPages)
			{
				if (tabPage.Name.Equals(tabPageName))
				{
					tabControlNetworkSettings.SelectTab(tabPage);
					return true;
				}
			}

			// if it reaches here, there's no such page name
			Debug.print(this, 1, string.Format("*** Error: could not select NetworkSettings's tab page by name: {0}. No such tab exists.", tabPageName));
			return false;
		}

		/// <summary>
		/// Intentionally empty: the sub-panels bind to their own parameters.
		/// </summary>
		protected override void paramToSubscribe_ValueChanged(object sender,
			Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
		{
			// don't need to do anything here, actual controls on this dialog all 
			// will do their own binding to parameters as necessary
		}


		/// <summary>
		/// Clears the panel's local reboot flag when focus enters; on Leave, AnyParameterChanges
		/// decides whether a reboot request is fired.
		/// </summary>
		private void networkSettingsTelnet_Enter(object sender, System.EventArgs e)
		{
			this.networkSettingsTelnet.ClearLocalRebootFlag();
		}

		/// <summary>
		/// Asks the manager to fire a reboot request for this dialog when the Telnet panel reports
		/// parameter changes as focus leaves it.
		/// </summary>
		private void networkSettingsTelnet_Leave(object sender, System.EventArgs e)
		{
			if (networkSettingsTelnet.AnyParameterChanges)
			{
				mManager.FireRebootRequested(this);
			}
		}

		#region Properties
		/// <summary>
		/// A non-null value replaces the current manager and calls Init only when it already has a
		/// setup container. Null runs UnInit while the old manager is still stored, then clears it.
		/// Null when no manager is set does nothing.
		/// </summary>
		public override ManagerBase Manager
		{
			get
			{
				return mManager;
			}
			set
			{
				if (value != null)
				{
					mManager = value;
					if (mManager.SetupContainer != null)
					{
						Init();
					}
				}
				else if (mManager != null)
				{
					UnInit();
					mManager = null;
				}
			}
		}
		#endregion Properties

		#region public methods

		[ReadOnly(true),
		Description(
			"This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern."),
		Browsable(false)]
		public override void Cut()
		{
			this.networkSettingsAuthenticate.Cut();
			this.networkSettingsTelnet.Cut();
			this.networkSettingsFTPImage.Cut();
			this.networkSettingsFTPResult.Cut();
			this.networkSettingsAutomaticBackup.Cut();
			this.networkSettingsNetworkClient.Cut();
			this.ftpImageSettings.Cut();
		}

		[ReadOnly(true),
		Description(
			"This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern."),
		Browsable(false)]
		public override void Copy()
		{
			this.networkSettingsAuthenticate.Copy();
			this.networkSettingsTelnet.Copy();
			this.networkSettingsFTPImage.Copy();
			this.networkSettingsFTPResult.Copy();
			this.networkSettingsAutomaticBackup.Copy();
			this.networkSettingsNetworkClient.Copy();
			this.ftpImageSettings.Copy();
		}

		[Browsable(false),
		ReadOnly(true),
		Description(
			"This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		public override void Paste()
		{
			this.networkSettingsAuthenticate.Paste();
			this.networkSettingsTelnet.Paste();
			this.networkSettingsFTPImage.Paste();
			this.networkSettingsFTPResult.Paste();
			this.networkSettingsAutomaticBackup.Paste();
			this.networkSettingsNetworkClient.Paste();
			this.ftpImageSettings.Paste();
		}
		#endregion

		#region event handlers

		/// <summary>
		/// Tab changes are reported to the manager only while one is assigned.
		/// </summary>
		private void tabControlNetworkSettings_SelectedIndexChanged(object sender, 
			System.EventArgs e)
		{
			// Forwards tab changes to the manager, if one is set.
			if (mManager != null)
			{
				mManager.OnTabIndexChanged(this, e);
			}
		}

		/// <summary>
		/// Passes straight through to ftpImageSettings, even when that panel is not placed on the
		/// FTP Image tab.
		/// </summary>
		public int FTPBufferedImageCount
		{
			get { return this.ftpImageSettings.BufferedImageCount; }
			set { this.ftpImageSettings.BufferedImageCount = value; }
		}


		/// <summary>
		/// Same pattern as the Telnet panel: clears the local reboot flag on entering.
		/// </summary>
		private void networkSettingsNetworkClient_Enter(object sender, System.EventArgs e)
		{
			this.networkSettingsNetworkClient.ClearLocalRebootFlag();
		}

		/// <summary>
		/// Fires a reboot request through the manager when the network-client panel reports
		/// parameter changes as focus leaves it.
		/// </summary>
		private void networkSettingsNetworkClient_Leave(object sender, System.EventArgs e)
		{
			if (this.networkSettingsNetworkClient.AnyParameterChanges)
			{
				mManager.FireRebootRequested(this);
			}
		}
		#endregion
	}
}
