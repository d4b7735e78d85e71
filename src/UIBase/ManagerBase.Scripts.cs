using System;
using System.Collections.Generic;
using System.Threading;

using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UIBase
{
	/// <summary>Data formatting and scripts: the formatting test, the device's scripts; read setups and the table view's rows.</summary>
	public partial class ManagerBase
	{
		#region Fields

		private readonly List<TableViewNode> mTableViewCollection = new List<TableViewNode>();

		#endregion

		#region Events

		/// <summary>The result of GetFormattingTestWorker: the last read formatted as the device now formats.</summary>
		public event SetupToolBusinessLayer.CodeHandler FormattingTestArrived;

		/// <summary>A script came from the device (GetLegacyDataFormattingScript).</summary>
		public event SetupToolBusinessLayer.ScriptChangedHandler ScriptChanged;

		#endregion

		#region Properties

		/// <summary>The rows of the table view of all parameters (filled by the main window, read by the table view panes).</summary>
		public List<TableViewNode> TableViewCollection
		{
			get { return mTableViewCollection; }
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Has the device format its last read again with the current settings and scripts; the
		/// next result is raised as FormattingTestArrived instead of CodeReadArrived. The flag is
		/// accepted for the callers, which always pass true.
		/// </summary>
		public DeviceWorker GetFormattingTestWorker(bool useLastRead)
		{
			DeviceWorker formattingTestWorker = new DeviceWorker(this, delegate(DeviceWorker worker)
			{
				SetupToolBusinessLayer layer = RequireConnection();
				Interlocked.Exchange(ref mFormattingTestPending, 1);
				try
				{
					layer.FormattingTest();
				}
				catch
				{
					Interlocked.Exchange(ref mFormattingTestPending, 0);
					throw;
				}
			});
			ReportFailure(formattingTestWorker);
			return formattingTestWorker;
		}

		/// <summary>
		/// Sends a script to the device, here and now; reason tells ResultOk, or CommandRejected
		/// with the device's reason (or the connection's failure).
		/// </summary>
		public void PutDataFormattingScript(ScriptType scriptType, string script, out HttpPutCodeResult reason)
		{
			try
			{
				RequireConnection().PutScript(scriptType.ToString(), script);
				mSetupContainer.Scripts.SetScript(scriptType, script);
				reason = new HttpPutCodeResult(HttpPutCodeResult.Result.ResultOk, string.Empty);
			}
			catch (Exception ex)
			{
				if (!(ex is System.IO.IOException || ex is TimeoutException || ex is Business.Wire.WireCommandException))
					throw;
				Debug.print(this, Debug.DebugLevel.Warning, ex);
				reason = new HttpPutCodeResult(HttpPutCodeResult.Result.CommandRejected, ex.Message);
			}
		}

		/// <summary>Reads the data formatting script from the device and raises ScriptChanged with it.</summary>
		public void GetLegacyDataFormattingScript()
		{
			string script = RequireConnection().GetScript(ScriptType.DataFormatting.ToString());
			SetupToolBusinessLayer.ScriptChangedHandler handler = ScriptChanged;
			if (handler != null)
				handler(this, new SetupToolBusinessLayer.ScriptChangedEventArgs(ScriptType.DataFormatting, script));
		}

		/// <summary>The definitions of the script functions the device offers (for the script editor).</summary>
		public string GetJavaScriptDefinitions()
		{
			return RequireConnection().GetScript("Definitions");
		}

		/// <summary>
		/// Moves the read setup setupId to the place toIndex on the device, then reads the values
		/// of all setups again, here and now. A refusal comes as ErrorArrived.
		/// </summary>
		public void TransmitMoveReadSetup(int setupId, int toIndex, SetupContainer setupContainer)
		{
			try
			{
				SetupToolBusinessLayer layer = RequireConnection();
				layer.SendCommand("READSETUP MOVE " + setupId + " " + toIndex);
				lock (SetupToolBusinessLayer.SetupContainerLockObject)
					TakeValues(layer.GetAll());
				mAnyParameterChanges = true;
			}
			catch (Exception ex)
			{
				if (!(ex is System.IO.IOException || ex is TimeoutException || ex is Business.Wire.WireCommandException))
					throw;
				Debug.print(this, Debug.DebugLevel.Warning, ex);
				RaiseError(ex.Message);
			}
		}

		#endregion

		#region Internal methods

		/// <summary>Makes setup the active read setup (see ReadSetupManager.ChangeActiveSetup).</summary>
		internal void SetCurrentSetup(SetupTree setup)
		{
			mCurrentSetup = setup;
		}

		#endregion
	}
}
