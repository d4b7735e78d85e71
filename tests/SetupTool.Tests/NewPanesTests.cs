using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.Data;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.UI.Panes.Pane_Controls.RecipePane;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;
using Xunit;

namespace SetupTool.Tests
{
	/// <summary>The panes and tabs of issue 14 against the device stand-in on loopback.</summary>
	public class NewPanesTests
	{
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
				string exe = Path.Combine(Path.GetDirectoryName(typeof(NewPanesTests).Assembly.Location), "Reader.exe");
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

		/// <summary>Connects a new manager to the stand-in and waits until it has the device's trees.</summary>
		private static ManagerBase Connect(StandIn reader)
		{
			ManagerBase manager = new ManagerBase();
			ConnectionParameters cp = new ConnectionParameters();
			cp.ConnectionMethod = ConnectionMethod.Network;
			cp.IPAddress = IPAddress.Loopback;
			cp.HttpPortNumber = reader.Port;
			WorkerThreadBase worker = manager.GetConnectAndDownloadWorker(cp, DeviceConnectionType.nothingSpecial);
			worker.StartWorker();
			WaitFor(delegate { return manager.Connected && !worker.IsWorking; });
			return manager;
		}

		/// <summary>Applies the manager's changes and returns a value as a fresh connection reads it from the device.</summary>
		private static string ApplyAndReadBack(ManagerBase manager, StandIn reader, string path)
		{
			WorkerThreadBase apply = manager.GetApplyWorker();
			apply.StartWorker();
			WaitFor(delegate { return !apply.IsWorking && !manager.AnyParameterChanges; });
			ManagerBase fresh = Connect(reader);
			string value = fresh.CurrentParameter(path).ValueString;
			fresh.Dispose();
			return value;
		}

		/// <summary>Pumps the message loop until the condition holds (at most 20 s).</summary>
		private static void WaitFor(Func<bool> condition)
		{
			DateTime end = DateTime.Now.AddSeconds(20);
			while (!condition() && DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
			Assert.True(condition(), "timed out");
		}

		private static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true)[0];
		}

