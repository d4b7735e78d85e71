using System;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using TD.SandBar;

using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.Business;
using static Cognex.GalnoRia.DataMan.Business.SetupToolBusinessLayer;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Debug = Cognex.GalnoRia.DataMan.Utils.Debug;

namespace Cognex.GalnoRia.DataMan.UI
{
    public partial class FormMain : Form, IFileDragDestination
    {
#region menuButtonItemPixelToPixelMapping related functions (menu > view > image control window > image -> sensor pixel mapping)

        /// <summary>
        /// Toggles the state of image -> sensor pixel mapping Menu Item checkbox and 
        /// sets the size mode for activated image (snapshot viewer).
        /// If Image -> Sensor Pixel Mapping is checked (pressed) then image 
        /// is shown with actual size and centered horizontal and vertically.
        /// If unchecked (not pressed) then image is shown with fit to window mode (stretched image).
        /// </summary>
        private void buttonItemPixelToPixelMapping_Activate(object sender, EventArgs e)
        {
            ISnapshotViewer currentImageViewerPane = currentPane as ISnapshotViewer;

            // Panes that are not snapshot viewers leave the menu check state unchanged.
            if (currentImageViewerPane != null)
            {

                if (!buttonItemPixelToPixelMapping.Checked)
                {
                    //this will check (press) the Image -> Sensor Pixel Mapping menu item
                    //and will set 'ActualSize' size mode for intensity image on statistics pane
                    buttonItemPixelToPixelMapping.Checked = true;
                    // Checked shows the image at actual size; unchecked stretches it to fit the
                    // viewer.
                    currentImageViewerPane.ImageSizeMode = SizeMode.ActualSize;
                }
                else
                {
                    //this will uncheck (release) the Image -> Sensor Pixel Mapping menu item
                    //and will set 'StretchImage' size mode for intensity image on statistics pane
                    buttonItemPixelToPixelMapping.Checked = false;
                    currentImageViewerPane.ImageSizeMode = SizeMode.StretchImage;
                }
            }
        }
#endregion menuButtonItemPixelToPixelMapping related functions (menu > view > image control window > image -> sensor pixel mapping)

#region menuButtonItemImageWindow >> View -> Image Window (related functions)

        /// <summary>
        /// Displays the image window when the View -> Image Window is checked.
        /// </summary>
        private void buttonItemImageWindow_Activate(object sender, EventArgs e)
        {
            if (!mManager.IsImageWindowVisible)
            {
                mManager.ShowImageWindow(PaneManager.ResultsPane.GetLatestSnapshot);
            }
        }

#endregion menuButtonItemImageWindow >> View -> Image Window (related functions)

#region Zoom related functions - handle change in zoom (Results Pane / Quick Setup Pane zoom) factor

        /// <summary>
        /// Activated for ResultsPane only.
        /// </summary>
        private void resultsPane_ZoomFacChanged(object sender, EventArgs e)
        {
            // Zoom buttons follow the pane that raised the change; the cast assumes the pane under
            // this name is a ResultsPane.
            ResultsPane rp = panes[UIResources.GetString("ResultsPaneName")] as ResultsPane;
            buttonItemZoomIn.Enabled = rp.ZoomInEnabled;
            buttonItemZoomOut.Enabled = rp.ZoomOutEnabled;
        }

        /// <summary>
        /// Activated for QuickSetupPane only.
        /// </summary>
        private void quickSetupPane_ZoomFacChanged(object sender, EventArgs e)
        {
            QuickSetupPane qsp = panes[UIResources.GetString("QuickSetupPaneName")] as QuickSetupPane;
            buttonItemZoomIn.Enabled = qsp.ZoomInEnabled;
            buttonItemZoomOut.Enabled = qsp.ZoomOutEnabled;
        }
#endregion Zoom related functions - handle change in zoom (Results Pane / Quick Setup Pane zoom) factor

#region snapshot notification handling

        /// <summary>
        /// Activated on 'ImageDisplayed' event
        /// Setting 'Save Selected Images...' and 'Save Burst Images...' sub-menus of 'File' menu.
        /// </summary>
        private void ImageDisplayedHandler(object sender, EventArgs e)
        {
            SetSaveImageMenuItem();

            SetSaveBurstImagesMenuItem();
        }
        #endregion snapshot notification handling

        #region Print Code Menu item Handling

