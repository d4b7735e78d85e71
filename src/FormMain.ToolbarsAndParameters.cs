/*
 * Handles the main form's toolbar, menu and device-parameter events, and uploads a license key
 * read from an XML file. A license upload reads the file, starts one worker for each LicenseKey
 * child of the root element, and then blocks in a modal progress dialog until the worker's
 * completion handler marks that a reboot started by the reader is expected. Pressing the toolbar's
 * trigger and In1 buttons sends a press to the device, and releasing them sends a release; the
 * triggerOn and in1On flags let MouseLeave release whatever is still held. Parameter ValueChanged
 * handlers copy device values into status-strip bars, button states and the right-hand panel.
 * Window size and location are stored only while the form is in the normal state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using System.Data;
using System.Runtime.CompilerServices;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

namespace Cognex.GalnoRia.DataMan.UI
{
	public partial class FormMain : Form, IFileDragDestination
	{
        private void UploadLicense(string fileName)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, loading the document does not fetch any external DTD or entity
                // that the file refers to.
                doc.XmlResolver = null;
                String xmlString = string.Empty;
                // The whole file is read as text before parsing. Any read or parse error falls to
                // the catch below, which shows the same message as a file with no key.
                using (System.IO.StreamReader sr = new System.IO.StreamReader(fileName))
                {
                    xmlString = sr.ReadToEnd();
                }
                doc.LoadXml(xmlString);

                XmlElement root = doc.DocumentElement;
                string licenseKey = "";
                // Only direct children of the root are checked, so a LicenseKey nested deeper is
                // not found. Each matching child starts its own upload, and each replaces the lbuw
                // and progressDialog fields in turn.
                foreach (XmlNode node in root.ChildNodes)
                {
                    if (node.Name.Equals("LicenseKey"))
                    {
                        licenseKey = node.InnerText;
                        lbuw = mManager.GetLicenseBitUploadWorker(licenseKey);
                        lbuw.Completed += new EventHandler(lbuw_Completed);
                        lbuw.ProgressChanged += new ProgressReportHandler(lbuw_ProgressChanged);
                        // Cleared before the worker starts; lbuw_Completed sets it back to true.
                        featurekeyUploadCompleted = false;
                        // display a dialog while license is being transfered
                        progressDialog = new ProgressDialog();
                        progressDialog.Cancelled += new EventHandler(progressDialogLicenseBitUpload_Cancelled);
                        progressDialog.Text = UIResources.GetString("ProgressDialogCaptionFK");
                        progressDialog.ResetControls();
                        progressDialog.SetFileNameState(UIResources.GetString("ProgressDialogLabelFilenameText")
                            + "\n" + System.IO.Path.GetFileName(fileName));
                        progressDialog.SetButtonState(true,
                            UIResources.GetString("ProgressBarCancelButtonCancelText"));
                        // The worker is started before ShowDialog, so the upload runs while the
                        // modal dialog blocks this method, and the worker's events update the
                        // dialog.
                        lbuw.StartWorker();

                        progressDialog.ShowDialog(); // this function is blocked until UploadLicense() is completed
                    }
                }
                // licenseKey stays empty when the root has no LicenseKey child, or when the last
                // one found has empty text.
                if (licenseKey == "") // didnt find a FeatureKey
                {
                    mMainGuiManager.ShowMessageBox(this, UIResources.GetString("InvalidLicenseBitXmlFile"));
                }
            }
            catch (Exception ex)
            {
                Debug.print(this, DebugLevels.Verbose, ex);
                mMainGuiManager.ShowMessageBox(this, UIResources.GetString("InvalidLicenseBitXmlFile"));
            }
        }

		#region Event handlers

		/// <summary>
		/// Runs when the license worker finishes. It clears the status-bar progress, resets the
		/// dialog's controls, and records that a reboot started by the reader is expected, with the
		/// shared reason set to FeatureKeyUpload.
		/// </summary>
		void lbuw_Completed(object sender, EventArgs e)
		{
            toolStripProgressBarProgress.Value = 0;
            progressDialog.ResetControls();
 			featurekeyUploadCompleted = true;
			readerInitiatedReboot = true;
			ManagerBase.LastRebootReason = ManagerBase.RebootReason.FeatureKeyUpload;
		}

		private void menuButtonItemImageArea_Activate(object sender, EventArgs e)
		{
			ImageAreaDialog dlg = new ImageAreaDialog();
			dlg.Manager = mManager;
			dlg.ShowDialog(this);
		}

		/// <summary>
		/// Checks whether or not the CodeQuality button should be available/how to connect to info from the Features Available Parameter
		/// </summary>
		private void toolBarCodeQuality_VisibleChanged(Object sender, EventArgs e)
		{
            // Setting Visible to false below raises this event again; returning while hidden stops
            // the check and the message from repeating.
            if (toolBarCodeQuality.Visible == false) return;
            // Matches HHMQA or HHVerification unless directly preceded by '(' or followed by ')'.
            // For example, "HHMQA,X" matches, but "(HHMQA)" does not.
            Regex rgx = new Regex(@"(?<!\()(HHMQA|HHVerification)(?!\))");
			// The toolbar is hidden with a message when the licenses parameter is missing, has no
			// matching entry, or the panes are not yet initialised.
			if ((enabledLicensesParameter == null || !rgx.IsMatch(enabledLicensesParameter.Value)) || !panesInitialised)
			{
				mMainGuiManager.ShowMessageBox(this, UIResources.GetString("Unavailable"));
				toolBarCodeQuality.Visible = false;
			}
		}

		private void FormMain_SizeChanged(object sender, EventArgs e)
		{
			// Maximized and minimized bounds are skipped, so the stored values are always the
			// normal-state size.
			switch (this.WindowState)
			{
				case FormWindowState.Maximized:
				case FormWindowState.Minimized:
					return;
			}
			// store size
			this.formSizeX = this.Width;
			this.formSizeY = this.Height;
		}

		private void FormMain_LocationChanged(object sender, EventArgs e)
		{
			// As with size, only the normal-state position is stored, because maximized or
			// minimized coordinates would be wrong to restore.
			switch (this.WindowState)
			{
				case FormWindowState.Maximized:
				case FormWindowState.Minimized:
					return;
			}
			// store location
			this.formLocationX = this.Location.X;
			this.formLocationY = this.Location.Y;
		}

		void mManager_GetSnapshotArrived(object sender, Business.SetupToolBusinessLayer.SnapShotEventArgs e)
		{
			// The dialog is resized to the snapshot image's pixel size and shown modelessly. The
			// same dialog field is reused for every snapshot that arrives.
			System.Drawing.Image snapImage = e.Snapshot.GetSnapshotImage();
			getSnapshotDialog.Width = snapImage.Width;
			getSnapshotDialog.Height = snapImage.Height;
			getSnapshotDialog.Snapshot = e.Snapshot;
			getSnapshotDialog.Show();
			getSnapshotDialog.BringToFront();        
		}

		private void saveCfgWrkForSuspendResume_Completed(object sender, EventArgs e)
		{
			// Unsubscribes itself so this runs once per save; -= with a new delegate works because
			// delegates compare equal by target and method. The disconnect starts only after the
			// save has completed.
			this.saveCfgWrkForSuspendResume.Completed -= new EventHandler(saveCfgWrkForSuspendResume_Completed);
			mManager.GetDisconnectWorker().StartWorker();
		}

		private void openCfgWrkForSuspendResume_Completed(object sender, EventArgs e)
		{
			// Runs once, like the save handler, then deletes tmp.cfg from the user's Personal
			// folder if it exists. A failed delete is only logged.
			this.openCfgWrkForSuspendResume.Completed -= new EventHandler(openCfgWrkForSuspendResume_Completed);
			string home = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
			string fileName = Path.Combine(home, "tmp.cfg");
			if (File.Exists(fileName))
			{
				try
				{
					File.Delete(fileName);
				}
				catch (Exception ex)
				{
					Debug.print(this, DebugLevels.ForDevelopers, ex);
				}
			}
		}

		private void bi_Activate(object sender, EventArgs e)
		{
			// Navigation is ignored while buttonItemViewSecret is checked.
			if (buttonItemViewSecret.Checked == true)
			{
				return;
			}

			TD.SandBar.ButtonItem bi = sender as TD.SandBar.ButtonItem;
			// Only top-level tree nodes are compared with the button's tooltip; if several match,
			// the last one ends up selected.
			foreach (TreeNode node in treeViewAdvanced.Nodes)
			{
				if (node.Text == bi.ToolTipText)
				{
					treeViewAdvanced.SelectedNode = node;
				}
			}

			// The pane is switched only when a pane is registered under the same tooltip text.
			if (panes.ContainsKey(bi.ToolTipText) == true)
			{
				SetCurrentPane(panes[bi.ToolTipText]);
			}
		}

		private void menuButtonItemTransmitCommand_Activate(object sender, EventArgs e)
		{
			// A single dialog is created on first use and kept; later activations focus it if it
			// is visible, or show it again owned by this form's Owner.
			if (transmitCommandDialog == null)
			{
				transmitCommandDialog = new Cognex.GalnoRia.DataMan.UI.Panes.TransmitCommandDialog(this, mManager);
			}

			if (transmitCommandDialog.Visible == true)
			{
				transmitCommandDialog.Focus();
			}
			else
			{
				transmitCommandDialog.Show(this.Owner);
			}
		}

		/// <summary>
		/// Show the FeatureKey Wizard dialog
		/// </summary>
		private void menuButtonItemFeatureKeyWizard_Activate(object sender, EventArgs e)
		{
			// A new wizard is built each time, with the current developer mode, and shown modally;
			// its upload request is handled by dlg_LicenseBitUploadRequestArrived.
			this.featKeyWizDlg = new Cognex.GalnoRia.DataMan.UI.Panes.FeatureKeyWizardDialog(this.mManager, this.developerMode);
			this.featKeyWizDlg.LicenseBitUploadRequestArrived += new LicenseBitUploadRequestHandler(dlg_LicenseBitUploadRequestArrived);
			this.featKeyWizDlg.ShowDialog();
		}

		void dlg_LicenseBitUploadRequestArrived(object sender, LicenseBitUploadRequestEventArgs e)
		{
			// The request is stored before the wizard is unsubscribed and closed, so the data is
			// kept after the dialog is gone.
			this.StoreAutoLicenseUploadInfo(e);
			featKeyWizDlg.LicenseBitUploadRequestArrived -= new LicenseBitUploadRequestHandler(dlg_LicenseBitUploadRequestArrived);
			featKeyWizDlg.Hide();
			featKeyWizDlg.Close();
			// For an incremental install, the timer later asks the user to apply and then creates
			// or uploads license bits. Otherwise the device is told to reboot at once.
			if (e.IncrementalInstall)
			{
				this.timerLicenseBitUpload.Start();
			}
			else
			{
				mManager.TransmitRebootDevice();
			}
		}

		void mManager_ProcessMonitorStateChanged(object sender, BooleanEventArgs e)
		{
			bool isProcessMonitorEnabled = e.Value;

			if (isProcessMonitorEnabled == true)
			{
				// While the process monitor is on, the tree is greyed, the form's control box is
				// hidden and manual setup changes are blocked. Turning it off reverses all three.
				ChangeTreeNodeColorForProcessMonitor(Color.Gray);

				this.ControlBox = false;
				this.mReadSetupManager.EnableManualSetupChanging(false);
			}
			else
			{
				ChangeTreeNodeColorForProcessMonitor(Color.Black);

				this.ControlBox = true;
				this.mReadSetupManager.EnableManualSetupChanging(true);
			}

            // The results pane is told only when it is registered under its localized name.
            if (panes.ContainsKey(UIResources.GetString("ResultsPaneName")) == true)
			{
				PaneManager.ResultsPane.SetProcessMonitorState(isProcessMonitorEnabled);
			}

			// Menus are enabled only when neither the event nor the connection parameters report
			// the process monitor. For example, an event value of false with ProcessMonitor set
			// still leaves the menus disabled.
			EnableMenus(!isProcessMonitorEnabled && !mManager.ConnectionParameters.ProcessMonitor);
		}

		private void EnableMenus(bool enable)
		{
			// Device-dependent items change only while connected; the System and Language menus
			// below always follow enable.
			if (Connected)
			{
				this.menuButtonItemOpenConfig.Enabled = enable;
				this.buttonItemTrigger.Enabled = enable;
				SetIn1ToolbarButtonEnabledState(enable);
				this.buttonItemTune.Enabled = enable;
				this.buttonItemTestMode.Enabled = enable;
				this.menuButtonItemSaveConfig.Enabled = enable;
				this.menuButtonItemRestoreDevice.Enabled = enable;
				this.menuButtonItemBackupDevice.Enabled = enable;
				// A chained assignment: both print-code items get enable combined with
				// GetPrintCodeMenusEnabled().
				this.menuButtonItemPrintConfigurationCode.Enabled = 
				this.menuButtonItemPrintDeviceBackupCode.Enabled = enable && this.GetPrintCodeMenusEnabled();
				this.menuButtonItemExportParameters.Enabled = enable;
				if (enable)
				{
					// When enabling, helper methods decide whether each image item is available;
					// when disabling, all of them are forced off.
					SetLoadImageMenuItem();
					SetSaveImageMenuItem();
					this.SetSaveBurstImagesMenuItem();
				}
				else
				{
					this.menuButtonItemFileLoadImage.Enabled = false;
					this.buttonItemSave.Enabled = false;
					this.menuButtonItemSaveImage.Enabled = false;
					this.menuButtonItemSaveBurstImages.Enabled = false;

				}
                this.buttonItemCodeQuality.Enabled = enable;
			}
			this.menuBarItemSystem.Enabled = enable;
			this.menuBarItemLanguage.Enabled = enable;
		}
		private void containerBarBasicView_VisibleChanged(object sender, EventArgs e)
		{
			// Keeps the menu check in step with the panel's visibility, however the visibility was
			// changed.
			this.menuButtonItemTasks.Checked = this.containerBarBasicView.Visible;
		}

		private void menuButtonItemTasks_Activate(object sender, EventArgs e)
		{
			// Flipping visibility raises containerBarBasicView_VisibleChanged, which updates the
			// check mark.
			this.containerBarBasicView.Visible = !this.containerBarBasicView.Visible;
		}

		private void toolBarTasks_VisibleChanged(object sender, EventArgs e)
		{
			this.menuButtonItemViewTaskToolBar.Checked = this.toolBarTasks.Visible;
		}

		private void menuButtonItemViewTaskToolBar_Activate(object sender, EventArgs e)
		{
			// Flipping visibility raises toolBarTasks_VisibleChanged, which updates the check
			// mark.
			this.toolBarTasks.Visible = !this.toolBarTasks.Visible;
		}

		private void buttonItemTune_Activate(object sender, EventArgs e)
		{
			// The same button cancels tuning when it is active and starts it otherwise.
			if (mManager.TuningActive)
			{
				PaneManager.TuningPane.TuningCancel();
			}
			else
			{
				PaneManager.TuningPane.TuningStart();
			}
		}

		private void buttonItemTestMode_Activate(object sender, System.EventArgs e)
		{
            if (testModeActiveParameter != null)
            {
                // Writes the button's checked state to the device parameter. Its ValueChanged
                // handler then refreshes the status label and the In1 button; with no parameter,
                // nothing happens.
                testModeActiveParameter.Value = buttonItemTestMode.Checked;
            }
		}


		private void toolBarFile_MouseDown(object sender, MouseEventArgs e)
		{
			// Hit tests are done by pointer location against each button's bounds, because press
			// and release must be handled separately for the press-and-hold trigger and input
			// buttons.
			Debug.print(this, DebugLevels.Verbose, System.Convert.ToString(e.X) + " " + System.Convert.ToString(e.Y) + " ; "
				+ System.Convert.ToString(toolBarGeneral.Left) + " " + System.Convert.ToString(toolBarGeneral.Top));
			if (!mInitialized)		// don't process events until init'd, prevents thread cross errors
			{
				return;
			}
            if (mManager.ProcessMonitorEnabled)
            {
                return;	// no 'send' when PM enabled
            }
			if (buttonItemTrigger.Enabled == true)
			{
				Rectangle r = buttonItemTrigger.ButtonBounds;
				if (r.Contains(e.Location) == true)
				{
					// The control that had focus is remembered so focus can go back to it after
					// the toolbar has taken focus.
					Control focusControl = GetFocusControl();

					// go get the focus, so the text box(if on) drops it's input
					toolBarGeneral.Focus();

					// in case the text box had a pending change transmit it now and get it over with before anyone converges to this point in the code
					if (focusControl != null)
					{
						// Focus returns to the control only after the toolbar took it, so any
						// pending text-box change has already been sent before the trigger.
						focusControl.Focus();
					}

					// Trigger is pressed and the learn timer started. If the button is still held
					// when the timer ticks, timed learn mode begins; a release or leave stops the
					// timer first.
					Trigger(true);
					timerLearnTrigger.Start();
					triggerOn = true;
					return;
				}
			}
			if (buttonItemIn1.Enabled == true)
			{
				Rectangle r = buttonItemIn1.ButtonBounds;
				if (r.Contains(e.Location) == true)
				{
					// in1On records the press so that MouseUp or MouseLeave sends the matching
					// release.
					in1On = true;
					mManager.TransmitSetInputLine(1, true);	// low true
				}
			}
		}

		private void toolBarFile_MouseLeave(object sender, EventArgs e)
		{
			// Leaving the toolbar while a button is held releases the trigger and the input, so
			// neither stays asserted on the device.
			if (triggerOn == true)
			{
				Trigger(false);
				timerLearnTrigger.Stop();
				triggerOn = false;
			}

			if (in1On == true)
			{
				in1On = false;
				mManager.TransmitSetInputLine(1, false);	// low true
			}
		}

		private void toolBarFile_MouseUp(object sender, MouseEventArgs e)
		{
			if (!mInitialized)		// don't process events until init'd, prevents thread cross errors
			{
				return;
			}

            if (mManager.ProcessMonitorEnabled)
            {
                return;	// no 'send' when PM enabled
            }

			// The trigger is released here only if the pointer is still over its bounds; otherwise
			// triggerOn stays set until MouseLeave clears it.
			if (buttonItemTrigger.Enabled == true)
			{
				Rectangle r = buttonItemTrigger.ButtonBounds;
				if (r.Contains(e.Location) == true)
				{
					Trigger(false);
					timerLearnTrigger.Stop();
					triggerOn = false;
					return;
				}
			}

            if (buttonItemIn1.Enabled == true)
            {
                Rectangle r = buttonItemIn1.ButtonBounds;
                if (r.Contains(e.Location) == true)
                {
                    in1On = false;
                    mManager.TransmitSetInputLine(1, false);    // low true
                }
            }
		}

		private void mbi_Activate(object sender, EventArgs e)
		{
			// Same as bi_Activate, but it matches on the menu item's Text instead of its tooltip.
			if (buttonItemViewSecret.Checked == true)
			{
				return;
			}

			TD.SandBar.MenuButtonItem mbi = sender as TD.SandBar.MenuButtonItem;
			foreach (TreeNode node in treeViewAdvanced.Nodes)
			{
				if (node.Text == mbi.Text)
				{
					treeViewAdvanced.SelectedNode = node;
				}
			}

            if (panes.ContainsKey(mbi.Text) == true)
			{
				SetCurrentPane(panes[mbi.Text]);
			}
		}

		#endregion

        private void mManager_TrainedStateChanged(object sender,
            Cognex.GalnoRia.DataMan.DataObjects.TrainedStateChangedEventArgs eventArgs)
        {
            // Uses the text that came with the event rather than regenerating it from the manager.
            SetLearnCodeStatus(eventArgs.TrainStateText);
        }

        /// <summary>
        /// Sets the learn code status label on the main form's status bar.
        /// </summary>
        private void SetLearnCodeStatus()
        {
            // Nothing changes when no manager is set.
            if (mManager != null)
            {
                this.SetLearnCodeStatus(mManager.GenerateTrainedStateText());
            }
        }

        /// <summary>
        /// Sets the learn code status from a given <paramref name="trainStateText"/>.
        /// </summary>
        /// <param name="trainStateText">
        /// If <c>null</c> then "Untrained", if it fits the maximum width then that text, else "Trained".
        /// </param>
        /// <remarks>The Training status strip item can have a max width of 200.  If
        /// the text in trainStateText exceeds that width we use a generic
        /// "Trained" and put the full text in a tool tip.
        /// </remarks>
        private void SetLearnCodeStatus(String trainStateText)
        {
            if (trainStateText != null)
            {
                using (Graphics g = this.statusStrip.CreateGraphics())
                {
                    // An extra "W" is measured with the text to leave some padding. For example, a
                    // result of 180 fits under a 200 limit and sets the label to 180 wide.
                    int fullWidth = g.MeasureString("W" + trainStateText, this.statusStrip.Font).ToSize().Width;
                    if (fullWidth <= MaximumStatusBarTrainWidth)
                    {
                        this.toolStripStatusLabelTrain.Text =
                            this.toolStripStatusLabelTrain.ToolTipText = trainStateText;
                        this.toolStripStatusLabelTrain.Width = fullWidth;
                    }
                    else
                    {
                        this.toolStripStatusLabelTrain.Text = UIResources.GetString("sbTrained");
                        this.toolStripStatusLabelTrain.Width = NominalStatusBarTrainWidth;
                        // Automatic tooltips are turned off so the label's tooltip shows the full
                        // training text set below.
                        this.toolStripStatusLabelTrain.AutoToolTip = false; // because really need to show info in Dialog
                        this.toolStripStatusLabelTrain.ToolTipText =
                            UIResources.GetString("lblTrainModel") + ": " + trainStateText;
                    }
                }
            }
            else
            {
                // With no text, the label shows Untrained at nominal width, and its tooltip
                // repeats the label.
                this.toolStripStatusLabelTrain.Text = UIResources.GetString("sbUntrained");
                this.toolStripStatusLabelTrain.Width = NominalStatusBarTrainWidth;
                this.toolStripStatusLabelTrain.ToolTipText = this.toolStripStatusLabelTrain.Text;
            }
        }

        #region Code Quality in the GUI

		private void buttonItemCodeQuality_Activate(object sender, EventArgs e)
		{
			// Only toggles the parameter; codeQualityEnabledParameter_ValueChanged then updates
			// the button's check and icon.
			if (codeQualityEnabledParameter != null)
			{
				if (codeQualityEnabledParameter.Value == true)
				{
					codeQualityEnabledParameter.Value = false;
				}
				else
				{
					codeQualityEnabledParameter.Value = true;
				}
			}
		}

		#endregion

		#region General parameter events

		#region Battery Level param events & Ctrl
		/// <summary>
		/// Perform desired ops on parameter value change
		/// </summary>
		private void batteryLevelParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// The bar's range is set in wifiReaderChargingParameter_ValueChanged when the reader
			// is not charging.
			this.toolStripProgressBarBattery.Value = batteryLevelParameter.Value;
		}
		#endregion

		#region Signal Strength param events & Ctrl
		/// <summary>
		/// Perform desired ops on parameter value change
		/// </summary>
		private void signalStrengthParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// The range is set before the value, so the value is checked against the parameter's
			// current limits. A value of zero also hides the signal-strength label.
			this.toolStripProgressBarProgress.Minimum = signalStrengthParameter.Min;
			this.toolStripProgressBarProgress.Maximum = signalStrengthParameter.Max;
			this.toolStripProgressBarProgress.Value = signalStrengthParameter.Value;
			if (signalStrengthParameter.Value == 0)
			{
				this.ShowSignalStrengthLabel(false);
			}
			else
			{
				this.ShowSignalStrengthLabel(true);
			}
		}

		#endregion

		#region WifiReader Is Charging param events & Ctrl
		/// <summary>
		/// Perform desired ops on parameter value change
		/// </summary>
		private void wifiReaderChargingParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// While charging, the bar shows a marquee with green as its critical color. When
			// charging stops, the color returns to red and the bar gets the battery range and
			// value again.
			this.toolStripProgressBarBattery.Marquee = wifiReaderChargingParameter.Value;
            this.toolStripProgressBarBattery.ForeColorCritical =
                this.toolStripProgressBarBattery.Marquee ? Color.LimeGreen : Color.Red;
			if (this.toolStripProgressBarBattery.Marquee == false)
			{
				this.toolStripProgressBarBattery.Minimum = batteryLevelParameter.Min;
				this.toolStripProgressBarBattery.Maximum = batteryLevelParameter.Max;
				this.toolStripProgressBarBattery.Value = batteryLevelParameter.Value;
			}
		}
		#endregion

		#region Rhp toggle
		/// <summary>
		/// Perform desired ops on parameter value change
		/// </summary>
		private void dataValidationParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// The panel's visibility is worked out from the current state, then the panel is
			// redrawn.
			this.RightHandPanelResultVisible = this.DoesCurrentStateCreateDetailedResults();
			this.RightHandPanelUpdate();
		}
		#endregion
		#region CodeQuality On/Off param events & Ctrl
		/// <summary>
		/// Perform desired ops on parameter value change
		/// </summary>
		private void codeQualityEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			bool on = codeQualityEnabledParameter.Value;
			// The button's check and icon follow the parameter, whichever way it was changed.
			this.buttonItemCodeQuality.Checked = on;
			if (on == true)
			{
				this.buttonItemCodeQuality.Icon = this.buttonItemCodeQualityOn.Icon;
			}
			else
			{
				this.buttonItemCodeQuality.Icon = this.buttonItemCodeQualityOff.Icon;
			}
			if (on == true)
			{
				// When turned on outside the hidden view, a current pane listed in
				// dialogs_to_disable_on_verifier is replaced by the light settings pane, provided
				// that pane exists.
				if (!menuButtonItemViewSecret.Checked && dialogs_to_disable_on_verifier.Contains(currentPane.TitleText) &&
                    panes.ContainsKey(UIResources.GetString("LightAndCameraSettingsPaneName")) == true)
				{
					// disable current dialogs and open the light settings dialog
                    this.SetCurrentPane(PaneManager.LightSettingsPane, true);
				}
				ChangeTreeNodeColorForCodeQualityMode(Color.Gray);
			}
			else
			{
				ChangeTreeNodeColorForCodeQualityMode(Color.Black);
			}
			// The right-hand results panel is shown exactly when code quality is on.
			this.RightHandPanelResultVisible = on;
			this.RightHandPanelUpdate();
		}
		#endregion

		#region Test Mode param events & Ctrl
		/// <summary>
		/// Perform desired ops on parameter value change
		/// </summary>
		private void testModeActiveParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			SetTestModeStatusOnGuiFromParam();
		}

		/// <summary>
		/// Perform desired ops on parameter value change
		/// </summary>
		private void enableInputsParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// Only re-evaluates the In1 button state; the true value is passed through unchanged.
			SetIn1ToolbarButtonEnabledState(true);
		}
	
		private void SetTestModeStatusOnGuiFromParam()
		{
			// A missing parameter is treated as test mode off.
			this.SetTestModeStatusOnGui(testModeActiveParameter != null ? testModeActiveParameter.Value : false);
			SetIn1ToolbarButtonEnabledState(true);
		}
		private void SetTestModeStatusOnGui(bool isTestMode)
		{
            // A chained assignment: the status label's visibility and the button's check both take
            // isTestMode.
            this.toolStripStatusLabelTestMode.Visible = this.buttonItemTestMode.Checked = isTestMode;
		}
		#endregion


		#region Trigger Timer event
		private void timerLearnTrigger_Tick(object sender, System.EventArgs e)
		{
			// Acts as a one-shot timer. Timed learn mode starts only on devices that support
			// DecodeTimeout.
			timerLearnTrigger.Stop();
			if (mManager.DeviceDetails.Supports(ApplicationFeature.DecodeTimeout))
			{
				mManager.StartSerialTriggerWorker(TriggerState.TimedLearnMode);
			}
		}
		#endregion

		#region License upload timer event
		private void timerLicenseBitUpload_Tick(object sender, EventArgs e)
		{
			// Also a one-shot timer. Cancel in the apply prompt skips both steps; otherwise any
			// license creation runs before any upload.
			timerLicenseBitUpload.Stop();
			if (ShowApplyMessageBox() == DialogResult.Cancel)
			{
				return;
			}
			if (doCreateLicenseBits)
			{
				this.GenerateLicenses();
			}
			if (doUploadLicenseBits)
			{
				this.UploadLicenses();
			}
		}
		#endregion

		#region View ToolBar menu Ctrl events
		private void menuButtonItemViewGeneralToolBar_Activate(object sender, EventArgs e)
		{
			// The check is flipped first, and the visibility is then taken from it.
			this.menuButtonItemViewGeneralToolBar.Checked = !this.menuButtonItemViewGeneralToolBar.Checked;
			SetGeneralToolBarVisibility(this.menuButtonItemViewGeneralToolBar.Checked);
		}

		private void menuButtonItemViewSetupsToolBar_Activate(object sender, EventArgs e)
		{
			this.menuButtonItemViewSetupsToolBar.Checked = !this.menuButtonItemViewSetupsToolBar.Checked;
			SetSetupsToolBarVisibility(this.menuButtonItemViewSetupsToolBar.Checked);
		}




		private void toolBarFile_VisibleChanged(object sender, EventArgs e)
		{
			// The flag stops a visibility change made by code from being echoed back into the menu
			// check.
			if (GeneralToolBarVisibilitySetFromCode)
			{
				return;
			}
			this.menuButtonItemViewGeneralToolBar.Checked = this.toolBarGeneral.Visible;
		}

		private void toolBarSetups_VisibleChanged(object sender, EventArgs e)
		{
			// Same guard as for the general toolbar, here for the setups toolbar.
			if (SetupsToolBarVisibilitySetFromCode)
			{
				return;
			}
			this.menuButtonItemViewSetupsToolBar.Checked = this.toolBarSetups.Visible;
		}
		#endregion
		#endregion
		private void menuButtonItemLoadImages_Activate(object sender, EventArgs e)
		{
			// Does nothing unless connected. The last chosen folder is offered again only if it
			// still exists.
			if (Connected)
			{
				FolderBrowserDialog dialog = new FolderBrowserDialog();
				dialog.ShowNewFolderButton = false;
				dialog.Description = "Selet folder containing images";
				if (_previousImageUploadFolder != null && Directory.Exists(_previousImageUploadFolder))
				{
					dialog.SelectedPath = _previousImageUploadFolder;
				}
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					_previousImageUploadFolder = dialog.SelectedPath;
					List<String> bmpFilesArray = new List<string>();
					// SearchImageFiles fills the list from the chosen folder, and the result is
					// uploaded as an array.
					SearchImageFiles(_previousImageUploadFolder, bmpFilesArray);
					String[] files = bmpFilesArray.ToArray();
					this.UploadImages(files);
				}
            }
		}



	}
}
