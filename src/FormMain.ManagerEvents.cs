/*
 * Handles the events raised by the form's manager and turns them into UI effects: toolbar buttons
 * that follow parameter expressions, a code log, read statistics, buffered-image counts on panes,
 * and messages shown in the progress dialog, a log file or a message box. SubscribeDependentParams
 * and UnSubscribeDependentParams attach and detach paramToSubscribe_ValueChanged in matching
 * pairs, and UnInit ends by calling the detach. When the connection is lost, messages are routed
 * by the recorded reboot reason and the reason carried by the event. In some of those cases
 * message boxes are muted and a reconnect timer is started with a delay taken from the message
 * text. The two timer tick handlers then try to reconnect and turn message boxes back on.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.IO;

using static Cognex.GalnoRia.DataMan.Business.SetupToolBusinessLayer;
using Cognex.GalnoRia.DataMan.Data;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.Utils;


using RM = Cognex.GalnoRia.DataMan.UI.Resources.UIResources;
using TD.SandBar;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;


namespace Cognex.GalnoRia.DataMan.UI
{
    public partial class FormMain : Form, IFileDragDestination
    {
        #region Private methods
        /// <summary>
        /// Runs at form load only once: subscribes to paramters that are in frmula of other params:
        /// subscribes till the end of those id strings like EF02#Iso2D.DataMatrix.NECCRotation.Show AND subscribes till the start of those id strings like <id:EF02>#Iso2D.DataMatrix.NECCRotation.Show.
        /// That is part of dependency chains when more then one change need to occur.
        /// </summary>
        private void SubscribeDependentParams()
        {
            HashSet<ContentParameter> sourcesCollection;

            // Null entries in mContentParameters are skipped, so the list may hold gaps without
            // breaking subscription.
            foreach (ContentParameter contentParameter in mContentParameters)
            {
                if (contentParameter == null)
                {
                    continue;
                }

                // The sources of the Show and State expressions are merged into one HashSet, so a
                // source named in both expressions is subscribed only once for this content
                // parameter. The set is rebuilt for each content parameter, so a source shared by
                // two content parameters gets two subscriptions and fires the handler twice per
                // change.
                sourcesCollection = mManager.ExpressionDependsOn(contentParameter.Show, contentParameter);
                sourcesCollection.UnionWith(mManager.ExpressionDependsOn(contentParameter.State, contentParameter));

                foreach (ContentParameter paramToSubscribe in sourcesCollection)
                {
                    if (paramToSubscribe != null)
                    {
                        // Each += here is matched by a -= in UnSubscribeDependentParams, which
                        // rebuilds the same sets, so the subscription counts cancel out as long as
                        // the expressions have not changed in between.
                        paramToSubscribe.ValueChanged += new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                    }
                }
            }

            // Runs the handler once by hand so that the code quality and test mode buttons reflect
            // the current expression results before any parameter changes. The sender is the form
            // itself because no parameter raised this call.
            paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
        }

        /// <summary>
        /// Unsubscribes all subscriptions to any parameter changed event save for user controls themselves.
        /// </summary>
        private void UnInit()
        {

            // Each removal builds a new delegate, which still removes the earlier subscription
            // because C# delegates compare equal when their target and method match. Removing a
            // handler that was never added does nothing, so a parameter that was never subscribed
            // is harmless here.
            if (freezeImageParameter != null)
            {
                freezeImageParameter.ValueChanged -= new ParameterValueChangedHandler(freezeImageParameter_ValueChanged);
            }

            if (singleStepParameter != null)
            {
                singleStepParameter.ValueChanged -= new ParameterValueChangedHandler(singleStepParameter_ValueChanged);
            }

            if(codeQualityEnabledParameter != null)
            {
                codeQualityEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(codeQualityEnabledParameter_ValueChanged);
            }

            // The manager event is detached without a null check, so mManager must still be set
            // when UnInit runs.
            mManager.TrainedStateChanged -= new TrainedStateChangedEventHandler(mManager_TrainedStateChanged);


            //--> for compatibility with 5.7.0ish line
            if (dodUid1DParameter != null)
            {
                // All the data validation parameters for the 1D, DataMatrix, DotCode and QR
                // variants share the single dataValidationParameter_ValueChanged handler. Each one
                // is detached separately because any of them may be null.
                dodUid1DParameter.ValueChanged -= new ParameterValueChangedHandler(dataValidationParameter_ValueChanged);
            }
            //<-- for compatibility with 5.7.0ish line
            if (dodUidDMParameter != null)
            {
                dodUidDMParameter.ValueChanged -= new ParameterValueChangedHandler(dataValidationParameter_ValueChanged);
            }
            if (dodUidDotCodeParameter != null)
            {
                dodUidDotCodeParameter.ValueChanged -= new ParameterValueChangedHandler(dataValidationParameter_ValueChanged);
            }
            if (dodUidQRParameter != null)
            {
                dodUidQRParameter.ValueChanged -= new ParameterValueChangedHandler(dataValidationParameter_ValueChanged);
            }
            //--> for compatibility with 5.7.0ish line
            if (iso1DParameter != null)
            {
                iso1DParameter.ValueChanged -= new ParameterValueChangedHandler(dataValidationParameter_ValueChanged);
            }
            //<-- for compatibility with 5.7.0ish line
            if (isoDMParameter != null)
            {
                isoDMParameter.ValueChanged -= new ParameterValueChangedHandler(dataValidationParameter_ValueChanged);
            }
            if (isoDotCodeParameter != null)
            {
                isoDotCodeParameter.ValueChanged -= new ParameterValueChangedHandler(dataValidationParameter_ValueChanged);
            }
            if (isoQRParameter != null)
            {
                isoQRParameter.ValueChanged -= new ParameterValueChangedHandler(dataValidationParameter_ValueChanged);
            }
            //--> for compatibility with 5.7.0ish line
            if (gs11DParameter != null)
            {
                gs11DParameter.ValueChanged -= new ParameterValueChangedHandler(dataValidationParameter_ValueChanged);
            }
            //<-- for compatibility with 5.7.0ish line
            if (gs1DMParameter != null)
            {
                gs1DMParameter.ValueChanged -= new ParameterValueChangedHandler(dataValidationParameter_ValueChanged);
            }
            if (gs1DotCodeParameter != null)
            {
                gs1DotCodeParameter.ValueChanged -= new ParameterValueChangedHandler(dataValidationParameter_ValueChanged);
            }
            if (gs1QRParameter != null)
            {
                gs1QRParameter.ValueChanged -= new ParameterValueChangedHandler(dataValidationParameter_ValueChanged);
            }

            //--> for compatibility with 5.7.0ish line
            if (paternMatch1DParameter != null)
            {
                paternMatch1DParameter.ValueChanged -= new ParameterValueChangedHandler(dataValidationParameter_ValueChanged);
            }
            //<-- for compatibility with 5.7.0ish line
            if (paternMatchDMParameter != null)
            {
                paternMatchDMParameter.ValueChanged -= new ParameterValueChangedHandler(dataValidationParameter_ValueChanged);
            }
            if (paternMatchDotCodeParameter != null)
            {
                paternMatchDotCodeParameter.ValueChanged -= new ParameterValueChangedHandler(dataValidationParameter_ValueChanged);
            }
            if (paternMatchQRParameter != null)
            {
                paternMatchQRParameter.ValueChanged -= new ParameterValueChangedHandler(dataValidationParameter_ValueChanged);
            }

            //--> for compatibility with 5.7.0ish line
            if (matchStringValidation1DParameter != null)
            {
                matchStringValidation1DParameter.ValueChanged -= new ParameterValueChangedHandler(dataValidationParameter_ValueChanged);
            }
            //<-- for compatibility with 5.7.0ish line
            if (matchStringValidationDMParameter != null)
            {
                matchStringValidationDMParameter.ValueChanged -= new ParameterValueChangedHandler(dataValidationParameter_ValueChanged);
            }
            if (matchStringValidationDotCodeParameter != null)
            {
                matchStringValidationDotCodeParameter.ValueChanged -= new ParameterValueChangedHandler(dataValidationParameter_ValueChanged);
            }
            if (matchStringValidationQRParameter != null)
            {
                matchStringValidationQRParameter.ValueChanged -= new ParameterValueChangedHandler(dataValidationParameter_ValueChanged);
            }

            // The battery, charging and signal strength parameters each have their own handler,
            // unlike the validation group above.
            if (batteryLevelParameter != null)
            {
                batteryLevelParameter.ValueChanged -= new ParameterValueChangedHandler(batteryLevelParameter_ValueChanged);
            }

            if (wifiReaderChargingParameter != null)
            {
                wifiReaderChargingParameter.ValueChanged -= new ParameterValueChangedHandler(wifiReaderChargingParameter_ValueChanged);
            }

            if (signalStrengthParameter != null)
            {
                signalStrengthParameter.ValueChanged -= new ParameterValueChangedHandler(signalStrengthParameter_ValueChanged);
            }

            if (testModeActiveParameter != null)
            {
                testModeActiveParameter.ValueChanged -= new ParameterValueChangedHandler(testModeActiveParameter_ValueChanged);
            }

            if (enableInputsParameter != null)
            {
                enableInputsParameter.ValueChanged -= new ParameterValueChangedHandler(enableInputsParameter_ValueChanged);
            }

            // The dependent-parameter subscriptions are detached last, using the same expression
            // analysis that attached them.
            UnSubscribeDependentParams();
        }

        /// <summary>
        /// Mirrors SubscribeDependentParams step by step. It only detaches from parameters that the
        /// Show and State expressions name at the time of this call.
        /// </summary>
        private void UnSubscribeDependentParams()
        {
            HashSet<ContentParameter> sourcesCollection;

            foreach (ContentParameter contentParameter in mContentParameters)
            {
                if (contentParameter == null)
                {
                    continue;
                }

                // Calls ExpressionDependsOn in the same order and with the same arguments as the
                // subscribe side, so the same set of sources is produced.
                sourcesCollection = mManager.ExpressionDependsOn(contentParameter.Show, contentParameter);
                sourcesCollection.UnionWith(mManager.ExpressionDependsOn(contentParameter.State, contentParameter));

                foreach (ContentParameter paramToSubscribe in sourcesCollection)
                {
                    if (paramToSubscribe != null)
                    {
                        // A source that was subscribed once per dependent content parameter is
                        // also removed once per dependent content parameter here, which leaves no
                        // handler behind.
                        paramToSubscribe.ValueChanged -= new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                    }
                }
            }
        }

        /// <summary>
        /// Runs whenever any source parameter changes, and ignores which one did. It re-evaluates
        /// both buttons in full each time, so it gives the same result however often it fires.
        /// </summary>
        private void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            //-->TTP 287939
            if (mManager == null)
            {
                // The handler can still fire while mManager is null, so it leaves the buttons
                // untouched in that case.
                return;
            }
            //-->TTP 287939

            if (codeQualityEnabledParameter != null)
            {
                // The Show expression decides whether the button is visible and the State
                // expression decides whether it can be clicked. Both are evaluated against the
                // parameter that owns them.
                buttonItemCodeQuality.Visible = mManager.EvaluateExpression(codeQualityEnabledParameter.Show, codeQualityEnabledParameter);
                buttonItemCodeQuality.Enabled = mManager.EvaluateExpression(codeQualityEnabledParameter.State, codeQualityEnabledParameter);
            }

            if (testModeActiveParameter != null)
            {
                // The test mode button follows the same Show and State rule as the code quality
                // button, and is skipped only when its parameter is missing.
                buttonItemTestMode.Visible = mManager.EvaluateExpression(testModeActiveParameter.Show, testModeActiveParameter);
                buttonItemTestMode.Enabled = mManager.EvaluateExpression(testModeActiveParameter.State, testModeActiveParameter);
            }
        }

        /// <summary>
        /// Runs on every decoded result. It stores the result, may append it to the code log,
        /// updates statistics and pane image counts, and then refreshes the status bar. Any
        /// exception is only logged, so the later steps are skipped for that result.
        /// </summary>
        private void mManager_CodeReadArrived(object sender, CodeReadEventArgs e)
        {
            try
            {
                // The result is stored first so that it is kept even if a later step throws.
                lastCodeReadResult = e.Result;

                // Autosave menu rule: "All" logs every read, "Good read" logs only results whose
                // GeneralStatus is NoError, and "Bad read" logs every other status. If Good and
                // Bad are both checked, every read is logged, just as with All.
                if ((menuButtonItemAutosaveCodesAll.Checked) ||
                    ((menuButtonItemAutosaveCodesGoodRead.Checked) && (e.Result.GeneralStatus == DataManResultAvailability.NoError)) ||
                    ((menuButtonItemAutosaveCodesBadRead.Checked) && !(e.Result.GeneralStatus == DataManResultAvailability.NoError)))
                {
                    // The log file is codes.log in the user's Personal folder. It is opened in
                    // append mode, so it grows across sessions.
                    string codeTextFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + "codes" + ".log";
                    DateTime theDate = DateTime.Now;
                    // Each log line is the time and the code text, for example "14:03:07.215
                    // ABC123". Only the time is written, with no date.
                    string currentTime = theDate.ToString("HH:mm:ss.fff");
                    // If WriteLine throws, the writer is not closed here; the exception goes to
                    // the outer catch.
                    StreamWriter textWriter = new StreamWriter(codeTextFilePath, true);
                    textWriter.WriteLine(currentTime + " " + e.Result.CodeString);
                    textWriter.Close();
                }

                // The detailed result panel is visible only when both hold: the current state
                // produces detailed results and the RA Results menu item is checked.
                RightHandPanelResultVisible = DoesCurrentStateCreateDetailedResults() &&
                    ((ButtonItemBase)menuButtonItemRAResults).Checked;

                // Results without buffered images skip the statistics and pane updates, but the
                // load-images flag and the status bar are still updated below.
                if (e.Result.ImageCount > 0)
                {
                    //-->TTP 227840: here before it was there wasn't check on this == null
                    if (e.Result.ImageSlot > 0 && mManager != null && mManager.SetupContainer != null && mManager.SetupContainer.StatusContainer != null && mManager.SetupContainer.StatusContainer.Statistics != null)
                    {
                        // Statistics are recorded only for a positive image slot and only when
                        // every link down to Statistics exists. Otherwise the image is counted on
                        // the panes but not added to the statistics.
                        ImageSlot imageSlot = new ImageSlot(e.Result.ImageSlot, e.Result.GeneralStatus, e.Result.ImageThumbnail);

                        // Each result counts as exactly one read cycle: 1 with code and 0 without
                        // for NoError, and 0 and 1 for any other status. The remaining counters
                        // are taken from the result as they come.
                        ReadStats readStats = new ReadStats(
                            false,
                            e.Result.GeneralStatus == DataManResultAvailability.NoError ? 1 : 0, //Read cycles with code
                            e.Result.GeneralStatus != DataManResultAvailability.NoError ? 1 : 0, //Read cycles without code
                            e.Result.MissedTriggers, //Missed Trigger cycles
                            e.Result.TotalMissedTriggers, //missedTriggerCycles
                            e.Result.TotalBufferOverflows, //bufferOverflowCycles
                            e.Result.TotalTriggerOverruns, //triggerOverrunCycles
                            e.Result.PassedValidations, //validationOkCycles
                            e.Result.FailedValidations, //validationNokCycles
                            e.Result.ItemCount); //symbolsInThisResult

                        // Adds the slot, the device's buffered image count and this cycle's
                        // statistics in a single call.
                        mManager.SetupContainer.StatusContainer.Statistics.Add(imageSlot, e.Result.ImageCount, readStats); 
                    }
                    //<--TTP 227840:


                    if (panes.ContainsKey(UIResources.GetString("ImageRecordPlaybackPaneName")))
                    {
                        // Which pane gets the count depends on which one is open: the playback
                        // pane if it exists, otherwise the communication settings pane.
                        ImageRecordPlaybackPane pane =
                            (ImageRecordPlaybackPane)panes[UIResources.GetString("ImageRecordPlaybackPaneName")];

                        pane.BufferedImageCount = e.Result.ImageCount;
                    }
                    else
                    {
                        //REDMINE 1401 bug fix: FTP - Auto Save Stops with Multiple USB Connections.
                        CommunicationSettingsPane pane =
                           (CommunicationSettingsPane)panes[UIResources.GetString("CommunicationSettingsPaneName")];
                        // The communication settings pane is looked up without ContainsKey, unlike
                        // the playback pane. The null check only covers a stored null value.
                        if (pane != null)
                        {
                            //REDMINE 1358 bug fix: FTP - Auto Save Stops when attached by UXI.
                            pane.FTPBufferedImageCount = e.Result.ImageCount;
                        }
                    }
                }
                // This flag is set after every handled code read, with or without images, so image
                // loading can continue once a result has come back.
                codeArrivedForContinuingLoadImages = true;
                UpdateLastReadCodeOnStatusbar();
                
            }
            catch (Exception except)
            {
                // Exceptions are logged and swallowed so that one bad result does not end handling
                // of later events.
                Debug.print(this, DebugLevels.Either, except);
            }
        }

        /// <summary>
        /// Refreshes buffered image counts from a status XML push. It uses the statistics'
        /// ImageSlotCount instead of a count from the event, and follows the same pane order as the
        /// code-read handler.
        /// </summary>
        private void mManager_HttpPutStatusXmlArrived(object sender, HttpPutStatusXmlEventArgs e)
        {
            try
            {
                if (panes.ContainsKey(UIResources.GetString("ImageRecordPlaybackPaneName")))
                {
                    ImageRecordPlaybackPane pane = (ImageRecordPlaybackPane)panes[UIResources.GetString("ImageRecordPlaybackPaneName")];

                    // This path dereferences the SetupContainer chain without null checks. A null
                    // link is caught and logged by the catch below.
                    pane.BufferedImageCount = mManager.SetupContainer.StatusContainer.Statistics.ImageSlotCount;
                }
                else if (panes.ContainsKey(UIResources.GetString("CommunicationSettingsPaneName")))
                {
                    // Here the pane is only reached after ContainsKey confirms it exists.
                    CommunicationSettingsPane pane = (CommunicationSettingsPane)panes[UIResources.GetString("CommunicationSettingsPaneName")];
                    if (pane != null)
                    {
                        pane.FTPBufferedImageCount = mManager.SetupContainer.StatusContainer.Statistics.ImageSlotCount;
                    }
                }
               
            }
            catch (Exception except)
            {
                Debug.print(this, DebugLevels.Either, except);
            }
        }

        /// <summary>
        /// Routes an informational device message to one place: the progress dialog if it is
        /// showing, the load-images result file while loading images, or a message box otherwise.
        /// </summary>
        private void mManager_MessageArrived(object sender, HttpPutCodeResult e)
        {
            //--> TTP 186473: SetupTool Crash When Connecting
            if (mManager.SetupContainer == null)
                return;
            //<-- TTP 186473: SetupTool Crash When Connecting

            Debug.print(this, DebugLevels.Either, "mManager_MessageArrived: " + e.Content);

            // While the progress dialog is open, its message list takes the place of any message
            // box, so firmware update progress text is gathered in one place.
            if (progressDialog.Visible)
            {
                progressDialog.AddMessage(e.Content);
                //--> SWIN-296
                if (lastFirmwareUpdateWorker != null)
                {
                    // The Close button is offered only when the firmware update has finished, the
                    // reader itself started the reboot, and the last reboot reason is
                    // NormalReboot.
                    if (firmwareUpdateCompleted && readerInitiatedReboot && mManager != null && ManagerBase.LastRebootReason == ManagerBase.RebootReason.NormalReboot)
                    {
                        // The comparison is an exact, case-sensitive match on the whole message,
                        // so any change in the device text means this branch is not taken.
                        if (e.Content == "Resetting the device. Restart may be delayed by several seconds due to internal reconfiguration")
                        {
                            Debug.print(this, DebugLevels.Either, string.Format("Device message arrived about resetting after successful firmware update. Enabling Close button on "));
                            progressDialog.SetButtonState(true, UIResources.GetString("ProgressDialogCancelButtonCloseText"));
                        }
                    }
                }
                //<-- SWIN-296
            }
            else if (loadImagesRunning == true)
            {
                // The file load_images_result.txt in the Personal folder is opened in append mode
                // for each message and closed in finally. Write failures are ignored so that image
                // loading goes on.
                StreamWriter loadImagesOutputWriter = null;
                try
                {
                    loadImagesOutputWriter =
                    new StreamWriter(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar + "load_images_result.txt", true);
                    loadImagesOutputWriter.WriteLine(e.Content);
                }
                catch (Exception) {}
                finally
                {
                    if (loadImagesOutputWriter != null)
                    {
                        loadImagesOutputWriter.Close();
                    }
                }
            }
            else
            {
                // Message boxes go through mMainGuiManager, which can mute them through
                // ShowMessageBoxesEnabled during reconnects.
                mMainGuiManager.ShowMessageBox(this, e.Content, UIResources.GetString("MessageBoxMessageCaption"),
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Handles a device error in two stages. It first reports the error in one place picked by
        /// the current mode, and then always closes any open progress dialog and cancels a pending
        /// firmware update.
        /// </summary>
        private void mManager_ErrorArrived(object sender, HttpPutCodeResult e)
        {
            Debug.print(this, DebugLevels.Error, e.Content);

            // This flag is set for every error, not only for errors during a download. Reading it
            // is left to other code.
            mErrorArrivedDuringVsBmpDownload = true;

            // Reporting order: the load-images file, then a fixed license error message, then a
            // silent WifiReaderOffline, then debug-only logging while in1On or triggerOn is
            // active, and a message box for anything else.
            if (loadImagesRunning == true)
            {
                StreamWriter loadImagesOutputWriter = null;
                try
                {
                    loadImagesOutputWriter =
                        new StreamWriter(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar + "load_images_result.txt", true);
                    loadImagesOutputWriter.WriteLine(e.Content);
                }
                catch (Exception) {}
                finally
                {
                    if (loadImagesOutputWriter != null)
                    {
                        loadImagesOutputWriter.Close();
                    }
                }
            }
            else if (setVericodeLicenseRunning == true)
            {
                // During license setting, the device text is replaced by a fixed localized error
                // message.
                mMainGuiManager.ShowMessageBox(this, UIResources.GetString("ErrorVericodeSetLicense"), UIResources.GetString("MessageBoxErrorCaption"),
                          MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            else if (e.Reason == HttpPutCodeResult.Result.WifiReaderOffline)
            { // no notification to user
                // A wireless reader going offline is reported through mManager_ConnectionLost
                // instead, so no box is shown here.
                Debug.print(this, DebugLevels.Low, "Received WifiReaderOffline error.");
            }
            else if (in1On)
            {
                // While input 1 or the trigger is held on, errors may repeat for each cycle, so
                // they are only logged at Low level to avoid a stream of boxes.
                Debug.print(this, DebugLevels.Low, string.Format("Received error during in1On mode: {0}", e.Content));
            }
            else if (triggerOn)
            {
                Debug.print(this, DebugLevels.Low, string.Format("Received error during triggerOn mode: {0}", e.Content));
            }
            else
            {
                mMainGuiManager.ShowMessageBox(this, e.Content, UIResources.GetString("MessageBoxErrorCaption"),
                          MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Whatever the reporting path, an open progress dialog is closed, reset and its status
            // bar progress cleared, because the operation it showed has failed.
            if (progressDialog.Visible)
            {
                progressDialog.Hide();
                progressDialog.ResetControls();
                toolStripProgressBarProgress.Value = 0;
                if (lastFirmwareUpdateWorker != null)
                {
                    // The Cancelled handler is detached after the cancel so that a later dialog
                    // cancel does not reach a firmware update that has already ended.
                    lastFirmwareUpdateWorker.Cancel();
                    //-->TTP 287939 crash on cancel becuase this is never subscribed to eventually, but if error is true then cancel happends as well:
                    progressDialog.Cancelled -= new EventHandler(progressDialogFirmwareUpdate_Cancelled);
                    //-->TTP 287939
                }
            }
        }

        /// <summary>
        /// Shows the wait cursor while the manager is busy. Busy changes that arrive without a
        /// manager or setup container leave the cursor as it is.
        /// </summary>
        private void mManager_BusyChanged(object sender, EventArgs e)
        {
            if (mManager != null && mManager.SetupContainer != null)
            {
                if (mManager.Busy)
                {
                    Cursor = Cursors.WaitCursor;
                }
                else
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Fires after the delay given to StartTimerReconnectProgressDialog in
        /// mManager_ConnectionLost. It ends the scheduled reconnect and opens a new connection only
        /// if the connection pane still shows no connection.
        /// </summary>
        private void timerReconnectProgressDialog_Tick(object sender, EventArgs e)
        {
            Debug.print(this, DebugLevels.Either, string.Format("timerReconnectProgressDialog_Tick"));
            // CancelReconnect is called before the connection check, so this tick handles the
            // scheduled reconnect whether or not a new connection is needed.
            mMainGuiManager.CancelReconnect();
            if (PaneManager.ConnectionPane.IsDisconnected())
            {
                progressDialog.AddMessage(UIResources.GetString("ProgressBarReconnectMessage"));
                OnConnectionWanted(EventArgs.Empty);
            }
            // The Close button is enabled whether or not a reconnect was requested, so the user
            // can always leave the dialog after the wait.
            progressDialog.SetButtonState(true, UIResources.GetString("ProgressDialogCancelButtonCloseText"));

            // This reopens the message boxes that were muted when the reconnect was scheduled.
            mMainGuiManager.ShowMessageBoxesEnabled = true;
        }

        /// <summary>
        /// Same as the progress dialog tick, but with no dialog to update. It is paired with
        /// StartTimerReconnect and the background message box thread started in
        /// mManager_ConnectionLost.
        /// </summary>
        private void timerReconnect_Tick(object sender, EventArgs e)
        {
            Debug.print(this, DebugLevels.Either, string.Format("timerReconnect_Tick"));
            mMainGuiManager.CancelReconnect();

            if (PaneManager.ConnectionPane.IsDisconnected())
            {
                OnConnectionWanted(EventArgs.Empty);
            }

            mMainGuiManager.ShowMessageBoxesEnabled = true;
        }

        /// <summary>
        /// Only WifiReaderOffline and LostConnectionToFtp count as unexpected. Every other reason,
        /// including socket closes and resets, returns false.
        /// </summary>
        private static bool IsUnexpectedConnectionLost(HttpPutCodeResult.Result httpResult)
        {
            switch (httpResult)
            {
                case HttpPutCodeResult.Result.WifiReaderOffline:
                case HttpPutCodeResult.Result.LostConnectionToFtp:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Decides how to present a lost connection: which dialog to hide, whether to schedule a
        /// reconnect and after how long, and which message box to show. It then clears the change
        /// flag and detaches the view panes from the manager.
        /// </summary>
        private void mManager_ConnectionLost(object sender, HttpPutCodeResult e)
        {
            //--> TTP 193148 fix(CQC)
            if (IsUnexpectedConnectionLost(e.Reason))
            {
                // An unexpected loss clears any recorded reboot reason. That makes the check below
                // take the message box path rather than the timed progress dialog reconnect.
                Cognex.GalnoRia.DataMan.UIBase.ManagerBase.LastRebootReason = ManagerBase.RebootReason.NoReboot;
                if (progressDialog.Visible)
                {
                    progressDialog.Hide();
                }
            }
            else if (!firmwareUpdateCompleted && !featurekeyUploadCompleted)
            {
                // After a finished firmware update or feature key upload, the progress dialog is
                // left open so it can show reconnect progress. Otherwise it is hidden.
                if (progressDialog.Visible)
                {
                    progressDialog.Hide();
                }
            }

            Debug.print(this, DebugLevels.Either,
                "Lost Connection due to (" + e.Content + ")");

            // The delay is in seconds and is later multiplied by 1000 for the timers, so the
            // fallback gives 50000 ms.
            int delayTimeSec = 50; //Default fall-back value in case the received content does not specify the reconnect time

            if (e.Content.StartsWith("DisconnecT"))
            {
                readerInitiatedReboot = true;  //--> SWIN-296
                // The lazy prefix stops at the first run of digits. For "DisconnecT 30 s",
                // Groups[1] is "30", the delay becomes 30 seconds, and the timer is set to 30000
                // ms.
                System.Text.RegularExpressions.Regex patternMatch = new System.Text.RegularExpressions.Regex(@".*?(\d+)"); //matches first number in text

                // StartsWith here is case-sensitive, so only messages with this exact prefix set
                // readerInitiatedReboot and replace the default delay.
                delayTimeSec = int.Parse(patternMatch.Match(e.Content).Groups[1].Value);
            }

            // When a reboot reason is recorded, message boxes are muted and the progress dialog
            // timer handles the reconnect. The tick handler turns message boxes back on.
            if (ManagerBase.LastRebootReason != ManagerBase.RebootReason.NoReboot)
            {
                mMainGuiManager.ShowMessageBoxesEnabled = false;
                mMainGuiManager.StartTimerReconnectProgressDialog(delayTimeSec * 1000);
            }
            else if (ManagerBase.LastRebootReason != ManagerBase.RebootReason.DataManPortalLaunch)
            {
                // This path is taken when no reboot reason is recorded. A device-announced
                // disconnect still gets a timed reconnect, together with a background
                // informational box.
                if (e.Content.StartsWith("DisconnecT") ||
                    (e.Content.Equals("socket closed") && ManagerBase.LastRebootReason == ManagerBase.RebootReason.ProfilerUpdate))
                {
                    // SWIN-444: Unable to connect to Compact Box after success resetting from SetupTool
                    mMainGuiManager.ShowMessageBoxesEnabled = false;
                    // The box is shown on a background thread so this handler returns and the
                    // reconnect timer starts without waiting for the user. As a background thread
                    // it does not keep the process alive on exit.
                    Thread t = new Thread(new ThreadStart(ShowReconnectMessageBox));
                    t.Name = "ShowReconnectMessageBox";
                    t.IsBackground = true;
                    t.Start();
                    mMainGuiManager.StartTimerReconnect(delayTimeSec * 1000);
                }
                else if (!mSuspend)
                {
                    // Four message variants come from two yes/no inputs: whether there are unsaved
                    // parameter changes and whether the reader is a wireless reader that went
                    // offline.
                    if (mManager.AnyParameterChanges)
                    {
                        if (e.Reason == HttpPutCodeResult.Result.WifiReaderOffline)
                        {
                            //the wireless reader is offline and is standalone (not directly connected via a wired connection)
                            mMainGuiManager.ShowMessageBox(this, RM.GetString("WifiReaderOfflineAndParameterChangesPresentText"), RM.GetString("ConnectionLostCaption"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            //the reader is connected via a wired connection (and therefore is not a standalone - don't include offline in message)
                            mMainGuiManager.ShowMessageBox(this, RM.GetString("ConnectionLostAndParameterChangesPresentText"), RM.GetString("ConnectionLostCaption"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        if (e.Reason == HttpPutCodeResult.Result.WifiReaderOffline)
                        {
                            //the wireless reader is offline and is standalone (not directly connected via a wired connection)
                            mMainGuiManager.ShowMessageBox(this, RM.GetString("WifiReaderOfflineText"), RM.GetString("ConnectionLostCaption"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            //the reader is connected via a wired connection (and therefore is not a standalone - don't include offline in message)
                            mMainGuiManager.ShowMessageBox(this, RM.GetString("ConnectionLostText"), RM.GetString("ConnectionLostCaption"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            // The change flag is cleared only after the message has been chosen, so a box that
            // mentions unsaved changes still sees the flag as it was. While suspended, the flag is
            // kept.
            if (!mSuspend)
            {
                mManager.AnyParameterChanges = false;
            }
            // The pane picked by the "MenuButtonItemViewSecret" resource key is given a null
            // manager, and the RA results pane is detached too, so neither one goes on using the
            // lost connection.
            SetPaneManagerSafe((PaneBase)viewModes[RM.GetString("MenuButtonItemViewSecret")], null);
            raResultsPane.Manager = null;
        }
        #endregion 

    }
}