		[Fact]
		public void TestModePane_TogglesTestModeOnTheDevice()
		{
			using (StandIn reader = new StandIn())
			{
				ManagerBase manager = Connect(reader);
				using (TestModePane pane = new TestModePane(null))
				{
					pane.Manager = manager;
					Assert.True(pane.Active);
					Find<CheckBox>(pane, "checkBoxTestModeActive").Checked = true;
					Assert.Equal("True", ApplyAndReadBack(manager, reader, "/Communication/Test mode/Active"));
					pane.Manager = null;
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void ReadResult_ShowsInRAResultsPaneAndHistoryAndProcessMonitor_ResetEmptiesThem()
		{
			SynchronizationContext previous = SynchronizationContext.Current;
			// Events of the manager come on this thread, as in the program's window.
			SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
			SetupToolBusinessLayer.CodeHandler changed = null;
			EventHandler cleared = null;
			try
			{
				using (StandIn reader = new StandIn())
				using (Form form = new Form())
				using (ReadResultHistory history = new ReadResultHistory())
				using (RAResultsPane details = new RAResultsPane())
				using (ProcessMonitorPane monitor = new ProcessMonitorPane(null))
				{
					form.Controls.Add(history);
					form.Controls.Add(details);
					form.Controls.Add(monitor);
					form.Show();
					ManagerBase manager = Connect(reader);
					// The main window's wiring of the detailed results to the history.
					changed = delegate(object sender, SetupToolBusinessLayer.CodeReadEventArgs e) { details.DoCurrentCode(e.Result); };
					cleared = delegate { details.Clear(); };
					ReadResultHistory.ImageHistoryChanged += changed;
					ReadResultHistory.ImageHistoryCleared += cleared;
					details.Manager = manager;
					history.Init(manager);
					monitor.Manager = manager;
					monitor.SetProcessMonitorState(true);

					manager.StartSerialTriggerWorker(TriggerState.On);
					WaitFor(delegate { return history.ImageHistory.Count == 1 && history.ImageHistory[0] != null; });

					DataGridView grid = Find<DataGridView>(history, "dataGridViewHistory");
					Assert.Equal(1, grid.Rows.Count);
					Assert.Equal("ABC123", history.ReadHistory[0].CodeString);
					Assert.Equal("ABC123", Find<TextBox>(details, "textBoxCode").Text);
					Assert.Equal("ABC123", Find<ListView>(monitor, "listViewReads").Items[0].SubItems[1].Text);
					Assert.Equal("1", Find<ListView>(monitor, "listViewStatistics").Items[0].SubItems[1].Text);

					history.Reset();
					Assert.Empty(history.ReadHistory);
					Assert.Equal(0, grid.Rows.Count);
					Assert.Equal(string.Empty, Find<TextBox>(details, "textBoxCode").Text);

					history.UnInit();
					monitor.Manager = null;
					manager.Dispose();
				}
			}
			finally
			{
				ReadResultHistory.ImageHistoryChanged -= changed;
				ReadResultHistory.ImageHistoryCleared -= cleared;
				SynchronizationContext.SetSynchronizationContext(previous);
			}
		}

		[Fact]
		public void ReadResultHistory_KeepsBurstsWithTheirReadAndSelectsAsTold()
		{
			SynchronizationContext previous = SynchronizationContext.Current;
			SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
			try
			{
				using (StandIn reader = new StandIn())
				using (Form form = new Form())
				using (ReadResultHistory history = new ReadResultHistory())
				{
					form.Controls.Add(history);
					form.Show();
					ManagerBase manager = Connect(reader);
					history.Init(manager);
					int displayed = 0;
					history.DisplayReadCode += delegate { displayed++; };

					manager.StartSerialTriggerWorker(TriggerState.On);
					WaitFor(delegate { return history.ImageHistory.Count == 1 && history.ImageHistory[0] != null; });
					manager.StartSerialTriggerWorker(TriggerState.On);
					WaitFor(delegate { return history.ImageHistory.Count == 2 && history.ImageHistory[1] != null; });

					// Newest on top; each read has one image, so none is a burst.
					Assert.Equal("XYZ789", Find<DataGridView>(history, "dataGridViewHistory").Rows[0].Cells[3].Value);
					Assert.False(history.IsCurrentSelectionBurst(true));
					Assert.Equal(history.ImageHistory[1].ImageID, history.BurstID);

					// A silent selection tells no one; only the newest read is on the device at full resolution.
					history.SetSelectedRow(1, true);
					Assert.Equal(0, displayed);
					Assert.False(history.IsPossibleToSaveFullResSelectedImage());
					history.SetSelectedRow(0, false);
					Assert.Equal(1, displayed);
					Assert.True(history.IsPossibleToSaveFullResSelectedImage());
					Assert.False(history.IsRowIconMinus(0));

					history.UnInit();
					manager.Dispose();
				}
			}
			finally
			{
				SynchronizationContext.SetSynchronizationContext(previous);
			}
		}

		[Fact]
		public void NewTabsAndDialogs_ASettingChangedOnEachReachesTheDeviceAfterApply()
		{
			using (StandIn reader = new StandIn())
			{
				ManagerBase manager = Connect(reader);

				using (SystemSettingsOutputHandheld outputs = new SystemSettingsOutputHandheld())
				{
					outputs.Init(manager);
					Assert.True(outputs.Active);
					Find<CheckBox>(outputs, "checkBoxEnableBeeper").Checked = true;
					Assert.Equal("1", ApplyAndReadBack(manager, reader, "/Communication/Interfaces/Output/Good read/Number of beeps"));
					outputs.UnInit();
				}

				using (LightSettings light = new LightSettings())
				{
					light.Init(manager);
					Find<NumericUpDown>(light, "numericUpDownIntensity").Value = 40;
					Assert.Equal("40", ApplyAndReadBack(manager, reader, "/Camera/Intensity"));
				}

				using (TriggerSettings trigger = new TriggerSettings())
				{
					trigger.Init(manager);
					Find<ComboBox>(trigger, "comboBoxTriggerType").SelectedItem = "Self (internal)";
					Assert.Equal("Self (internal)", ApplyAndReadBack(manager, reader, "/Communication/Interfaces/Input/Operation mode"));
				}

				using (SetupAdvanced advanced = new SetupAdvanced())
				{
					advanced.Init(manager.SetupContainer.MainSetup, manager);
					Find<NumericUpDown>(advanced, "numericUpDownGain").Value = 9;
					Assert.Equal("9", ApplyAndReadBack(manager, reader, "/Camera/Gain"));
					advanced.UnInit(manager.SetupContainer.MainSetup, manager);
				}

				using (OfflineBufferingDialog buffering = new OfflineBufferingDialog())
				{
					buffering.Manager = manager;
					NumericUpDown results = Find<NumericUpDown>(buffering, "numericUpDownResultsToBuffer");
					// The size follows the enabled flag (its State expression).
					Assert.False(results.Enabled);
					Find<CheckBox>(buffering, "checkBoxOfflineBuffering").Checked = true;
					Assert.True(results.Enabled);
					results.Value = 250;
					Assert.Equal("250", ApplyAndReadBack(manager, reader, "/Communication/Offline buffering/Results to buffer"));
					buffering.Manager = null;
				}

				using (TimeoutsWiFiDialog timeouts = new TimeoutsWiFiDialog())
				{
					timeouts.Manager = manager;
					Assert.Equal(UIResources.GetString("TimeoutsWiFiDialogName"), timeouts.Text);
					Find<CheckBox>(timeouts, "checkBoxNoTimeout").Checked = true;
					Assert.False(Find<NumericUpDown>(timeouts, "numericUpDownIdleTimeout").Enabled);
					Assert.Equal("True", ApplyAndReadBack(manager, reader, "/Power Management/WiFi/No timeout"));
					timeouts.Manager = null;
				}
				manager.Dispose();
			}
		}
	}
}
