/*
 * Handles the main form's parameter, connection, file, image, script and zoom menu commands, plus
 * the helpers that brand the form and log the environment at startup. Most menu handlers first
 * check Connected, then either start a background worker obtained from mManager or act on the
 * current pane through ISnapshotViewer or IScriptFileOperation. Image loading and training share
 * the freeze and single-step parameters with the Disable Grabber menu item: the parameter change
 * handlers keep its check mark in sync, and LoadImage sets both parameters before an upload and
 * clears them afterwards only if it set them itself. Burst saving runs twice for each chosen name:
 * a dry pass that asks about overwrites, then the real save.
 */
namespace Cognex.GalnoRia.DataMan.UI
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Globalization;
	using System.IO;
	using System.Reflection;
	using System.Text;
	using System.Threading;
	using System.Windows.Forms;

	using Cognex.GalnoRia.DataMan.Business;
	using Cognex.GalnoRia.DataMan.DataObjects;
	using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
	using Cognex.GalnoRia.DataMan.UI.Panes;
	using Cognex.GalnoRia.DataMan.UI.Resources;
	using Cognex.GalnoRia.DataMan.UIBase;
	using Cognex.GalnoRia.DataMan.Utils;

	using Microsoft.Win32;

	using TD.SandBar;

	/// <summary>
	/// Summary description for FormMain.
	/// </summary>
	public partial class FormMain : Form, IFileDragDestination
	{

		#region Open Config Worker Events

		/// <summary>
		/// Shows the failure in an error box; like the cancelled and completed handlers below, it
		/// also raises doDisplayRebootMessageBox so the reboot notice can be shown later. DoEvents
		/// first lets pending UI messages run before the modal box opens.
		/// </summary>
		private void openConfigWorker_Failed(object sender, TaskMessageArgs e)
		{
			Application.DoEvents();
			doDisplayRebootMessageBox = true;
			mMainGuiManager.ShowMessageBox(this, e.Message, UIResources.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// Cancellation shows nothing, but it still raises the reboot flag, as failure and
		/// completion do.
		/// </summary>
		private void openConfigWorker_Cancelled(object sender, EventArgs e)
		{
			Application.DoEvents();
			doDisplayRebootMessageBox = true;
		}

		private void openConfigWorker_Completed(object sender, EventArgs e)
		{
			Application.DoEvents();
			// we should display this message (if the new FW will be loaded) after all the event handlers have been called. 
			// this method is just one of the handlers and therefore only sets the display flag for displaying it later.
			doDisplayRebootMessageBox = true;
		}

		#endregion

		#region Event Handlers
		#region Parameter Menu Events

		/// <summary>
		/// AnyParameterChanges is cleared before the apply worker is started, not after it ends.
		/// </summary>
		private void menuButtonItemApply_Activate(object sender, System.EventArgs e)
		{
			if (Connected)
			{
				mManager.AnyParameterChanges = false;
				mManager.GetApplyWorker().StartWorker();
			}
		}

		private void menuButtonItemDefaultAll_Activate(object sender, System.EventArgs e)
		{
			if (Connected)
			{
				// The confirmation has a suppress option. The user's choice is written to
				// preferences and saved at once, even when the answer is No and the reset is
				// skipped.
				if (preferencesSettings.DisplayResetConfigConfirmation)
				{
					bool supressMessageBox;

					DialogResult result = MessageBoxEx.Show(this, UIResources.GetString("ResetConfigurationConfirmationQuestion"), UIResources.GetString("MessageBoxCaptionQuestion"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, out supressMessageBox);

					preferencesSettings.DisplayResetConfigConfirmation = !supressMessageBox;
					SavePreferencesSetting();

					if (result != DialogResult.Yes)
					{
						return;
					}
				}

				// Dynamic panes are disabled while the default worker starts and each pane resets
				// its GUI. The finally block re-enables them even if a reset throws.
				try
				{
					EnableAllDynamicPanes(false);
					mManager.GetDefaultWorker(string.Empty).StartWorker();
					foreach (KeyValuePair<string, PaneBase> kvp in panes)
					{
						kvp.Value.ResetGui();
					}
				}
				finally
				{
					EnableAllDynamicPanes(true);
				}
			}
		}

		private void menuButtonItemGetAll_Activate(object sender, System.EventArgs e)
		{
			if (Connected)
			{
				mManager.GetGetAllWorker().StartWorker();
			}
		}
				
		/// <summary>
		/// This only acts on devices without the UseFreezeFlag feature. The menu item toggles, and
		/// the freeze and single-step parameters both take its new checked state.
		/// </summary>
		private void menuButtonItemDisableGrabber_Activate(object sender, System.EventArgs e)
		{
	        if (Connected && !mManager.DeviceDetails.Supports(ApplicationFeature.UseFreezeFlag))
	        {
	            menuButtonItemDisableGrabber.Checked = !menuButtonItemDisableGrabber.Checked;
				// Notice: The image burst function streams continuously to the device even if the device is in slow mode.
				// We use the freeze flag and the single step flag to prevent this streaming.
				this.freezeImageParameter.Value = menuButtonItemDisableGrabber.Checked;
				this.singleStepParameter.Value = menuButtonItemDisableGrabber.Checked;
	       }
		}

		#endregion
		#region Connection Event Handlers

		private void connectionPane_ConnectClicked(object sender, EventArgs e)
		{
			toolStripStatusLabelStatus.Text = UIResources.GetString("connectingString");
		}

		private void connectionPane_ConnectFailed(object sender, EventArgs e)
		{
			toolStripStatusLabelStatus.Text = UIResources.GetString("FormMainDisconnected");

			// If the progress dialog is still open after a failed connect, messages are pumped for
			// about one second (10 × 100 ms). A new connection is then requested only if the
			// connection pane still reports it is disconnected.
			if (this.progressDialog.Visible)
			{
				// just wait for a few 
				for (int i = 0; i < 10; i++)
				{
					Thread.Sleep(100);
					Application.DoEvents();
				}
	            if (PaneManager.ConnectionPane.IsDisconnected())
	            {
		            OnConnectionWanted(EventArgs.Empty);
	            }
			}
		}

		private void connectionPane_ConnectedDeviceUpdated(object sender, EventArgs e)
		{
			updateTitleBar();
		}

		/// <summary>
		/// Resets the following Status Bar fields:
		/// Code string, Train Code status, Arrival Time before last event, and connection status.
		/// </summary>
		private void ResetStatusBarFields()
		{
			// Also clears mCodeStringOrig and lastCodeReadResult along with the labels. Any
			// exception is logged at level 3 and swallowed, so the reset never throws to its
			// caller.
			try
			{
				toolStripStatusLabelArrival.Text = string.Empty;
				toolStripStatusLabelCode.Text = string.Empty;
				toolStripStatusLabelTrain.Text = string.Empty;
				toolStripStatusLabelSeparator.Visible = false;
				toolStripStatusLabelBattery.Visible = toolStripProgressBarBattery.Visible = false;
				toolStripStatusLabelStatus.Text = UIResources.GetString("FormMainDisconnected");
				mCodeStringOrig = string.Empty;
				lastCodeReadResult = null;
			}
			catch (Exception exc) 
			{
				Debug.print(this, 3, exc);
			}
		}

		#endregion
		#endregion
			
		#region Event helper functions

		/// <summary>
		/// Each branding value replaces the current one only when the branding resource returns
		/// non-null. Otherwise the form keeps its existing title, icon, knowledge base path and
		/// data folder.
		/// </summary>
		private void BrandForm()
		{
			string title = CompanySpecificResources.ApplicationTitle;
            if (title != null)
            {
				this.Text = title;
			}
			Icon icon = CompanySpecificResources.ApplicationIcon;
            if (icon != null)
            {
                this.Icon = icon;
			}
			string kbaseFile = CompanySpecificResources.KnowledgebaseLocation;
            if (kbaseFile != null)
            {
				mKnowledgeBaseFile = kbaseFile;
			}
			string appDataFolder = CompanySpecificResources.ApplicationDataFolder;
            if (appDataFolder != null)
            {
				mApplicationDataFolder = appDataFolder;
				// The debug branding folder is two levels above the data folder; for example,
				// C:\A\B\C gives C:\A\B\C\..\.. which resolves to C:\A.
				Debug.BrandingFolder = appDataFolder + "\\..\\..";
			}
		}
		
		private void SetVersionString()
		{
            string tempVersionString = System.Diagnostics.FileVersionInfo.GetVersionInfo(Application.ExecutablePath).ProductVersion;
            if (String.IsNullOrEmpty(tempVersionString) || tempVersionString == "Development")
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                System.Diagnostics.FileVersionInfo fvi = System.Diagnostics.FileVersionInfo.GetVersionInfo(assembly.Location);
                versionString = String.Format("{0} ({1})", "Development", fvi.FileVersion);
            }
            else
            {
                versionString = tempVersionString;
            }

			// English-only is the default. mOnlyEnglish becomes false only when the EnglishOnly
			// app setting exists and parses to false; a missing or empty setting, or "true",
			// leaves it true.
			string onlyEnglish = System.Configuration.ConfigurationManager.AppSettings["EnglishOnly"] as string;
			if (!string.IsNullOrEmpty(onlyEnglish) && !bool.Parse(onlyEnglish))
			{
				mOnlyEnglish = false;
			}
			else
			{
				mOnlyEnglish = true;
			}
        }

		/// <summary>
		/// Loads the assembly by identity and returns its version. On any load error the message is
		/// logged and the empty Version is returned, so the log header prints 0.0 instead of
		/// failing.
		/// </summary>
		private Version GetAssemblyVersion(string assemblyIdentity)
		{
			Version version = new Version();

			try
			{
				Assembly assembly = Assembly.Load(assemblyIdentity);

				if (assembly == null)
				{
					return version;
				}

				version = assembly.GetName().Version;

			}
			catch (Exception exception)
			{
				Debug.print(this, 3, exception.Message
					+ ": Cannot reflect version of assembly " + assemblyIdentity);
			}

			return version;
		}

		private string InstalledNETFrameworkVersions()
		{
			// A missing NDP registry key gives an empty name list, so the method then returns an
			// empty string.
			RegistryKey installedVersions = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP");
			string[] version_names = installedVersions == null ? new string[0] : installedVersions.GetSubKeyNames();

			/* ************************************
					.NET 1.1 = 1.1.4322
					.NET 2.0 = 2.0.352715.0
							   2.0.50727
					.NET 3.0 = 3.5.21022; 3.5.20821; 3.0.30107.833
					.NET 3.5 = 3.5.21022; 3.5.20821
					.NET 4.0 = 4.0.21006
			***************************************** */
			string installedNETFrameworks = string.Empty;

			//.NET 2.0 has multiple versions
			//concatenate the folder names of the frameworks that are currently installed
			foreach (string s in version_names)
			{
				// Only subkeys starting with 'v' count. The 'v' is stripped and the SP value is
				// appended, with 0 when it is absent. For example, v2.0.50727 with SP 2 and v4
				// without SP give "2.0.50727, SP 2; 4, SP 0".
				if (s[0] == 'v')
				{
					string framework = s.Substring(1);
					int sp = Convert.ToInt32(installedVersions.OpenSubKey(s).GetValue("SP", 0));

					if (installedNETFrameworks.Length > 0)
					{
						installedNETFrameworks += "; ";
					}

					installedNETFrameworks += string.Format("{0}, SP {1}", framework, sp);
				}
			}

			return installedNETFrameworks;
        }

		/// <summary>
		/// This method is used to log various environment/configuration/debugging information
		/// which would help in analyzing the log files sent to us by users
		/// </summary>
		/// <param name="appStarting">A flag which indicates whether the application is starting</param>
		private void LogDebugHeader(bool appStarting)
		{
			// Any library that cannot be loaded shows as 0.0 in the header.
			Version cnxReferencedVersion = GetAssemblyVersion("Cognex.Cnx.Core");
			Version sandBarReferencedVersion = GetAssemblyVersion("SandBar");
			Version pdfWriterReferencedVersion = GetAssemblyVersion("dbAutoTrack.PDFWriter");
			Version ictZipLibReferencedVersion = GetAssemblyVersion("ICSharpCode.SharpZipLib");
			Version qwhaleEditorReferencedVersion = GetAssemblyVersion("QWhale.Editor");

			StringBuilder logHeader = new StringBuilder();

			logHeader.AppendLine("Executable Path: " + Application.ExecutablePath);
			logHeader.AppendLine("SetupTool Version: " + versionString);
			logHeader.AppendLine("Win Version: " + Environment.OSVersion.Platform.ToString() + " " + Environment.OSVersion.Version.ToString());
			logHeader.AppendLine(".NET Frameworks: " + InstalledNETFrameworkVersions());
			logHeader.AppendLine("CNX Version: " + cnxReferencedVersion.ToString());
			logHeader.AppendLine("SandBar Version: " + sandBarReferencedVersion.ToString());
			logHeader.AppendLine("dbAutoTrack Version: " + pdfWriterReferencedVersion.ToString());
			logHeader.AppendLine("SharpZipLib Version: " + ictZipLibReferencedVersion.ToString());
			logHeader.AppendLine("QWhale Version: " + qwhaleEditorReferencedVersion.ToString() + "\r\n");

			// The same header text is stored in UnhandledExceptionHandler.EnvironmentInfo and also
			// printed to the debug log at level 3.
			string header = logHeader.ToString();
			UnhandledExceptionHandler.EnvironmentInfo = header;
			Debug.print(this, 3, header);

			// The starting marker is written only when appStarting is true; other calls log just
			// the header.
			if (appStarting)
			{
				Debug.print(this, 3, "===Application starting===");
			}
		}

		#endregion
			
		#region Menu and Quick Button Events
			
		private void buttonItemSave_Activate(object sender, EventArgs e)
		{
			SaveImage();
		}
			
		private void menuButtonItemFileLoadImage_Activate(object sender, EventArgs e)
		{
			PromptLoadImage();
		}

		private void menuButtonItemSaveImage_Activate(object sender, System.EventArgs e)
		{
			SaveImage();
		}

		private void menuButtonItemSaveBurstImages_Activate(object sender, EventArgs e)
		{
			try
			{
				// Needs a connection and a results pane that allows image saving. The snapshot
				// fetched here is used only to choose the file filter from its raw format, JPEG or
				// BMP; no filter is set for any other format.
				if (Connected && PaneManager.ResultsPane != null && PaneManager.ResultsPane.ImageSaveEnabled)
				{
					SaveFileDialog dialog = new SaveFileDialog();
					bool ImageIsCopy;
					Snapshot ss = PaneManager.ResultsPane.GetSnapshot(false, false, out ImageIsCopy);

					if (ss == null)
					{
						return;
					}

					if (ImageUtils.isJpgGuid(ss.RawImageDataFormatGuid))
					{
						dialog.Filter = UIResources.GetString("FileDialogJpg") + "|*.jpg";
					}
					else if (ImageUtils.IsBmpGuid(ss.RawImageDataFormatGuid))
					{
						dialog.Filter = UIResources.GetString("FileDialogBitmap") + "|*.bmp";
					}

					dialog.FilterIndex = 1;
					dialog.InitialDirectory = mCurImageFolder;
					// Overwrite prompting is off because the chosen name is only a base;
					// SaveBurstImages asks about each numbered file instead.
					dialog.OverwritePrompt = false;
					
					DialogResult result = DialogResult.Cancel;


					// Each OK runs a dry pass. If the user refuses to overwrite a file, the dialog
					// opens again. The loop ends either by break after a pass with no refusal,
					// leaving result as OK, or when the dialog is cancelled. So the real save
					// below runs only after a dry pass succeeds.
					while ((result = dialog.ShowDialog(this)) == DialogResult.OK)
					{
						if (SaveBurstImages(dialog.FileName, true))
						{
							break;
						}
					}

					if (result == DialogResult.OK)
					{
						SaveBurstImages(dialog.FileName, false);
					}
				}

			}
			catch (Exception exc)
			{
				// A failure is logged and shown in two boxes: a generic message, then the
				// exception text.
				Debug.print(this, 1, exc);
				mMainGuiManager.ShowMessageBox(this, "Failed to save all burst images.");
				mMainGuiManager.ShowMessageBox(this, exc.Message);
			}

		}

        /// <summary>
        /// Only burst lists with more than one snapshot, whose first snapshot's ImageID equals the
        /// results pane's current BurstID, are written. Each file is named from the base name, a
        /// running counter and the chosen extension. With testOnly it only checks for existing
        /// files and returns false at the first No. Otherwise it saves each snapshot and then
        /// reports the first and last names. It also stores the chosen folder in mCurImageFolder.
        /// </summary>
        private bool SaveBurstImages(string path, bool testOnly)
        {
            mCurImageFolder = Path.GetDirectoryName(path);
            int counter = 1;
            string firstName = "";
            string lastName = "";
            List<List<Snapshot>> ImageBurst = ((ResultsPane)panes[UIResources.GetString("ResultsPaneName")]).ImageBurst;
            int currentBurstID = Cognex.GalnoRia.DataMan.UI.Panes.PaneManager.ResultsPane.BurstID;

			foreach (List<Snapshot> ssl in ImageBurst)
            {
                if (ssl.Count > 1)
                {
                    int id = ssl[0].ImageID;

                    // Always save the currently selected burst. Otherwise, ask
                    if (id.Equals(currentBurstID))
                    {
                        // The counter width is the digit count of the Visible burst length
                        // parameter. A length of 12 gives "D2" (base01 to base12) and 100 gives
                        // "D3". Without the parameter the width stays at two digits.
                        string formatString = "D2";
                        string paramname = "/Communication/Interfaces/Input/Visible burst length";
                        IntegerParameter length = (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObject(paramname);

                        if (length != null)
                        {
                            int len = length.Value;
                            formatString = "D" + len.ToString().Length.ToString();
                        }

                        string dir = System.IO.Path.GetDirectoryName(path);
                        string name = System.IO.Path.GetFileNameWithoutExtension(path);
                        string ext = System.IO.Path.GetExtension(path);

                        foreach (Snapshot ss in ssl)
                        {
                            /* Build filename and save. */
                            string thisPath = System.IO.Path.Combine(dir, name) + counter.ToString(formatString) + ext;

                            if (testOnly)
                            {
                                if (System.IO.File.Exists(thisPath))
                                {
                                    DialogResult result = mMainGuiManager.ShowMessageBox(this, String.Format(UIResources.GetString("mbOverwritePrompt"), thisPath), 
                                                                                                UIResources.GetString("MenuButtonItemSaveBurstImages"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                    if (result == DialogResult.No)
                                    {
                                        return false;
                                    }
                                }
                            }
                            else
                            {
                                ss.Save(thisPath);
                            }

                            ++counter;

                            // firstName keeps the full path of the first file, while lastName
                            // keeps only the file name of the last one; both fill the completion
                            // message.
                            if (firstName == "")
                            {
                                firstName = thisPath;
                            }

                            lastName = System.IO.Path.GetFileName(thisPath);
                        }
                    }
                }
            }

            if (!testOnly)
            {
                mMainGuiManager.ShowMessageBox(this, String.Format(UIResources.GetString("mbSaveBurstImagesComplete"), firstName, lastName),
                                                     UIResources.GetString("MenuButtonItemSaveBurstImages"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            return true;
        }
			
        /// <summary>
        /// True when the results pane holds at least one burst list, whatever the list sizes; false
        /// when there is no results pane.
        /// </summary>
        private bool AreBurstImagesAvailable()
        {
            ResultsPane rp = PaneManager.ResultsPane;

            if (rp == null)
            {
                return false;
            }

            List<List<Snapshot>> ImageBurst = rp.ImageBurst;
            bool result = (ImageBurst.Count > 0);
            return result;
        }

		/// <summary>
		/// Uploads an image file to the device through an upload worker. It shows a modal progress
		/// dialog, then waits for the worker before undoing any freeze it set.
		/// </summary>
		private void LoadImage(string path)
		{
	        // Only devices without the UseFreezeFlag feature are switched to frozen, single-step
	        // mode here, and only when the grabber is not already disabled. This stops the burst
	        // stream from overwriting the uploaded image. A local flag then marks that this
	        // method made the change, so the block after the upload undoes it.
	        bool grabberDisabledHere = false;
	        if (!mManager.DeviceDetails.Supports(ApplicationFeature.UseFreezeFlag) && !this.menuButtonItemDisableGrabber.Checked)
	        {
		        grabberDisabledHere = true;
		        this.menuButtonItemDisableGrabber.Checked = true;
				// Notice: The image burst function streams continuously to the device even if the device is in slow mode.
				// We use the freeze flag and the single step flag to prevent this streaming.
				using (new AutoTransmitParameterDisabler(mManager))
				{
					this.freezeImageParameter.Value = true;
					this.singleStepParameter.Value = true;
					this.lastFreezeImageParamUpdateWorker = this.mManager.GetParameterValueUpdateWorker(this.freezeImageParameter);
					this.lastSingleStepParamUpdateWorker = this.mManager.GetParameterValueUpdateWorker(this.singleStepParameter);
					this.lastFreezeImageParamUpdateWorker.StartWorker();
					this.lastSingleStepParamUpdateWorker.StartWorker();
					this.lastFreezeImageParamUpdateWorker.WaitForFinish();
					this.lastSingleStepParamUpdateWorker.WaitForFinish();
				}
	        }

			ManagerBase.ImageUploadWorker imageUploadWorker = mManager.GetImageUploadWorker(path);
			// The training path below checks lastImageUploadWorker after calling LoadImage.
			lastImageUploadWorker = imageUploadWorker;

			imageUploadWorker.ProgressChanged += new ProgressReportHandler(imageUploadWorker_ProgressChanged);
			imageUploadWorker.Completed += new EventHandler(imageUploadWorker_Completed);
			imageUploadWorker.Failed += new TaskMessageHandler(imageUploadWorker_Failed);

			progressDialogImgUpload.Cancelled += new EventHandler(progressDialogImgUpload_Cancelled);

			progressDialogImgUpload.Text = UIResources.GetString("ProgressDialogImgUploadCaption");
			// The worker is started before the dialog is set up and shown. ShowDialog blocks here,
			// and WaitForFinish then ensures the upload has ended before freeze mode is undone.
			imageUploadWorker.StartWorker();

			progressDialogImgUpload.LabelPercent.Visible = true;
			progressDialogImgUpload.LabelMessages.Visible = false;
			progressDialogImgUpload.ButtonCancel.Enabled = true;
			progressDialogImgUpload.ButtonCancel.Text = UIResources.GetString("ProgressBarCancelButtonCancelText");
			progressDialogImgUpload.Value = 0;
			progressDialogImgUpload.LabelMessages.Text = "";
			progressDialogImgUpload.ShowDialog();

			imageUploadWorker.WaitForFinish();
			
	        // Runs only when this call disabled the grabber. It mirrors the block above with false
	        // values, so a grabber the user disabled stays disabled.
	        if (!mManager.DeviceDetails.Supports(ApplicationFeature.UseFreezeFlag)&& grabberDisabledHere)
	        {
		        this.menuButtonItemDisableGrabber.Checked = false;
				// Notice: The image burst function streams continuously to the device even if the device is in slow mode.
				// We use the freeze flag and the single step flag to prevent this streaming.
				using (new AutoTransmitParameterDisabler(mManager))
				{
					this.freezeImageParameter.Value = false;
					this.singleStepParameter.Value = false;
					this.lastFreezeImageParamUpdateWorker = this.mManager.GetParameterValueUpdateWorker(this.freezeImageParameter);
					this.lastSingleStepParamUpdateWorker = this.mManager.GetParameterValueUpdateWorker(this.singleStepParameter);
					this.lastFreezeImageParamUpdateWorker.StartWorker();
					this.lastSingleStepParamUpdateWorker.StartWorker();
					this.lastFreezeImageParamUpdateWorker.WaitForFinish();
					this.lastSingleStepParamUpdateWorker.WaitForFinish();
				}
	        }
		}
			
		/// <summary>
		/// Needs a connection. The folder of the chosen file is kept in mCurImageFolder for the
		/// next image dialog.
		/// </summary>
		private void PromptLoadImage()
		{
			if (Connected)
			{
				OpenFileDialog dialog = new OpenFileDialog();
				dialog.Filter = UIResources.GetString("FileDialogImageFiles") + "|*.bmp;*.jpg";
				dialog.FilterIndex = 1;
				dialog.InitialDirectory = mCurImageFolder;                
				dialog.RestoreDirectory = true;
				if (dialog.ShowDialog(this) == DialogResult.OK) 
				{
					mCurImageFolder = Path.GetDirectoryName(dialog.FileName);
					LoadImage(dialog.FileName);
				}
			}
		}

		private void SaveImage()
		{
			// The current pane is used only when connected, when it is an ISnapshotViewer and when
			// it allows image saving; otherwise nothing happens.
			ISnapshotViewer snapshotViewer = Connected && currentPane != null && currentPane is ISnapshotViewer
													&& ((currentPane as ISnapshotViewer).ImageSaveEnabled)
				? currentPane as ISnapshotViewer : null;

			if (snapshotViewer != null)
			{
				SaveFileDialog dialog = new SaveFileDialog();
				bool imageIsCopy;
				Snapshot ss = snapshotViewer.GetSnapshot(true, false, out imageIsCopy);

				if (ss == null)
				{
					return;
				}

				// The filter offers only the extension that matches the snapshot's raw format,
				// JPEG or BMP.
				if (ImageUtils.isJpgGuid(ss.RawImageDataFormatGuid))
				{
					dialog.Filter = UIResources.GetString("FileDialogJpg") + "|*.jpg";
				}
				else if (ImageUtils.IsBmpGuid(ss.RawImageDataFormatGuid))
				{
					dialog.Filter = UIResources.GetString("FileDialogBitmap") + "|*.bmp";
				}

				dialog.FilterIndex = 1;
				dialog.InitialDirectory = mCurImageFolder;
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					mCurImageFolder = Path.GetDirectoryName(dialog.FileName);
					ss.Save(dialog.FileName);
				}
			}
		}
				
		// handler for SaveBurstControlMenuMsgarguments
		private void mManager_SaveBurstMenuMsg(object sender, Cognex.GalnoRia.DataMan.UIBase.ManagerBase.SaveBurstMenuEventArgs args)
		{
			// Records whether a burst is selected in the results pane, then refreshes the Save
			// Burst Images menu item from that flag.
			isResultPaneBurstSelected = args.enabled;
			SetSaveBurstImagesMenuItem();
		}


		private void menuButtonItemTrainImage_Activate(object sender, System.EventArgs e)
		{
			if (!Connected)
			{
				return;
			}

			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = UIResources.GetString("FileDialogImageFiles") + "|*.bmp;*.jpg";
			dialog.FilterIndex = 1;
			dialog.InitialDirectory = mCurImageFolder;
			dialog.RestoreDirectory = true;
			if (dialog.ShowDialog(this) == DialogResult.OK) 
			{
				mCurImageFolder = Path.GetDirectoryName(dialog.FileName);

				// Prevent safere from automatically taking pictures by listening to the explicit message
				mManager.TrainingActive = true;
				// TrainingActive is raised before the current code is untrained.
				PaneManager.ResultsPane.UntrainCode(false);

				// Devices with TrainingByFile train in a single call. Other devices upload the
				// image with LoadImage, wait for codeArrivedForContinuingLoadImages, and then
				// train.
				if (mManager.DeviceDetails.Supports(ApplicationFeature.TrainingByFile))
				{
					// This command triggers training in a separate thread. 
					// After the training is completed or an error occurred, FileUtil handles the progress dialog.
					PaneManager.ResultsPane.TrainCode(true, dialog.FileName, progressDialogImagesUpload);
				}
				else // the old training "by file" interface 
				{	
					// The function LoadImage() starts and asynchronous thread, we need to wait
					// for the resulting code.
					codeArrivedForContinuingLoadImages = false;
					LoadImage(dialog.FileName);
					// This loop ends only when the flag is set elsewhere; messages are pumped
					// between sleeps so the UI keeps running.
					while (!codeArrivedForContinuingLoadImages)
					{
						Thread.Sleep(MaximumStatusBarTrainWidth);
						Application.DoEvents();
					}

					// Only do the GetResult if the image has been loaded
					if (lastImageUploadWorker != null)
					{
						// Freeze stays on only for the TrainCode call and is cleared in finally
						// even if training throws. When there is no upload worker, TrainingActive
						// is cleared instead.
						try
						{
							freezeImageParameter.Value = true;
							PaneManager.ResultsPane.TrainCode(true);
						}
						finally
						{
							freezeImageParameter.Value = false;
						}
					}
					else
					{
						mManager.TrainingActive = false;
					}
				}
			}
		}

		private void menuButtonItemOpenScript_Activate(object sender, EventArgs e)
		{
			if (Connected)
			{
				// Only panes that support script file operations take part. mCurScriptFolder is
				// shared between opening and saving scripts.
				IScriptFileOperation currScriptFile = currentPane as IScriptFileOperation;
				if (currScriptFile != null)
				{
					OpenFileDialog dialog = new OpenFileDialog();
					dialog.Filter = UIResources.GetString("FileDialogScriptFiles") + "|*.js|" + UIResources.GetString("FileDialogAllFiles") + "|*.*";
					dialog.FilterIndex = 1;
					dialog.InitialDirectory = mCurScriptFolder;
					dialog.RestoreDirectory = true;
					if (dialog.ShowDialog(this) == DialogResult.OK)
					{
						mCurScriptFolder = Path.GetDirectoryName(dialog.FileName);
						currScriptFile.LoadScriptFile(dialog.FileName);
					}
				}
			}
		}

		/// <summary>
		/// Builds a default name from the port name and the current local time. The culture's
		/// universal sortable pattern is used with colons turned into dashes, the space into an
		/// underscore, and the trailing quoted 'Z' removed. This gives names of the form
		/// PORT_yyyy-MM-dd_HH-mm-ss.js.
		/// </summary>
		private string GetNewFormatScriptFileName()
		{
			DateTimeFormatInfo dateTimeFormatInfo = Application.CurrentCulture.DateTimeFormat;
			string format = dateTimeFormatInfo.UniversalSortableDateTimePattern.Replace(":", "-");
			format = format.Replace(" ", "_");
			format = format.TrimEnd('\'', 'Z');
			string fileName = mManager.ConnectionParameters.PortName + "_" + DateTime.Now.ToString(format);
			fileName += ".js";
			return fileName;
		}

		private void menuButtonItemSaveScript_Activate(object sender, EventArgs e)
		{
			if (Connected)
			{
				IScriptFileOperation currScriptFile = currentPane as IScriptFileOperation;
				if (currScriptFile != null)
				{
					SaveFileDialog dialog = new SaveFileDialog();
					dialog.Filter = UIResources.GetString("FileDialogScriptFiles") + "|*.js";
					dialog.FilterIndex = 1;
					dialog.InitialDirectory = mCurScriptFolder;
					// The save dialog is prefilled with the time-stamped default name.
					dialog.FileName = GetNewFormatScriptFileName();
					if (dialog.ShowDialog(this) == DialogResult.OK)
					{
						mCurScriptFolder = Path.GetDirectoryName(dialog.FileName);
						currScriptFile.SaveScriptFile(dialog.FileName);
					}
				}
			}
		}

		#endregion

		#region Parameter Event Handlers

		private void freezeImageParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// Each of the two parameter handlers sets the Disable Grabber check mark from its own
			// value, so the mark follows whichever parameter changed last.
			this.menuButtonItemDisableGrabber.Checked = this.freezeImageParameter.Value;
		}

		private void singleStepParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			this.menuButtonItemDisableGrabber.Checked = this.singleStepParameter.Value;
		}

		private void triggerTypeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// A trigger type change re-evaluates whether Load Image is offered; a trigger mode
			// change updates the In1 toolbar button.
			this.SetLoadImageMenuItem();
		}

		private void triggerModeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			this.SetIn1ToolbarButtonEnabledState(true);
		}
		#endregion
		
		#region Zoom Quick Button Handlers

		// this zoom is centered around the zoomable control's center
		private void buttonItemZoomIn_Activate(object sender, EventArgs e)
		{
			ISnapshotViewer currZoomable = currentPane as ISnapshotViewer;
			// Zoom in also needs ImageSizeModeSettingSupported, which zoom out and fit do not
			// check.
			if (currZoomable != null && currZoomable.ImageSizeModeSettingSupported)
			{
				currZoomable.ZoomIn(new System.Drawing.Point(-1, -1));
				// After each zoom, both zoom buttons take their enabled state from the viewer, so
				// each one disables at its zoom limit.
				this.buttonItemZoomIn.Enabled = currZoomable.ZoomInEnabled;
				this.buttonItemZoomOut.Enabled = currZoomable.ZoomOutEnabled;
			}
		}

		private void buttonItemZoomOut_Activate(object sender, EventArgs e)
		{
			ISnapshotViewer currZoomable = currentPane as ISnapshotViewer;
			if (currZoomable != null)
			{
				// (-1, -1) is passed as the point, the same as for zoom in and fit.
				currZoomable.ZoomOut(new System.Drawing.Point(-1, -1));
				this.buttonItemZoomIn.Enabled = currZoomable.ZoomInEnabled;
				this.buttonItemZoomOut.Enabled = currZoomable.ZoomOutEnabled;
			}
		}

		private void buttonItemFitImage_Activate(object sender, EventArgs e)
		{
			ISnapshotViewer currZoomable = currentPane as ISnapshotViewer;
			if (currZoomable != null)
			{
				// Fitting can change the zoom level, so both buttons are refreshed here as well.
				currZoomable.FitImage(new System.Drawing.Point(-1, -1));
				this.buttonItemZoomIn.Enabled = currZoomable.ZoomInEnabled;
				this.buttonItemZoomOut.Enabled = currZoomable.ZoomOutEnabled;
			}
		}
		#endregion
	}
}
