using System;
using System.Collections.Generic;
using System.IO;

using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

namespace Cognex.GalnoRia.DataMan.UIBase
{
	/// <summary>
	/// Training (codes and images, focus) and tuning. What the device is trained on is read from
	/// the "&lt;symbology&gt;/Learning/Learned" and ".../Model Information" parameters of the active setup.
	/// </summary>
	public partial class ManagerBase
	{
		#region Nested types

		public class TransmitTrainCodeWorker : DeviceWorker
		{
			internal TransmitTrainCodeWorker(ManagerBase manager, Action<DeviceWorker> work) : base(manager, work) { }
		}

		public class TransmitDeleteTrainDataWorker : DeviceWorker
		{
			internal TransmitDeleteTrainDataWorker(ManagerBase manager, Action<DeviceWorker> work) : base(manager, work) { }
		}

		public class TransmitTuningStartWorker : DeviceWorker
		{
			internal TransmitTuningStartWorker(ManagerBase manager, Action<DeviceWorker> work) : base(manager, work) { }
		}

		#endregion

		#region Fields

		private const string LearnedSuffix = "/Learning/Learned";
		private const string ModelInformationSuffix = "/Learning/Model Information";

		private volatile bool mTrainingActive;
		private volatile bool mTuningActive;
		private bool mCanTrainCode;
		private bool mCanTrainImage;

		#endregion

		#region Events

		/// <summary>What the device is trained on changed; the text is GenerateTrainedStateText's.</summary>
		public event TrainedStateChangedEventHandler TrainedStateChanged;

		/// <summary>Whether a code or an image can be trained now changed (see CanTrainCodeOrImage).</summary>
		public event CanTrainChangedEventHandler CanTrainChanged;

		/// <summary>The device finished training a code (GetTransmitTrainCodeWorker).</summary>
		public event HttpPutCodeHandler HttpPutTrainCodeCompleteArrived;

		#endregion

		#region Properties

		/// <summary>Set while a training runs: no live frames are taken, and nothing else can be trained.</summary>
		public bool TrainingActive
		{
			set
			{
				mTrainingActive = value;
				RaiseCanTrainChanged();
			}
		}

		/// <summary>Set while a tuning run is on; nothing can be trained meanwhile.</summary>
		public bool TuningActive
		{
			get { return mTuningActive; }
			set
			{
				mTuningActive = value;
				RaiseCanTrainChanged();
			}
		}

		#endregion

		#region Public methods

		/// <summary>
		/// A code can be trained when the last read found one, an image when there is a last image;
		/// neither while not connected, while training or tuning, or while the device is process monitoring.
		/// </summary>
		public void CanTrainCodeOrImage(out bool canTrainCode, out bool canTrainImage)
		{
			bool idle = mConnected && !mTrainingActive && !mTuningActive && !mProcessMonitorEnabled;
			DataManReadResult result = mLastReadResult;
			canTrainCode = idle && result != null && result.GeneralStatus == DataManResultAvailability.Passed && result.CodeString.Length > 0;
			canTrainImage = idle && mLastSnapshot != null;
		}

		/// <summary>
		/// The symbologies the active setup is trained on, each as its model information (or its
		/// name when the device gave none), joined by ", "; null when nothing is trained.
		/// </summary>
		public string GenerateTrainedStateText()
		{
			List<string> trained = new List<string>();
			foreach (ContentParameter p in LearningParameters())
			{
				BooleanParameter learned = p as BooleanParameter;
				if (learned == null || !learned.Value)
					continue;
				string symbology = p.ParameterPathIdentifier.Substring(0, p.ParameterPathIdentifier.Length - LearnedSuffix.Length);
				ContentParameter info = CurrentParameter(symbology + ModelInformationSuffix);
				trained.Add(info != null && info.ValueString.Length > 0 ? info.ValueString : symbology.TrimStart('/'));
			}
			return trained.Count == 0 ? null : string.Join(", ", trained.ToArray());
		}

		/// <summary>Has the device optimize its focus; a refusal comes as ErrorArrived.</summary>
		public void TransmitTrainFocus()
		{
			StartReported(delegate(SetupToolBusinessLayer layer) { layer.SendCommand("FOCUS TRAIN"); });
		}

