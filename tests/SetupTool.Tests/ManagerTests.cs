using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.Data;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.Utils;
using Xunit;

// The test classes run one after another: Mono's WinForms deadlocks when controls are made and pumped
// on several threads at once, and the tests share the user's registry and the UI language.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SetupTool.Tests
{
	/// <summary>ManagerBase (connection, identity, parameters) against the device stand-in (Reader.exe) on free loopback ports.</summary>
	public class ManagerTests
	{
		private const string GainPath = "/Camera/Gain";

		/// <summary>Runs Reader.exe (device type DM8600) on a free port of 127.0.0.1 until disposed.</summary>
		private sealed class StandIn : IDisposable
		{
			public readonly int Port;
			private readonly Process mProcess;

			public StandIn()
			{
				TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
				listener.Start();
				Port = ((IPEndPoint)listener.LocalEndpoint).Port;
				listener.Stop();
				string exe = Path.Combine(Path.GetDirectoryName(typeof(ManagerTests).Assembly.Location), "Reader.exe");
				string arguments = "--port " + Port + " --type DM8600";
				bool mono = Type.GetType("Mono.Runtime") != null;
				ProcessStartInfo psi = new ProcessStartInfo(mono ? "mono" : exe, mono ? "\"" + exe + "\" " + arguments : arguments);
				psi.UseShellExecute = false;
				psi.RedirectStandardOutput = true;
				mProcess = Process.Start(psi);
				Assert.StartsWith("reader listening", mProcess.StandardOutput.ReadLine());
			}

			public void Dispose()
			{
				if (!mProcess.HasExited)
				{
					mProcess.Kill();
					mProcess.WaitForExit(5000);
				}
			}
		}

		/// <summary>Connects a new manager to the stand-in and waits for its trees.</summary>
		private static ManagerBase Connect(StandIn reader)
		{
			ManagerBase manager = new ManagerBase();
			ConnectionParameters cp = new ConnectionParameters();
			cp.ConnectionMethod = ConnectionMethod.Network;
			cp.IPAddress = IPAddress.Loopback;
			cp.HttpPortNumber = reader.Port;
			int arrived = 0;
			manager.SetupsArrived += delegate(SetupEventArgs e, TaskProgressMonitor monitor) { arrived++; };
			Assert.Null(Run(manager.GetConnectAndDownloadWorker(cp, DeviceConnectionType.nothingSpecial)));
			Assert.Equal(1, arrived);
			Assert.True(manager.Connected);
			return manager;
		}

		/// <summary>Runs the worker; returns null when it completed, else the Failed message (or "cancelled").</summary>
		private static string Run(WorkerThreadBase worker)
		{
			string outcome = "no end";
			ManualResetEvent done = new ManualResetEvent(false);
			worker.Completed += delegate { outcome = null; done.Set(); };
			worker.Cancelled += delegate { outcome = "cancelled"; done.Set(); };
			worker.Failed += delegate(object sender, TaskMessageArgs e) { outcome = e.Message ?? ""; done.Set(); };
			worker.StartWorker();
			Assert.True(done.WaitOne(20000), "worker did not end");
			return outcome;
		}

		/// <summary>Waits until the condition holds (at most 20 s).</summary>
		private static void WaitFor(Func<bool> condition)
		{
			DateTime end = DateTime.Now.AddSeconds(20);
			while (!condition() && DateTime.Now < end)
				Thread.Sleep(20);
			Assert.True(condition(), "timed out");
		}

		[Fact]
		public void ConnectAndDownload_FillsEveryKindOfParameter()
		{
			using (StandIn reader = new StandIn())
			{
				using (SetupToolBusinessLayer layer = new SetupToolBusinessLayer())
				{
					layer.Connect("127.0.0.1", reader.Port);
					layer.SetParameter(GainPath, "7");
				}
				ManagerBase manager = Connect(reader);
				Assert.Equal(7, ((IntegerParameter)manager.CurrentParameter(GainPath)).Value);
				Assert.IsType<BooleanParameter>(manager.CurrentParameter("/1D Barcode/Code parsing/Advanced parsing"));
				Assert.IsType<EnumerationParameter>(manager.CurrentParameter("/1D Barcode/Code parsing/Mode"));
				Assert.IsType<TextParameter>(manager.CurrentParameter("/1D Barcode/Code parsing/Header"));
				Assert.IsType<DisplayParameter>(manager.CurrentParameter("/Communication/Interfaces/Bluetooth/Chip address"));
				Assert.Null(manager.CurrentParameter("/No such/Parameter"));
				Assert.Equal("reader-" + reader.Port, manager.SetupContainer.MainSetup.ContentDataObject("/Info/Device name").ValueString);
				Assert.Equal("5.0.0", manager.SetupContainer.MainSetup.ContentDataObject("/Info/Version").ValueString);
				manager.Dispose();
			}
		}

		[Fact]
		public void IsDeviceIDOneOf_NamesTheStandInsDeviceType()
		{
			using (StandIn reader = new StandIn())
			{
				ManagerBase manager = Connect(reader);
				Assert.Equal(DeviceID.DM8600, manager.DeviceID);
				Assert.True(manager.IsDeviceIDOneOf(DeviceID.DM300, DeviceID.DM8600));
				Assert.False(manager.IsDeviceIDOneOf(DeviceID.DM300));
				manager.Dispose();
			}
		}

		[Fact]
		public void ApplyWorker_StoresAChangedValueThatAFreshConnectionReadsBack()
		{
			using (StandIn reader = new StandIn())
			{
				ManagerBase manager = Connect(reader);
				((IntegerParameter)manager.CurrentParameter(GainPath)).Value = 42;
				Assert.True(manager.AnyParameterChanges);
				Assert.Null(Run(manager.GetApplyWorker()));
				Assert.False(manager.AnyParameterChanges);
				manager.Dispose();

				ManagerBase fresh = Connect(reader);
				Assert.Equal(42, ((IntegerParameter)fresh.CurrentParameter(GainPath)).Value);
				fresh.Dispose();
			}
		}

		[Fact]
		public void DefaultWorker_RestoresTheDefinitionDefault()
		{
			using (StandIn reader = new StandIn())
			{
				ManagerBase manager = Connect(reader);
				IntegerParameter gain = (IntegerParameter)manager.CurrentParameter(GainPath);
				gain.Value = 42;
				Assert.Null(Run(manager.GetApplyWorker()));
				Assert.Null(Run(manager.GetDefaultWorker(string.Empty)));
				Assert.Equal(gain.DefaultValueString, gain.ValueString);
				manager.Dispose();

				ManagerBase fresh = Connect(reader);
				Assert.Equal(gain.DefaultValueString, fresh.CurrentParameter(GainPath).ValueString);
				fresh.Dispose();
			}
		}

		[Fact]
		public void EvaluateExpression_FollowsTheDependency()
		{
			using (StandIn reader = new StandIn())
			{
				ManagerBase manager = Connect(reader);
				ContentParameter start = manager.CurrentParameter("/1D Barcode/Data Validation/Match String Validation/Start position");
				BooleanParameter enabled = (BooleanParameter)manager.CurrentParameter("/1D Barcode/Data Validation/Match String Validation/Enabled");
				Assert.Contains(enabled, manager.ExpressionDependsOn(start.State, start));
				enabled.Value = false;
				Assert.False(manager.EvaluateExpression(start.State, start));
				enabled.Value = true;
				Assert.True(manager.EvaluateExpression(start.State, start));
				manager.Dispose();
			}
		}

		[Fact]
		public void Worker_FailsWhenTheDeviceIsGone()
		{
			ManagerBase manager;
			using (StandIn reader = new StandIn())
			{
				manager = Connect(reader);
			}
			Assert.NotNull(Run(manager.GetGetAllWorker()));
			manager.Dispose();
		}

		[Fact]
		public void ImageUpload_IsReadAsAGoodOrMissedReadWithTheUploadedImage()
		{
			string png = Path.GetTempFileName();
			using (Bitmap bitmap = new Bitmap(40, 30))
				bitmap.Save(png, ImageFormat.Png);
			using (StandIn reader = new StandIn())
			{
				ManagerBase manager = Connect(reader);
				DataManReadResult read = null;
				Snapshot snapshot = null;
				manager.CodeReadArrived += delegate(object sender, SetupToolBusinessLayer.CodeReadEventArgs e) { read = e.Result; };
				manager.SnapshotArrived += delegate(object sender, SetupToolBusinessLayer.SnapShotEventArgs e) { snapshot = e.Snapshot; };
				Assert.Null(Run(manager.GetImageUploadWorker(png)));
				WaitFor(() => snapshot != null);

				// The stand-in has no codes file: the result element tells a missed read of image 1.
				Assert.Equal(new object[] { "", 1, DataManResultAvailability.NotAvailable }, new object[] { read.CodeString, read.ImageID, read.GeneralStatus });
				Assert.Equal(40, snapshot.SnapshotImageWidth);
				manager.Dispose();
			}
			File.Delete(png);
		}

		[Fact]
		public void DeviceCommands_AreTakenOrRefusedByTheDevice_ARefusedFirmwareKeepsTheConnection()
		{
			string empty = Path.GetTempFileName();
			using (StandIn reader = new StandIn())
			{
				ManagerBase manager = Connect(reader);
				Bitmap code = null;
				manager.vsBmpArrived += delegate(object sender, ManagerBase.vsBmpEventArgs e) { code = e.vsBmp; };
				Assert.Null(Run(manager.GetVsBmpWorker(true)));
				WaitFor(() => code != null);

				manager.TransmitSetInputLine(1, true);
				manager.TransmitTrainFocus();
				manager.StartSerialTriggerWorker(TriggerState.Status);
				manager.TransmitMoveReadSetup(1, 0, manager.SetupContainer);
				string[] taken = { "input 1 ON", "focus TRAIN", "trigger STATUS", "readsetup MOVE 1 0" };
				WaitFor(() => Array.TrueForAll(taken, manager.GetDeviceLog().Contains));
				Assert.DoesNotContain("read 1", manager.GetDeviceLog());

				Assert.Equal("no FTP server reachable", Run(manager.GetTransmitFtpTransferNowWorker()));
				Assert.Equal("empty firmware file", Run(manager.GetFirmwareUpdateWorker(manager.DeviceID, empty)));
				Assert.True(manager.Connected);
				Assert.Null(Run(manager.GetGetAllWorker()));
				manager.Dispose();
			}
			File.Delete(empty);
		}
	}
}
