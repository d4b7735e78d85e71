/*
 * A settings pane that shows serial, network, wi-fi and bluetooth tabs for the connected device
 * and hosts a set of secondary dialogs. Assigning a non-null Manager runs InitControlValues, which
 * rebuilds the dialog list, keeps only the tabs whose interfaces the device can configure, picks
 * one of two network controls, initialises each settings control against the main setup tree and
 * gathers their parameters into mContentParameters; clearing Manager undoes this through
 * UnInitControlValues. Enter and Leave handlers clear each control's local reboot flag on entry
 * and ask the manager for a reboot on exit when parameters changed. Leaving the network tab, and
 * validating the pane, are cancelled while the visible wireless-aware network control reports
 * invalid IPs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Pane holding the serial, network, wi-fi and bluetooth communication settings.
	/// </summary>
	public class CommunicationSettingsPane : Cognex.GalnoRia.DataMan.UI.Panes.PaneBase
	{
		/// <summary>
		/// Created in InitializeComponent and disposed in Dispose when disposing is true.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel panelCommSettings;
		private Cognex.GalnoRia.DataMan.UIBase.Controls.CustomTabControl tabControlCommunicationSettings;
        private System.Windows.Forms.TabPage tabPageSerial;
        private SerialSettings serialSettings;
        private System.Windows.Forms.TabPage tabPageNetwork;
        /// <summary>
        /// The network tab hosts either this control or networkSettingsDHCPWireless;
        /// IsDHCPWirelessDialogDisplayed decides which one is added, initialised and made visible.
        /// </summary>
        private NetworkSettingsDHCP networkSettingsDHCP;
        private System.Windows.Forms.TabPage tabPageWireless;
        private WirelessSettings wirelessSettings;
        private NetworkSettingsDHCPWireless networkSettingsDHCPWireless;
        private System.Windows.Forms.TabPage tabPageBluetooth;
        private BluetoothSettings bluetoothSettings;
        /// <summary>
        /// The dialogs below are built once in the constructor and later added or removed per
        /// device by AddDialogs.
        /// </summary>
        private NonprintingCharactersDialog charDialog;
        private OfflineBufferingDialog offlineBufferingDialog;
        private CustomCommandsSettingsDialog customCmdDialog;
        private NetworkSettingsDialog networkSettingsPane;
        private ImageQualityDialog dialogImageQuality;
        private IndustrialProtocolsDialog industrialProtocolsPane;

		// Takes into account the "BaseStation"->"Configure"->"TypeMode" option.
		private const string baseAssignedPathId = "/Communication/Base station/Assigned";
		/// <summary>
		/// Null until the Manager setter runs; IsDHCPWirelessDialogDisplayed, AddDialogs and
		/// SetLanguage dereference it without a null check, so they need a manager set first.
		/// </summary>
		private Cognex.GalnoRia.DataMan.UIBase.ManagerBase mManager;
		/// <summary>
		/// Read from the setup tree in InitControlValues; stays null before then, which
		/// IsDHCPWirelessDialogDisplayed tolerates by checking for null.
		/// </summary>
		private BooleanParameter baseAssignedParameter;

		public CommunicationSettingsPane(Cognex.GalnoRia.DataMan.UIBase.IMainGuiManager mainGuiManager) : base(mainGuiManager)
		{
			InitializeComponent();
			// Title and text take the localized name, while Name below takes a separate resource
			// string.
			Text = TitleText = UIResources.GetString("CommunicationSettingsPaneName");

			Name = UIResources.GetString("CommunicationSettingsPaneNameEnglish");

			#region add dialogs
			// Both collections must exist before the first AddDialog call below and before any
			// later RemoveDialog.
			Dialogs = new Dictionary<string, PaneDialogBase>();
            DialogNamesOrdered = new List<string>();

            charDialog = new NonprintingCharactersDialog();
            // Registered with a null manager here; AddDialogs re-registers each dialog with the
            // real manager once one is set.
            AddDialog(charDialog, null);

            offlineBufferingDialog = new OfflineBufferingDialog();
            AddDialog(offlineBufferingDialog, null);

            customCmdDialog = new CustomCommandsSettingsDialog();
            AddDialog(customCmdDialog, null);

            networkSettingsPane = new NetworkSettingsDialog();
            AddDialog(networkSettingsPane, null);

			// The image quality dialog gets the "/Image lift" path; it is kept only for devices
			// where AddDialogs finds FTP images supported without image lift.
			dialogImageQuality = new ImageQualityDialog("/Image lift");
            AddDialog(dialogImageQuality, null);

            industrialProtocolsPane = new IndustrialProtocolsDialog();
            AddDialog(industrialProtocolsPane, null);
			#endregion add dialogs
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here; base.Dispose runs in every case.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Designer layout: all four tab pages are created inside the tab control and their event
		/// handlers wired; InitControlValues later removes tabs the device cannot configure and
		/// docks both network controls to Fill.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommunicationSettingsPane));
			this.panelCommSettings = new System.Windows.Forms.Panel();
			this.tabControlCommunicationSettings = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomTabControl();
			this.tabPageSerial = new System.Windows.Forms.TabPage();
			this.serialSettings = new SerialSettings();
			this.tabPageNetwork = new System.Windows.Forms.TabPage();
			this.networkSettingsDHCPWireless = new NetworkSettingsDHCPWireless();
			this.networkSettingsDHCP = new NetworkSettingsDHCP();
			this.tabPageWireless = new System.Windows.Forms.TabPage();
			this.wirelessSettings = new WirelessSettings();
			this.tabPageBluetooth = new System.Windows.Forms.TabPage();
			this.bluetoothSettings = new BluetoothSettings();
			this.panelCommSettings.SuspendLayout();
			this.tabControlCommunicationSettings.SuspendLayout();
			this.tabPageSerial.SuspendLayout();
			this.tabPageNetwork.SuspendLayout();
			this.tabPageWireless.SuspendLayout();
			this.tabPageBluetooth.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelCommSettings
			// 
			this.panelCommSettings.Controls.Add(this.tabControlCommunicationSettings);
			this.panelCommSettings.Location = new System.Drawing.Point(0, 38);
			this.panelCommSettings.Name = "panelCommSettings";
			this.panelCommSettings.Size = new System.Drawing.Size(498, 523);
			this.panelCommSettings.TabIndex = 17;
			// 
			// tabControlCommunicationSettings
			// 
			this.tabControlCommunicationSettings.Controls.Add(this.tabPageSerial);
			this.tabControlCommunicationSettings.Controls.Add(this.tabPageNetwork);
			this.tabControlCommunicationSettings.Controls.Add(this.tabPageWireless);
			this.tabControlCommunicationSettings.Controls.Add(this.tabPageBluetooth);
			this.tabControlCommunicationSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlCommunicationSettings.Location = new System.Drawing.Point(0, 0);
			this.tabControlCommunicationSettings.Name = "tabControlCommunicationSettings";
			this.tabControlCommunicationSettings.SelectedIndex = 0;
			this.tabControlCommunicationSettings.Size = new System.Drawing.Size(498, 523);
			this.tabControlCommunicationSettings.TabHeadingVisible = true;
			this.tabControlCommunicationSettings.TabIndex = 16;
			this.tabControlCommunicationSettings.SelectedIndexChanged += new System.EventHandler(this.tabControlCommunicationSettings_SelectedIndexChanged);
			this.tabControlCommunicationSettings.Deselecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControlCommunicationSettings_Deselecting);
			// 
			// tabPageSerial
			// 
			this.tabPageSerial.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageSerial.Controls.Add(this.serialSettings);
			this.tabPageSerial.Location = new System.Drawing.Point(4, 22);
			this.tabPageSerial.Name = "tabPageSerial";
			this.tabPageSerial.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageSerial.Size = new System.Drawing.Size(490, 497);
			this.tabPageSerial.TabIndex = 0;
			this.tabPageSerial.Text = "Serial";
			// 
			// serialSettings
			// 
			this.serialSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.serialSettings.Location = new System.Drawing.Point(3, 3);
			this.serialSettings.Name = "serialSettings";
			this.serialSettings.Size = new System.Drawing.Size(484, 491);
			this.serialSettings.TabIndex = 0;
			// 
			// tabPageNetwork
			// 
			this.tabPageNetwork.BackColor = System.Drawing.Color.Transparent;
			this.tabPageNetwork.Controls.Add(this.networkSettingsDHCPWireless);
			this.tabPageNetwork.Controls.Add(this.networkSettingsDHCP);
			this.tabPageNetwork.Location = new System.Drawing.Point(4, 22);
			this.tabPageNetwork.Name = "tabPageNetwork";
			this.tabPageNetwork.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageNetwork.Size = new System.Drawing.Size(490, 497);
			this.tabPageNetwork.TabIndex = 1;
			this.tabPageNetwork.Text = "Network";
			// 
			// networkSettingsDHCPWireless
			// 
			this.networkSettingsDHCPWireless.AnyParameterChanges = false;
			this.networkSettingsDHCPWireless.Dock = System.Windows.Forms.DockStyle.Top;
			this.networkSettingsDHCPWireless.Location = new System.Drawing.Point(3, 149);
			this.networkSettingsDHCPWireless.Name = "networkSettingsDHCPWireless";
			this.networkSettingsDHCPWireless.Size = new System.Drawing.Size(484, 269);
			this.networkSettingsDHCPWireless.TabIndex = 1;
			this.networkSettingsDHCPWireless.Enter += new System.EventHandler(this.networkSettingsDHCPWireless_Enter);
			// 
			// networkSettingsDHCP
			// 
			this.networkSettingsDHCP.AnyParameterChanges = false;
			this.networkSettingsDHCP.BackColor = System.Drawing.SystemColors.Control;
			this.networkSettingsDHCP.Dock = System.Windows.Forms.DockStyle.Top;
			this.networkSettingsDHCP.Location = new System.Drawing.Point(3, 3);
			this.networkSettingsDHCP.Name = "networkSettingsDHCP";
			this.networkSettingsDHCP.Size = new System.Drawing.Size(484, 146);
			this.networkSettingsDHCP.TabIndex = 0;
			this.networkSettingsDHCP.Enter += new System.EventHandler(this.networkSettingsDHCP_Enter);
			this.networkSettingsDHCP.Leave += new System.EventHandler(this.networkSettingsDHCP_Leave);
			// 
			// tabPageWireless
			// 
			this.tabPageWireless.Controls.Add(this.wirelessSettings);
			this.tabPageWireless.Location = new System.Drawing.Point(4, 22);
			this.tabPageWireless.Name = "tabPageWireless";
			this.tabPageWireless.Size = new System.Drawing.Size(490, 497);
			this.tabPageWireless.TabIndex = 2;
			this.tabPageWireless.Text = "wi-fi";
			// 
			// wirelessSettings
			// 
			this.wirelessSettings.AnyParameterChanges = false;
			this.wirelessSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wirelessSettings.Location = new System.Drawing.Point(0, 0);
			this.wirelessSettings.Name = "wirelessSettings";
			this.wirelessSettings.Size = new System.Drawing.Size(490, 497);
			this.wirelessSettings.TabIndex = 0;
			this.wirelessSettings.Enter += new System.EventHandler(this.wirelessSettings_Enter);
			this.wirelessSettings.Leave += new System.EventHandler(this.wirelessSettings_Leave);
			// 
			// tabPageBluetooth
			// 
			this.tabPageBluetooth.Controls.Add(this.bluetoothSettings);
			this.tabPageBluetooth.Location = new System.Drawing.Point(4, 22);
			this.tabPageBluetooth.Name = "tabPageBluetooth";
			this.tabPageBluetooth.Size = new System.Drawing.Size(490, 497);
			this.tabPageBluetooth.TabIndex = 2;
			this.tabPageBluetooth.Text = "bluetooth";
			// 
			// bluetoothSettings
			// 
			this.bluetoothSettings.AnyParameterChanges = false;
			this.bluetoothSettings.AutoSize = true;
			this.bluetoothSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bluetoothSettings.Location = new System.Drawing.Point(0, 0);
			this.bluetoothSettings.Name = "bluetoothSettings";
			this.bluetoothSettings.Size = new System.Drawing.Size(490, 497);
			this.bluetoothSettings.TabIndex = 0;
			this.bluetoothSettings.Enter += new System.EventHandler(this.bluetoothSettings_Enter);
			this.bluetoothSettings.Leave += new System.EventHandler(this.bluetoothSettings_Leave);
			// 
			// CommunicationSettingsPane
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.panelCommSettings);
			this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
			this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
			this.Name = "CommunicationSettingsPane";
			this.Size = new System.Drawing.Size(498, 564);
			this.Validating += new System.ComponentModel.CancelEventHandler(this.CommunicationSettingsPane_Validating);
			this.Validated += new System.EventHandler(this.CommunicationSettingsPane_Validated);
			this.Controls.SetChildIndex(this.panelCommSettings, 0);
			this.panelCommSettings.ResumeLayout(false);
			this.tabControlCommunicationSettings.ResumeLayout(false);
			this.tabPageSerial.ResumeLayout(false);
			this.tabPageNetwork.ResumeLayout(false);
			this.tabPageWireless.ResumeLayout(false);
			this.tabPageBluetooth.ResumeLayout(false);
			this.tabPageBluetooth.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion


        /// <summary>
        /// Returns false when disconnected. Otherwise true for a BaseWireless device with wi-fi or
        /// bluetooth configurable, or for a WIMBaseStation device with such a plugin whose
        /// base-assigned parameter is set. Example: a WIMBaseStation device with wi-fi configurable
        /// but the base-assigned value false gets false, so the plain DHCP control is used.
        /// </summary>
        private bool IsDHCPWirelessDialogDisplayed()
        {
            // Checked first so DeviceDetails is only consulted for a connected manager.
            if (!mManager.Connected)
            {
                return false;
            }

            // if dataman470 then use the DHCPWireless form
            bool hasPlugin = (mManager.DeviceDetails.IsCommInterfaceConfigurable(CommunicationInterface.WIFI)
                || mManager.DeviceDetails.IsCommInterfaceConfigurable(CommunicationInterface.BT));

            if (mManager.DeviceDetails.Supports(ApplicationFeature.BaseWireless) && hasPlugin)
            {
                return true;
            }

            // if wim30 then use the DHCPWireless form (mode is configurable) when base station is assigned
            if(mManager.DeviceDetails.Supports(ApplicationFeature.WIMBaseStation) 
                && hasPlugin 
                && baseAssignedParameter != null && baseAssignedParameter.Value ) 
            {
                return true;
            }

            // ok, we're not using the DHCPWireless form
            return false;
        }

		/// <summary>
		/// The image quality dialog is handled by hand: it is bound to the manager and, when
		/// Active, retitled as the buffered image settings dialog before being added, and removed
		/// on other devices. Each other dialog goes through AddOrRemoveDialog, and its language is
		/// refreshed only when that call returns true and setLanguageToo is set. InitControlValues
		/// passes false; SetLanguage passes true.
		/// </summary>
		public void AddDialogs(bool setLanguageToo)
		{
            if (mManager.DeviceDetails.IsFTPImageSupportedButImageLiftIsNot)
            {
                // The manager is assigned before Active is read and before AddDialog registers the
                // dialog.
                dialogImageQuality.Manager = mManager;

                if (dialogImageQuality.Active)
                {
					// This title replaces whatever the dialog set for itself.
					dialogImageQuality.TitleText = dialogImageQuality.Text = UIResources.GetString("dlgBufferedImageSettings");
                    if (setLanguageToo)
                        dialogImageQuality.SetLanguage();
                }

                AddDialog(dialogImageQuality, mManager);
            }
            else
            {
                RemoveDialog(dialogImageQuality);
            }

            if (AddOrRemoveDialog(charDialog, mManager))
            {
                if (setLanguageToo)
                    charDialog.SetLanguage();
            }

            if (AddOrRemoveDialog(offlineBufferingDialog, mManager))
            {
                if (setLanguageToo)
                    offlineBufferingDialog.SetLanguage();
            }

            if (AddOrRemoveDialog(customCmdDialog, mManager))
            {
                if (setLanguageToo)
                    customCmdDialog.SetLanguage();
            }

            if (AddOrRemoveDialog(networkSettingsPane, mManager))
            {
                if (setLanguageToo)
                    networkSettingsPane.SetLanguage();
            }

            if (AddOrRemoveDialog(industrialProtocolsPane, mManager))
            {
                if (setLanguageToo)
                    industrialProtocolsPane.SetLanguage();
            }
		}

		/// <summary>
		/// Each settings control is relocalized and its Text copied to its tab heading; the network
		/// tab takes the text of whichever network control IsDHCPWirelessDialogDisplayed selects,
		/// so this needs a manager set.
		/// </summary>
		public override void SetLanguage()
		{
			Text = TitleText = UIResources.GetString("CommunicationSettingsPaneName");
            serialSettings.SetLanguage();
            tabPageSerial.Text = serialSettings.Text;

            if (IsDHCPWirelessDialogDisplayed())
            {
                networkSettingsDHCPWireless.SetLanguage();
                tabPageNetwork.Text = networkSettingsDHCPWireless.Text;
            }
            else
            {
                networkSettingsDHCP.SetLanguage();
                tabPageNetwork.Text = networkSettingsDHCP.Text;
            }

            wirelessSettings.SetLanguage();
            tabPageWireless.Text = wirelessSettings.Text;

            bluetoothSettings.SetLanguage();
            tabPageBluetooth.Text = bluetoothSettings.Text;

			// SetLanguage to our dialogs.
			AddDialogs(true);
		}


		/// <summary>
		/// Runs each time a non-null manager is assigned. Order matters: dialogs are rebuilt, the
		/// base-assigned parameter is read before any IsDHCPWirelessDialogDisplayed call, tabs are
		/// added or removed and one selected, then the controls are initialised and their
		/// parameters collected.
		/// </summary>
		private void InitControlValues()
		{
			// WI204599 - RemoveDialog does comparisons with "null" to see if Dialogs is actually allocated and it is not at this point.
			// Then AddDialogs fails later because AddDialog assumes that Dialogs is not null.
			RemoveAllDialogs();
			// Dialog languages are not refreshed on this path.
			AddDialogs(false);

            // Both network controls fill the tab because only one of them is visible at a time.
            networkSettingsDHCP.Dock = DockStyle.Fill;
            networkSettingsDHCPWireless.Dock = DockStyle.Fill;
            // The same setup tree is passed to every settings control's Init below.
            SetupTree st = this.mManager.SetupContainer.MainSetup;

			#region add our table view nodes
			// Cleared in InitControlValues instead of UnInitControlValues.
			ClearTableViewNodes();
                // The table view holds only a header node for this pane.
                AddTableViewNode(new TableViewHeaderNode(this, 0));
			#endregion
                                
            // A non-null object at this path that is not a BooleanParameter makes this cast throw.
            baseAssignedParameter = (BooleanParameter)st.ContentDataObject(baseAssignedPathId);

			#region decide which controls to make visible
			// The network tab counts wi-fi as a network interface, while the wi-fi tab depends on
			// wi-fi alone.
			bool anySerial = mManager.DeviceDetails.IsCommInterfaceConfigurable(CommunicationInterface.SERIAL1) ||
				mManager.DeviceDetails.IsCommInterfaceConfigurable(CommunicationInterface.SERIAL2);
			bool anyNetwork = mManager.DeviceDetails.IsCommInterfaceConfigurable(CommunicationInterface.ETHERNET) ||
				mManager.DeviceDetails.IsCommInterfaceConfigurable(CommunicationInterface.WIFI);
			bool anyWireless = mManager.DeviceDetails.IsCommInterfaceConfigurable(CommunicationInterface.WIFI);
            bool anyBluetooth = mManager.DeviceDetails.IsCommInterfaceConfigurable(CommunicationInterface.BT);

            // Cleared so repeated initialisation does not accumulate parameters from earlier
            // passes.
            mContentParameters.Clear();
			// Advances only when a tab is re-added in this pass, and that value is the child index
			// the re-added tab is moved to.
			int nTabIndex = 0;
			if (anySerial)
			{
				// A tab removed in an earlier pass is re-added here; one already present keeps its
				// position.
				if (!tabControlCommunicationSettings.Contains(tabPageSerial))
				{
					tabControlCommunicationSettings.TabPages.Add(tabPageSerial);
					tabControlCommunicationSettings.Controls.SetChildIndex(tabPageSerial, nTabIndex++);

				}
				// serial settings
				tabPageSerial.Controls.Add(this.serialSettings);
			}
			else
			{
				if (tabControlCommunicationSettings.Contains(tabPageSerial))
				{
					tabControlCommunicationSettings.TabPages.Remove(tabPageSerial);
				}
			}



            // The network tab also requires the device to report its network as externally
            // configurable.
            if (anyNetwork && mManager.DeviceDetails.IsNetworkExternallyConfigurable)
			{

				if (!tabControlCommunicationSettings.Contains(tabPageNetwork))
				{
					tabControlCommunicationSettings.TabPages.Add(tabPageNetwork);
					tabControlCommunicationSettings.Controls.SetChildIndex(tabPageNetwork, nTabIndex++);
				}
				// networkSettings
                tabPageNetwork.Controls.Add(IsDHCPWirelessDialogDisplayed() ? (Control)this.networkSettingsDHCPWireless : this.networkSettingsDHCP);
			}
			else
			{
				if (tabControlCommunicationSettings.Contains(tabPageNetwork))
				{
					tabControlCommunicationSettings.TabPages.Remove(tabPageNetwork);
				}
			}
            if (anyWireless)
            {
                if (!tabControlCommunicationSettings.Contains(tabPageWireless))
                {
                    tabControlCommunicationSettings.TabPages.Add(tabPageWireless);
                    tabControlCommunicationSettings.Controls.SetChildIndex(tabPageWireless, nTabIndex++);
                }

                tabPageWireless.Controls.Add(wirelessSettings);
            }
            else
            {
                if (tabControlCommunicationSettings.Contains(tabPageWireless))
                    tabControlCommunicationSettings.TabPages.Remove(tabPageWireless);
            }
			
		    if (anyBluetooth)
            {
                if (!tabControlCommunicationSettings.Contains(tabPageBluetooth))
                {
                    tabControlCommunicationSettings.TabPages.Add(tabPageBluetooth);
                    tabControlCommunicationSettings.Controls.SetChildIndex(tabPageBluetooth, nTabIndex++);
                }
                tabPageBluetooth.Controls.Add(bluetoothSettings);
            }
            else
            {
                if (tabControlCommunicationSettings.Contains(tabPageBluetooth))
                    tabControlCommunicationSettings.TabPages.Remove(tabPageBluetooth);
            }

            // With several tabs, one is selected from the connection method: Serial selects index
            // 2 when bluetooth or wi-fi is configurable and more than two tabs exist, else index
            // 1; TelnetSocket selects 0; USBKeyboardWedge leaves the selection unchanged. Example:
            // serial connection with serial, network and wi-fi tabs gives 3 tabs, so index 2 is
            // selected.
            if (tabControlCommunicationSettings.TabPages.Count > 1)
			{
				int nTabAssociateToCurCom = -1;

				switch (mManager.ConnectionParameters.ConnectionMethod)
				{
					case ConnectionMethod.Serial:
						if (anyBluetooth)
							nTabAssociateToCurCom = tabControlCommunicationSettings.TabPages.Count > 2 ? 2 : 1;
						else if (anyWireless)
                            nTabAssociateToCurCom = tabControlCommunicationSettings.TabPages.Count > 2 ? 2 : 1;
						else
							nTabAssociateToCurCom = 1;
						break;
				
					case ConnectionMethod.TelnetSocket:
						nTabAssociateToCurCom = 0;
						break;

					case ConnectionMethod.USBKeyboardWedge:
						nTabAssociateToCurCom = -1;
						break;
					default:
						// Any connection method not listed aborts initialisation with this
						// exception.
						throw new Exception("unexpected connection method");
				}

				// The range check keeps -1 or an index beyond the last tab from reaching
				// SelectTab.
				if (nTabAssociateToCurCom >=0 && nTabAssociateToCurCom < tabControlCommunicationSettings.TabPages.Count )
					tabControlCommunicationSettings.SelectTab(tabControlCommunicationSettings.TabPages[nTabAssociateToCurCom]);

				// at least one tab page is visible, so show the tab control
				tabControlCommunicationSettings.Visible = true;
				tabControlCommunicationSettings.TabHeadingVisible = true;
			}
			else if (tabControlCommunicationSettings.TabPages.Count == 1)
			{
				// only one tab page is visible, so make the tab control visble, but turn off the tab headings
				tabControlCommunicationSettings.Visible = true;
				// A single page is shown without its heading.
				tabControlCommunicationSettings.TabHeadingVisible = false;

			}
			else
			{
				// there are no communication interfaces configurable via the SetupTool
				tabControlCommunicationSettings.Visible = false;
				// No configurable interface leaves the whole tab control hidden.
				tabControlCommunicationSettings.TabHeadingVisible = false;
			}
			#endregion


			#region enable appropriate communications settings
            // Only the chosen network control is initialised and contributes parameters; the other
            // is hidden.
            if (IsDHCPWirelessDialogDisplayed())
			{ 
				networkSettingsDHCPWireless.Init(st, mManager);
				// networkSettingsDHCPWireless.GetParameters() doesn't return all parameters it could because it doesn't check
				// for the sub controls' parameters. Must do this manually 
				this.mContentParameters.AddRange(networkSettingsDHCPWireless.GetParameters().ToArray());

				networkSettingsDHCP.Visible = false;
                networkSettingsDHCPWireless.Visible = true;
            }
            else
            {
                networkSettingsDHCP.Init(st, mManager);
                // networkSettingsDHCP.GetParameters() doesn't return all parameters it could because it doesn't check
                // for the sub controls' parameters. Must do this manually 
                this.mContentParameters.AddRange(networkSettingsDHCP.GetParameters().ToArray());

                networkSettingsDHCP.Visible = true;
                networkSettingsDHCPWireless.Visible = false;
            }

			serialSettings.Init(st, mManager);
            // serialSettings.GetParameters() doesn't return all parameters it could because it doesn't check
            // for the sub controls' parameters. Must do this manually 
            this.mContentParameters.AddRange(serialSettings.GetParameters().ToArray());

			//wirelessSettings.GetParameters() returns all parameters not just those of the immediate sub controls.
			wirelessSettings.Init(st, mManager);
            // Both wi-fi and bluetooth controls are initialised regardless of whether their tabs
            // were kept.
            bluetoothSettings.Init(st, mManager);
            this.mContentParameters.AddRange(wirelessSettings.GetParameters().ToArray());
		
			#endregion
		}

		/// <summary>
		/// All five controls are un-initialised, whichever were shown, with a null setup tree; the
		/// Manager setter calls this before clearing mManager, so they still receive the old
		/// manager.
		/// </summary>
		private void UnInitControlValues()
		{
            serialSettings.UnInit(null, mManager);
            networkSettingsDHCP.UnInit(null, mManager);
            networkSettingsDHCPWireless.UnInit(null, mManager);
            wirelessSettings.UnInit(null, mManager);
            bluetoothSettings.UnInit(null, mManager);
            UnInitPaneBase();
		}

        /// <summary>
        /// Enter clears the control's local reboot flag; the matching Leave handler asks the
        /// manager for a reboot when AnyParameterChanges is true.
        /// </summary>
        private void networkSettingsDHCP_Enter(object sender, System.EventArgs e)
        {
            networkSettingsDHCP.ClearLocalRebootFlag();
        }

        private void networkSettingsDHCP_Leave(object sender, System.EventArgs e)
        {
            if (networkSettingsDHCP.AnyParameterChanges)
            {
                mManager.FireRebootRequested(this);
            }
        }

        private void wirelessSettings_Enter(object sender, System.EventArgs e)
        {
            wirelessSettings.ClearLocalRebootFlag();
        }

        private void wirelessSettings_Leave(object sender, System.EventArgs e)
        {
            if (wirelessSettings.AnyParameterChanges)
            {
                mManager.FireRebootRequested(this);
            }
        }

        /// <summary>
        /// This control has no Leave handler; its reboot request is raised from
        /// CommunicationSettingsPane_Validated.
        /// </summary>
        private void networkSettingsDHCPWireless_Enter(object sender, System.EventArgs e)
        {
            networkSettingsDHCPWireless.ClearLocalRebootFlag();
        }

        private void bluetoothSettings_Enter(object sender, System.EventArgs e)
        {
            bluetoothSettings.ClearLocalRebootFlag();
        }

        private void bluetoothSettings_Leave(object sender, System.EventArgs e)
        {
            if (bluetoothSettings.AnyParameterChanges)
            {
                mManager.FireRebootRequested(this);
            }
        }

		[
		Browsable(true),
		Category("Layout"),
		Description("This is the dockstyle that the pane was designed to have")
		]
		public override DockStyle RecommendedDockStyle 
		{
			// The pane asks not to be docked.
			get {return DockStyle.None;}
		}


		/// <summary>
		/// Cut is ignored while the pane is hidden or while any registered dialog is visible;
		/// otherwise it is forwarded to all five settings controls, including the hidden network
		/// control.
		/// </summary>
		[
		Browsable(false),
		ReadOnly(true),
		Description("This object provides all the actual background funtionality of the Setup Tool.\n" +
			"It is analgous to the Model from the MVC pattern."),
		]
		public override void Cut()
		{
			// don't process Cut if this pane is hidden
			if(!Visible)
				return;
			// don't process Cut if one of the dialogs is open
			if (Dialogs != null)
			{
				// A single visible dialog is enough to abort.
				foreach (PaneDialogBase dlg in Dialogs.Values)
				{
					if (dlg.Visible)
						return;
				}
			}

            serialSettings.Cut();
            networkSettingsDHCP.Cut();
            networkSettingsDHCPWireless.Cut();
            wirelessSettings.Cut();
            bluetoothSettings.Cut();
		}


		/// <summary>
		/// Same guards and forwarding as Cut.
		/// </summary>
		[
		Browsable(false),
		ReadOnly(true),
		Description("This object provides all the actual background funtionality of the Setup Tool.\n" +
			"It is analgous to the Model from the MVC pattern."),
		]
		public override void Copy()
		{
			// don't process Copy if this pane is hidden
			if(!Visible)
				return;
			// don't process Copy if one of the dialogs is open
			if (Dialogs != null)
			{
				foreach (PaneDialogBase dlg in Dialogs.Values)
				{
					if (dlg.Visible)
						return;
				}
			}

            serialSettings.Copy();
            networkSettingsDHCP.Copy();
            networkSettingsDHCPWireless.Copy();
            wirelessSettings.Copy();
            bluetoothSettings.Copy();
		}



		/// <summary>
		/// Same guards and forwarding as Cut.
		/// </summary>
		[
		Browsable(false),
		ReadOnly(true),
		Description("This object provides all the actual background funtionality of the Setup Tool.\n" +
			"It is analgous to the Model from the MVC pattern."),
		]
		public override void Paste()
		{
			// don't process Paste if this pane is hidden
			if (!Visible)
				return;

			// don't process Paste if one of the dialogs is open
			if (Dialogs != null)
			{
				foreach (PaneDialogBase dlg in Dialogs.Values)
				{
					if (dlg.Visible)
						return;
				}
			}
            serialSettings.Paste();
            networkSettingsDHCP.Paste();
            networkSettingsDHCPWireless.Paste();
            wirelessSettings.Paste();
            bluetoothSettings.Paste();
		}


		/// <summary>
		/// A non-null value is stored before InitControlValues runs, since that method reads
		/// mManager. Null un-initialises only when a manager was set, then clears it. A second
		/// non-null value re-runs InitControlValues without UnInitControlValues.
		/// </summary>
		[
		Browsable(false),
		ReadOnly(true),
		Description("This object provides all the actual background funtionality of the Setup Tool.\n" +
			"It is analgous to the Model from the MVC pattern."),
		]
		public override Cognex.GalnoRia.DataMan.UIBase.ManagerBase Manager
		{
			set
			{
				if (value != null)
				{
					mManager = value;
					InitControlValues();
				}
				else if (mManager != null)
				{
					UnInitControlValues();
					mManager = null;
				}
			}
			get {return mManager;}
		}

		[
		Browsable(true),
		Category("Appearance"),
		Description("This is the set of tab pages displayed on this pane")
		]
		public override System.Windows.Forms.TabPage CurrentTabPage
		{
			// Null when the tab control has no pages.
			get {return this.tabControlCommunicationSettings.SelectedTab; }
		}


		private void tabControlCommunicationSettings_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Not forwarded while no manager is set. During init the manager is assigned before
			// SelectTab can raise this event.
			if (mManager != null)
				mManager.OnTabIndexChanged(this, e);
        }

        /// <summary>
        /// Passed straight through to the network settings dialog.
        /// </summary>
        public int FTPBufferedImageCount
        {
            get
            {
                return networkSettingsPane.FTPBufferedImageCount;
            }
            set
            {
                networkSettingsPane.FTPBufferedImageCount = value;
            }
        }


        /// <summary>
        /// This method will check if the networkSettingsDHCPWireless pane is visible
        /// and will perform the validation.
        /// </summary>
        /// <returns>false if the visible pane has invalid contents</returns>
        private bool ValidateNetworkSettingsDHCPWirelessPane()
        {
            // we need to check the networkSettingsDHCPWireless pane contents first.
            if (this.networkSettingsDHCPWireless.Visible)
            {
                // if this pane has some invalid contents, return false immediately.
                return this.networkSettingsDHCPWireless.ValidateIPs();
            }

            // otherwise return true
            return true;
        }

        /// <summary>
        /// Leaving the network tab is cancelled only while the wireless-aware network control is
        /// visible and its IPs fail validation; the helper returns true whenever that control is
        /// hidden.
        /// </summary>
        private void tabControlCommunicationSettings_Deselecting(object sender, TabControlCancelEventArgs e)
        {
            // check if we are going from the network pane, if yes we need to make sure 
            // that the contents are correct
            if (e.TabPage == this.tabPageNetwork && !this.ValidateNetworkSettingsDHCPWirelessPane())
            {
                // cancel this event
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Cancelling here keeps focus on the pane and prevents the Validated handler below from
        /// running.
        /// </summary>
        private void CommunicationSettingsPane_Validating(object sender, CancelEventArgs e)
        {
            // if the networkSettingsDHCPWireless pane has invalid contents
            // we need cancel the event.
            if (!this.ValidateNetworkSettingsDHCPWirelessPane())
            {
                // cancel this event
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Reached only after Validating was not cancelled, so the wireless-aware control's IPs
        /// passed or it was hidden.
        /// </summary>
        private void CommunicationSettingsPane_Validated(object sender, EventArgs e)
        {
            // At this point, everything is OK
            // We need to fire the event now
            if (this.networkSettingsDHCPWireless.AnyParameterChanges)
            {
                this.mManager.FireRebootRequested(this);
            }
        }
    }
}
