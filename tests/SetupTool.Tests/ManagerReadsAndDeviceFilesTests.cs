/*
 * Exercises ManagerBase against a StandIn through triggers, training state, held-back
 * transmission, firmware updates, the device log, formatting tests and read-setup switching. It
 * also covers the main window manager's message boxes and reconnect timer. Events from the manager
 * are collected into locked lists and polled with WaitFor. Workers are run through Run; null is
 * expected on success, and in ManagerTests a refusal comes back as a message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
using Xunit;
using static SetupTool.Tests.StandIn;

namespace SetupTool.Tests
{
	/// <summary>ManagerBase reads, firmware, logs, formatting and read setups against the device stand-in on loopback.</summary>
	public class ManagerReadsAndDeviceFilesTests
	{
		private const string GainPath = "/Camera/Gain";

		[Fact]
		public void Trigger_RaisesCodeReadArrivedWithTheNextCodeAndASnapshot()
		{
			using (StandIn reader = new StandIn())
			{
				ManagerBase manager = reader.Connect();
				List<string> codes = new List<string>();
				List<Snapshot> snapshots = new List<Snapshot>();
				// Starts at Status, so seeing On afterwards proves the before-trigger event
				// reported the requested state.
				TriggerState told = TriggerState.Status;
				manager.OnBeforeManualTrigger += delegate(TriggerState state) { told = state; };
				// The lists are locked because the handlers may be raised on a thread other than
				// the one running WaitFor.
				manager.CodeReadArrived += delegate(object sender, SetupToolBusinessLayer.CodeReadEventArgs e) { lock (codes) codes.Add(e.Result.CodeString); };
				manager.SnapshotArrived += delegate(object sender, SetupToolBusinessLayer.SnapShotEventArgs e) { lock (snapshots) snapshots.Add(e.Snapshot); };

				// Each On trigger gives one read. The second trigger is sent only after the first
				// snapshot, so the codes arrive in order: ABC123, then XYZ789.
				manager.StartSerialTriggerWorker(TriggerState.On);
				WaitFor(() => snapshots.Count == 1);
				manager.StartSerialTriggerWorker(TriggerState.On);
				WaitFor(() => snapshots.Count == 2);

				Assert.Equal(TriggerState.On, told);
				Assert.Equal(new string[] { "ABC123", "XYZ789" }, codes.ToArray());
				Assert.True(snapshots[0].HasSnapshotImage);
				Assert.True(snapshots[0].SnapshotImageWidth > 0);
			}
		}

		[Fact]
		public void CanTrainCodeOrImage_FollowsTheLastReadAndTrainingActive()
		{
			using (StandIn reader = new StandIn())
			{
				ManagerBase manager = reader.Connect();
				bool code, image;
				// Before any read, nothing can be trained.
				manager.CanTrainCodeOrImage(out code, out image);
				Assert.False(code || image);

				List<CanTrainChangedEventArgs> changes = new List<CanTrainChangedEventArgs>();
				manager.CanTrainChanged += delegate(object sender, CanTrainChangedEventArgs e) { lock (changes) changes.Add(e); };
				manager.StartSerialTriggerWorker(TriggerState.On);
				// The first read makes both the code and the image trainable.
				WaitFor(() => changes.Count == 1);
				Assert.True(changes[0].CanTrainCode && changes[0].CanTrainImage);

				// Setting TrainingActive must raise CanTrainChanged before it returns, since the
				// count is checked without waiting. While training is active, neither can be
				// trained.
				manager.TrainingActive = true;
				Assert.Equal(2, changes.Count);
				Assert.False(changes[1].CanTrainCode || changes[1].CanTrainImage);
			}
		}

		[Fact]
		public void AutoTransmitParameterDisabler_KeepsAValueFromTheDeviceUntilSentByAWorker()
		{
			using (StandIn reader = new StandIn())
			{
				ManagerBase manager = reader.Connect();
				IntegerParameter gain = (IntegerParameter)manager.CurrentParameter(GainPath);
				// Inside the disabler's scope the new gain is set only locally. A separate
				// SetupToolBusinessLayer connection then reads the device to show 9 was not sent.
				using (new AutoTransmitParameterDisabler(manager))
					gain.Value = 9;
				using (SetupToolBusinessLayer layer = new SetupToolBusinessLayer())
				{
					layer.Connect("127.0.0.1", reader.Port);
					Assert.NotEqual("9", layer.GetParameter(GainPath));
					ContentParameterCollection values = new ContentParameterCollection();
					values.Add(gain);
					// Passing the parameter to the update worker writes it, after which the second
					// connection sees 9.
					Assert.Null(Run(manager.GetParameterValueUpdateWorkerM(values)));
					Assert.Equal("9", layer.GetParameter(GainPath));
				}
			}
		}

		[Fact]
		public void FirmwareUpdate_CompletesWithTheNewVersionReported()
		{
			using (StandIn reader = new StandIn())
			{
				// A uniquely named temporary folder holds the firmware file and is deleted in the
				// finally block even when an assertion fails.
				string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
				Directory.CreateDirectory(folder);
				try
				{
					string firmware = Path.Combine(folder, "firmware_5.2.1.bin");
					// The older file is never written, because the comparison takes only its path:
					// 5.2.1 gives 1 and 4.9.0 gives -1.
					string older = Path.Combine(folder, "firmware_4.9.0.bin");
					File.WriteAllBytes(firmware, new byte[] { 1, 2, 3 });
					ManagerBase manager = reader.Connect();
					ManagerBase.FirmwareUpdateWorker worker = manager.GetFirmwareUpdateWorker(manager.DeviceID, firmware);
					Assert.Equal(1, worker.CompareWithCurrentFirmware(firmware));
					Assert.Equal(-1, worker.CompareWithCurrentFirmware(older));
					string lastMessage = null;
					worker.ProgressChanged += delegate(object sender, TaskProgressArgs e) { lastMessage = e.Message; };
					bool lost = false;
					manager.ConnectionLost += delegate { lost = true; };
					// The update's last progress message is the new version, and DeviceVersion
					// changes to match. The device then drops the connection, which the
					// ConnectionLost wait confirms.
					Assert.Null(Run(worker));
					Assert.Equal("5.2.1", lastMessage);
					Assert.Equal(new DeviceVersion("5.2.1"), manager.DeviceVersion);
					WaitFor(delegate { return lost; });
					Assert.False(manager.Connected);

					// A new connection must also see 5.2.1, so the update persisted on the device.
					Assert.Equal(new DeviceVersion("5.2.1"), reader.Connect().DeviceVersion);
				}
				finally
				{
					Directory.Delete(folder, true);
				}
			}
		}

		[Fact]
		public void DeviceLog_IsFetchedAndDeleted()
		{
			using (StandIn reader = new StandIn())
			{
				ManagerBase manager = reader.Connect();
				Assert.Contains("power on", manager.GetDeviceLog());
				manager.TransmitDeleteDebugLog();
				// The empty log is polled for, since it may still hold text right after the delete
				// command is sent.
				WaitFor(() => manager.GetDeviceLog() == string.Empty);
			}
		}

		[Fact]
		public void FormattingTest_ReturnsTheFormattedStringAsFormattingTestArrived()
		{
			using (StandIn reader = new StandIn())
			{
				ManagerBase manager = reader.Connect();
				List<string> reads = new List<string>();
				List<string> tests = new List<string>();
				manager.CodeReadArrived += delegate(object sender, SetupToolBusinessLayer.CodeReadEventArgs e) { lock (reads) reads.Add(e.Result.CodeString); };
				manager.FormattingTestArrived += delegate(object sender, SetupToolBusinessLayer.CodeReadEventArgs e) { lock (tests) tests.Add(e.Result.CodeString); };

				manager.StartSerialTriggerWorker(TriggerState.On);
				WaitFor(() => reads.Count == 1);
				// The formatting test's result, XYZ789, arrives only through
				// FormattingTestArrived. The reads list keeps just the triggered ABC123.
				Assert.Null(Run(manager.GetFormattingTestWorker(true)));
				WaitFor(() => tests.Count == 1);

				Assert.Equal("XYZ789", tests[0]);
				Assert.Equal(new string[] { "ABC123" }, reads.ToArray());
			}
		}

		[Fact]
		public void ReadSetupManager_ChangesOnlyToAnExistingSetupWhileManualChangingIsOn()
		{
			using (StandIn reader = new StandIn())
			{
				ManagerBase manager = reader.Connect();
				// A second setup with id 1 is added locally, so there is an existing setup to
				// switch to.
				SetupTree second = manager.SetupContainer.AddSetup(1);
				System.Windows.Forms.ComboBox selector = new System.Windows.Forms.ComboBox();
				MainGuiManager main = new MainGuiManager(null);
				main.SelectDevice(manager);
				ReadSetupManager setups = new ReadSetupManager(selector, main);
				setups.RefreshSetupSelectorGui();
				int changes = 0;
				setups.OnSetupChanged += delegate { changes++; };
				Assert.Equal(manager.SetupContainer.AllPublicSetups.Count, selector.Items.Count);

				// Neither an unknown id (99) nor a known id with manual changing off changes the
				// setup or raises OnSetupChanged.
				setups.ChangeActiveSetup(99, this);
				setups.EnableManualSetupChanging(false);
				setups.ChangeActiveSetup(second.Id, this);
				Assert.Equal(0, changes);
				Assert.NotSame(second, manager.CurrentSetup);

				// With manual changing on, the same call changes the current setup, raises the
				// event once and selects that setup in the combo box.
				setups.EnableManualSetupChanging(true);
				setups.ChangeActiveSetup(second.Id, this);
				Assert.Equal(1, changes);
				Assert.Same(second, manager.CurrentSetup);
				Assert.Same(second, selector.SelectedItem);
				setups.UnInit();
				main.Dispose();
			}
		}

		[Fact]
		public void MainGuiManager_MutedMessageBoxesShowNothing()
		{
			using (MainGuiManager main = new MainGuiManager(null))
			{
				// With message boxes muted, ShowMessageBox returns DialogResult.None and no box
				// counts as showing.
				main.ShowMessageBoxesEnabled = false;
				Assert.Equal(System.Windows.Forms.DialogResult.None, main.ShowMessageBox("text", "caption"));
				Assert.False(main.ShowingAMessageBox);
				// Starting the reconnect timer enables it, and CancelReconnect disables it again.
				main.StartTimerReconnect(60000);
				Assert.True(main.TimerReconnect.Enabled);
				main.CancelReconnect();
				Assert.False(main.TimerReconnect.Enabled);
			}
		}
	}
}
