using System;
using System.IO;
using System.Text.RegularExpressions;

using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.Data;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UIBase
{
	/// <summary>What GetSaveConfigWorker writes: a configuration file, or a backup of the device.</summary>
	public enum SaveConfigType
	{
		ConfigFile,
		DeviceConfiguration
	}

	/// <summary>
	/// Files: configurations the user saves and opens (and backup/restore of the device), firmware,
	/// licences and the device log. Licences are the device's to decide on; a refusal fails the
	/// worker with the device's reason and is reported through ErrorArrived.
	/// </summary>
	public partial class ManagerBase
	{
		#region Nested types

		public class SaveConfigWorker : DeviceWorker
		{
			internal SaveConfigWorker(ManagerBase manager, Action<DeviceWorker> work) : base(manager, work) { }
		}

		public class OpenConfigWorker : DeviceWorker
		{
			internal OpenConfigWorker(ManagerBase manager, Action<DeviceWorker> work) : base(manager, work) { }
		}

		/// <summary>Uploads a firmware file; the device then reboots.</summary>
		public class FirmwareUpdateWorker : DeviceWorker
		{
			private readonly DeviceVersion mCurrentVersion;

			internal FirmwareUpdateWorker(ManagerBase manager, Action<DeviceWorker> work) : base(manager, work)
			{
				mCurrentVersion = manager.DeviceVersion;
			}

			/// <summary>
			/// -1 when the version in the file's name is older than the device's firmware, 1 when it
			/// is newer, 0 when it is the same or the name holds no version.
			/// </summary>
			public int CompareWithCurrentFirmware(string path)
			{
				string version = FirmwareVersionOfFile(path);
				return version == null ? 0 : Math.Sign(new DeviceVersion(version).CompareTo(mCurrentVersion));
			}
		}

		public class LicenseBitUploadWorker : DeviceWorker
		{
			internal LicenseBitUploadWorker(ManagerBase manager, Action<DeviceWorker> work) : base(manager, work) { }
		}

		public class VericodeSetLicenseWorker : DeviceWorker
		{
			internal VericodeSetLicenseWorker(ManagerBase manager, Action<DeviceWorker> work) : base(manager, work) { }
		}

		#endregion

		#region Fields

		private DeviceWorker mFirmwareWorker;

		#endregion

		#region Public methods

		/// <summary>
		/// Writes the device's configuration to fileName, after the values set here have reached
		/// the device. The device's configuration holds every value; includeSecret and the type
		/// (a configuration file or a device backup) are accepted for the callers.
		/// </summary>
		public SaveConfigWorker GetSaveConfigWorker(string fileName, bool includeSecret, SaveConfigType type)
		{
			return new SaveConfigWorker(this, delegate(DeviceWorker worker)
			{
				FlushTransmitQueue();
				File.WriteAllBytes(fileName, RequireConnection().GetConfiguration());
			});
		}

		/// <summary>Sends the configuration file to the device and reads its values again.</summary>
		public OpenConfigWorker GetOpenConfigWorker(string path)
		{
			return new OpenConfigWorker(this, delegate(DeviceWorker worker)
			{
				byte[] configuration = File.ReadAllBytes(path);
				SetupToolBusinessLayer layer = RequireConnection();
				FlushTransmitQueue();
				layer.PutConfiguration(configuration);
				System.Collections.Generic.Dictionary<string, string> values = layer.GetAll();
				worker.OnCallerThread(delegate { TakeValues(values); });
				mAnyParameterChanges = true;
			});
		}

		/// <summary>The bytes of a firmware file; null when it cannot be read.</summary>
		public byte[] GetFirmwareBytes(string path)
		{
			try
			{
				return File.ReadAllBytes(path);
			}
			catch (Exception ex)
			{
				if (!(ex is IOException || ex is UnauthorizedAccessException))
					throw;
				Debug.print(this, Debug.DebugLevel.Error, ex);
				return null;
			}
		}

		/// <summary>
		/// Uploads the firmware file; the device's stages come as progress and MessageArrived, the
		/// last progress message is the new version (also DeviceVersion). Once the worker has
		/// ended, ConnectionLost follows when the device closed the connection (it reboots after
		/// an update). A refusal comes as ErrorArrived.
		/// </summary>
		public FirmwareUpdateWorker GetFirmwareUpdateWorker(DeviceID deviceId, string path)
		{
			SetupToolBusinessLayer updated = null;
			FirmwareUpdateWorker firmwareWorker = new FirmwareUpdateWorker(this, delegate(DeviceWorker worker)
			{
				byte[] firmware = File.ReadAllBytes(path);
				SetupToolBusinessLayer layer = RequireConnection();
				worker.Progress(0, 100, 0, UIResources.GetString("FirmwareFileUpload") + ": " + Path.GetFileName(path));
				worker.CheckCancel();
				string version;
				mFirmwareWorker = worker;
				try
				{
					int secondsToReboot;
					version = layer.UploadFirmware(Path.GetFileName(path), firmware, out secondsToReboot);
				}
				catch
				{
					if (!layer.Connected)
						updated = layer;
					throw;
				}
				finally
				{
					mFirmwareWorker = null;
				}
				updated = layer;
				mDeviceVersion = new DeviceVersion(version);
				worker.Progress(0, 100, 100, version);
			});
			EventHandler closed = delegate
			{
				if (updated != null)
					layer_ConnectionLost(updated, EventArgs.Empty);
			};
			firmwareWorker.Completed += closed;
			firmwareWorker.Failed += delegate { closed(this, EventArgs.Empty); };
			ReportFailure(firmwareWorker);
			return firmwareWorker;
		}

		/// <summary>Sends a licence key (from a licence file) to the device.</summary>
		public LicenseBitUploadWorker GetLicenseBitUploadWorker(string licenseKey)
		{
			LicenseBitUploadWorker licenseWorker = new LicenseBitUploadWorker(this, delegate(DeviceWorker worker)
			{
				worker.Progress(0, 100, 0, string.Empty);
				RequireConnection().UploadLicenseKey(licenseKey);
				worker.Progress(0, 100, 100, string.Empty);
			});
			ReportFailure(licenseWorker);
			return licenseWorker;
		}

		/// <summary>Sends the licence key of the licensed symbology to the device.</summary>
		public VericodeSetLicenseWorker SetVericodeLicenseWorker(string key)
		{
			VericodeSetLicenseWorker licenseWorker = new VericodeSetLicenseWorker(this, delegate(DeviceWorker worker)
			{
				RequireConnection().SendCommand("LICENSE VERICODE " + key);
			});
			ReportFailure(licenseWorker);
			return licenseWorker;
		}

		/// <summary>The licensed symbology's key the device holds; throws when the device refuses to tell it.</summary>
		public string GetVeriCodeKey()
		{
			return RequireConnection().SendCommand("LICENSE GETKEY VERICODE");
		}

		/// <summary>The device's log.</summary>
		public string GetDeviceLog()
		{
			return RequireConnection().GetDeviceLog();
		}

		/// <summary>Deletes the device's log; a refusal comes as ErrorArrived.</summary>
		public void TransmitDeleteDebugLog()
		{
			StartReported(delegate(SetupToolBusinessLayer layer) { layer.DeleteDeviceLog(); });
		}

		#endregion

		#region Private methods

		/// <summary>The version in a firmware file's name ("x.y.z"), or null.</summary>
		private static string FirmwareVersionOfFile(string path)
		{
			Match version = Regex.Match(Path.GetFileName(path), @"\d+(\.\d+)+");
			return version.Success ? version.Value : null;
		}

		/// <summary>A firmware stage the device reports ("&lt;stage&gt; &lt;percent&gt;") during an upload.</summary>
		private void FirmwareStageArrived(string text)
		{
			string[] parts = text.Split(' ');
			string stage = parts[0] == "Extract" ? UIResources.GetString("FirmwareFileExtract")
				: parts[0] == "Burn" ? UIResources.GetString("FirmwareFileFlash") : parts[0];
			int percent;
			DeviceWorker worker = mFirmwareWorker;
			if (worker != null && parts.Length > 1 && int.TryParse(parts[1], out percent))
				worker.Progress(0, 100, Math.Min(percent, 99), stage);
			RaiseOnUiThread(delegate { RaiseCodeResult(MessageArrived, HttpPutCodeResult.Result.ResultOk, stage); });
		}

		#endregion
	}
}
