/*
 * Hosts the test-mode, results, history and process-monitor panes and several settings tabs and
 * dialogs against a StandIn, and drives their controls through Find. It checks the device through
 * ApplyAndReadBack or the panes' own lists and grids. Reads come from serial triggers, and the
 * tests wait until the history holds each read's image before asserting. ReadResultHistory's image
 * events are static, so the test that subscribes to them removes its handlers in a finally block.
 */
using System;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.UI.Panes.Pane_Controls.RecipePane;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;
using Xunit;
using static SetupTool.Tests.StandIn;

namespace SetupTool.Tests
{
	/// <summary>The test-mode, results and history panes and several tabs and dialogs against the device stand-in on loopback.</summary>
	public class PanesAndTabsTests
	{
		[Fact]
		public void TestModePane_TogglesTestModeOnTheDevice()
		{
			using (StandIn reader = new StandIn())
			{
				ManagerBase manager = reader.Connect();
				using (TestModePane pane = new TestModePane(null))
				{
					pane.Manager = manager;
					// The pane is active for the default device type even without a form.
					Assert.True(pane.Active);
					Find<CheckBox>(pane, "checkBoxTestModeActive").Checked = true;
					Assert.Equal(new[] { "True" }, reader.ApplyAndReadBack(manager, "/Communication/Test mode/Active"));
					pane.Manager = null;
				}
			}
		}

		[Fact]
		public void ReadResult_ShowsInRAResultsPaneAndHistoryAndProcessMonitor_ResetEmptiesThem()
		{
			// Declared outside the try so the finally block can remove them. Removing a null
			// handler does nothing if setup stopped early.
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
					ManagerBase manager = reader.Connect();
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
					// The history adds an entry per read and fills in its image later, so the wait
					// is for a non-null first image.
					WaitFor(delegate { return history.ImageHistory.Count == 1 && history.ImageHistory[0] != null; });

					DataGridView grid = Find<DataGridView>(history, "dataGridViewHistory");
					Assert.Equal(1, grid.Rows.Count);
					Assert.Equal("ABC123", history.ReadHistory[0].CodeString);
					Assert.Equal("ABC123", Find<TextBox>(details, "textBoxCode").Text);
					Assert.Equal("ABC123", Find<ListView>(monitor, "listViewReads").Items[0].SubItems[1].Text);
					// The statistics list counts one read.
					Assert.Equal("1", Find<ListView>(monitor, "listViewStatistics").Items[0].SubItems[1].Text);

					// Reset empties the read history and the grid, and through ImageHistoryCleared
					// it also empties the details code box.
					history.Reset();
					Assert.Empty(history.ReadHistory);
					Assert.Equal(0, grid.Rows.Count);
					Assert.Equal(string.Empty, Find<TextBox>(details, "textBoxCode").Text);

					history.UnInit();
					monitor.Manager = null;
				}
			}
			finally
			{
				// The events are static, so handlers left attached would keep this test's disposed
				// panes referenced into later tests.
				ReadResultHistory.ImageHistoryChanged -= changed;
				ReadResultHistory.ImageHistoryCleared -= cleared;
			}
		}

		[Fact]
		public void ReadResultHistory_KeepsBurstsWithTheirReadAndSelectsAsTold()
		{
			using (StandIn reader = new StandIn())
			using (Form form = new Form())
			using (ReadResultHistory history = new ReadResultHistory())
			{
				form.Controls.Add(history);
				form.Show();
				ManagerBase manager = reader.Connect();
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
				// BurstID equals the image id of the newest read.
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
			}
		}

		[Fact]
		public void TabsAndDialogs_ASettingChangedOnEachReachesTheDeviceAfterApply()
		{
			// A handheld with WiFi, so that its WiFi timeouts are there too.
			using (StandIn reader = new StandIn("DM860", ""))
			{
				ManagerBase manager = reader.Connect();

				using (SystemSettingsOutputHandheld outputs = new SystemSettingsOutputHandheld())
				{
					outputs.Init(manager);
					Assert.True(outputs.Active);
					// Ticking the beeper sets the good-read beep count to 1.
					Find<CheckBox>(outputs, "checkBoxEnableBeeper").Checked = true;
					Assert.Equal(new[] { "1" }, reader.ApplyAndReadBack(manager, "/Communication/Interfaces/Output/Good read/Number of beeps"));
					outputs.UnInit();
				}

				using (LightSettings light = new LightSettings())
				{
					light.Init(manager);
					Find<NumericUpDown>(light, "numericUpDownIntensity").Value = 40;
					Assert.Equal(new[] { "40" }, reader.ApplyAndReadBack(manager, "/Camera/Intensity"));
				}

				using (TriggerSettings trigger = new TriggerSettings())
				{
					trigger.Init(manager);
					Find<ComboBox>(trigger, "comboBoxTriggerType").SelectedItem = "Self (internal)";
					Assert.Equal(new[] { "Self (internal)" }, reader.ApplyAndReadBack(manager, "/Communication/Interfaces/Input/Operation mode"));
				}

				using (SetupAdvanced advanced = new SetupAdvanced())
				{
					// SetupAdvanced takes the main setup and the manager in both Init and UnInit.
					advanced.Init(manager.SetupContainer.MainSetup, manager);
					Find<NumericUpDown>(advanced, "numericUpDownGain").Value = 9;
					Assert.Equal(new[] { "9" }, reader.ApplyAndReadBack(manager, "/Camera/Gain"));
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
					// 250 is set only after the box has been enabled by the tick.
					results.Value = 250;
					Assert.Equal(new[] { "250" }, reader.ApplyAndReadBack(manager, "/Communication/Offline buffering/Results to buffer"));
					buffering.Manager = null;
				}

				using (TimeoutsWiFiDialog timeouts = new TimeoutsWiFiDialog())
				{
					timeouts.Manager = manager;
					// The dialog's title is the localized resource string TimeoutsWiFiDialogName.
					Assert.Equal(UIResources.GetString("TimeoutsWiFiDialogName"), timeouts.Text);
					// Choosing no timeout disables the idle timeout box, and after apply the
					// device reads back True.
					Find<CheckBox>(timeouts, "checkBoxNoTimeout").Checked = true;
					Assert.False(Find<NumericUpDown>(timeouts, "numericUpDownIdleTimeout").Enabled);
					Assert.Equal(new[] { "True" }, reader.ApplyAndReadBack(manager, "/Power Management/WiFi/No timeout"));
					timeouts.Manager = null;
				}
			}
		}
	}
}