        /// <summary>
        ///  This print code menu should only be enabled if we are connected
        /// </summary>
        bool GetPrintCodeMenusEnabled()
        {
            // Needs a connection, the configuration code feature, and either the application
            // reporting feature key or job capture code support.
            if (!(Connected)) return false;

            bool hasApplicationReporting = mManager.HasFeatureKeys(FeatureKey.ApplicationReportingJob) ||
                                            mManager.DeviceDetails.Supports(ApplicationFeature.JobCaptureCode);

            if (!(mManager.DeviceDetails.Supports(ApplicationFeature.ConfigurationCode)))
            {
                return false;
            }
            return hasApplicationReporting;
        }
        #endregion

        #region Application Reporting Job Handling

        private void readResultHistory_ImageHistoryChanged(object sender, CodeReadEventArgs e)
        {
             raResultsPane.DoCurrentCode(e.Result);
        }

        void readResultHistory_ImageHistoryCleared(object sender, EventArgs e)
        {
            raResultsPane.Clear();
            mManager.ClearImageWindow();
        }

        #endregion

        /// <summary>
        /// Checks an Treeview item corresponding to the currently active pane.
        /// </summary>
        private void SelectTreeViewActualPane()
        {
            foreach (TreeNode item in treeViewAdvanced.Nodes)
            {
                // A top-level node matches when its text equals the pane title; child nodes match
                // dialogs whose title contains the node text.
                if (currentPane is PaneBase && ((PaneBase)currentPane).TitleText == item.Text)
                {
                    //found node matching currentpane with no subnodes
                    treeViewAdvanced.SelectedNode = item;
                    break;
                }
                else
                {
                    bool doSelect = false;
                    foreach (TreeNode subItem in item.Nodes)
                    {
                        if (currentPane is PaneDialogBase && ((PaneDialogBase)currentPane).TitleText.Contains(subItem.Text))
                        {
                            treeViewAdvanced.SelectedNode = subItem;
                            doSelect = true;
                            break;
                        }
                    }
                    // Stops the outer loop once a child node was selected, so the first match
                    // wins.
                    if (doSelect) break;
                }
            }
        }

        private void pane_PaneChanged(object sender, PaneBaseEventArgs e)
        {
            SetCurrentPane(e.Pane, true, e.TabPageNameToSelect);
        }

        private void pane_DialogChanged(object sender, PaneDialogBaseEventArgs e)
        {
            foreach (PaneBase pane in panes.Values)
            {
                if (pane.Dialogs != null)
                {
                    foreach (PaneDialogBase dialog in pane.Dialogs.Values)
                    {
                        // Dialogs are matched by title text; the first pane and dialog with that
                        // title become current, and later ones are ignored.
                        if (dialog.TitleText == e.DialogTitle)
                        {
                            SetCurrentDialog(pane, dialog, e.TabPageName, true);
                            return;
                        }
                    }
                }
            }
        }

        private void TuningPane_TuningActive_ValueChanged(object sender, BooleanEventArgs e)
        {
            bool tuningActive = e.Value;
            if (tuningActive)
            {
                toolStripStatusLabelStatus.Text = UIResources.GetString("StatusBarTuning");
            }
            else
            {
                if (PaneManager.ConnectionPane.IsDisconnected())
                {
                    toolStripStatusLabelStatus.Text = UIResources.GetString("FormMainDisconnected");
                }
                else if (PaneManager.ConnectionPane.IsConnecting())
                {
                    toolStripStatusLabelStatus.Text = UIResources.GetString("connectingString");
                }
                else
                {
                    // Signal strength text is shown only for a WiFi reader whose signal strength
                    // parameter is present.
                    if (mManager.IsWiFiReader() && signalStrengthParameter != null)
                    {
                        toolStripStatusLabelStatus.Text = UIResources.GetString("FormMainSignalStrength");
                    }
                    else
                    {
                        toolStripStatusLabelStatus.Text = UIResources.GetString("FormMainConnected");
                    }
                }
            }
            // Default All is enabled only while connected and not tuning.
            menuButtonItemDefaultAll.Enabled = (Connected) ? (!tuningActive) : false;
        }

        #region Help Information

        /// <summary>
        /// Triggered by Activation of 'Help->SystemInformation...' Button.
        /// Opens the 'SystemInfo' dialog box.
        /// </summary>
        private void menuButtonItemSystemInfo_Activate(object sender, EventArgs e)
        {
            try
            {
                SystemInfo systemInfo = new SystemInfo();
                systemInfo.Init(mManager, developerMode);
                systemInfo.SetText();
                systemInfo.ShowDialog(this);
            }
            catch (Exception exc)
            {
                // Any failure building or showing the dialog is logged and reported in a message
                // box instead of being passed on.
                Debug.print(this, Priority.Warning, exc);
                mMainGuiManager.ShowMessageBox(this, UIResources.GetString("SystemInfoError"));
            }
        }

