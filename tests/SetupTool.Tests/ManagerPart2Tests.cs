using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.Business.Wire;
using Cognex.GalnoRia.DataMan.Data;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
using Xunit;

namespace SetupTool.Tests
{
	/// <summary>ManagerBase part 2 (reads, files, firmware, licences, logs, formatting) against the device stand-in on loopback.</summary>
	public class ManagerPart2Tests
	{
		private const string GainPath = "/Camera/Gain";

		/// <summary>Runs Reader.exe (DM8600, reading the codes ABC123 and XYZ789 in turn) on a free port of 127.0.0.1.</summary>
		private sealed class StandIn : IDisposable
		{
			public readonly int Port;
			private readonly Process mProcess;
			private readonly string mCodes = Path.GetTempFileName();

			public StandIn()
			{
				File.WriteAllLines(mCodes, new string[] { "ABC123", "XYZ789" });
				TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
				listener.Start();
				Port = ((IPEndPoint)listener.LocalEndpoint).Port;
				listener.Stop();
				string exe = Path.Combine(Path.GetDirectoryName(typeof(ManagerPart2Tests).Assembly.Location), "Reader.exe");
				string arguments = "--port " + Port + " --type DM8600 --codes \"" + mCodes + "\"";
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
				File.Delete(mCodes);
			}
		}

		private static ManagerBase Connect(StandIn reader)
		{
			ManagerBase manager = new ManagerBase();
			ConnectionParameters cp = new ConnectionParameters();
			cp.ConnectionMethod = ConnectionMethod.Network;
			cp.IPAddress = IPAddress.Loopback;
			cp.HttpPortNumber = reader.Port;
			Assert.Null(Run(manager.GetConnectAndDownloadWorker(cp, DeviceConnectionType.nothingSpecial)));
			return manager;
		}

		/// <summary>Runs the worker; null when it completed, else the Failed message (or "cancelled").</summary>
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

		/// <summary>Waits until the condition holds (at most 10 s).</summary>
		private static void WaitFor(Func<bool> condition)
		{
			for (int i = 0; i < 200 && !condition(); i++)
				Thread.Sleep(50);
			Assert.True(condition(), "condition not met in time");
		}

		[Fact]
		public void Trigger_RaisesCodeReadArrivedWithTheNextCodeAndASnapshot()
		{
			using (StandIn reader = new StandIn())
			{
				ManagerBase manager = Connect(reader);
				List<string> codes = new List<string>();
				List<Snapshot> snapshots = new List<Snapshot>();
				TriggerState told = TriggerState.Status;
				manager.OnBeforeManualTrigger += delegate(TriggerState state) { told = state; };
				manager.CodeReadArrived += delegate(object sender, SetupToolBusinessLayer.CodeReadEventArgs e) { lock (codes) codes.Add(e.Result.CodeString); };
				manager.SnapshotArrived += delegate(object sender, SetupToolBusinessLayer.SnapShotEventArgs e) { lock (snapshots) snapshots.Add(e.Snapshot); };

				manager.StartSerialTriggerWorker(TriggerState.On);
				WaitFor(() => snapshots.Count == 1);
				manager.StartSerialTriggerWorker(TriggerState.On);
				WaitFor(() => snapshots.Count == 2);

				Assert.Equal(TriggerState.On, told);
				Assert.Equal(new string[] { "ABC123", "XYZ789" }, codes.ToArray());
				Assert.True(snapshots[0].HasSnapshotImage);
				Assert.True(snapshots[0].SnapshotImageWidth > 0);
				manager.Dispose();
			}
		}

		[Fact]
		public void CanTrainCodeOrImage_FollowsTheLastReadAndTrainingActive()
		{
			using (StandIn reader = new StandIn())
			{
				ManagerBase manager = Connect(reader);
				bool code, image;
				manager.CanTrainCodeOrImage(out code, out image);
				Assert.False(code || image);

				List<CanTrainChangedEventArgs> changes = new List<CanTrainChangedEventArgs>();
				manager.CanTrainChanged += delegate(object sender, CanTrainChangedEventArgs e) { lock (changes) changes.Add(e); };
				manager.StartSerialTriggerWorker(TriggerState.On);
				WaitFor(() => changes.Count == 1);
				Assert.True(changes[0].CanTrainCode && changes[0].CanTrainImage);

				manager.TrainingActive = true;
				Assert.Equal(2, changes.Count);
				Assert.False(changes[1].CanTrainCode || changes[1].CanTrainImage);
				manager.Dispose();
			}
		}

