/*
 * Reads the license keys from a chosen XML file and sends them to the device one at a time, each
 * through its own upload worker obtained from the manager. An Upload click parses the file into
 * mPendingKeys and sends the first key. Each worker's Completed report is marshalled back to the
 * dialog thread and sends the next key, so keys go out in file order, each after the previous one
 * completes. A Failed report drops the remaining keys and re-enables Upload. Once the queue runs
 * empty, the status shows the finished text and LicenseBitUploadRequestArrived carries the file's
 * name parts and the incremental flag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Takes a licence file (XML with LicenseKey elements) and sends its keys to the device one
	/// after another. The device decides on each key; a refusal is shown in the wizard. When the
	/// device has taken every key, LicenseBitUploadRequestArrived asks the main window to finish
	/// the install (a reboot, or nothing more for an incremental install).
	/// </summary>
	public class FeatureKeyWizardDialog : Form
	{
		#region Fields

		private ManagerBase mManager;
		/// <summary>
		/// Holds the keys still to be sent, in file order. A key leaves the queue when its upload
		/// starts, and a refusal clears the rest. Each Upload click replaces the whole queue with a
		/// fresh one.
		/// </summary>
		private Queue<string> mPendingKeys = new Queue<string>();
		private System.ComponentModel.IContainer components = null;
		private Label labelIntro;
		private Label labelLicenseFile;
		private TextBox textBoxLicenseFile;
		private Button buttonBrowse;
		private CheckBox checkBoxIncrementalInstall;
		private Label labelStatus;
		private Button buttonUpload;
		private Button buttonCancel;

		#endregion

		#region Events

		/// <summary>Raised when the device has taken every key of the licence file.</summary>
		public event LicenseBitUploadRequestHandler LicenseBitUploadRequestArrived;

		#endregion

		#region Constructors

		/// <summary>Creates the wizard; in developer mode the incremental install can be chosen.</summary>
		public FeatureKeyWizardDialog(ManagerBase manager, bool devMode)
		{
			InitializeComponent();
			mManager = manager;
			// Outside developer mode the box is hidden and left unchecked, so the finished event's
			// incremental flag is false.
			checkBoxIncrementalInstall.Visible = devMode;
			Text = UIResources.GetString("FeatureKeyWizardDialogName");
			labelIntro.Text = UIResources.GetString("lblFeatureKeyWizardIntro");
			labelLicenseFile.Text = UIResources.GetString("lblLicense");
			buttonBrowse.Text = UIResources.GetString("btnBrowse");
			checkBoxIncrementalInstall.Text = UIResources.GetString("cbIncrementalInstall");
			buttonUpload.Text = UIResources.GetString("btnUpload");
			buttonCancel.Text = UIResources.GetString("Cancel");
		}

		#endregion

		#region Private methods

		/// <summary>Reads the keys of the licence file; none for a file that is not a licence file.</summary>
		private static List<string> ReadLicenseKeys(string fileName)
		{
			List<string> keys = new List<string>();
			XmlDocument doc = new XmlDocument();
			// External entities in the file are not resolved.
			doc.XmlResolver = null;
			// The whole file is read and parsed at once. A missing file or malformed XML throws,
			// and the Upload handler treats that like a file without keys.
			doc.LoadXml(File.ReadAllText(fileName));
			// Only direct children of the root element count, and the root's own name is not
			// checked. Example: a root holding two LicenseKey elements, one with text " ABC " and
			// one empty, yields the single key "ABC".
			foreach (XmlNode node in doc.DocumentElement.ChildNodes)
			{
				if (node.Name == "LicenseKey" && node.InnerText.Trim().Length > 0)
					keys.Add(node.InnerText.Trim());
			}
			return keys;
		}

		/// <summary>Sends the next key, or reports the finished upload when none is left.</summary>
		private void UploadNextKey()
		{
			// The queue is empty here once the last key's worker has reported Completed, which
			// means every key of the file was accepted in turn.
			if (mPendingKeys.Count == 0)
			{
				labelStatus.Text = UIResources.GetString("ProgressDialogFinishedFeatureKeys");
				string fileName = textBoxLicenseFile.Text;
				LicenseBitUploadRequestHandler handler = LicenseBitUploadRequestArrived;
				if (handler != null)
				{
					// The path is passed as typed. For C:\keys\reader.xml the name part is
					// "reader" and the extension ".xml"; the string array is always empty.
					handler(this, new LicenseBitUploadRequestEventArgs(fileName, new string[0],
						Path.GetFileNameWithoutExtension(fileName), Path.GetExtension(fileName), checkBoxIncrementalInstall.Checked));
				}
				return;
			}
			// The key is dequeued before its worker starts, so a refusal of it leaves only the
			// later keys to clear.
			ManagerBase.LicenseBitUploadWorker worker = mManager.GetLicenseBitUploadWorker(mPendingKeys.Dequeue());
			// Handlers are attached before StartWorker so that no report raised during the start
			// is missed.
			worker.Completed += new EventHandler(worker_Completed);
			worker.Failed += new TaskMessageHandler(worker_Failed);
			worker.StartWorker();
		}

		/// <summary>Runs the action on the dialog's thread.</summary>
		private void OnDialogThread(Action action)
		{
			// Worker reports may come from another thread; BeginInvoke posts the action to the UI
			// thread without blocking the worker. Before the handle exists there is nothing to
			// post to, so the action runs directly.
			if (IsHandleCreated && InvokeRequired)
				BeginInvoke(action);
			else
				action();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Event handlers

		private void buttonBrowse_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog openFileDialog = new OpenFileDialog())
			{
				openFileDialog.Filter = UIResources.GetString("FileDialogLicenseBit") + "|*.xml|" + UIResources.GetString("FileDialogAllFiles") + "|*.*";
				if (openFileDialog.ShowDialog(this) == DialogResult.OK)
					textBoxLicenseFile.Text = openFileDialog.FileName;
			}
		}

		private void textBoxLicenseFile_TextChanged(object sender, EventArgs e)
		{
			// Only a blank path is rejected here; whether the file exists and holds keys is
			// checked at upload time.
			buttonUpload.Enabled = textBoxLicenseFile.Text.Trim().Length > 0;
		}

		private void buttonUpload_Click(object sender, EventArgs e)
		{
			List<string> keys;
			try
			{
				keys = ReadLicenseKeys(textBoxLicenseFile.Text.Trim());
			}
			catch (Exception ex)
			{
				// Any read or parse failure is logged at verbose level and becomes an empty key
				// list, so it gets the same invalid-file message as a file without keys.
				Utils.Debug.print(this, Utils.DebugLevels.Verbose, ex);
				keys = new List<string>();
			}
			if (keys.Count == 0)
			{
				labelStatus.Text = UIResources.GetString("InvalidLicenseBitXmlFile");
				return;
			}
			// Stays disabled for the run; it comes back on a refusal or when the path text is
			// edited.
			buttonUpload.Enabled = false;
			mPendingKeys = new Queue<string>(keys);
			labelStatus.Text = UIResources.GetString("ProgressDialogCaptionFK");
			UploadNextKey();
		}

		private void worker_Completed(object sender, EventArgs e)
		{
			OnDialogThread(UploadNextKey);
		}

		private void worker_Failed(object sender, TaskMessageArgs e)
		{
			OnDialogThread(delegate
			{
				// Clearing the queue means the finished event is not raised after a refusal. The
				// next Upload re-reads the file and starts again from its first key.
				mPendingKeys.Clear();
				labelStatus.Text = String.Format(UIResources.GetString("LicenseUploadRefused"), e.Message);
				buttonUpload.Enabled = true;
			});
		}

		#endregion

		#region Designer

		private void InitializeComponent()
		{
			this.labelIntro = new System.Windows.Forms.Label();
			this.labelLicenseFile = new System.Windows.Forms.Label();
			this.textBoxLicenseFile = new System.Windows.Forms.TextBox();
			this.buttonBrowse = new System.Windows.Forms.Button();
			this.checkBoxIncrementalInstall = new System.Windows.Forms.CheckBox();
			this.labelStatus = new System.Windows.Forms.Label();
			this.buttonUpload = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelIntro
			// 
			this.labelIntro.Location = new System.Drawing.Point(12, 12);
			this.labelIntro.Name = "labelIntro";
			this.labelIntro.Size = new System.Drawing.Size(396, 40);
			this.labelIntro.TabIndex = 0;
			// 
			// labelLicenseFile
			// 
			this.labelLicenseFile.AutoSize = true;
			this.labelLicenseFile.Location = new System.Drawing.Point(12, 63);
			this.labelLicenseFile.Name = "labelLicenseFile";
			this.labelLicenseFile.TabIndex = 1;
			// 
			// textBoxLicenseFile
			// 
			this.textBoxLicenseFile.Location = new System.Drawing.Point(80, 60);
			this.textBoxLicenseFile.Name = "textBoxLicenseFile";
			this.textBoxLicenseFile.Size = new System.Drawing.Size(247, 20);
			this.textBoxLicenseFile.TabIndex = 2;
			this.textBoxLicenseFile.TextChanged += new System.EventHandler(this.textBoxLicenseFile_TextChanged);
			// 
			// buttonBrowse
			// 
			this.buttonBrowse.Location = new System.Drawing.Point(333, 58);
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.Size = new System.Drawing.Size(75, 23);
			this.buttonBrowse.TabIndex = 3;
			this.buttonBrowse.UseVisualStyleBackColor = true;
			this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
			// 
			// checkBoxIncrementalInstall
			// 
			this.checkBoxIncrementalInstall.AutoSize = true;
			this.checkBoxIncrementalInstall.Location = new System.Drawing.Point(80, 88);
			this.checkBoxIncrementalInstall.Name = "checkBoxIncrementalInstall";
			this.checkBoxIncrementalInstall.TabIndex = 4;
			this.checkBoxIncrementalInstall.UseVisualStyleBackColor = true;
			// 
			// labelStatus
			// 
			this.labelStatus.Location = new System.Drawing.Point(12, 114);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new System.Drawing.Size(396, 32);
			this.labelStatus.TabIndex = 5;
			// 
			// buttonUpload
			// 
			this.buttonUpload.Enabled = false;
			this.buttonUpload.Location = new System.Drawing.Point(252, 152);
			this.buttonUpload.Name = "buttonUpload";
			this.buttonUpload.Size = new System.Drawing.Size(75, 23);
			this.buttonUpload.TabIndex = 6;
			this.buttonUpload.UseVisualStyleBackColor = true;
			this.buttonUpload.Click += new System.EventHandler(this.buttonUpload_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(333, 152);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 7;
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// FeatureKeyWizardDialog
			// 
			this.AcceptButton = this.buttonUpload;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(420, 187);
			this.Controls.Add(this.labelIntro);
			this.Controls.Add(this.labelLicenseFile);
			this.Controls.Add(this.textBoxLicenseFile);
			this.Controls.Add(this.buttonBrowse);
			this.Controls.Add(this.checkBoxIncrementalInstall);
			this.Controls.Add(this.labelStatus);
			this.Controls.Add(this.buttonUpload);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FeatureKeyWizardDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