        /// <summary>
        /// Shows the knowledge base help file.
        /// Activated on 'Help->Knowledgebase->SetupTool Help...' button press.
        /// </summary>
        private void menuButtonItemKnowledgebase_Activate(object sender, EventArgs e)
        {
            System.Windows.Forms.Help.ShowHelp(this, mKnowledgeBaseFile);
        }

        private void menuButtonItemSaveDeviceInfo_Activate(object sender, EventArgs e)
        {
            if (Connected)
            {
                mManager.GetSaveDeviceInfoWorker().StartWorker();
            }
        }

        void SetStatusBarCodeString()
        {
            // Nothing to fit when no code string has been stored; the label keeps its current
            // text.
            if (String.IsNullOrEmpty(mCodeStringOrig)) return;

            int labelWidth = toolStripStatusLabelCode.Width;
            
            using (Graphics g = statusStrip.CreateGraphics())
            {
                Font font = statusStrip.Font;

                //the "W" at the start of the string is only here to check the length of the string to display
                //-> to make it a bit shorter then it actually is. (Added a precausion for different fonts 
                //to avoid chaotically display)
                String statusString = "W" + mCodeStringOrig + "...";

                //measuring codeString from mCodeStringOrig
                SizeF size = g.MeasureString(statusString, font);

                //cutting one letter of mCodeStringOrig until it fits to label width and then add three dots "..."
                if (size.Width >= labelWidth)
                {
                    // The "W" prefix is measured but removed afterwards, so the shown text is
                    // always about one wide letter narrower than the label.
                    while (g.MeasureString(statusString, font).Width >= labelWidth)
                    {
                        // Stops once only "W", one code character and "..." remain (5 characters),
                        // so a label too narrow for even that cannot loop forever.
                        if (statusString.Length <= 5) break;
                        // Trims one character just before the appended "...": with "W" + "ABCDEF"
                        // + "...", index Length - 4 is the last code character, so "WABCDEF..."
                        // becomes "WABCDE..." and the prefix and dots stay.
                        statusString = statusString.Remove(statusString.Length - 4, 1);
                    }
                    //removing "W" in front of codeString
                    statusString = statusString.Substring(1);
                    //update status bar text
                    toolStripStatusLabelCode.Text = statusString;
                    // When truncated, the full code string goes into the tooltip and AutoToolTip
                    // is turned off so the shortened label text does not replace it.
                    toolStripStatusLabelCode.ToolTipText = mCodeStringOrig;
                    toolStripStatusLabelCode.AutoToolTip = false;
                    
                }
                else
                {
                    // Fits as is: the label shows the whole string, so no separate tooltip text is
                    // kept.
                    toolStripStatusLabelCode.Text = mCodeStringOrig;
                    toolStripStatusLabelCode.ToolTipText = String.Empty;
                    toolStripStatusLabelCode.AutoToolTip = true;
                }
            }
        }

        /*
         * Since the definition of our battery symbol uses a fixed size font
         * the text is cut off for non standard fonts. This implements a work around
         * to account for differences in font size because we can't change the underlying
         * symbol scripting to handle our need to have a fixed width status item.
         */
        void SetStatusBarBatteryLevelString()
        {
            // An empty battery text leaves the label width unchanged.
            if (String.IsNullOrEmpty(toolStripStatusLabelBattery.Text)) return;

            using (Graphics g = statusStrip.CreateGraphics())
            {
                Font font = statusStrip.Font;

                // Use current string to determine new size
                SizeF statusSize = g.MeasureString(toolStripStatusLabelBattery.Text, font);

                // Add more width to hold extra width plus a bit more if needed.
                int paddingSpace = 5;
                // Label width is the measured text width plus 5 pixels, truncated to int, so the
                // text is not cut off at fonts of other sizes.
                toolStripStatusLabelBattery.Width = (int)statusSize.Width + paddingSpace;
            }
        }

        #endregion Help Information

#region Cut, copy, paste

