using System;
using System.Threading;
using System.Xml;

using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UIBase
{
	/// <summary>Read results and triggering: the device's reads, the trigger and input lines, FTP transfer.</summary>
	public partial class ManagerBase
	{
		#region Nested types

		/// <summary>Told the trigger command before it is sent (so edits can reach the device first).</summary>
		public delegate void BeforeManualTriggerHandler(TriggerState triggerState);

		public class TransmitFtpTransferNowWorker : DeviceWorker
		{
			internal TransmitFtpTransferNowWorker(ManagerBase manager, Action<DeviceWorker> work) : base(manager, work) { }
		}

		#endregion

		#region Fields

		private DataManReadResult mLastReadResult;
		private int mFormattingTestPending;

		#endregion

		#region Events

		/// <summary>A read of the device (results without tuning data).</summary>
		public event SetupToolBusinessLayer.CodeHandler CodeReadArrived;

		/// <summary>A read that carries tuning data.</summary>
		public event SetupToolBusinessLayer.CodeHandler CodeReadArrivedTuning;

		/// <summary>Raised on the caller's thread before StartSerialTriggerWorker sends a trigger.</summary>
		public event BeforeManualTriggerHandler OnBeforeManualTrigger;

		#endregion

		#region Public methods

		/// <summary>
		/// Sends a trigger command: On and Off start and stop triggering (a read then arrives as
		/// CodeReadArrived), the learn modes and Status are sent by name. OnBeforeManualTrigger is
		/// told first; a refusal comes as ErrorArrived.
		/// </summary>
		public void StartSerialTriggerWorker(TriggerState triggerState)
		{
			BeforeManualTriggerHandler handler = OnBeforeManualTrigger;
			if (handler != null)
				handler(triggerState);
			StartReported(delegate(SetupToolBusinessLayer layer)
			{
				if (triggerState == TriggerState.On || triggerState == TriggerState.Off)
					layer.Trigger(triggerState == TriggerState.On);
				else
					layer.SendCommand("TRIGGER " + triggerState.ToString().ToUpperInvariant());
			});
		}

		/// <summary>Drives the device's input line active or inactive.</summary>
		public void TransmitSetInputLine(int line, bool active)
		{
			StartReported(delegate(SetupToolBusinessLayer layer)
			{
				layer.SendCommand("INPUT " + line + (active ? " ON" : " OFF"));
			});
		}

		/// <summary>Has the device send its buffered images to the FTP server now; progress comes as HttpFtpImageUploadProgress.</summary>
		public TransmitFtpTransferNowWorker GetTransmitFtpTransferNowWorker()
		{
			return new TransmitFtpTransferNowWorker(this, delegate(DeviceWorker worker)
			{
				RequireConnection().SendCommand("FTP SEND");
			});
		}

		#endregion

		#region Private methods

		/// <summary>
		/// A read the device pushed: the result text (a result element, see DataManReadResult, or
		/// "&lt;image id&gt; &lt;code&gt;" for a plain read) and its image. The answer to a
		/// formatting test goes to FormattingTestArrived, a read with tuning data to the tuning
		/// events, any other to CodeReadArrived and SnapshotArrived.
		/// </summary>
		private void ResultArrived(string text, byte[] image)
		{
			DataManReadResult result;
			try
			{
				result = ParseResult(text, image.Length > 0);
			}
			catch (FormatException ex)
			{
				Debug.print(this, Debug.DebugLevel.Error, ex);
				RaiseOnUiThread(delegate { RaiseCodeResult(ReceivedSomethingUnexpectedTalkStream, HttpPutCodeResult.Result.ResultOk, "RESULT " + text); });
				return;
			}
			bool formattingTest = Interlocked.Exchange(ref mFormattingTestPending, 0) == 1;
			bool tuning = result.TuneData != null;
			// A result brings no overlay; the tuning pane reads the overlay of a tuning image that has an image id.
			Snapshot snapshot = image.Length > 0 && !formattingTest ? new Snapshot(image, tuning ? -1 : result.ImageID, null) : null;
			if (!formattingTest)
			{
				mLastReadResult = result;
				if (snapshot != null)
					mLastSnapshot = snapshot;
			}
			RaiseOnUiThread(delegate
			{
				SetupToolBusinessLayer.CodeHandler handler = formattingTest ? FormattingTestArrived : tuning ? CodeReadArrivedTuning : CodeReadArrived;
				if (handler != null)
					handler(this, new SetupToolBusinessLayer.CodeReadEventArgs(result));
				if (snapshot != null)
					RaiseSnapshot(tuning ? SnapshotArrivedTuning : SnapshotArrived, snapshot);
				RaiseCanTrainChanged();
			});
		}

		/// <summary>Reads a result element, or makes one of a plain read (a code counts as a good read).</summary>
		private static DataManReadResult ParseResult(string text, bool hasImage)
		{
			if (text.StartsWith("<"))
				return DataManReadResult.Parse(text);
			int space = text.IndexOf(' ');
			string code = space < 0 ? string.Empty : text.Substring(space + 1);
			XmlDocument doc = new XmlDocument();
			XmlElement element = doc.CreateElement("result");
			element.SetAttribute("code", code);
			element.SetAttribute("imageId", space < 0 ? text : text.Substring(0, space));
			element.SetAttribute("imageCount", hasImage ? "1" : "0");
			element.SetAttribute("status", code.Length > 0 ? "NoError" : "NotAvailable");
			return DataManReadResult.Parse(element.OuterXml);
		}

		#endregion
	}
}
