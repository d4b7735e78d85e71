/*
 * Drives one calibration attempt at a time against the shared manager: the constructor subscribes
 * to its code-read and error events, a Calibrate click switches serial triggering on and sets the
 * waiting flag, and the first answering event switches triggering off again. The flag makes both
 * handlers ignore events that arrive before a click or after an attempt has ended. Dispose removes
 * both subscriptions so the manager no longer calls into the closed dialog.
 */
using System;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Calibrates the code quality grading: the user places the calibration card in the field of
	/// view, Calibrate triggers a read, and the dialog closes with OK when the device reports the
	/// calibration of that read as passed. Any other outcome is shown and may be retried.
	/// </summary>
	public class CalibrationDialog : Form
	{
		#region Fields

		private ManagerBase mManager;
		/// <summary>
		/// True only between a Calibrate click and the first read or error that answers it.
		/// </summary>
		private bool mWaitingForRead;
		private System.ComponentModel.IContainer components = null;
		private Label labelInstructions;
		private Label labelStatus;
		private Button buttonCalibrate;
		private Button buttonCancel;

		#endregion

		#region Constructors

		public CalibrationDialog(ManagerBase manager)
		{
			InitializeComponent();
			mManager = manager;
			mManager.CodeReadArrived += new SetupToolBusinessLayer.CodeHandler(mManager_CodeReadArrived);
			mManager.ErrorArrived += new HttpPutCodeHandler(mManager_ErrorArrived);
			Text = UIResources.GetString("gbCalibrate");
			labelInstructions.Text = UIResources.GetString("lblCalibrationInstructions");
			buttonCalibrate.Text = UIResources.GetString("gbCalibrate");
			buttonCancel.Text = UIResources.GetString("Cancel");
		}

		#endregion

		#region Private methods

		/// <summary>Ends the wait for the read: stops triggering and lets the user try again.</summary>
		private void EndWait(string status)
		{
			mWaitingForRead = false;
			mManager.StartSerialTriggerWorker(TriggerState.Off);
			labelStatus.Text = status;
			buttonCalibrate.Enabled = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				mManager.CodeReadArrived -= new SetupToolBusinessLayer.CodeHandler(mManager_CodeReadArrived);
				mManager.ErrorArrived -= new HttpPutCodeHandler(mManager_ErrorArrived);
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Event handlers

		private void buttonCalibrate_Click(object sender, EventArgs e)
		{
			// Stays disabled until EndWait, so a second click cannot start another trigger run
			// while one is waiting.
			buttonCalibrate.Enabled = false;
			labelStatus.Text = string.Empty;
			mWaitingForRead = true;
			mManager.StartSerialTriggerWorker(TriggerState.On);
		}

		private void mManager_CodeReadArrived(object sender, SetupToolBusinessLayer.CodeReadEventArgs e)
		{
			if (!mWaitingForRead)
				return;
			// Any status other than Passed counts as a failed calibration and ends the attempt
			// with the calibrate message.
			if (e.Result.CalibrationStatus == DataManResultAvailability.Passed)
			{
				mWaitingForRead = false;
				// Triggering is switched off before DialogResult closes the dialog, because
				// Dispose only unsubscribes and does not stop it.
				mManager.StartSerialTriggerWorker(TriggerState.Off);
				DialogResult = DialogResult.OK;
			}
			else
			{
				EndWait(UIResources.GetString("MessageBoxCalibrate"));
			}
		}

		private void mManager_ErrorArrived(object sender, HttpPutCodeResult e)
		{
			if (mWaitingForRead)
				EndWait(UIResources.GetString("Error") + ": " + e.Content);
		}

		#endregion

		#region Designer

		private void InitializeComponent()
		{
			this.labelInstructions = new System.Windows.Forms.Label();
			this.labelStatus = new System.Windows.Forms.Label();
			this.buttonCalibrate = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelInstructions
			// 
			this.labelInstructions.Location = new System.Drawing.Point(12, 12);
			this.labelInstructions.Name = "labelInstructions";
			this.labelInstructions.Size = new System.Drawing.Size(336, 44);
			this.labelInstructions.TabIndex = 0;
			// 
			// labelStatus
			// 
			this.labelStatus.ForeColor = System.Drawing.Color.Red;
			this.labelStatus.Location = new System.Drawing.Point(12, 60);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new System.Drawing.Size(336, 30);
			this.labelStatus.TabIndex = 1;
			// 
			// buttonCalibrate
			// 
			this.buttonCalibrate.Location = new System.Drawing.Point(192, 96);
			this.buttonCalibrate.Name = "buttonCalibrate";
			this.buttonCalibrate.Size = new System.Drawing.Size(75, 23);
			this.buttonCalibrate.TabIndex = 2;
			this.buttonCalibrate.UseVisualStyleBackColor = true;
			this.buttonCalibrate.Click += new System.EventHandler(this.buttonCalibrate_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(273, 96);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// CalibrationDialog
			// 
			this.AcceptButton = this.buttonCalibrate;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(360, 131);
			this.Controls.Add(this.labelInstructions);
			this.Controls.Add(this.labelStatus);
			this.Controls.Add(this.buttonCalibrate);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CalibrationDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}

		#endregion
	}
}