        /// <summary>
        /// Triggered on activation of the 'Edit->Cut' button.
        /// Copies the selected text of the current 'TextBox' (if exists) and deletes it.
        /// Otherwise the currentPane is determined and the 'Cut' function of the
        /// currentPane is called.
        /// </summary>
        private void menuButtonItemCut_Activate(object sender, EventArgs e)
        {
            // With this view item checked, clipboard actions go only to the focused text control;
            // otherwise every pane, every dialog and the results pane get the call, and each
            // handles it or not.
            if (menuButtonItemViewSecret.Checked)
            {
                Control c = GetFocusControl();
                if (c is TextBox && ((TextBox)c).SelectionLength > 0)
                {
                    ((TextBox)c).Cut();
                }
                else if (c is CustomNumericUpDown && ((CustomNumericUpDown)c).SelectionLength > 0)
                {
                    ((CustomNumericUpDown)c).Cut();
                }
            }
            else
            {
                foreach (PaneBase pane in panes.Values)
                {
                    pane.Cut();
                    if (pane.Dialogs != null)
                    {
                        foreach (PaneDialogBase dlg in pane.Dialogs.Values)
                        {
                            dlg.Cut();
                        }
                    }
                }
                raResultsPane.Cut();
            }
        }

        /// <summary>
        /// Triggered on activation of the 'Edit->Copy' button.
        /// Copies the selected text of the current TextBox (if exists).
        /// Otherwise the currentPane is determined and the 'Copy' function of the
        /// currentPane is called.
        /// </summary>
        private void menuButtonItemCopy_Activate(object sender, EventArgs e)
        {
            if (menuButtonItemViewSecret.Checked)
            {
                Control c = GetFocusControl();
                if (c is TextBox && ((TextBox)c).SelectionLength > 0)
                {
                    ((TextBox)c).Copy();
                }
                else if (c is CustomNumericUpDown && ((CustomNumericUpDown)c).SelectionLength > 0)
                {
                    ((CustomNumericUpDown)c).Copy();
                }
                else if (c is ComboBox)
                {
                    // A combo box has no selection copy here, so its whole text is put on the
                    // clipboard and kept after exit.
                    Clipboard.SetDataObject(((ComboBox)c).Text, true);
                }
            }
            else
            {
                foreach (PaneBase pane in panes.Values)
                {
                    pane.Copy();
                    if (pane.Dialogs != null)
                    {
                        foreach (PaneDialogBase dlg in pane.Dialogs.Values)
                        {
                            dlg.Copy();
                        }
                    }
                }
                raResultsPane.Copy();

                // The help browser and the tree copy only when focused, as they are not among the
                // panes.
                if (webBrowserHelp.Focused)
                {
                    webBrowserHelp.Document.ExecCommand("Copy", false, null);
                }

                if (treeViewAdvanced.Focused)
                {
                    Clipboard.SetDataObject(treeViewAdvanced.SelectedNode.Text, true);
                }
            }
        }

        /// <summary>
        /// Triggered on activation of the 'Edit->Paste' button.
        /// If clipboard data includes 'Text' the 'Paste' function of the current
        /// TextBox (if exists) is called.
        /// Otherwise the currentPane is determined and the 'Paste' function of the
        /// currentPane is called.
        /// </summary>
        private void menuButtonItemPaste_Activate(object sender, EventArgs e)
        {
            // An empty clipboard holds no data object, and there is nothing to paste.
            if (Clipboard.GetDataObject() == null)
            {
                return;
            }
            if (menuButtonItemViewSecret.Checked)
            {
                // Pastes only when the clipboard holds text.
                if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
                {
                    Control c = GetFocusControl();
                    if (c is TextBox)
                    {
                        ((TextBox)c).Paste();
                    }
                    else if (c is CustomNumericUpDown)
                    {
                        ((CustomNumericUpDown)c).Paste();
                    }
                }
            }
            else
            {
                foreach (PaneBase pane in panes.Values)
                {
                    pane.Paste();
                    if (pane.Dialogs != null)
                    {
                        foreach (PaneDialogBase dlg in pane.Dialogs.Values)
                        {
                            dlg.Paste();
                        }
                    }
                }
                raResultsPane.Paste();
            }
        }

        #endregion Cut, copy, paste

#region panes and dialogs

        private void panelMain_Resize(object sender, EventArgs e)
        {
            if (panes.ContainsKey(UIResources.GetString("SetupPaneName")))
            {
                ((SetupSettingsPane)panes[UIResources.GetString("SetupPaneName")]).Width = (int)((panelMain.Width - 10) * 0.95);
            }
        }

        #endregion panes and dialogs

        private void FormMain_Shown(object sender, EventArgs e)
        {
            PaneManager.ConnectionPane.ConnectImmediate();
        }

        private void progressDialogImgUpload_Cancelled(object sender, EventArgs e)
        {
            progressDialogImgUpload.Hide();
            // Both progress bars go back to 0 so the next upload starts from an empty bar.
            toolStripProgressBarProgress.Value = progressDialogImgUpload.Value = 0;

            if (lastImageUploadWorker != null)
            {
                lastImageUploadWorker.Cancel();
                // The handler is removed only if a worker existed; it is added again for each new
                // worker elsewhere.
                progressDialogImgUpload.Cancelled -= new EventHandler(progressDialogImgUpload_Cancelled);
            }
        }

