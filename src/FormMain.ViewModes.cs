using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using System.Diagnostics;
using System.Timers;
using System.Text;

using TD.SandBar;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UIBase.Controls;

using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.Data;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.DmccFirmwareUpdate;


namespace Cognex.GalnoRia.DataMan.UI
{
	/// <summary>
	/// The main form of application.
	/// Contains the SandBar (left side) and three panes (right side):
	/// connection, configuration and results pane.
	/// </summary>
	public partial class FormMain : System.Windows.Forms.Form, IFileDragDestination
	{
		#region "Event methods"

		/// <summary>
		/// Shows a message box asking user whether to reboot the device or not.
		/// If the answer is positive, then an update is made first.
		/// Assumes that this message box is the only one displayed
		/// for the device at the same time.
		/// </summary>
		private void ShowApplyAndRebootMessageBox()
		{
			// Re-entry guard: while a reboot prompt is open, further calls return at once, so only
			// one apply-and-reboot box is shown at a time.
			if (!doDisplayRebootMessageBox)
			{
				return;
			}

			try
			{
				// Cleared before the dialog opens and set again in the finally block, so an
				// exception during apply or reboot still leaves later prompts possible.
				doDisplayRebootMessageBox = false;

				if (Connected)
				{
					DialogResult ret = mMainGuiManager.ShowMessageBox((System.Windows.Forms.IWin32Window)this, UIResources.GetString("MessageBoxApplyChangesAndReboot"),
						UIResources.GetString("MessageBoxApplyChangesAndRebootCaption"),
						System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);

					if (ret == DialogResult.Yes)
					{
						if (mManager.AnyParameterChanges)
						{
							// Pending changes are applied and waited for before the reboot is
							// sent; if the reboot went first, the apply worker would talk to a
							// device that is restarting.
							ManagerBase.ApplyWorker worker = mManager.GetApplyWorker();
							worker.StartWorker();
							worker.WaitForFinish();                            
						}
						// The device is removed from the connection list before the reboot, and
						// the reason is recorded, so the coming disconnect can be told apart from
						// a lost connection.
						PaneManager.ConnectionPane.RemoveCurrentDeviceFromCollection();
                        ManagerBase.LastRebootReason = ManagerBase.RebootReason.ApplyChanges;
						mManager.TransmitRebootDevice();
						// Reset only after the reboot was sent. If the user answers No, the flag
						// stays set and the next call asks again.
						mManager.ParameterChangesRebootRequired = false;
					}
				}
			}

			catch (Exception e)
			{
				Cognex.GalnoRia.DataMan.Utils.Debug.print(this, 2, "Error while showing apply-and-reboot message box: " + e.Message);
			}
			finally
			{
				doDisplayRebootMessageBox = true;
			}
		}

		/// <summary>
		/// Shows the "apply / not apply changes" message box and handles
		/// a reply to it. Applies the unchanged and
		/// changed parameter values to the device or not.
		/// </summary>
		/// <returns>DialogResult.Yes if changes should be applied.
		/// DialogResult.No if changes should not be applied.
		/// DialogResult.Cancel in all other cases.</returns>
		private DialogResult ShowApplyMessageBox()
		{
			// With no pending changes the user is not asked, and No is returned so callers go on
			// without applying.
			if (mManager.AnyParameterChanges)
			{
				DialogResult ret = mMainGuiManager.ShowMessageBox((System.Windows.Forms.IWin32Window)this, UIResources.GetString("MessageBoxApplySettings"),
					UIResources.GetString("MessageBoxApplySettingsCaption"),
					System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question);

				if (ret == DialogResult.Yes)
				{
					ManagerBase.ApplyWorker worker = mManager.GetApplyWorker();
					worker.StartWorker();
					worker.WaitForFinish();
				}

				// Cancel is passed back unchanged so the caller can stop its action. Yes is
				// returned only after the apply worker has finished.
				return ret;
			}

			return DialogResult.No;
		}

		/// <summary>
		/// Shows a message box informing the user that he has lost connection
		/// and propose him a reboot
		/// </summary>
		private void ShowReconnectMessageBox()
		{
			DialogResult ret = mMainGuiManager.ShowMessageBox((System.Windows.Forms.IWin32Window)this, UIResources.GetString("ConnectionLostAndRebootText"),
				UIResources.GetString("ConnectionLostCaption"),
				System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Asterisk);
			// OK needs no action here because reconnecting goes on. Only Cancel stops it.
			if (ret == DialogResult.Cancel)
			{
				mMainGuiManager.CancelReconnect();
			}
		}

