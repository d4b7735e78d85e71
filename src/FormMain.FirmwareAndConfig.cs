/*
 * Runs the main form's firmware update, image upload progress, configuration file commands and the
 * choice of which right-hand panel is shown. The firmware menu handler picks a .bin.gz file and
 * calls UpdateFirmware. After that, the update's events feed the progress dialog and the
 * status-bar progress bar, and on completion they set the reboot flags that DoRemoveDeviceFromList
 * reads. The right-hand panels are kept in rightHandPanelStack: RightHandPanelShow edits the stack
 * and RightHandPanelUpdate turns its top entry into what is visible, so the visibility properties
 * call the two in that order. Save, open, backup, restore and CSV export share mCurConfigFolder as
 * their starting folder, and all but export hand the file to a manager worker.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using QWhale.Syntax.Parsers;
using QWhale.Editor;

using TD.SandBar;

using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.Data;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DmccFirmwareUpdate;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;


namespace Cognex.GalnoRia.DataMan.UI
{
    /// <summary>
    /// The "DataMan setup tool" - a graphical user interface for configuring
    /// DataMan readers. Main form.
    /// </summary>
    public partial class FormMain : Form, IFileDragDestination
    {
        /// <summary>
        /// Builds one progress-dialog line from the stage and the file type. The cancel button is
        /// enabled only in BootupStage; every other stage disables it. Extract, burn and bootup add
        /// a "&lt;stage text&gt;: " prefix, and cleanup or unknown stages add none. For example,
        /// BurnStage with FalconFirmware gives the flash text, then ": ", then the FalconFirmware
        /// text.
        /// </summary>
        private void dmccFwUpd_MessageArrived(object sender, MessageArrivedEventArgs e)
        {
            string message = "";
            switch (e.StageMessageCode)
            {
                case DmccFirmwareUpdate.DmccFirmwareUpdate.Stage.ExtractStage:
                    progressDialog.SetButtonState(false, UIResources.GetString("ProgressBarCancelButtonCancelText"));
                    message = UIResources.GetString("FirmwareFileExtract") + ": ";
                    break;
                case DmccFirmwareUpdate.DmccFirmwareUpdate.Stage.BurnStage:
                    progressDialog.SetButtonState(false, UIResources.GetString("ProgressBarCancelButtonCancelText"));
                    message = UIResources.GetString("FirmwareFileFlash") + ": ";
                    break;
                case DmccFirmwareUpdate.DmccFirmwareUpdate.Stage.BootupStage:
                    progressDialog.SetButtonState(true, UIResources.GetString("ProgressBarCancelButtonCancelText"));
                    message = UIResources.GetString("FirmwareFileUpload") + ": ";
                    break;
                case DmccFirmwareUpdate.DmccFirmwareUpdate.Stage.CleanUpStage:
                    progressDialog.SetButtonState(false, UIResources.GetString("ProgressBarCancelButtonCancelText"));
                    break;
                default:
                    progressDialog.SetButtonState(false, UIResources.GetString("ProgressBarCancelButtonCancelText"));
                    break;
            }
            switch (e.FirmwareFileType)
            {
                case DmccFirmwareUpdate.DmccFirmwareUpdate.FirmwareFileType.CpmSoftware:
                    // The CPM software name comes from the sender's FirmwareFileName, not from a
                    // resource string, so the handler relies on being raised by the update object
                    // itself.
                    message += (sender as DmccFirmwareUpdate.DmccFirmwareUpdate).FirmwareFileName;
                    break;
                case DmccFirmwareUpdate.DmccFirmwareUpdate.FirmwareFileType.MorphicBootloader:
                    message += UIResources.GetString("MorphicBootloader");
                    break;
                case DmccFirmwareUpdate.DmccFirmwareUpdate.FirmwareFileType.MorphicBootScript:
                    message += UIResources.GetString("MorphicBootScript");
                    break;
                case DmccFirmwareUpdate.DmccFirmwareUpdate.FirmwareFileType.MorphicBootImage:
                    message += UIResources.GetString("MorphicBootImage");
                    break;
                case DmccFirmwareUpdate.DmccFirmwareUpdate.FirmwareFileType.MorphicFirmware:
                    message += UIResources.GetString("MorphicFirmware");
                    break;
                case DmccFirmwareUpdate.DmccFirmwareUpdate.FirmwareFileType.FalconStartup:
                    message += UIResources.GetString("FalconStartup");
                    break;
                case DmccFirmwareUpdate.DmccFirmwareUpdate.FirmwareFileType.FalconBootloader:
                    message += UIResources.GetString("FalconBootloader");
                    break;
                case DmccFirmwareUpdate.DmccFirmwareUpdate.FirmwareFileType.FalconFirmware:
                    message += UIResources.GetString("FalconFirmware");
                    break;
                // An unlisted file type leaves only the stage prefix, or an empty string in
                // cleanup and unknown stages, and that is still added to the dialog.
                default:
                    break;
            }

            progressDialog.AddMessage(message);

            Debug.print(this, Debug.Level.Info, string.Format("DMCC firmware message arrived: {0}", message));
        }

        /// <summary>
        /// Does nothing while disconnected. Cancelling the apply prompt also aborts before any file
        /// dialog opens, so no update starts.
        /// </summary>
        private void menuButtonItemFirmwareUpdate_Activate(object sender, EventArgs e)
        {
            if (Connected)
            {
                if (ShowApplyMessageBox() == DialogResult.Cancel)
                {
                    return;
                }

                OpenFileDialog firmwareFileDialog = new OpenFileDialog();

                firmwareFileDialog.Filter = UIResources.GetString("FileDialogFirmwareBinGz") + "|*.bin.gz";
                firmwareFileDialog.FilterIndex = 1;
                firmwareFileDialog.RestoreDirectory = true;
                // The default folder is CommonProgramFiles, then a subfolder, then "Firmware". A
                // non-null company-specific subfolder takes precedence over the localized resource
                // name.
                string subfolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles) +
                    System.IO.Path.DirectorySeparatorChar;
                if (CompanySpecificResources.ProgramFilesSubFolder != null)
                {
                    subfolderPath += CompanySpecificResources.ProgramFilesSubFolder;
                } else
                {
                    subfolderPath += UIResources.GetString("ProgramFilesSubFolder");
                }
                subfolderPath += System.IO.Path.DirectorySeparatorChar + "Firmware";
                // The device-specific suffix is appended only if that directory exists on disk.
                // Otherwise the dialog starts in the plain Firmware folder. A null device
                // parameter skips the suffix entirely.
                DisplayParameter parameter = (DisplayParameter)mManager.SetupContainer.MainSetup.ContentDataObject("/Info/Device");
                if (parameter != null)
                {
                    string curFirmwareFolderSuffix = DeviceUtils.GetFirmwareFolderSuffix(mManager.DeviceID, parameter.Value);
                    if (Directory.Exists(subfolderPath + System.IO.Path.DirectorySeparatorChar + curFirmwareFolderSuffix))
                    {
                        subfolderPath += System.IO.Path.DirectorySeparatorChar + curFirmwareFolderSuffix;
                    }
                }

                // The computed folder is used until the first file is accepted. After that the
                // last folder the user picked is reused. Because the flag is cleared only on OK,
                // cancelling keeps the computed folder for the next attempt.
                if (openupdatefirmwaredialogonlyoncestartingwithcorrectfirmwarefolder)
                {
                    firmwareFileDialog.InitialDirectory = subfolderPath;
                }
                else
                {
                    firmwareFileDialog.InitialDirectory = mCurFirmwareFolder;
                }
                if (firmwareFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    openupdatefirmwaredialogonlyoncestartingwithcorrectfirmwarefolder = false;
                    mCurFirmwareFolder = System.IO.Path.GetDirectoryName(firmwareFileDialog.FileName);
                    UpdateFirmware(firmwareFileDialog.FileName);
                }
            }
        }

        /// <summary>
        /// Acts only on the WiFi "unassociated" reason during an update. It detaches itself first
        /// so repeated events do nothing, then tears down the progress UI, warns the user and
        /// starts the disconnect worker.
        /// </summary>
        private void mManager_HttpWifiReaderStateChangeArrived(object sender, HttpPutCodeResult e)
        {
            if (e.Reason == HttpPutCodeResult.Result.CODE_RESULT_WIFI_CPM_EVENT_UNASSOCIATED)
            {
                mManager.HttpWifiReaderStateChangeArrived -= new HttpPutCodeHandler(mManager_HttpWifiReaderStateChangeArrived);
                progressDialog.Hide();
                progressDialog.ResetControls();
                toolStripProgressBarProgress.Value = 0;
                mMainGuiManager.ShowMessageBox(this, UIResources.GetString("WiFiReaderLiftedDuringFirmwareUpdate"),
                    UIResources.GetString("ConnectionLostCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                mManager.GetDisconnectWorker().StartWorker();
            }
        }

        /// <summary>
        /// Undoes the update UI state: it detaches the WiFi handler, re-enables message boxes and
        /// resets both progress displays. The last worker, if any, is then cancelled and the
        /// dialog's cancel handler is detached.
        /// </summary>
        private void firmwareUpdateWorker_Cancelled(object sender, EventArgs e)
        {
            Debug.print(this, Debug.Level.Info, string.Format("Firmware update cancelled"));
            mManager.HttpWifiReaderStateChangeArrived -= new HttpPutCodeHandler(mManager_HttpWifiReaderStateChangeArrived);
            mMainGuiManager.ShowMessageBoxesEnabled = true;
            progressDialog.Hide();
            progressDialog.ResetControls();
            toolStripProgressBarProgress.Value = 0;
            if (lastFirmwareUpdateWorker != null)
            {
                lastFirmwareUpdateWorker.Cancel();
                progressDialog.Cancelled -= new EventHandler(progressDialogFirmwareUpdate_Cancelled);
            }
        }

        /// <summary>
        /// Leaves the progress dialog open with its button disabled. It also records that the
        /// reader's coming reboot is a firmware update, so DoRemoveDeviceFromList returns false for
        /// it.
        /// </summary>
        private void firmwareUpdateWorker_Completed(object sender, EventArgs e)
        {
            Debug.print(this, Debug.Level.Info, string.Format("Firmware update completed"));
            toolStripProgressBarProgress.Value = 0;
            progressDialog.ResetControls();
            progressDialog.SetButtonState(false, null);
            firmwareUpdateCompleted = true;
            readerInitiatedReboot = true;
            ManagerBase.LastRebootReason = ManagerBase.RebootReason.FirmwareUpdate;
        }

        /// <summary>
        /// Logs the failure text, detaches the WiFi handler, hides and resets the dialog and zeroes
        /// the status bar.
        /// </summary>
        private void firmwareUpdateWorker_Failed(object sender, TaskMessageArgs e)
        {
            Debug.print(this, Debug.Level.Info, string.Format("Firmware update failed: {0}", e.Message));
            mManager.HttpWifiReaderStateChangeArrived -= new HttpPutCodeHandler(mManager_HttpWifiReaderStateChangeArrived);
            progressDialog.Hide();
            progressDialog.ResetControls();
            toolStripProgressBarProgress.Value = 0;
        }

        /// <summary>
        /// Percent uses integer division: with Minimum 0 and Maximum 200, Value 199 gives 19900/200
        /// = 99 and Value 200 gives 100. So the dialog button is disabled only once Value reaches
        /// Maximum.
        /// </summary>
        private void firmwareUpdateWorker_ProgressChanged(object sender, TaskProgressArgs e)
        {
            Debug.print(this, Debug.Level.Info, string.Format("Firmware update progress: {0}", e.Value.ToString()));
            toolStripProgressBarProgress.Minimum = e.Minimum;
            toolStripProgressBarProgress.Maximum = e.Maximum;
            toolStripProgressBarProgress.Value = e.Value;
            int percent = (e.Value - e.Minimum) * 100 / (e.Maximum - e.Minimum);
            progressDialog.SetProgressState(e.Minimum, e.Maximum, e.Value);
            progressDialog.AddMessage(e.Message);
            if (percent == 100)
            {
                progressDialog.SetButtonState(false, null);
            }
        }

        /// <summary>
        /// Returns false, meaning keep the device, only when the reader started the reboot and the
        /// recorded reason is erase-config, firmware update or reset. Every other case returns
        /// true.
        /// </summary>
        private bool DoRemoveDeviceFromList()
        {
            if (readerInitiatedReboot)
            {
                if (ManagerBase.LastRebootReason == ManagerBase.RebootReason.EraseConfig ||
                    ManagerBase.LastRebootReason == ManagerBase.RebootReason.FirmwareUpdate ||
                    ManagerBase.LastRebootReason == ManagerBase.RebootReason.Reset)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Copies the range and value onto both the status bar and the progress dialog. Unlike the
        /// firmware progress handler, it adds no message line.
        /// </summary>
        private void lbuw_ProgressChanged(object sender, TaskProgressArgs e)
        {
            toolStripProgressBarProgress.Minimum = e.Minimum;
            toolStripProgressBarProgress.Maximum = e.Maximum;
            toolStripProgressBarProgress.Value = e.Value;
            progressDialog.SetProgressState(e.Minimum, e.Maximum, e.Value);
        }

        private void menuButtonItemLoadImage_Activate(object sender, EventArgs e)
        {
            PromptLoadImage();
        }

        /// <summary>
        /// Hides the single-image dialog and zeroes both progress values.
        /// </summary>
        private void imageUploadWorker_Completed(object sender, System.EventArgs e)
        {
            progressDialogImgUpload.Hide();
            progressDialogImgUpload.Value = 0;
            toolStripProgressBarProgress.Value = 0;
        }

        /// <summary>
        /// Hides and zeroes the dialog, removes the listed handlers from lastImageUploadWorker and
        /// then clears the field.
        /// </summary>
        private void imageUploadWorker_Failed(object sender, Cognex.GalnoRia.DataMan.DataObjects.TaskMessageArgs e)
        {
            progressDialogImgUpload.Hide();
            progressDialogImgUpload.Value = 0;
            lastImageUploadWorker.ProgressChanged -= imagesUploadWorker_ProgressChanged;
            lastImageUploadWorker.Completed -= imagesUploadWorker_Completed;
            lastImageUploadWorker.Failed -= imagesUploadWorker_Failed;
            lastImageUploadWorker = null;
        }

        private void imageUploadWorker_ProgressChanged(object sender, TaskProgressArgs e)
        {
            toolStripProgressBarProgress.Minimum = e.Minimum;
            toolStripProgressBarProgress.Maximum = e.Maximum;
            toolStripProgressBarProgress.Value = e.Value;
            progressDialogImgUpload.Minimum = e.Minimum;
            progressDialogImgUpload.Maximum = e.Maximum;
            progressDialogImgUpload.Value = e.Value;
        }

        /// <summary>
        /// Completion and failure of the multi-image upload do identical cleanup: reset both bars,
        /// detach all three handlers, null lastImagesUploadWorker and set
        /// codeArrivedForContinuingLoadImages to true. The flag is therefore raised in both
        /// outcomes.
        /// </summary>
        private void imagesUploadWorker_Completed(object sender, System.EventArgs e)
        {
            progressDialogImagesUpload.Value = 0;
            toolStripProgressBarProgress.Value = 0;
            lastImagesUploadWorker.ProgressChanged -= imagesUploadWorker_ProgressChanged;
            lastImagesUploadWorker.Completed -= imagesUploadWorker_Completed;
            lastImagesUploadWorker.Failed -= imagesUploadWorker_Failed;
            lastImagesUploadWorker = null;
            codeArrivedForContinuingLoadImages = true;
        }

        private void imagesUploadWorker_Failed(object sender, Cognex.GalnoRia.DataMan.DataObjects.TaskMessageArgs e)
        {
            progressDialogImagesUpload.Value = 0;
            toolStripProgressBarProgress.Value = 0;
            lastImagesUploadWorker.ProgressChanged -= imagesUploadWorker_ProgressChanged;
            lastImagesUploadWorker.Completed -= imagesUploadWorker_Completed;
            lastImagesUploadWorker.Failed -= imagesUploadWorker_Failed;
            lastImagesUploadWorker = null;
            codeArrivedForContinuingLoadImages = true;
        }

        private void imagesUploadWorker_ProgressChanged(object sender, TaskProgressArgs e)
        {
            toolStripProgressBarProgress.Minimum = e.Minimum;
            toolStripProgressBarProgress.Maximum = e.Maximum;
            toolStripProgressBarProgress.Value = e.Value;
            progressDialogImagesUpload.Minimum = e.Minimum;
            progressDialogImagesUpload.Maximum = e.Maximum;
            progressDialogImagesUpload.Value = e.Value;
        }

        /// <summary>
        /// Right-hand panels in show order, with the most recently shown panel on top. Within this
        /// code, each panel appears at most once, because RightHandPanelShow removes a panel before
        /// pushing it again.
        /// </summary>
        private Stack<ToolBarContainer> rightHandPanelStack = new Stack<ToolBarContainer>();

        /// <summary>
        /// Removes topMost from the stack, then pushes it on top if value is true. For example,
        /// with the stack [Help, Results, X] (top first) and topMost Results: Help and Results are
        /// popped into tempStack, Results is discarded, and Help is pushed back, giving [Help, X].
        /// With value true, Results then goes on top.
        /// </summary>
        private void RightHandPanelShow(ToolBarContainer topMost, bool value)
        {
            if (rightHandPanelStack.Contains(topMost))
            {
                Stack<ToolBarContainer> tempStack = new Stack<ToolBarContainer>(rightHandPanelStack.Count);
                // Pops until no copy of topMost remains, so the last item popped is the deepest
                // copy. Only that copy is discarded below.
                while (rightHandPanelStack.Contains(topMost))
                {
                    tempStack.Push(rightHandPanelStack.Pop());
                }

                if (tempStack.Count > 0)
                {
                    tempStack.Pop();
                }

                // Pushing tempStack's items back restores the entries that sat above topMost in
                // their original order.
                while (tempStack.Count > 0)
                {
                    rightHandPanelStack.Push(tempStack.Pop());
                }
            }

            // With value false the panel is only removed, which lets the panel beneath it become
            // the top.
            if (value)
            {
                rightHandPanelStack.Push(topMost);
            }
        }

        private bool LastCodeContainsValidationResults
        {
            get
            {
                // True only when a read result exists and its validation status is anything other
                // than "no result".
                return lastCodeReadResult != null && lastCodeReadResult.ValidationStatus != DataManResultAvailability.DATAMAN_RESULT_NO;
            }
        }

        /// <summary>
        /// True when the last read carries validation results, or when any of the listed
        /// verification, validation, pattern-match, match-string or code-quality parameters exists
        /// and is enabled. A null parameter counts as disabled.
        /// </summary>
        private bool DoesCurrentStateCreateDetailedResults()
        {
            return LastCodeContainsValidationResults ||
                (dodUid1DParameter != null && dodUid1DParameter.Value == true) ||
                (dodUidDMParameter != null && dodUidDMParameter.Value == true) ||
                (dodUidDotCodeParameter != null && dodUidDotCodeParameter.Value == true) ||
                (dodUidQRParameter != null && dodUidQRParameter.Value == true) ||
                (iso1DParameter != null && iso1DParameter.Value == true) ||
                (isoDMParameter != null && isoDMParameter.Value == true) ||
                (isoDotCodeParameter != null && isoDotCodeParameter.Value == true) ||
                (isoQRParameter != null && isoQRParameter.Value == true) ||
                (gs11DParameter != null && gs11DParameter.Value == true) ||
                (gs1DMParameter != null && gs1DMParameter.Value == true) ||
                (gs1DotCodeParameter != null && gs1DotCodeParameter.Value == true) ||
                (gs1QRParameter != null && gs1QRParameter.Value == true) ||
                (paternMatch1DParameter != null && paternMatch1DParameter.Value == true) ||
                (paternMatchDMParameter != null && paternMatchDMParameter.Value == true) ||
                (paternMatchDotCodeParameter != null && paternMatchDotCodeParameter.Value == true) ||
                (paternMatchQRParameter != null && paternMatchQRParameter.Value == true) ||
                (matchStringValidation1DParameter != null && matchStringValidation1DParameter.Value == true) ||
                (matchStringValidationDMParameter != null && matchStringValidationDMParameter.Value == true) ||
                (matchStringValidationDotCodeParameter != null && matchStringValidationDotCodeParameter.Value == true) ||
                (matchStringValidationQRParameter != null && matchStringValidationQRParameter.Value == true) ||
                (codeQualityEnabledParameter != null && codeQualityEnabledParameter.Value == true);
        }

        /// <summary>
        /// Layout is suspended on the form and both docks, then resumed at the end, so hiding,
        /// moving and showing are applied together. In secret view topMost stays null, so both
        /// panels are hidden. The results panel counts as usable only while the current pane's
        /// title matches the localized results pane name.
        /// </summary>
        private void RightHandPanelUpdate()
        {
            SuspendLayout();
            rightSandBarDockHelp.SuspendLayout();
            rightSandBarDockResults.SuspendLayout();
            bool secretView = this.menuButtonItemViewSecret.Checked;
            bool rightHandPanelEnabled = currentPane != null && currentPane.TitleText == UIResources.GetString("ResultsPaneName");
            ToolBarContainer topMost = null;
            if (!secretView && rightHandPanelStack.Count > 0)
            {
                topMost = rightHandPanelStack.Peek();
            }
            // When results are on top but the results menu item is unchecked, the results entry is
            // removed from the stack for good.
            if (topMost == rightSandBarDockResults && !menuButtonItemRAResults.Checked && rightHandPanelStack.Count > 0)
            //if RA results visible is unchecked, then pop it off stack
            {
                rightHandPanelStack.Pop();
            }

            // When results are on top but cannot be shown here, the entry beneath is displayed
            // instead. Pop, peek and push leave the stack unchanged, so results come back once the
            // results pane is active again.
            if (topMost == rightSandBarDockResults)
            {
                if (!rightHandPanelEnabled || !DoesCurrentStateCreateDetailedResults())
                {
                    if (rightHandPanelStack.Count > 0)
                    {
                        ToolBarContainer tempValue = rightHandPanelStack.Pop();
                        topMost = rightHandPanelStack.Count > 0 ? rightHandPanelStack.Peek() : null;
                        rightHandPanelStack.Push(tempValue);
                    }
                }

            }
            // Each panel that is not on top is hidden and moved to the form's location plus its
            // size. For a form at (100,50) with size (800,600), that is (900,650), just past its
            // bottom-right corner.
            bool rightSandBarDockHelpVisible = topMost == rightSandBarDockHelp;
            if (!rightSandBarDockHelpVisible)
            {
                rightSandBarDockHelp.Visible = false;
                rightSandBarDockHelp.Location = Point.Add(this.Location, this.Size); // put it off screen
            }
            // The Help item is checked when help is anywhere in the stack, even if results
            // currently cover it.
            this.menuButtonItemHelp.Checked = rightHandPanelStack.Contains(rightSandBarDockHelp);
            this.menuButtonItemHelp.Enabled = !secretView; //Let them look at help if not enabled, just not results
            bool rightSandBarDockResultsVisible = topMost == rightSandBarDockResults;
            if (!rightSandBarDockResultsVisible)
            {
                SetRightHandPanelResultVisibility(false);
                rightSandBarDockResults.Location = Point.Add(this.Location, this.Size); // put it off screen
            }
            // The results item is enabled only outside secret view, on the results pane, and when
            // detailed results are produced.
            this.menuButtonItemRAResults.Enabled = !secretView && rightHandPanelEnabled == true && DoesCurrentStateCreateDetailedResults();
            // The top panel is shown only after the other one has been hidden and moved.
            if (rightSandBarDockHelpVisible)
            {
                rightSandBarDockHelp.Visible = true;
            }
            if (rightSandBarDockResultsVisible)
            {
                SetRightHandPanelResultVisibility(true);
            }
            rightSandBarDockHelp.ResumeLayout();
            rightSandBarDockResults.ResumeLayout();
            ResumeLayout();
        }

        /// <summary>
        /// The getter is true only when help is on top. The setter edits the stack and then
        /// refreshes the visible panels.
        /// </summary>
        private bool RightHandPanelHelpVisible
        {
            get
            {
                return rightHandPanelStack.Count > 0 && rightHandPanelStack.Peek().Equals(rightSandBarDockHelp);
            }
            set
            {
                RightHandPanelShow(rightSandBarDockHelp, value);
                RightHandPanelUpdate();
            }
        }

        /// <summary>
        /// The same top-of-stack rule and refresh order as the help property, applied to the
        /// results panel.
        /// </summary>
        private bool RightHandPanelResultVisible
        {
            get
            {
                return rightHandPanelStack.Count > 0 && rightHandPanelStack.Peek().Equals(rightSandBarDockResults);
            }
            set
            {
                RightHandPanelShow(rightSandBarDockResults, value);
                RightHandPanelUpdate();
            }
        }

        /// <summary>
        /// Re-entrancy guard: while Visible is being changed, a nested call made from handlers
        /// raised by that change returns at once. The finally block clears the flag even if setting
        /// Visible throws.
        /// </summary>
        private void SetRightHandPanelResultVisibility(bool visible)
        {
            if (RightHandPanelResultVisibilitySetFromCode == true)
            {
                return;
            }
            RightHandPanelResultVisibilitySetFromCode = true;
            try
            {
                rightSandBarDockResults.Visible = visible;
            }
            finally
            {
                RightHandPanelResultVisibilitySetFromCode = false;
            }
        }

        /// <summary>
        /// Opening a .cfg file goes through the same worker path as restoring a .cdc backup.
        /// </summary>
        private void OpenConfig(string path)
        {
            RestoreDevice(path);
        }

        /// <summary>
        /// Handlers are attached before StartWorker so that no outcome event is missed. The reboot
        /// message box flag is cleared before the worker runs.
        /// </summary>
        private void RestoreDevice(string path)
        {
            ManagerBase.OpenConfigWorker oc = mManager.GetOpenConfigWorker(path);
            oc.Failed += new TaskMessageHandler(openConfigWorker_Failed);
            oc.Cancelled += new EventHandler(openConfigWorker_Cancelled);
            oc.Completed += new EventHandler(openConfigWorker_Completed);
            doDisplayRebootMessageBox = false;
            oc.StartWorker();
        }

        /// <summary>
        /// Keeps the stack in step when the help container becomes invisible by removing help
        /// through the property, which then refreshes the panels.
        /// </summary>
        private void containerBarHelp_VisibleChanged(object sender, EventArgs e)
        {
            if (!containerBarHelp.Visible)
            {
                RightHandPanelHelpVisible = false;
            }
        }

        private void menuButtonItemExit_Activate(object sender, EventArgs e)
        {
            // Sets the unhandled-exception handler's IgnoreExceptions flag before closing the
            // form.
            UnhandledExceptionHandler.IgnoreExceptions = true;
            Close();
        }

        private void menuButtonItemHelp_Activate(object sender, EventArgs e)
        {
            // Because the getter looks only at the top, help that sits under results is brought to
            // the top instead of being hidden.
            RightHandPanelHelpVisible = !RightHandPanelHelpVisible;
        }

        private void menuButtonItemAbout_Activate(object sender, EventArgs e)
        {
            AboutDialog aboutDialog = new AboutDialog(versionString);
            aboutDialog.ShowDialog(this);
        }

        /// <summary>
        /// Saves the reader's settings as a .cfg file through the save worker, passing whether the
        /// secret view item is visible. The chosen folder becomes the new starting folder.
        /// </summary>
        private void menuButtonItemSaveConfig_Activate(object sender, EventArgs e)
        {
            if (Connected)
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = UIResources.GetString("FileDialogConfiguration") + "|*.cfg";
                saveFileDialog.FilterIndex = 1;
                saveFileDialog.InitialDirectory = mCurConfigFolder;

                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    mCurConfigFolder = System.IO.Path.GetDirectoryName(saveFileDialog.FileName);
                    mManager.GetSaveConfigWorker(saveFileDialog.FileName, menuButtonItemViewSecret.Visible, SaveConfigType.ConfigFile).StartWorker();
                }
            }
        }

        /// <summary>
        /// Loads a .cfg file through OpenConfig and remembers the chosen folder for the next
        /// dialog.
        /// </summary>
        private void menuButtonItemOpenConfig_Activate(object sender, EventArgs e)
        {
            if (Connected)
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = UIResources.GetString("FileDialogConfiguration") + "|*.cfg";
                openFileDialog.FilterIndex = 1;
                openFileDialog.InitialDirectory = mCurConfigFolder;
                openFileDialog.RestoreDirectory = true;



                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    mCurConfigFolder = System.IO.Path.GetDirectoryName(openFileDialog.FileName);
                    OpenConfig(openFileDialog.FileName);
                }
            }
        }

        /// <summary>
        /// Restores a .cdc backup. It shares the folder memory and the worker path used for .cfg
        /// files.
        /// </summary>
        private void menuButtonItemRestoreDevice_Activate(object sender, EventArgs e)
        {
            if (Connected)
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = UIResources.GetString("FileDialogCDC") + "|*.cdc";
                openFileDialog.FilterIndex = 1;
                openFileDialog.InitialDirectory = mCurConfigFolder;
                openFileDialog.RestoreDirectory = true;

                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    mCurConfigFolder = System.IO.Path.GetDirectoryName(openFileDialog.FileName);
                    RestoreDevice(openFileDialog.FileName);
                }
            }
        }

        /// <summary>
        /// Writes a .cdc backup using SaveConfigType.DeviceConfiguration, where saving a .cfg uses
        /// ConfigFile.
        /// </summary>
        private void menuButtonItemBackupDevice_Activate(object sender, EventArgs e)
        {
            if (Connected)
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = UIResources.GetString("FileDialogCDC") + "|*.cdc";
                saveFileDialog.FilterIndex = 1;
                saveFileDialog.InitialDirectory = mCurConfigFolder;

                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    mCurConfigFolder = System.IO.Path.GetDirectoryName(saveFileDialog.FileName);
                    mManager.GetSaveConfigWorker(saveFileDialog.FileName, menuButtonItemViewSecret.Visible, SaveConfigType.DeviceConfiguration).StartWorker();
                }
            }
        }

        /// <summary>
        /// Does nothing without a table view pane. numLines is passed by ref, so the table pane and
        /// then the read setups pane add to one count, which the closing line reports. For example,
        /// 40 rows plus 5 rows gives a final line reporting 45.
        /// </summary>
        private void ExportParameters(bool nonDefaultOnly)
        {
            if (PaneManager.TableViewPane != null)
            {
                SaveFileDialog saveCsvFileDialog = new SaveFileDialog();
                saveCsvFileDialog.Filter = UIResources.GetString("FileDialogCsv") + "|*.csv";
                saveCsvFileDialog.FilterIndex = 1;
                saveCsvFileDialog.DefaultExt = "csv";
                saveCsvFileDialog.InitialDirectory = mCurConfigFolder;

                if (saveCsvFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    int numLines = 0;
                    mCurConfigFolder = System.IO.Path.GetDirectoryName(saveCsvFileDialog.FileName);

                    //add all lines
                    CsvFileBuilder fileBuilder = new CsvFileBuilder();
                    // Developer mode exports every supported script type; otherwise only the
                    // publicly supported ones are exported.
                    HashSet<ScriptType> supportedScriptsToUse = (developerMode) ? mManager.DeviceDetails.SupportedScripts : mManager.DeviceDetails.PubliclySupportedScripts;
                    PaneManager.TableViewPane.ExportTable(fileBuilder, mManager.SetupContainer.Scripts, supportedScriptsToUse.ToArray(), nonDefaultOnly, ref numLines);
                    if (PaneManager.ReadSetupsPane != null)
                    {
                        PaneManager.ReadSetupsPane.ExportTable(fileBuilder, nonDefaultOnly, ref numLines);
                    }
                    fileBuilder.WriteLine(String.Format(UIResources.GetString("ExportedNParameters"), numLines));

                    // Only an IOException is turned into an error box; other exceptions from Save
                    // propagate.
                    try
                    {
                        fileBuilder.Save(saveCsvFileDialog.FileName);
                    }
                    catch (IOException)
                    {
                        mMainGuiManager.ShowMessageBox(this, UIResources.GetString("UnableToWriteFile"),
                            UIResources.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Exports every parameter.
        /// </summary>
        private void menuButtonItemExportParametersAll_Activate(object sender, EventArgs e)
        {
            ExportParameters(false);
        }

        /// <summary>
        /// Exports only parameters that differ from their defaults.
        /// </summary>
        private void menuButtonItemExportParametersNonDefaultOnly_Activate(object sender, EventArgs e)
        {
            ExportParameters(true);
        }
    }
}