        private void progressDialogImagesUpload_Cancelled(object sender, EventArgs e)
        {
            progressDialogImagesUploadCanceled = true;
        }

        private void menuButtonItemGetAndSaveImage_Activate(object sender, EventArgs e)
        {
            ManagerBase.GetAndSaveSnapshotWorker worker = mManager.GetGetAndSaveSnapshotWorker();
            // Kept in a field so the cancel handler can reach the worker that is running.
            lastGetAndSaveSnapshotWorker = worker;

            worker.ProgressChanged += new ProgressReportHandler(getAndSaveSnapshotWorker_ProgressChanged);
            worker.Completed += new EventHandler(getAndSaveSnapshotWorker_Completed);
            worker.Failed += new TaskMessageHandler(getAndSaveSnapshotWorker_Failed);
            // The cancel handler is added on every start and removed only in the cancel handler,
            // so a run that completes or fails leaves it attached.
            getAndSaveSnapshotDialog.Cancelled += new EventHandler(getAndSaveSnapshotDialog_Cancelled);

            getAndSaveSnapshotDialog.Text = UIResources.GetString("GetAndSaveSnapshotDialogCaption");
            // The worker starts before the modal dialog is shown, since ShowDialog blocks until
            // the dialog is hidden by completion, failure or cancel.
            worker.StartWorker();

            getAndSaveSnapshotDialog.LabelPercent.Visible = true;
            getAndSaveSnapshotDialog.LabelMessages.Visible = false;
            getAndSaveSnapshotDialog.ButtonCancel.Enabled = true;
            getAndSaveSnapshotDialog.ButtonCancel.Text = UIResources.GetString("ProgressBarCancelButtonCancelText");

            getAndSaveSnapshotDialog.Value = 0;
            getAndSaveSnapshotDialog.LabelMessages.Text = "";
            getAndSaveSnapshotDialog.ShowDialog();
        }

        private void getAndSaveSnapshotWorker_ProgressChanged(object sender, TaskProgressArgs e)
        {
            toolStripProgressBarProgress.Minimum = e.Minimum;
            toolStripProgressBarProgress.Maximum = e.Maximum;
            toolStripProgressBarProgress.Value = e.Value;

            getAndSaveSnapshotDialog.Minimum = e.Minimum;
            getAndSaveSnapshotDialog.Maximum = e.Maximum;
            getAndSaveSnapshotDialog.Value = e.Value;
        }

        private void getAndSaveSnapshotWorker_Completed(object sender, EventArgs e)
        {
            getAndSaveSnapshotDialog.Hide();

            getAndSaveSnapshotDialog.Value = 0;
            toolStripProgressBarProgress.Value = 0;
        }

        private void getAndSaveSnapshotWorker_Failed(object sender, TaskMessageArgs e)
        {
            getAndSaveSnapshotDialog.Hide();

            getAndSaveSnapshotDialog.Value = 0;
            toolStripProgressBarProgress.Value = 0;
            mMainGuiManager.ShowMessageBox(this, e.Message, Resources.UIResources.GetString("Error"));
        }

        private void getAndSaveSnapshotDialog_Cancelled(object sender, EventArgs e)
        {
            getAndSaveSnapshotDialog.Hide();
            toolStripProgressBarProgress.Value = getAndSaveSnapshotDialog.Value = 0;

            if (lastGetAndSaveSnapshotWorker != null)
            {
                lastGetAndSaveSnapshotWorker.Cancel();
                // Unsubscribes so the next snapshot request, which adds the handler again, does
                // not call it twice.
                getAndSaveSnapshotDialog.Cancelled -= new EventHandler(getAndSaveSnapshotDialog_Cancelled);
            }
        }

#region AutoSaveCodes handling

        private void menuButtonItemAutosaveCodesAll_Activate(object sender, EventArgs e)
        {
            // The four autosave choices act as radio items: exactly one is checked, and the parent
            // item is checked for every choice except None.
            menuButtonItemAutosaveCodesAll.Checked = true;
            menuButtonItemAutosaveCodesGoodRead.Checked = false;
            menuButtonItemAutosaveCodesBadRead.Checked = false;
            menuButtonItemAutosaveCodesNone.Checked = false;
            menuButtonItemAutosaveCodes.Checked = true;
        }

