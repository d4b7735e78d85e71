using System;
using System.Text;

using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.Business.Wire;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UIBase
{
	/// <summary>
	/// The events the device pushes, sorted out to the manager's events, and the manager's own
	/// events for the main window (busy state, messages, errors, progress, tab changes). The
	/// device's events are named by their first word: RESULT (a read, ManagerBase.Results.cs),
	/// FRAME and SVG (ManagerBase.Images.cs), FIRMWARE (ManagerBase.Files.cs), MESSAGE and ERROR
	/// (a text for the user), STATUS (status XML), MONITOR ON|OFF (process monitoring), WIFI
	/// &lt;reason&gt; (a wireless reader's state), FTP &lt;status&gt; &lt;images left&gt; &lt;file&gt; (image
	/// upload to an FTP server). Anything else is passed on as ReceivedSomethingUnexpectedTalkStream.
	/// </summary>
	public partial class ManagerBase
	{
		#region Fields

		private volatile bool mProcessMonitorEnabled;

		#endregion

		#region Events

		/// <summary>Busy changed (a worker started or all ended).</summary>
		public event EventHandler BusyChanged;

		/// <summary>A message of the device for the user, or the reply to TransmitCommand.</summary>
		public event HttpPutCodeHandler MessageArrived;

		/// <summary>The device refused a command or reported an error; Content holds its reason.</summary>
		public event HttpPutCodeHandler ErrorArrived;

		/// <summary>The device sent something no other event stands for.</summary>
		public event HttpPutCodeHandler ReceivedSomethingUnexpectedTalkStream;

		public event EventHandler<HttpPutStatusXmlEventArgs> HttpPutStatusXmlArrived;

		/// <summary>Progress of data coming from the device (images, buffered images).</summary>
		public event ProgressReportHandler GeneralProgressChanged;

		/// <summary>Raised by OnTabIndexChanged with the pane whose tab changed as sender.</summary>
		public event EventHandler TabIndexChanged;

		public event HttpPutCodeHandler HttpWifiReaderStateChangeArrived;

		public event HttpFtpImageUploadProgressHandler HttpFtpImageUploadProgress;

		/// <summary>Process monitoring on the device was switched on or off.</summary>
		public event BooleanHandler ProcessMonitorStateChanged;

		#endregion

		#region Properties

		/// <summary>True while the device reports process monitoring as on.</summary>
		public bool ProcessMonitorEnabled
		{
			get { return mProcessMonitorEnabled; }
		}

		#endregion

		#region Public methods

		/// <summary>Panes forward their tab changes here; TabIndexChanged tells the main window.</summary>
		public void OnTabIndexChanged(object sender, EventArgs e)
		{
			EventHandler handler = TabIndexChanged;
			if (handler != null)
				handler(sender, e);
		}

		/// <summary>
		/// Sends a command line as typed ("COMMAND [text]"); the reply comes as MessageArrived, a
		/// refusal as ErrorArrived.
		/// </summary>
		public void TransmitCommand(string cmd)
		{
			StartReported(delegate(SetupToolBusinessLayer layer)
			{
				string reply = layer.SendCommand(cmd);
				RaiseOnUiThread(delegate { RaiseCodeResult(MessageArrived, HttpPutCodeResult.Result.ResultOk, reply); });
			});
		}

		#endregion

		#region Private methods

		partial void OnBusyChanged()
		{
			RaiseOnUiThread(delegate
			{
				EventHandler handler = BusyChanged;
				if (handler != null)
					handler(this, EventArgs.Empty);
			});
		}

		partial void OnDeviceEventArrived(WireEventArgs e)
		{
			string text = e.Text ?? string.Empty;
			switch (e.Name)
			{
				case "RESULT":
					ResultArrived(text, e.Payload);
					return;
				case "FRAME":
					FrameArrived(e.Payload);
					return;
				case "SVG":
					SvgArrived(Encoding.UTF8.GetString(e.Payload));
					return;
				case "FIRMWARE":
					FirmwareStageArrived(text);
					return;
				case "MESSAGE":
					RaiseOnUiThread(delegate { RaiseCodeResult(MessageArrived, HttpPutCodeResult.Result.ResultOk, text); });
					return;
				case "ERROR":
					RaiseError(text);
					return;
				case "STATUS":
					string xml = e.Payload.Length > 0 ? Encoding.UTF8.GetString(e.Payload) : text;
					RaiseOnUiThread(delegate
					{
						EventHandler<HttpPutStatusXmlEventArgs> handler = HttpPutStatusXmlArrived;
						if (handler != null)
							handler(this, new HttpPutStatusXmlEventArgs(xml));
					});
					return;
				case "MONITOR":
					bool on = text == "ON";
					mProcessMonitorEnabled = on;
					RaiseOnUiThread(delegate
					{
						BooleanHandler handler = ProcessMonitorStateChanged;
						if (handler != null)
							handler(this, new BooleanEventArgs(on));
					});
					return;
				case "WIFI":
					HttpPutCodeResult.Result reason;
					if (TryParseReason(text, out reason))
					{
						RaiseOnUiThread(delegate { RaiseCodeResult(HttpWifiReaderStateChangeArrived, reason, text); });
						return;
					}
					break;
				case "FTP":
					string[] parts = text.Split(new char[] { ' ' }, 3);
					HttpFtpImageUploadStatus status;
					int left;
					if (parts.Length == 3 && Enum.TryParse(parts[0], out status) && int.TryParse(parts[1], out left))
					{
						RaiseOnUiThread(delegate
						{
							HttpFtpImageUploadProgressHandler handler = HttpFtpImageUploadProgress;
							if (handler != null)
								handler(this, new HttpFtpImageUploadProgreesEventArgs(status, parts[2], left));
						});
						return;
					}
					break;
			}
			RaiseOnUiThread(delegate { RaiseCodeResult(ReceivedSomethingUnexpectedTalkStream, HttpPutCodeResult.Result.ResultOk, (e.Name + " " + text).Trim()); });
		}

		private static bool TryParseReason(string text, out HttpPutCodeResult.Result reason)
		{
			return Enum.TryParse(text.Split(' ')[0], out reason) && Enum.IsDefined(typeof(HttpPutCodeResult.Result), reason);
		}

		private void RaiseCodeResult(HttpPutCodeHandler handler, HttpPutCodeResult.Result reason, string content)
		{
			if (handler != null)
				handler(this, new HttpPutCodeResult(reason, content));
		}

		/// <summary>Tells the ErrorArrived listeners (on the UI thread) that the device refused or failed something.</summary>
		private void RaiseError(string reason)
		{
			RaiseOnUiThread(delegate { RaiseCodeResult(ErrorArrived, HttpPutCodeResult.Result.CommandRejected, reason); });
		}

		/// <summary>Tells the GeneralProgressChanged listeners, on the UI thread.</summary>
		private void RaiseGeneralProgress(TaskProgressArgs args)
		{
			RaiseOnUiThread(delegate
			{
				ProgressReportHandler handler = GeneralProgressChanged;
				if (handler != null)
					handler(this, args);
			});
		}

		/// <summary>
		/// Runs a device operation on a worker whose caller keeps no handle to it; a failure is
		/// reported through ErrorArrived.
		/// </summary>
		private void StartReported(Action<SetupToolBusinessLayer> operation)
		{
			DeviceWorker worker = new DeviceWorker(this, delegate(DeviceWorker w) { operation(RequireConnection()); });
			ReportFailure(worker);
			worker.StartWorker();
		}

		/// <summary>Reports a failure of the worker through ErrorArrived (the device's reason when it refused).</summary>
		private void ReportFailure(WorkerThreadBase worker)
		{
			worker.Failed += delegate(object sender, TaskMessageArgs e)
			{
				Debug.print(this, Debug.DebugLevel.Warning, e.Message);
				RaiseCodeResult(ErrorArrived, HttpPutCodeResult.Result.CommandRejected, e.Message);
			};
		}

		#endregion
	}
}
