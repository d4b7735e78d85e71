using System;
using System.IO;
using System.Net;
using System.Threading;
using Cognex.GalnoRia.DataMan.Business.Wire;

namespace Cognex.GalnoRia.DataMan.DmccFirmwareUpdate
{
	/// <summary>
	/// A firmware update session over a connection of its own: uploads the firmware file (the
	/// boot-up stage, the only one that can be cancelled), then reports the device's extract, burn
	/// and clean-up stages, and completes with the seconds until the device has rebooted. Events are
	/// raised on the session's thread.
	/// </summary>
	public class DmccFirmwareUpdate
	{
		#region Types
		/// <summary>The kinds of file a firmware package holds.</summary>
		public enum FirmwareFileType
		{
			CpmSoftware,
			MorphicBootloader,
			MorphicBootScript,
			MorphicBootImage,
			MorphicFirmware,
			FalconStartup,
			FalconBootloader,
			FalconFirmware
		}

		/// <summary>The stages of an update, in their order.</summary>
		public enum Stage
		{
			BootupStage,
			ExtractStage,
			BurnStage,
			CleanUpStage
		}
		#endregion

		#region Fields
		private readonly string mPath;
		private readonly byte[] mFirmware;
		private readonly IPAddress mAddress;
		private readonly int mPort;
		private readonly WireClient mWire = new WireClient();
		private volatile bool mCancelled;
		private Stage? mStage;
		#endregion

		#region Events
		public event MessageArrivedEventHandler MessageArrived;
		public event ProgressChangedEventHandler ProgressChanged;
		public event UpdateCompletedEventHandler UpdateCompleted;
		public event UpdateFailedEventHandler UpdateFailed;
		#endregion

		/// <summary>A session for the firmware file at path (its bytes given) on the device at address:port.</summary>
		public DmccFirmwareUpdate(string path, byte[] firmware, IPAddress address, int port = WireClient.DefaultPort)
		{
			mPath = path;
			mFirmware = firmware;
			mAddress = address;
			mPort = port;
		}

		public string FirmwareFileName
		{
			get { return Path.GetFileName(mPath); }
		}

		/// <summary>Starts the update on a thread of its own.</summary>
		public void StartFirmwareUpdate()
		{
			new Thread(Run) { IsBackground = true, Name = "firmware update" }.Start();
		}

		/// <summary>Stops the upload; once the file is on the device the update goes on there.</summary>
		public void Cancel()
		{
			mCancelled = true;
			mWire.Disconnect();
		}

		private void Run()
		{
			try
			{
				mWire.Timeout = 120000;
				mWire.EventArrived += mWire_EventArrived;
				mWire.Connect(mAddress.ToString(), mPort);
				if (mCancelled)
				{
					mWire.Disconnect();
					return;
				}
				Report(Stage.BootupStage, 0);
				string[] reply = mWire.SendLast("FIRMWARE", FirmwareFileName, mFirmware).Text.Split(' ');
				if (UpdateCompleted != null)
				{
					UpdateCompleted(this, new UpdateCompletedEventArgs(reply.Length > 1 ? int.Parse(reply[1]) : 0));
				}
			}
			catch (Exception ex)
			{
				if (!mCancelled && UpdateFailed != null)
				{
					UpdateFailed(this, new UpdateFailedEventArgs(ex));
				}
			}
		}

		/// <summary>Device messages "FIRMWARE &lt;stage&gt; &lt;percent&gt;", stage Extract, Burn or CleanUp.</summary>
		private void mWire_EventArrived(object sender, WireEventArgs e)
		{
			string[] parts = e.Text.Split(' ');
			if (e.Name == "FIRMWARE" && parts.Length == 2)
			{
				Report((Stage)Enum.Parse(typeof(Stage), parts[0] + "Stage", true), int.Parse(parts[1]));
			}
		}

		/// <summary>Tells a new stage by MessageArrived, and the progress by ProgressChanged.</summary>
		private void Report(Stage stage, int stageProgress)
		{
			if (mStage != stage && MessageArrived != null)
			{
				MessageArrived(this, new MessageArrivedEventArgs(FirmwareFileType.CpmSoftware, stage));
			}
			mStage = stage;
			if (ProgressChanged != null)
			{
				ProgressChanged(this, new ProgressChangedEventArgs(((int)stage * 100 + stageProgress) / 4, stageProgress));
			}
		}
	}

	/// <summary>Overall and stage progress of a firmware update, in percent.</summary>
	public class ProgressChangedEventArgs : EventArgs
	{
		private readonly int mOverallProgress;
		private readonly int mStageProgress;

		public ProgressChangedEventArgs(int overallProgress, int stageProgress)
		{
			mOverallProgress = overallProgress;
			mStageProgress = stageProgress;
		}

		public int OverallProgress
		{
			get { return mOverallProgress; }
		}

		public int StageProgress
		{
			get { return mStageProgress; }
		}
	}

	public delegate void ProgressChangedEventHandler(object sender, ProgressChangedEventArgs e);

	/// <summary>The stage a firmware update entered, and the kind of file it works on.</summary>
	public class MessageArrivedEventArgs : EventArgs
	{
		private readonly DmccFirmwareUpdate.FirmwareFileType mFirmwareFileType;
		private readonly DmccFirmwareUpdate.Stage mStageMessageCode;

		public MessageArrivedEventArgs(DmccFirmwareUpdate.FirmwareFileType firmwareFileType, DmccFirmwareUpdate.Stage stage)
		{
			mFirmwareFileType = firmwareFileType;
			mStageMessageCode = stage;
		}

		public DmccFirmwareUpdate.FirmwareFileType FirmwareFileType
		{
			get { return mFirmwareFileType; }
		}

		public DmccFirmwareUpdate.Stage StageMessageCode
		{
			get { return mStageMessageCode; }
		}
	}

	public delegate void MessageArrivedEventHandler(object sender, MessageArrivedEventArgs e);

	/// <summary>A firmware update is done; the device reboots.</summary>
	public class UpdateCompletedEventArgs : EventArgs
	{
		private readonly int mSecondsToReboot;

		public UpdateCompletedEventArgs(int secondsToReboot)
		{
			mSecondsToReboot = secondsToReboot;
		}

		public int SecondsToReboot
		{
			get { return mSecondsToReboot; }
		}
	}

	public delegate void UpdateCompletedEventHandler(object sender, UpdateCompletedEventArgs e);

	/// <summary>A firmware update failed.</summary>
	public class UpdateFailedEventArgs : EventArgs
	{
		private readonly Exception mException;

		public UpdateFailedEventArgs(Exception exception)
		{
			mException = exception;
		}

		public Exception Exception
		{
			get { return mException; }
		}

		public override string ToString()
		{
			return mException.ToString();
		}
	}

	public delegate void UpdateFailedEventHandler(object sender, UpdateFailedEventArgs e);
}