		/// <summary>
		/// Trains the code of an image file (sent along), or of the device's current image when the
		/// name is empty; then HttpPutTrainCodeCompleteArrived and TrainedStateChanged.
		/// </summary>
		public TransmitTrainCodeWorker GetTransmitTrainCodeWorker(string imageFileName)
		{
			return new TransmitTrainCodeWorker(this, delegate(DeviceWorker worker)
			{
				SetupToolBusinessLayer layer = RequireConnection();
				worker.Progress(0, 100, 0, string.Empty);
				if (string.IsNullOrEmpty(imageFileName))
					layer.Train(null);
				else
					layer.Wire.Send("TRAIN", Path.GetFileName(imageFileName), File.ReadAllBytes(imageFileName));
				worker.Progress(0, 100, 100, string.Empty);
				RaiseOnUiThread(delegate { RaiseCodeResult(HttpPutTrainCodeCompleteArrived, HttpPutCodeResult.Result.ResultOk, string.Empty); });
				RefreshTrainedState(layer);
			});
		}

		/// <summary>Deletes training data (all, or one symbology's); then TrainedStateChanged.</summary>
		public TransmitDeleteTrainDataWorker GetTransmitDeleteTrainDataWorker(TrainData trainData)
		{
			return new TransmitDeleteTrainDataWorker(this, delegate(DeviceWorker worker)
			{
				SetupToolBusinessLayer layer = RequireConnection();
				layer.DeleteTraining(trainData == TrainData.All ? "ALL" : trainData.ToString().Substring("TrainData".Length).ToUpperInvariant());
				RefreshTrainedState(layer);
			});
		}

		/// <summary>Prepares a tuning run: the manager counts no run as active until it is started.</summary>
		public void InitTuning()
		{
			TuningActive = false;
		}

		/// <summary>Starts tuning on the device; its results arrive as CodeReadArrivedTuning and SnapshotArrivedTuning.</summary>
		public TransmitTuningStartWorker GetTransmitTuningStartWorker()
		{
			return new TransmitTuningStartWorker(this, delegate(DeviceWorker worker) { RequireConnection().StartTuning(); });
		}

		public TransmitTuningStartWorker GetTransmitTuningCancelWorker()
		{
			return new TransmitTuningStartWorker(this, delegate(DeviceWorker worker) { RequireConnection().CancelTuning(); });
		}

		#endregion

		#region Private methods

		/// <summary>The Learned parameters of the active setup.</summary>
		private List<ContentParameter> LearningParameters()
		{
			List<ContentParameter> parameters = new List<ContentParameter>();
			SetupTree setup = CurrentSetup;
			if (setup == null)
				return parameters;
			foreach (ContentParameter p in setup.ContentDataObjects.ToArray())
			{
				if (p.ParameterPathIdentifier.EndsWith(LearnedSuffix))
					parameters.Add(p);
			}
			return parameters;
		}

		/// <summary>Reads the learning values again and tells TrainedStateChanged.</summary>
		private void RefreshTrainedState(SetupToolBusinessLayer layer)
		{
			Dictionary<string, string> values = new Dictionary<string, string>();
			foreach (ContentParameter p in LearningParameters())
			{
				string symbology = p.ParameterPathIdentifier.Substring(0, p.ParameterPathIdentifier.Length - LearnedSuffix.Length);
				values[p.ParameterPathIdentifier] = layer.GetParameter(p.ParameterPathIdentifier);
				values[symbology + ModelInformationSuffix] = layer.GetParameter(symbology + ModelInformationSuffix);
			}
			RaiseOnUiThread(delegate
			{
				TakeValues(values);
				TrainedStateChangedEventHandler handler = TrainedStateChanged;
				if (handler != null)
					handler(this, new TrainedStateChangedEventArgs(GenerateTrainedStateText()));
			});
		}

		/// <summary>Tells CanTrainChanged when what can be trained has changed.</summary>
		private void RaiseCanTrainChanged()
		{
			bool canTrainCode, canTrainImage;
			CanTrainCodeOrImage(out canTrainCode, out canTrainImage);
			if (canTrainCode == mCanTrainCode && canTrainImage == mCanTrainImage)
				return;
			mCanTrainCode = canTrainCode;
			mCanTrainImage = canTrainImage;
			CanTrainChangedEventHandler handler = CanTrainChanged;
			if (handler != null)
				handler(this, new CanTrainChangedEventArgs(canTrainCode, canTrainImage));
		}

		#endregion
	}
}