        private void menuButtonItemAutosaveCodesGoodRead_Activate(object sender, EventArgs e)
        {
            menuButtonItemAutosaveCodesAll.Checked = false;
            menuButtonItemAutosaveCodesGoodRead.Checked = true;
            menuButtonItemAutosaveCodesBadRead.Checked = false;
            menuButtonItemAutosaveCodesNone.Checked = false;
            menuButtonItemAutosaveCodes.Checked = true;
        }

        private void menuButtonItemAutosaveCodesBadRead_Activate(object sender, EventArgs e)
        {
            menuButtonItemAutosaveCodesAll.Checked = false;
            menuButtonItemAutosaveCodesGoodRead.Checked = false;
            menuButtonItemAutosaveCodesBadRead.Checked = true;
            menuButtonItemAutosaveCodesNone.Checked = false;
            menuButtonItemAutosaveCodes.Checked = true;
        }

        private void menuButtonItemAutosaveCodesNone_Activate(object sender, EventArgs e)
        {
            menuButtonItemAutosaveCodesAll.Checked = false;
            menuButtonItemAutosaveCodesGoodRead.Checked = false;
            menuButtonItemAutosaveCodesBadRead.Checked = false;
            menuButtonItemAutosaveCodesNone.Checked = true;
            menuButtonItemAutosaveCodes.Checked = false;
        }

#endregion

#region Handle Print Configuration Code

        void mManager_vsBmpArrived(object sender, ManagerBase.vsBmpEventArgs e)
        {
            // cancel operation if window has been closed in mean time
            if (printConfigurationCodeDialog == null)
            {
                return;
            }

            printConfigurationCodeDialog.ConfigCodeImage = e.vsBmp;

            // If an error arrived during download the dialog is not shown and is kept, so the next
            // request reuses it through CreatePrintConfigurationCodeDialog.
            if (!mErrorArrivedDuringVsBmpDownload)
            {
                // Dispose and clear after the modal dialog closes so the next menu request creates
                // a new dialog.
                printConfigurationCodeDialog.ShowDialog();
                printConfigurationCodeDialog.Dispose();
                printConfigurationCodeDialog = null;
            }
        }

        void mManager_vsBmpCanceled(object sender, EventArgs e)
        {
            mMainGuiManager.ShowMessageBox(this, UIResources.GetString("NoConfigCodeBecauseDeviceHasDefaultConfig"),
                                           UIResources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK,
                                           MessageBoxIcon.Warning);
        }

        void CreatePrintConfigurationCodeDialog()
        {
            // Reuses an existing dialog so two concurrent requests share one instance.
            if (printConfigurationCodeDialog != null)
            {
                return;
            }

            // create and init
            printConfigurationCodeDialog = new PrintConfigurationCodeDialog();
            printConfigurationCodeDialog.Owner = this;
        }

        private void menuButtonItemPrintConfigurationCode_Activate(object sender, EventArgs e)
        {
            CreatePrintConfigurationCodeDialog();
            
            printConfigurationCodeDialog.DoBackupCodes = false;
            printConfigurationCodeDialog.SetText();
            printConfigurationCodeDialog.Manager = mManager;

            // disconnet stuff occurrs asynchronously, so each start of menu should reset this semaphore
            mErrorArrivedDuringVsBmpDownload = false;
            // The worker is started with the backup flag already set on the dialog, so the bitmap
            // matches the menu item that was chosen.
            mManager.GetVsBmpWorker(printConfigurationCodeDialog.DoBackupCodes).StartWorker();
        }

        private void menuButtonItemPrintDeviceBackupCode_Activate(object sender, EventArgs e)
        {
            CreatePrintConfigurationCodeDialog();

            printConfigurationCodeDialog.DoBackupCodes = true;
            printConfigurationCodeDialog.SetText();
            printConfigurationCodeDialog.Manager = mManager;

            // disconnet stuff occurrs asynchronously, so each start of menu should reset this semaphore
            mErrorArrivedDuringVsBmpDownload = false;
            mManager.GetVsBmpWorker(printConfigurationCodeDialog.DoBackupCodes).StartWorker();
        }