		[Fact]
		public void SaveConfig_ThenOpenOnADefaultedDevice_RestoresAChangedValue()
		{
			using (StandIn reader = new StandIn())
			{
				string file = Path.GetTempFileName();
				try
				{
					ManagerBase manager = Connect(reader);
					IntegerParameter gain = (IntegerParameter)manager.CurrentParameter(GainPath);
					gain.Value = 42;
					Assert.Null(Run(manager.GetSaveConfigWorker(file, false, SaveConfigType.ConfigFile)));
					Assert.Null(Run(manager.GetDefaultWorker(string.Empty)));
					Assert.Equal(gain.DefaultValueString, gain.ValueString);

					Assert.Null(Run(manager.GetOpenConfigWorker(file)));
					Assert.Equal(42, gain.Value);
					manager.Dispose();

					ManagerBase fresh = Connect(reader);
					Assert.Equal(42, ((IntegerParameter)fresh.CurrentParameter(GainPath)).Value);
					fresh.Dispose();
				}
				finally
				{
					File.Delete(file);
				}
			}
		}

		[Fact]
		public void AutoTransmitParameterDisabler_KeepsAValueFromTheDeviceUntilSentByAWorker()
		{
			using (StandIn reader = new StandIn())
			{
				ManagerBase manager = Connect(reader);
				IntegerParameter gain = (IntegerParameter)manager.CurrentParameter(GainPath);
				using (new AutoTransmitParameterDisabler(manager))
					gain.Value = 9;
				using (SetupToolBusinessLayer layer = new SetupToolBusinessLayer())
				{
					layer.Connect("127.0.0.1", reader.Port);
					Assert.NotEqual("9", layer.GetParameter(GainPath));
					ContentParameterCollection values = new ContentParameterCollection();
					values.Add(gain);
					Assert.Null(Run(manager.GetParameterValueUpdateWorkerM(values)));
					Assert.Equal("9", layer.GetParameter(GainPath));
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void FirmwareUpdate_CompletesWithTheNewVersionReported()
		{
			using (StandIn reader = new StandIn())
			{
				string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
				Directory.CreateDirectory(folder);
				try
				{
					string firmware = Path.Combine(folder, "firmware_5.2.1.bin");
					string older = Path.Combine(folder, "firmware_4.9.0.bin");
					string empty = Path.Combine(folder, "firmware_6.0.0.bin");
					File.WriteAllBytes(firmware, new byte[] { 1, 2, 3 });
					File.WriteAllBytes(empty, new byte[0]);
					ManagerBase manager = Connect(reader);
					ManagerBase.FirmwareUpdateWorker worker = manager.GetFirmwareUpdateWorker(manager.DeviceID, firmware);
					Assert.Equal(1, worker.CompareWithCurrentFirmware(firmware));
					Assert.Equal(-1, worker.CompareWithCurrentFirmware(older));
					string lastMessage = null;
					worker.ProgressChanged += delegate(object sender, TaskProgressArgs e) { lastMessage = e.Message; };
					bool lost = false;
					manager.ConnectionLost += delegate { lost = true; };
					Assert.Null(Run(worker));
					Assert.Equal("5.2.1", lastMessage);
					Assert.Equal(new DeviceVersion("5.2.1"), manager.DeviceVersion);
					Assert.True(lost);
					Assert.False(manager.Connected);

					ManagerBase fresh = Connect(reader);
					Assert.Equal(new DeviceVersion("5.2.1"), fresh.DeviceVersion);
					Assert.Equal("empty firmware file", Run(fresh.GetFirmwareUpdateWorker(fresh.DeviceID, empty)));
					fresh.Dispose();
				}
				finally
				{
					Directory.Delete(folder, true);
				}
			}
		}

		[Fact]
		public void Licences_AreRefusedByTheDeviceAndReported()
		{
			using (StandIn reader = new StandIn())
			{
				ManagerBase manager = Connect(reader);
				List<string> errors = new List<string>();
				manager.ErrorArrived += delegate(object sender, HttpPutCodeResult e)
				{
					Assert.Equal(HttpPutCodeResult.Result.CommandRejected, e.Reason);
					lock (errors) errors.Add(e.Content);
				};

				Assert.Equal("licence requests are refused", Run(manager.SetVericodeLicenseWorker("ABCD-1234")));
				Assert.Equal("licence requests are refused", Run(manager.GetLicenseBitUploadWorker("0123456789ABCDEF")));
				Assert.Throws<WireCommandException>(() => manager.GetVeriCodeKey());

				WaitFor(() => errors.Count == 2);
				Assert.Equal(new string[] { "licence requests are refused", "licence requests are refused" }, errors.ToArray());
				manager.Dispose();
			}
		}

		[Fact]
		public void DeviceLog_IsFetchedAndDeleted()
		{
			using (StandIn reader = new StandIn())
			{
				ManagerBase manager = Connect(reader);
				Assert.Contains("power on", manager.GetDeviceLog());
				manager.TransmitDeleteDebugLog();
				WaitFor(() => manager.GetDeviceLog() == string.Empty);
				manager.Dispose();
			}
		}

		[Fact]
		public void FormattingTest_ReturnsTheFormattedStringAsFormattingTestArrived()
		{
			using (StandIn reader = new StandIn())
			{
				ManagerBase manager = Connect(reader);
				List<string> reads = new List<string>();
				List<string> tests = new List<string>();
				manager.CodeReadArrived += delegate(object sender, SetupToolBusinessLayer.CodeReadEventArgs e) { lock (reads) reads.Add(e.Result.CodeString); };
				manager.FormattingTestArrived += delegate(object sender, SetupToolBusinessLayer.CodeReadEventArgs e) { lock (tests) tests.Add(e.Result.CodeString); };

				manager.StartSerialTriggerWorker(TriggerState.On);
				WaitFor(() => reads.Count == 1);
				Assert.Null(Run(manager.GetFormattingTestWorker(true)));
				WaitFor(() => tests.Count == 1);

				Assert.Equal("XYZ789", tests[0]);
				Assert.Equal(new string[] { "ABC123" }, reads.ToArray());
				manager.Dispose();
			}
		}

		[Fact]
		public void ReadSetupManager_ChangesOnlyToAnExistingSetupWhileManualChangingIsOn()
		{
			using (StandIn reader = new StandIn())
			{
				ManagerBase manager = Connect(reader);
				SetupTree second = manager.SetupContainer.AddSetup(1);
				System.Windows.Forms.ComboBox selector = new System.Windows.Forms.ComboBox();
				MainGuiManager main = new MainGuiManager(null);
				main.SelectDevice(manager);
				ReadSetupManager setups = new ReadSetupManager(selector, main);
				setups.RefreshSetupSelectorGui();
				int changes = 0;
				setups.OnSetupChanged += delegate { changes++; };
				Assert.Equal(manager.SetupContainer.AllPublicSetups.Count, selector.Items.Count);

				setups.ChangeActiveSetup(99, this);
				setups.EnableManualSetupChanging(false);
				setups.ChangeActiveSetup(second.Id, this);
				Assert.Equal(0, changes);
				Assert.NotSame(second, manager.CurrentSetup);

				setups.EnableManualSetupChanging(true);
				setups.ChangeActiveSetup(second.Id, this);
				Assert.Equal(1, changes);
				Assert.Same(second, manager.CurrentSetup);
				Assert.Same(second, selector.SelectedItem);
				setups.UnInit();
				main.Dispose();
				manager.Dispose();
			}
		}

		[Fact]
		public void MainGuiManager_MutedMessageBoxesShowNothing()
		{
			using (MainGuiManager main = new MainGuiManager(null))
			{
				main.ShowMessageBoxesEnabled = false;
				Assert.Equal(System.Windows.Forms.DialogResult.None, main.ShowMessageBox("text", "caption"));
				Assert.False(main.ShowingAMessageBox);
				main.StartTimerReconnect(60000);
				Assert.True(main.TimerReconnect.Enabled);
				main.CancelReconnect();
				Assert.False(main.TimerReconnect.Enabled);
			}
		}
	}
}
