/*
 * Connects ManagerBase to a StandIn and checks the download of parameters and identity, applying
 * values and restoring defaults, dependency expressions, worker failures, image upload, and
 * commands the device takes or refuses. Parameters are read by path with CurrentParameter. Device
 * values are checked with ApplyAndReadBack or OnDevice. Worker results come through Run, where
 * null means success and a string carries the device's refusal.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.Data;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.Utils;
using Xunit;
using static SetupTool.Tests.StandIn;

namespace SetupTool.Tests
{
	/// <summary>ManagerBase (connection, identity, parameters) against the device stand-in (Reader.exe) on free loopback ports.</summary>
	public class ManagerTests
	{
		private const string GainPath = "/Camera/Gain";

		[Fact]
		public void ConnectAndDownload_FillsEveryKindOfParameterAndTheIdentity()
		{
			using (StandIn reader = new StandIn())
			{
				// Set before connecting, so the download must pick up 7 from the device.
				reader.Set(GainPath, "7");
				// The manager is built here rather than by Connect() so that the SetupsArrived
				// handler is attached before the download. Exactly one arrival is expected.
				ManagerBase manager = new ManagerBase();
				int arrived = 0;
				manager.SetupsArrived += delegate(SetupEventArgs e, TaskProgressMonitor monitor) { arrived++; };
				reader.Connect(manager);
				Assert.Equal(1, arrived);
				Assert.Equal(7, ((IntegerParameter)manager.CurrentParameter(GainPath)).Value);
				Assert.IsType<BooleanParameter>(manager.CurrentParameter("/1D Barcode/Code parsing/Advanced parsing"));
				Assert.IsType<EnumerationParameter>(manager.CurrentParameter("/1D Barcode/Code parsing/Mode"));
				Assert.IsType<TextParameter>(manager.CurrentParameter("/1D Barcode/Code parsing/Header"));
				Assert.IsType<DisplayParameter>(manager.CurrentParameter("/Info/Serial number"));
				// An unknown path gives null rather than throwing.
				Assert.Null(manager.CurrentParameter("/No such/Parameter"));
				Assert.Equal("reader-" + reader.Port, manager.SetupContainer.MainSetup.ContentDataObject("/Info/Device name").ValueString);
				Assert.Equal("5.0.0", manager.SetupContainer.MainSetup.ContentDataObject("/Info/Version").ValueString);
				// The default StandIn reports DM8600. IsDeviceIDOneOf is true when any listed id
				// matches, so the pair matches and DM300 alone does not.
				Assert.Equal(DeviceID.DM8600, manager.DeviceID);
				Assert.True(manager.IsDeviceIDOneOf(DeviceID.DM300, DeviceID.DM8600));
				Assert.False(manager.IsDeviceIDOneOf(DeviceID.DM300));
			}
		}

		[Fact]
		public void ApplyAndDefaultWorkers_StoreAChangedValueAndRestoreTheDefinitionDefaultOnTheDevice()
		{
			using (StandIn reader = new StandIn())
			{
				ManagerBase manager = reader.Connect();
				IntegerParameter gain = (IntegerParameter)manager.CurrentParameter(GainPath);
				gain.Value = 42;
				// A local change marks the manager as having changes before anything is applied.
				Assert.True(manager.AnyParameterChanges);
				Assert.Equal(new[] { "42" }, reader.ApplyAndReadBack(manager, GainPath));

				// The default worker puts the gain back to its DefaultValueString, both in the
				// manager and on the device.
				Assert.Null(Run(manager.GetDefaultWorker(string.Empty)));
				Assert.Equal(gain.DefaultValueString, gain.ValueString);
				Assert.Equal(new[] { gain.DefaultValueString }, reader.OnDevice(GainPath));
			}
		}

		[Fact]
		public void EvaluateExpression_FollowsTheDependency()
		{
			using (StandIn reader = new StandIn())
			{
				ManagerBase manager = reader.Connect();
				ContentParameter start = manager.CurrentParameter("/1D Barcode/Data Validation/Match String Validation/Start position");
				BooleanParameter enabled = (BooleanParameter)manager.CurrentParameter("/1D Barcode/Data Validation/Match String Validation/Enabled");
				// start.State is the start position's expression, and it depends on Enabled.
				// Evaluating it follows Enabled's value: false gives false and true gives true.
				Assert.Contains(enabled, manager.ExpressionDependsOn(start.State, start));
				enabled.Value = false;
				Assert.False(manager.EvaluateExpression(start.State, start));
				enabled.Value = true;
				Assert.True(manager.EvaluateExpression(start.State, start));
			}
		}

		[Fact]
		public void Worker_FailsWhenTheDeviceIsGone()
		{
			using (StandIn reader = new StandIn())
			{
				ManagerBase manager = reader.Connect();
				// Once the device process is killed, a get-all worker returns a non-null error.
				reader.Kill();
				Assert.NotNull(Run(manager.GetGetAllWorker()));
			}
		}

		[Fact]
		public void ImageUpload_IsReadAsAGoodOrMissedReadWithTheUploadedImage()
		{
			// GetTempFileName creates the file, and a 40 by 30 PNG is written to it. The uploaded
			// image's snapshot must keep the width 40.
			string png = Path.GetTempFileName();
			using (Bitmap bitmap = new Bitmap(40, 30))
				bitmap.Save(png, ImageFormat.Png);
			// The stand-in has no codes: the result element tells a missed read of image 1.
			using (StandIn reader = new StandIn("DM8600", ""))
			{
				ManagerBase manager = reader.Connect();
				DataManReadResult read = null;
				Snapshot snapshot = null;
				manager.CodeReadArrived += delegate(object sender, SetupToolBusinessLayer.CodeReadEventArgs e) { read = e.Result; };
				manager.SnapshotArrived += delegate(object sender, SetupToolBusinessLayer.SnapShotEventArgs e) { snapshot = e.Snapshot; };
				Assert.Null(Run(manager.GetImageUploadWorker(png)));
				WaitFor(() => snapshot != null);

				// Comparing the three fields as one array reports them together: an empty code,
				// image 1 and status NotAvailable.
				Assert.Equal(new object[] { "", 1, DataManResultAvailability.NotAvailable }, new object[] { read.CodeString, read.ImageID, read.GeneralStatus });
				Assert.Equal(40, snapshot.SnapshotImageWidth);
			}
			File.Delete(png);
		}

		[Fact]
		public void DeviceCommands_AreTakenOrRefusedByTheDevice_ARefusedFirmwareKeepsTheConnection()
		{
			// GetTempFileName creates a zero-byte file, used below as a firmware image the device
			// refuses.
			string empty = Path.GetTempFileName();
			using (StandIn reader = new StandIn())
			{
				ManagerBase manager = reader.Connect();
				Bitmap code = null;
				manager.vsBmpArrived += delegate(object sender, ManagerBase.vsBmpEventArgs e) { code = e.vsBmp; };
				// The worker succeeds, and the bitmap arrives through vsBmpArrived.
				Assert.Null(Run(manager.GetVsBmpWorker(true)));
				WaitFor(() => code != null);

				manager.TransmitSetInputLine(1, true);
				manager.TransmitTrainFocus();
				manager.StartSerialTriggerWorker(TriggerState.Status);
				manager.TransmitMoveReadSetup(1, 0, manager.SetupContainer);
				string[] taken = { "input 1 ON", "focus TRAIN", "trigger STATUS", "readsetup MOVE 1 0" };
				// The device log is fetched once per poll and each command text is looked for in
				// it. The wait ends when all four are logged.
				WaitFor(() => Array.TrueForAll(taken, manager.GetDeviceLog().Contains));
				Assert.DoesNotContain("read 1", manager.GetDeviceLog());

				// Refusals come back as Run's message, first for FTP and then for the empty
				// firmware file. The refused firmware leaves the connection up, and a get-all
				// still succeeds.
				Assert.Equal("no FTP server reachable", Run(manager.GetTransmitFtpTransferNowWorker()));
				Assert.Equal("empty firmware file", Run(manager.GetFirmwareUpdateWorker(manager.DeviceID, empty)));
				Assert.True(manager.Connected);
				Assert.Null(Run(manager.GetGetAllWorker()));
			}
			File.Delete(empty);
		}
	}
}