        private void menuButtonItemConfigureUltraLight_Activate(object sender, EventArgs e)
        {
            // The helper program lives under Media/Help beside the executable and is started only
            // if that file exists.
            string configureUltraLightExeFullName = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Media" + Path.DirectorySeparatorChar + "Help" + Path.DirectorySeparatorChar + "Dataman.exe");
            if (File.Exists(configureUltraLightExeFullName))
            {
                ProcessStartInfo processInfo = new ProcessStartInfo(configureUltraLightExeFullName);
                Process.Start(processInfo);
            }
        }

#endregion

#region trigger handling
        /// <summary>
        /// Function used to Trigger the scanner manually.
        /// Activated when key 't' is hit and released in main menu.
        /// </summary>
        private void FormMain_KeyUp(object sender, KeyEventArgs e)
        {
            // Only a released 't' key acts, and only while currentTriggerState is set.
            if (e.KeyCode.Equals(Keys.T) && currentTriggerState)
            {
                //Trigger (false) always triggers and doesn't check the current state of the trigger
                Trigger(false);
                timerLearnTrigger.Stop();
            }
        }
#endregion

#region visibility of rightside results panel

        // This event handler should only be called on runtime, not for initialization
        // Setting visibility of containerBarResults from code during initialization works fine -> handler not called
        // Setting visibility of containerBarResults from code during runtime -> handler called
        private void containerBarResults_VisibleChanged(object sender, EventArgs e)
        {
            // Only user-driven visibility changes are written to the menu check and the
            // preferences; changes made from code skip this.
            if (!RightHandPanelResultVisibilitySetFromCode)
            {
                SetDetailsResultsChecked(containerBarResults.Visible, true);
            }

            // if the rightside results panel gets invisible also the menuItem must set invisible
            if (!containerBarResults.Visible)
            {
                this.RightHandPanelResultVisible = false;
            }
        }

        private void SetDetailsResultsChecked(Boolean newState, Boolean saveIntoPreferences)
        {
            menuButtonItemRAResults.Checked = newState;
            if (saveIntoPreferences == true)
            {
                preferencesSettings.DetailedResultsPaneChecked = newState;
                SavePreferencesSetting();
            }
        }

        /// <summary>
        /// Opens and sets checked the Results Docking Window
        /// </summary>
        private void menuButtonItemRAResults_Activate(object sender, EventArgs e)
        {
            // When the panel is hidden, this click always shows it and checks the item, without
            // toggling the current check state.
            if (RightHandPanelResultVisible == false)
            {
                SetDetailsResultsChecked(true, true);
                RightHandPanelResultVisible = true;
            }
            else
            {
                // Otherwise the check state is toggled, saved in preferences, and the panel
                // visibility follows the new state.
                SetDetailsResultsChecked(!menuButtonItemRAResults.Checked, true);
                if (menuButtonItemRAResults.Checked == true)
                {   
                    RightHandPanelResultVisible = true;
                }
                else
                {
                    RightHandPanelResultVisible = false;
                }
            }
        }
#endregion visibility of rightside results panel

#region Image Window
        /// <summary>
        /// Triggered on activation of View Menu Image Window selection.
        /// Opens ImageWindow if it is closed or closes ImageWindow if it is opened.
        /// </summary>
        private void menuButtonItemImageWindow_Activate(object sender, EventArgs e)
        {
            if (mManager.IsImageWindowVisible)
            {
                mManager.CloseImageWindow();
            }
            else
            {
                if (PaneManager.ResultsPane != null)
                {
                    mManager.ShowImageWindow(PaneManager.ResultsPane.GetLatestSnapshot);
                }
                else
                {
                    Debug.print(this, Priority.Warning, "WARNING: Image Window menu item clicked but no image can be displayed since ResultsPane is NULL. Why is the menu item enabled?");
                }
            }
        }

        private void mManager_ImageWindowShowStateChanged(object sender, BooleanEventArgs e)
        {
            menuButtonItemImageWindow.Checked = e.Value;
        }
#endregion Image Window

#region handle trigger (event event handler functions)

        /// <summary>
        /// Activates manual triggering when 'Trigger On' button is hit
        /// </summary>
        private void menuButtonItemTriggerOn_Activate(object sender, EventArgs e)
        {
            TriggerF(true);
        }

        /// <summary>
        /// Stops manual triggering when 'Trigger Off' button is hit
        /// </summary>
        private void menuButtonItemTriggerOff_Activate(object sender, EventArgs e)
        {
            TriggerF(false);
        }
        #endregion

#region License upload

        private void menuButtonItemUploadLicenseFile_Activate(object sender, EventArgs e)
        {
            if (Connected)
            {
                // The user may cancel at the confirmation box before any file is chosen.
                if (ShowApplyMessageBox() == DialogResult.Cancel)
                {
                    return;
                }

                OpenFileDialog openFileDialog = new OpenFileDialog();
                // Only .xml license files are listed; the chosen folder is remembered as the
                // starting folder for next time.
                openFileDialog.Filter = UIResources.GetString("FileDialogLicenseBit") + "|*.xml";
                openFileDialog.FilterIndex = 1;
                openFileDialog.InitialDirectory = mCurLicenseFolder;
                openFileDialog.RestoreDirectory = true;

                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    mCurLicenseFolder = Path.GetDirectoryName(openFileDialog.FileName);
                    UploadLicense(openFileDialog.FileName);
                }
            }
        }