		/// <summary>
		/// Shows the connection lost dialog.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mManager_ReceivedSomethingUnexpectedTalkStream(object sender, HttpPutCodeResult e)
		{
			// Non-empty content sent by the device is shown as the message; null or empty content
			// falls back to the generic connection-lost text.
			mMainGuiManager.ShowMessageBox((System.Windows.Forms.IWin32Window)this,
				e != null && e.Content != null && e.Content.Length > 0 ? e.Content : UIResources.GetString("ConnectionLostText"),
				UIResources.GetString("ConnectionLostCaption"),
				System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Enable train image button.
		/// </summary>
		private void mManager_CanTrainChanged(object sender, CanTrainChangedEventArgs e)
		{
			menuButtonItemTrainImage.Enabled = e.CanTrainImage;
		}

		/// <summary>
		/// Tooglebutton click event.
		/// Toggles the secret view mode.
		/// </summary>
		private void buttonItemViewSecret_Activate(object sender, System.EventArgs e)
		{
			SecretViewMode();
		}

		/// <summary>
		/// Menuitem press event.
		/// Toggles the secret view mode.
		/// </summary>
		private void menuButtonItemViewSecret_Activate(object sender, System.EventArgs e)
		{
			SecretViewMode();
		}

		/// <summary>
		/// Handles key down event of form.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">The KeyDown event arguments.</param>
		private void FormMain_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Change language
			if (e.KeyCode == System.Windows.Forms.Keys.F8 && developerMode)
			{
				// F8 moves to the next language after the current one in the menu order. If the
				// current one is last or not found, the loop ends with the last item. With an
				// empty menu, newLanguage stays null.
				bool foundCurrentLanguage = false;
				string newLanguage = null;
				foreach (TD.SandBar.MenuButtonItem mbi in menuBarItemLanguage.Items)
				{
					string language = mbi.Tag as string;
					// The first item is taken as the starting candidate, and the item right after
					// the current language replaces it. The loop stops one step after the match.
					if (newLanguage == null || foundCurrentLanguage)
					{
						newLanguage = language;
					}
					if (foundCurrentLanguage)
					{
						break;
					}
					if (language == CurLanguage)
					{
						foundCurrentLanguage = true;
					}
				}

				// The tree view state is saved before the resources change, because the node texts
				// are rebuilt in the new language.
				SaveAdvancedTreeViewState();
				CurLanguage = newLanguage;
				SetResourceBase("Strings_" + newLanguage);
			}

			// The developer mode shortcut only works while the connection pane is fully connected
			// or fully disconnected, not while a connection is being made.
			if (Cognex.GalnoRia.DataMan.UI.Panes.PaneManager.ConnectionPane != null
				&& (Cognex.GalnoRia.DataMan.UI.Panes.PaneManager.ConnectionPane.IsConnected()
				|| Cognex.GalnoRia.DataMan.UI.Panes.PaneManager.ConnectionPane.IsDisconnected()))
			{
				// The shortcut key is read from mDevModeKey. If it is missing or cannot be parsed,
				// Ctrl+Alt+G is used instead.
				Keys secretKey = Keys.G;
				try
				{
					KeysConverter kc = new KeysConverter();
					secretKey = (Keys)kc.ConvertFrom(mDevModeKey);
				}

				catch (Exception)
				{
					secretKey = Keys.G;
				}

				// Pressing the shortcut again turns developer mode back off.
				if (e.KeyCode == secretKey && e.Control && e.Alt)
				{
					SwitchPaneAccessMethod(!developerMode);
				}
			}

			if (mManager != null)
			{
				if (mManager.DeviceDetails.IsActiveImager)
				{
					if (e.KeyCode == Keys.T && e.Control)
					{
						// Manual triggering is blocked while the process monitor is on.
						if (!mManager.ProcessMonitorEnabled)
						{
							// Focus moves to the current pane only on the first press, so a
							// repeating key does not pull focus again.
							if (!currentTriggerState)
							{
								currentPane.Focus();
							}

							Trigger(true);
							// timerLearnTrigger is started with the trigger on.
							timerLearnTrigger.Start();
							// Once Ctrl+T is handled, it is not passed on to the pane below.
							e.Handled = true;
						}
					}
				}
			}

			if (!e.Handled)
			{
				// Keys not handled above go to the current pane, if it is a PaneBase.
				PaneBase currentSelectedPaneBase = currentPane as PaneBase;
				if (currentSelectedPaneBase != null)
				{
					currentSelectedPaneBase.ProcessKeyDown(e);
				}
			}
		}

		/// <summary>
		/// Inits pane access method depending on pane access mode.
		/// </summary>
		private void InitPaneAccessMethod()
		{
			if (developerMode)
			{
				// The device-command menu items are enabled only after initialization. Before
				// that, only the advanced view toggle is shown, and it stays disabled.
				if (mInitialized)
				{
					menuButtonItemTriggerOn.Enabled = menuButtonItemTriggerOff.Enabled = menuButtonItemGetAll.Enabled
						= menuButtonItemLoadImage.Enabled = menuButtonItemGetAndSaveImage.Enabled = menuButtonItemGetDebugLog.Enabled =
						menuButtonItemFeatureKeyWizard.Enabled = true;
				}

				menuButtonItemViewSecret.Visible = true;
				menuButtonItemViewSecret.Enabled = mInitialized;
				buttonItemViewSecret.Visible = true;
				buttonItemViewSecret.Enabled = mInitialized;
				buttonItemPixelToPixelMapping.Visible = true;

				menuBarItemCognex.Visible = true;

				// Each pane and each of its dialogs that supports developer mode adds its extra
				// controls. The else branch removes them again in the same way.
				foreach (PaneBase pane in panes.Values)
				{
					IDeveloperMode idevpane = pane as IDeveloperMode;
					if (idevpane != null) idevpane.AddSecret();
					if (pane.Dialogs != null)
					{
						foreach (PaneDialogBase dialog in pane.Dialogs.Values)
						{
							idevpane = dialog as IDeveloperMode;
							if (idevpane != null) idevpane.AddSecret();
						}
					}
				}
			}
			else
			{
				// turn the advanced view off if it was on
				if (menuButtonItemViewSecret.Checked)
				{
					// The advanced view hides the left dock, so it has to come back before the
					// advanced tree view is restored.
					if (!leftSandBarDock.Visible)
					{
						leftSandBarDock.Show();
					}
					SetAdvancedView();
					RightHandPanelUpdate();
					// The task bar visibility that was saved when the advanced view opened is
					// restored here.
					containerBarBasicView.Visible = tasksCurrentlyOpen;
					menuButtonItemViewSecret.Checked = false;
					buttonItemViewSecret.Checked = false;
				}

				menuButtonItemViewSecret.Visible = false;
				buttonItemViewSecret.Visible = false;
				buttonItemPixelToPixelMapping.Visible = false;

				menuBarItemCognex.Visible = false;

				foreach (PaneBase pane in panes.Values)
				{
					IDeveloperMode idevpane = pane as IDeveloperMode;
					if (idevpane != null) idevpane.RemoveSecret();
					if (pane.Dialogs != null)
					{
						foreach (PaneDialogBase dialog in pane.Dialogs.Values)
						{
							idevpane = dialog as IDeveloperMode;
							if (idevpane != null) idevpane.RemoveSecret();
						}
					}
				}

				// Leaving developer mode always disables these items, whether or not the form is
				// initialized.
				menuButtonItemTriggerOn.Enabled = menuButtonItemTriggerOff.Enabled = menuButtonItemGetAll.Enabled
					= menuButtonItemLoadImage.Enabled = menuButtonItemGetAndSaveImage.Enabled = menuButtonItemGetDebugLog.Enabled =
					menuButtonItemFeatureKeyWizard.Enabled = false;
			}
		}

		/// <summary>
		/// Switches developer mode on or off accoring to passed parameter information
		/// </summary>
		/// <param name="devModeOn">bool which states wether developer mode shall be switched on/off</param>
		private void SwitchPaneAccessMethod(bool devModeOn)
		{
			// The connect button colour is set first, before any early return, so it is updated
			// even if developer mode is not entered.
			Cognex.GalnoRia.DataMan.UI.Panes.PaneManager.ConnectionPane.SetConnectButtonColor();
			if (!developerMode)
			{
				if (devModeOn)
				{
					SecurityKey key = new SecurityKey();
					key.LoadFromRegistry();

					// add custom developer mode menu items before checking the product key
					// this makes debugging debug/release build detection easier
					try
					{
						// The menu items are added before the license check. A failure here is
						// only logged and does not stop developer mode from being entered.
						addCustomDevMenuItems();
					}
					catch (Exception ex)
					{
						Cognex.GalnoRia.DataMan.Utils.Debug.print(this, 1, "Problem while initializing custom menu items");
						Cognex.GalnoRia.DataMan.Utils.Debug.print(this, 1, ex.Message);
					}

					// The key is read from the registry again after each dialog, so a key the
					// dialog saved is picked up. Cancel, or mDevModeDialog being false, leaves
					// developer mode off.
					while (!key.EmulatorLicensed)
					{
						// ask user to enter emu-key
						// doing this within the while() loop makes the user see
						// the dialogue again and again, until the key is correct
						// or the user has cancelled

						if (!mDevModeDialog)
						{
							return;
						}

						DeveloperModeDialog DMDlg = new DeveloperModeDialog();
						DialogResult ret = DMDlg.ShowDialog(this);
						if (ret == DialogResult.Cancel)
						{
							return;
						}
						key.LoadFromRegistry();
					}

					developerMode = true;
				}
			}

			// A call with devModeOn true while already in developer mode changes nothing but still
			// runs InitPaneAccessMethod again.
			if (developerMode && !devModeOn)
			{
				developerMode = false;
			}

			InitPaneAccessMethod();
		}
		#endregion

		#region "Ordinary methods"

		/// <summary>
		/// Switches the secret view mode on and off.
		/// </summary>
		private void SecretViewMode()
		{
			// Advanced view on: it is closed and the tree view is restored, with the left dock and
			// task bar as they were before.
			if (menuButtonItemViewSecret.Checked)
			{
				menuButtonItemViewSecret.Checked = false;
				buttonItemViewSecret.Checked = false;
				leftSandBarDock.Show();
				// restores the former visibility of container bar
				containerBarBasicView.Visible = tasksCurrentlyOpen;
				SetAdvancedView();
			}
			else
			{
				// hide all other panes and widows and show advanced view
				SetPaneManagerSafe((AdvancedPane)viewModes[Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("MenuButtonItemViewSecret")], mManager);

				foreach (PaneBase pane in panes.Values)
				{
					pane.Visible = false;
					if (pane.Dialogs != null)
					{
						foreach (PaneDialogBase dialog in pane.Dialogs.Values)
						{
							dialog.Visible = false;
						}
					}
				}
				menuButtonItemViewSecret.Checked = true;
				buttonItemViewSecret.Checked = true;
				// hide container bar temporary
				tasksCurrentlyOpen = containerBarBasicView.Visible;
				containerBarBasicView.Visible = false;
				leftSandBarDock.Hide();
				((PaneBase)viewModes[Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("MenuButtonItemViewSecret")]).Visible = true;
			}

			RightHandPanelUpdate();
		}

		/// <summary>
		/// Shows advanced tree view mode.
		/// </summary>
		private void SetAdvancedView()
		{
			// Disable treeView event handling while switching
			bool treeViewState = this.treeViewAdvanced.Enabled;
			// The tree view is disabled so that selecting a node below does not fire its selection
			// handling. It goes back to its earlier Enabled value at the end.
			this.treeViewAdvanced.Enabled = false;

			IPaneCommon pane;

			try
			{
				// If reading currentPane throws a null reference, the connection pane is used
				// instead.
				pane = this.currentPane;
			}
			catch (NullReferenceException)
			{
				pane = PaneManager.ConnectionPane;
			}

			// The pane is set again only if the panes are initialized or if it is the connection
			// pane.
			if (panesInitialised || pane == PaneManager.ConnectionPane)
			{
				// Set the full view mode, since the current pane is already initialized.
				foreach (System.Windows.Forms.TreeNode node in this.treeViewAdvanced.Nodes)
				{
					if (node.Text == currentPane.TitleText)
					{
						this.treeViewAdvanced.SelectedNode = node;
					}
				}
				this.SetCurrentPane(pane, true);
			}

			((Panel)this.viewModes[Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("MenuButtonItemViewAdvanced")]).Visible = true;
			((PaneBase)this.viewModes[Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("MenuButtonItemViewSecret")]).Visible = false;
			containerBarBasicView.SelectedClientPanel.Text = "";

			// restore the state
			this.treeViewAdvanced.Focus();
			this.treeViewAdvanced.Enabled = treeViewState;
		}

		/// <summary>
		/// Tells whether the "load image" menu item should be
		/// shown as enabled or disabled.
		/// </summary>
		private void SetLoadImageMenuItem()
		{
			if (mManager != null && triggerTypeParameter != null)
			{
				// Image upload depends on the trigger mode, so this has to run again whenever the
				// trigger type changes.
				this.menuButtonItemFileLoadImage.Enabled = this.mManager.DeviceDetails.IsImageUploadSupportedInTriggerMode(triggerTypeParameter.Value);
			}
		}

		/// <summary>
		/// Shows the "Save image" menu item for active imagers and
		/// sets it enabled or disabled depending on the current pane.
		/// </summary>
		private void SetSaveImageMenuItem()
		{
			// The menu item is hidden completely, not just disabled, for devices that are not
			// active imagers.
			if (mManager == null || !mManager.DeviceDetails.IsActiveImager)
			{
				menuButtonItemSaveImage.Visible = false;
				return;
			}

			menuButtonItemSaveImage.Visible = true;
			bool saveImgEnabled = false;
            
			// Note: Even though this is an imager-only feature, I'm making
			// the test generic (i.e., can cast to an ISnapshotViewer) for
			// easier porting to other DataMan products.

			if (currentPane is ISnapshotViewer)
			{
				saveImgEnabled = (currentPane as ISnapshotViewer).ImageSaveEnabled;
			}

			this.buttonItemSave.Enabled = this.menuButtonItemSaveImage.Enabled = saveImgEnabled;
		}

		/// <summary>
		/// Saving burst images is only allowed on the results pane, with a burst selected and burst
		/// images available.
		/// </summary>
		private void SetSaveBurstImagesMenuItem()
		{
			bool enabled = false;
			string resultPaneName = UIResources.GetString("ResultsPaneName");
			bool isResultsPane = currentPane.TitleText.Equals(resultPaneName);
			enabled = isResultsPane && isResultPaneBurstSelected && AreBurstImagesAvailable();

			this.menuButtonItemSaveBurstImages.Enabled = enabled;
		}

		/// <summary>
		/// Triggers imager.
		/// </summary>
		/// <param name="on">true if trigger should be enabled, false if disabled</param>
		private void Trigger(bool on)
		{
			// If the requested state matches the one stored, nothing happens. The stored state is
			// changed only when the command is sent while connected.
			if (on == currentTriggerState)
			{
				return;
			}
			TriggerState state;
			if (on)
			{
				state = TriggerState.On;
			}
			else
			{
				state = TriggerState.Off;
			}
			if (Connected)
			{
				mManager.StartSerialTriggerWorker(state);
				currentTriggerState = on;
			}
		}
		/// <summary>
		/// Unlike Trigger, this sends the command even when the state is already the same and does
		/// not update currentTriggerState.
		/// </summary>
		private void TriggerF(bool on)
		{
			TriggerState state;
			if (on)
			{
				state = TriggerState.On;
			}
			else
			{
				state = TriggerState.Off;
			}
			if (Connected)
			{
				mManager.StartSerialTriggerWorker(state);
			}
		}
		public bool IsProgressDialogVisible()
		{
			return progressDialog.Visible;
		}

		#region firmware and patch update

		/// <summary>
		/// Updates firmware to the specified version.
		/// </summary>
		/// <param name="path">The path of the firmware file.</param>
		private void UpdateFirmware(string path)
		{
            int batteryLevel;
		    bool chargingCradleConnected,
		         chargingCradlePresent;
		    DeviceUtils.GetChargingInfo(mManager,out chargingCradlePresent, out chargingCradleConnected, out batteryLevel);
						
            // A battery level below zero is read as unknown, so it does not block the update.
            // Otherwise, below 30% without a charging connection the update stops. Example: 29%
            // off the base is refused, 30% is allowed.
            if (batteryLevel >= 0 && batteryLevel < 30 && !chargingCradleConnected)
			{
				mMainGuiManager.ShowMessageBox(this, UIResources.GetString("FirmwareUpdateLowBatteryNotification"),
					UIResources.GetString("MessageBoxMessageCaption"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
				return;
			}

		    // If a base is present but the reader is not charging and the battery is not full, the
		    // user must confirm before going on. The default answer is No.
		    if (chargingCradlePresent)
		    {
		        bool askUserAboutChargingCradleState;

		        if (chargingCradleConnected)
		        {
		            askUserAboutChargingCradleState = false;
		        }
		        else
		        {
                    if (batteryLevel == 100)
		            {
		                askUserAboutChargingCradleState = false;
		            }
		            else
		            {
		                askUserAboutChargingCradleState = true;
		            }                    
		        }


                if (askUserAboutChargingCradleState)
                {
                    if (mMainGuiManager.ShowMessageBox(this, UIResources.GetString("ConfirmReaderOffBaseBeforeFup"),
                                                       UIResources.GetString("MessageBoxCaptionQuestion"),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    {
                        return;
                    }
                }
                    
		    }

			// Before a serial update, the selected COM port is saved, which may be used to
			// reconnect after the reboot. For other connection types it is left empty.
			firmwareUpdateCompleted = false;
			if (mManager.ConnectionParameters.ConnectionMethod == ConnectionMethod.Serial)
			{
				comPortPriorToFirmwareUpdate = Cognex.GalnoRia.DataMan.UI.Panes.PaneManager.ConnectionPane.SelectedDeviceName();
			}
			else
			{
				comPortPriorToFirmwareUpdate = "";
			}

			progressDialog.ResetControls();
			progressDialog.Text = UIResources.GetString("ProgressDialogCaption");
			progressDialog.SetButtonState(true, UIResources.GetString("ProgressBarCancelButtonCancelText"));
			// MatrixVs readers use the DMCC update path. If the firmware bytes are null, nothing
			// is shown and the update does not start.
			if (mManager.DeviceID == DeviceID.MatrixVs)
			{
				progressDialog.SetFileNameState(Path.GetFileName(path));
				byte[] fwbytes = mManager.GetFirmwareBytes(path);
				if (null != fwbytes)
				{
					Cognex.GalnoRia.DataMan.DmccFirmwareUpdate.DmccFirmwareUpdate dmccFwUpd = new Cognex.GalnoRia.DataMan.DmccFirmwareUpdate.DmccFirmwareUpdate(path, fwbytes, mManager.ConnectionParameters.IPAddress);
					dmccFwUpd.MessageArrived += new MessageArrivedEventHandler(this.dmccFwUpd_MessageArrived);
					dmccFwUpd.ProgressChanged += new Cognex.GalnoRia.DataMan.DmccFirmwareUpdate.ProgressChangedEventHandler(this.dmccFwUpd_ProgressChanged);
					dmccFwUpd.UpdateCompleted += new UpdateCompletedEventHandler(this.dmccFwUpd_UpdateCompleted);
					dmccFwUpd.UpdateFailed += new UpdateFailedEventHandler(this.dmccFwUpd_UpdateFailed);
					dmccFwUpd.StartFirmwareUpdate();
					// The cancel handler is added after the update has started and before the
					// modal dialog opens.
					progressDialog.Cancelled += new System.EventHandler(delegate(Object o, EventArgs a) { dmccFwUpd.Cancel(); });
					progressDialog.ShowDialog(this);
				}
			}
			else
			{
				progressDialog.SetFileNameState(
					UIResources.GetString("ProgressDialogLabelFilenameText") + "\n" +
					Path.GetFileName(path));
				ManagerBase.FirmwareUpdateWorker worker = mManager.GetFirmwareUpdateWorker(mManager.DeviceID, path);
				lastFirmwareUpdateWorker = worker;
				// A result of -1 means a downgrade. For Wi-Fi readers the user must confirm it,
				// because the firmware would lose Wi-Fi.
				int result = worker.CompareWithCurrentFirmware(path);
				if (-1 == result && DataManDevice.IsWiFiReader(mManager.DeviceID) == true)
				{

					if (mMainGuiManager.ShowMessageBox(this, UIResources.GetString("DowngradeBelow42DisablesWifi"), "",
						MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
					{
						// stop upgrade
						return;
					}
				}
				progressDialog.Cancelled += new EventHandler(progressDialogFirmwareUpdate_Cancelled);
				// The handler is removed before it is added, so repeated updates do not call it
				// more than once.
				mManager.HttpWifiReaderStateChangeArrived -= new HttpPutCodeHandler(mManager_HttpWifiReaderStateChangeArrived);
				mManager.HttpWifiReaderStateChangeArrived += new HttpPutCodeHandler(mManager_HttpWifiReaderStateChangeArrived);
				worker.ProgressChanged += new ProgressReportHandler(firmwareUpdateWorker_ProgressChanged);
				worker.Completed += new EventHandler(firmwareUpdateWorker_Completed);
				worker.Failed += new TaskMessageHandler(firmwareUpdateWorker_Failed);
				worker.Cancelled += new EventHandler(firmwareUpdateWorker_Cancelled);
				// All handlers are attached before the worker starts, so no early event is missed.
				// ShowDialog blocks until the dialog closes.
				worker.StartWorker();
				progressDialog.ShowDialog(this);
			}
		}

		/// <summary>
		/// Handle dmcc DataMan Camera Command WorkerThreadBase update failed.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">The UpdateFailedEvent arguments.</param>
		private void dmccFwUpd_UpdateFailed(object sender, UpdateFailedEventArgs e)
		{
			string errorMsg = "";
			// OutOfMemoryException is shown as the device running out of space for unpacking the
			// firmware.
			if (e.Exception is OutOfMemoryException)
			{
				errorMsg = UIResources.GetString("DeviceOutOfSpaceForFirmwareExtraction");
			}
			else
			{
				errorMsg = UIResources.GetString("FirmwareUpdateFailed");
			}
			Cognex.GalnoRia.DataMan.Utils.Debug.print(this, 3,
				String.Format("DMCC firmware update failed: {0} ({1})",
				errorMsg, e.ToString()));

			progressDialog.AddMessage(errorMsg);
			// After a failure the button becomes Close.
			progressDialog.SetButtonState(true, UIResources.GetString("ProgressDialogCancelButtonCloseText"));
		}

		/// <summary>
		/// Handle dmcc DataMan Camera Command WorkerThreadBase update completed.
		/// </summary>
		/// <param name="sender">An object that contains the event data.</param>
		/// <param name="e">The UpdateCompletedEvent arguments.</param>
		private void dmccFwUpd_UpdateCompleted(object sender, UpdateCompletedEventArgs e)
		{
			Cognex.GalnoRia.DataMan.Utils.Debug.print(this, 3, String.Format("DMCC firmware update completed"));
			ManagerBase.LastRebootReason = ManagerBase.RebootReason.FwUpdateDmcc;
			// Message boxes are turned off while the device reboots, so the expected disconnect
			// does not bring up a connection-lost box.
			mMainGuiManager.ShowMessageBoxesEnabled = false;
			// The time is given in seconds and the timer takes milliseconds. Example: 45 s gives
			// 45000 ms.
			mMainGuiManager.StartTimerReconnectProgressDialog(e.SecondsToReboot * 1000);

			progressDialog.AddMessage(Cognex.GalnoRia.DataMan.Data.Resources.DataResources.GetString("msgRestartmaybedelayed"));
		}

		/// <summary>
		/// Handle dmcc DataMan Camera Command WorkerThreadBase update progress changed.
		/// </summary>
		/// <param name="sender">An object that contains the event data.</param>
		/// <param name="e">The ProgressChangedEventArgs event arguments.</param>
		private void dmccFwUpd_ProgressChanged(object sender, Cognex.GalnoRia.DataMan.DmccFirmwareUpdate.ProgressChangedEventArgs e)
		{
			Cognex.GalnoRia.DataMan.Utils.Debug.print(this, 3,
				String.Format("DMCC firmware update progress: {0}% ({1}% overall)", e.StageProgress, e.OverallProgress));
			// The overall and stage values are percentages within 0 to 100.
			progressDialog.SetProgressState(0, 100, e.OverallProgress, e.StageProgress);
		}
		#endregion
		#endregion
	}
}