        private void StoreAutoLicenseUploadInfo(LicenseBitUploadRequestEventArgs ea)
        {
            lBitUploadInfoArgumentsArray = ea.ArgumentsArray;
            lBitUploadInfoExtBinaryFileName = ea.ExtBinaryFileName;
            lBitUploadInfoLicenseFileName = ea.LicenseFileName;
            lBitUploadInfoLicenseFileExt = ea.LicenseFileExt;
            // The counter starts at the number of argument sets; both flags are set only when
            // there is at least one.
            lBitUploadInfoLicenseFileCounter = ea.ArgumentsArray.Length;

            // An empty arguments array leaves both generation and upload turned off.
            doCreateLicenseBits = (ea.ArgumentsArray.Length > 0) ? (true) : (false);
            doUploadLicenseBits = (ea.ArgumentsArray.Length > 0) ? (true) : (false);
        }

        private void GenerateLicenses()
        {
            if (Connected)
            {
                // Cleared first so generation runs only once per stored request, even if it fails.
                doCreateLicenseBits = false;

                string outputString = null;

                try
                {
                    // Runs the external binary once per stored argument set, waiting up to 5000 ms
                    // each; output without "Enabling" is treated as a failure.
                    for (int ii = 0; ii < lBitUploadInfoLicenseFileCounter; ii++)
                    {
                        // wait for file to be generated
                        ExternalBinary.CallExternalBinaryAndWaitForExit(lBitUploadInfoExtBinaryFileName, lBitUploadInfoArgumentsArray[ii], out outputString, 5000);
                        if (!outputString.Contains("Enabling"))
                        {
                            // Clears the upload flag before throwing so the failed generation does
                            // not lead to an upload; remaining argument sets are skipped.
                            doUploadLicenseBits = false;
                            throw new Exception("External key generator threw error!");
                        }
                    }
                }
                catch (Exception e)
                {
                    mMainGuiManager.ShowMessageBox("Problem while generating license bit file: " + e.Message + "\n" + outputString);
                }
            }
        }

        private void UploadLicenses()
        {
            if (Connected)
            {
                // Focus returns to the main window before uploading, as this is driven by a timer.
                this.Focus();

                // A counter of 1 means this call uploads the last license file, so the upload flag
                // is cleared here and no further pass is started.
                if (lBitUploadInfoLicenseFileCounter == 1)
                {   // Previously license upload could finish without uploading first license due to not being single thread, which means only left over were uploaded.
                    // Now we always upload all the licenses without flag indicating we are done - indicate we are done here - if this is the last/only one.
                    doUploadLicenseBits = false;
                }

                try
                {
                    // The file name is built from the counter, so files are uploaded from the
                    // highest number down to 1, e.g. counter 3 with name "lic" and ext ".xml"
                    // gives "lic_3.xml" next to the external binary.
                    string licFileName = Path.GetDirectoryName(lBitUploadInfoExtBinaryFileName) +
                        Path.DirectorySeparatorChar +
                        lBitUploadInfoLicenseFileName + "_" + lBitUploadInfoLicenseFileCounter + lBitUploadInfoLicenseFileExt;
                    if (File.Exists(licFileName))
                    {   // if it really exists ...
                        UploadLicense(licFileName);
                    }
                    else
                    {
                        // A missing file skips the decrement and timer restart, so the sequence
                        // stops and the message box shows the name.
                        throw new FileNotFoundException("License file missing: ", licFileName);
                    }

                    // ... try to delete it, don't care if it fails
                    if (File.Exists(licFileName))
                    {
                        // A failed delete is only logged, so the upload sequence continues.
                        try {
                            File.Delete(licFileName);
                        }
                        catch (Exception ee) {
                            Debug.print(this, Priority.Error, ee);
                        }
                    }

                    // Decrement before restarting the timer so the next tick picks the next lower
                    // numbered file.
                    lBitUploadInfoLicenseFileCounter--;
                    timerLicenseBitUpload.Start();
                }
                catch (Exception e)
                {
                    mMainGuiManager.ShowMessageBox("Problem while uploading / deleting license bit file: " + e.Message);
                }

            }
            else
            {
                doUploadLicenseBits = false;
            }
        }
#endregion
    }
}
