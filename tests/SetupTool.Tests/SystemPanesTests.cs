using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.Data;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.UIBase;
using Xunit;

namespace SetupTool.Tests
{
	/// <summary>The system settings tabs (buttons, inputs, outputs, delay, encoder, height sensor), image buffering, master/slave and start-up message against the device stand-in (Reader.exe) on free loopback ports.</summary>
	public class SystemPanesTests
	{
		/// <summary>Runs Reader.exe (the given device type) on a free port of 127.0.0.1 until disposed.</summary>
		private sealed class StandIn : IDisposable
		{
			public readonly int Port;
			public readonly int DiscoveryPort;
			private readonly Process mProcess;

			public StandIn(string deviceType)
			{
				Port = FreePort();
				DiscoveryPort = FreePort();
				string exe = Path.Combine(Path.GetDirectoryName(typeof(SystemPanesTests).Assembly.Location), "Reader.exe");
				string arguments = "--port " + Port + " --type " + deviceType + " --discovery-port " + DiscoveryPort;
				bool mono = Type.GetType("Mono.Runtime") != null;
				ProcessStartInfo psi = new ProcessStartInfo(mono ? "mono" : exe, mono ? "\"" + exe + "\" " + arguments : arguments);
				psi.UseShellExecute = false;
				psi.RedirectStandardOutput = true;
				mProcess = Process.Start(psi);
				Assert.StartsWith("reader listening", mProcess.StandardOutput.ReadLine());
			}

			private static int FreePort()
			{
				TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
				listener.Start();
				int port = ((IPEndPoint)listener.LocalEndpoint).Port;
				listener.Stop();
				return port;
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

		/// <summary>Applies the manager's changes and returns the values as a fresh connection reads them from the device.</summary>
		private static string[] ApplyAndReadBack(ManagerBase manager, StandIn reader, params string[] paths)
		{
			WorkerThreadBase apply = manager.GetApplyWorker();
			apply.StartWorker();
			WaitFor(delegate { return !apply.IsWorking && !manager.AnyParameterChanges; });
			ManagerBase fresh = Connect(reader);
			string[] values = new string[paths.Length];
			for (int i = 0; i < paths.Length; i++)
			{
				values[i] = fresh.CurrentParameter(paths[i]).ValueString;
			}
			fresh.Dispose();
			return values;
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

		/// <summary>Leaves a control, as a user moving on to the next one.</summary>
		private static void Leave(Control control)
		{
			typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
		}

		/// <summary>The grid cell of the row whose name cell carries the resource key, in the given column.</summary>
		private static DataGridViewCell Cell(DataGridView grid, string nameKey, int column)
		{
			foreach (DataGridViewRow row in grid.Rows)
			{
				if (nameKey.Equals(row.Cells[0].Tag))
				{
					return row.Cells[column];
				}
			}
			throw new InvalidOperationException("no row " + nameKey);
		}

		/// <summary>Edits a grid cell as a user does: enter it, change its editor, leave it.</summary>
		private static void Edit(DataGridViewCell cell, Action<Control> change)
		{
			DataGridView grid = cell.DataGridView;
			grid.CurrentCell = cell;
			// The grids edit on enter: entering the cell may already have started the edit.
			Assert.True(grid.IsCurrentCellInEditMode || grid.BeginEdit(true), "cell not editable");
			change(grid.EditingControl);
			grid.NotifyCurrentCellDirty(true);
			Assert.True(grid.EndEdit());
		}

		[Fact]
		public void Button_TriggerButtonTrainsTheCodeOnTheDevice_FocusOfferedOnlyWithLiquidLens()
		{
			using (StandIn reader = new StandIn("DM300"))
			{
				ManagerBase manager = Connect(reader);
				using (Form form = new Form())
				using (SystemSettingsButton page = new SystemSettingsButton())
				{
					form.Controls.Add(page);
					form.Show();
					page.Init(manager, SystemSettingsButton.Button.TRIG);
					Assert.False(Find<CheckBox>(page, "checkBoxTSOptFocus").Visible);

					Find<CheckBox>(page, "checkBoxTSTrainCode").Checked = true;
					Find<CheckBox>(page, "checkBoxDisableButton").Checked = true;
					Assert.Equal(new[] { "True", "False", "True" }, ApplyAndReadBack(manager, reader,
						"/Communication/Interfaces/Input/3-second button press/Train code",
						"/Communication/Interfaces/Input/3-second tune action/Train code",
						"/Communication/Interfaces/Input/Disable button"));

					page.UnInit();
					((BooleanParameter)manager.CurrentParameter("/Camera/Liquid Lens/Enable")).Value = true;
					page.Init(manager, SystemSettingsButton.Button.TRIG);
					Assert.True(Find<CheckBox>(page, "checkBoxTSOptFocus").Visible);
					page.UnInit();
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void ButtonHandheld_DisablesTheTuneButtonOnTheDevice()
		{
			using (StandIn reader = new StandIn("DM8600"))
			{
				ManagerBase manager = Connect(reader);
				using (Form form = new Form())
				using (SystemSettingsButtonHandheld page = new SystemSettingsButtonHandheld())
				{
					form.Controls.Add(page);
					form.Show();
					page.Init(manager);
					Find<CheckBox>(page, "checkBoxDisableTuneButton").Checked = true;
					Assert.Equal(new[] { "True" }, ApplyAndReadBack(manager, reader, "/Communication/Interfaces/Input/Disable tune button"));
					page.UnInit();
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void Input_GridCellSetsAnInputActionOnTheDevice_TriggerCellsReadOnlyWhereInputsAreRestricted()
		{
			using (StandIn reader = new StandIn("DM300"))
			{
				ManagerBase manager = Connect(reader);
				using (Form form = new Form())
				using (SystemSettingsInput page = new SystemSettingsInput())
				{
					form.Controls.Add(page);
					form.Show();
					page.Init(manager);
					DataGridView grid = Find<DataGridView>(page, "dataGridViewInputs");
					Assert.False(Cell(grid, "lblSysTriggerOn", 1).ReadOnly);
					Edit(Cell(grid, "cbIL2TrainCode", 2), delegate(Control editor) { ((CheckBox)editor).Checked = true; });
					Assert.Equal(new[] { "True", "False" }, ApplyAndReadBack(manager, reader,
						"/Communication/Interfaces/Input/Input 1/Train code", "/Communication/Interfaces/Input/Input 0/Train code"));
				}
				manager.Dispose();
			}
			// A device type with restricted inputs: its trigger cells cannot be edited.
			using (StandIn reader = new StandIn("DM100"))
			{
				ManagerBase manager = Connect(reader);
				using (Form form = new Form())
				using (SystemSettingsInput page = new SystemSettingsInput())
				{
					form.Controls.Add(page);
					form.Show();
					page.Init(manager);
					Assert.True(Cell(Find<DataGridView>(page, "dataGridViewInputs"), "lblSysTriggerOn", 1).ReadOnly);
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void Output_GridCellsSetAnOutputEventOnTheDevice_PulseWidthRefusesText()
		{
			using (StandIn reader = new StandIn("DM300"))
			{
				ManagerBase manager = Connect(reader);
				using (Form form = new Form())
				{
					// SystemSettingsOutput is internal to the program: built as its pane builds it.
					Type type = typeof(SystemSettingsInput).Assembly.GetType("Cognex.GalnoRia.DataMan.UI.Panes.SystemSettingsOutput");
					using (Control page = (Control)Activator.CreateInstance(type, true))
					{
						form.Controls.Add(page);
						form.Show();
						type.GetMethod("Init").Invoke(page, new object[] { manager });
						DataGridView grid = Find<DataGridView>(page, "dataGridViewOutputs");
						Edit(Cell(grid, "lblSysRead", 2), delegate(Control editor) { ((CheckBox)editor).Checked = true; });
						Edit(Cell(grid, "lblSysPulseWidth", 1), delegate(Control editor) { editor.Text = "abc"; });
						Assert.Equal("0", manager.CurrentParameter("/Communication/Interfaces/Output/Good read/Pulse width [ms] out 0").ValueString);
						Edit(Cell(grid, "lblSysPulseWidth", 1), delegate(Control editor) { editor.Text = "250"; });
						Assert.Equal(new[] { "Used", "Unused", "250" }, ApplyAndReadBack(manager, reader,
							"/Communication/Interfaces/Output/Good read/OUT 1", "/Communication/Interfaces/Output/Good read/OUT 0",
							"/Communication/Interfaces/Output/Good read/Pulse width [ms] out 0"));
						type.GetMethod("UnInit").Invoke(page, null);
					}
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void OutputDelay_TimeDelaySentToTheDevice_EachDelayShownOnlyForItsType()
		{
			using (StandIn reader = new StandIn("DM300"))
			{
				ManagerBase manager = Connect(reader);
				using (Form form = new Form())
				using (SystemSettingsOutputDelay page = new SystemSettingsOutputDelay())
				{
					form.Controls.Add(page);
					form.Show();
					page.Init(manager);
					NumericUpDown time = Find<NumericUpDown>(page, "numericUpDownDelayTime");
					NumericUpDown distance = Find<NumericUpDown>(page, "numericUpDownEncoderDistanceToOutput");
					Assert.False(time.Visible);
					Assert.True(distance.Visible);

					EnumerationParameter type = (EnumerationParameter)manager.CurrentParameter("/Decoder/Output Delay Type");
					Find<ComboBox>(page, "comboBoxDelayType").SelectedItem = type.Val2ItemLocalized[(int)type.Items2Val["Time"]];
					Assert.True(time.Visible);
					Assert.False(distance.Visible);
					time.Value = 120;
					Leave(time);
					Find<RadioButton>(page, "radioButtonTriggerStart").Checked = true;
					Assert.Equal(new[] { "Time", "120", "Trigger Start" }, ApplyAndReadBack(manager, reader,
						"/Decoder/Output Delay Type", "/Decoder/Output Delay", "/Decoder/Output Delay Reference Event"));
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void Encoder_ResolutionTypedInMillimetresStoredInMicrometres()
		{
			using (StandIn reader = new StandIn("DM300"))
			{
				ManagerBase manager = Connect(reader);
				using (Form form = new Form())
				using (SystemSettingsEncoder page = new SystemSettingsEncoder())
				{
					form.Controls.Add(page);
					form.Show();
					page.Init(manager);
					NumericUpDown resolution = Find<NumericUpDown>(page, "numericUpDownEncoderResolution");
					resolution.Value = 2.5m;
					Leave(resolution);
					Assert.Equal(new[] { "2500" }, ApplyAndReadBack(manager, reader, "/Encoder/Resolution (um)"));
					page.UnInit();
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void HeightSensor_LightCurtainDistanceSent_OnlyTheChosenSensorsDistanceWritten()
		{
			using (StandIn reader = new StandIn("DM300"))
			{
				ManagerBase manager = Connect(reader);
				using (Form form = new Form())
				using (SystemSettingsHeightSensor page = new SystemSettingsHeightSensor())
				{
					// Bound before it is shown, as its pane does: a focus move while binding would
					// leave a distance box before the source is known.
					form.Controls.Add(page);
					page.Init(manager);
					form.Show();
					EnumerationParameter source = (EnumerationParameter)manager.CurrentParameter("/Height-Sensor/Source");
					Find<ComboBox>(page, "comboBoxSensor").SelectedItem = source.Val2ItemLocalized[(int)source.Items2Val["Omron Light Curtain RS232"]];
					NumericUpDown curtain = Find<NumericUpDown>(page, "numericUpDownSensorToSurfaceLightCurtain");
					NumericUpDown rangeFinder = Find<NumericUpDown>(page, "numericUpDownSensorToSurfaceRangeFinder");
					Assert.True(curtain.Parent.Controls.GetChildIndex(curtain) < curtain.Parent.Controls.GetChildIndex(rangeFinder));
					curtain.Value = 300;
					Leave(curtain);
					rangeFinder.Value = 400;
					Leave(rangeFinder);
					Assert.Equal(new[] { "Omron Light Curtain RS232", "300", "0" }, ApplyAndReadBack(manager, reader, "/Height-Sensor/Source",
						"/Height-Sensor/Light Curtain (Digital)/Sensor to Surface Distance (mm)",
						"/Height-Sensor/Laser Range Finder (Digital)/Sensor to Surface Distance (mm)"));
					page.UnInit();
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void TwoInputs_SecondInputTrainsTheCode_ItsActionsOnlyOnTypesThatHaveThem()
		{
			using (StandIn reader = new StandIn("CIC2A30"))
			{
				ManagerBase manager = Connect(reader);
				using (Form form = new Form())
				using (SystemSettingsTwoInputs page = new SystemSettingsTwoInputs())
				{
					form.Controls.Add(page);
					form.Show();
					page.Init(manager);
					Assert.True(Find<Panel>(page, "panelInputLine2Action").Visible);
					Find<CheckBox>(page, "checkBoxTrainCode").Checked = true;
					Assert.Equal(new[] { "True" }, ApplyAndReadBack(manager, reader, "/Communication/Interfaces/Input/Input 1/Train code"));
					page.UnInit();
				}
				manager.Dispose();
			}
			using (StandIn reader = new StandIn("DM300"))
			{
				ManagerBase manager = Connect(reader);
				using (Form form = new Form())
				using (SystemSettingsTwoInputs page = new SystemSettingsTwoInputs())
				{
					form.Controls.Add(page);
					form.Show();
					page.Init(manager);
					Assert.False(Find<Panel>(page, "panelInputLine2Action").Visible);
					page.UnInit();
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void BufferSettings_ChosenImagesToBufferAndOverwriteReachTheDevice()
		{
			using (StandIn reader = new StandIn("DM300"))
			{
				ManagerBase manager = Connect(reader);
				using (Form form = new Form())
				using (BufferSettings page = new BufferSettings())
				{
					form.Controls.Add(page);
					form.Show();
					page.Init(manager);
					EnumerationParameter what = (EnumerationParameter)manager.CurrentParameter("/Image lift/What images to buffer");
					Find<ComboBox>(page, "comboBoxWhatImagesToBuffer").SelectedItem = what.Val2ItemLocalized[(int)what.Items2Val["No read"]];
					Find<CheckBox>(page, "checkBoxAllowBufferOverwrite").Checked = true;
					Assert.Equal(new[] { "No read", "True" }, ApplyAndReadBack(manager, reader,
						"/Image lift/What images to buffer", "/Image lift/Allow buffer overwrite"));
					page.UnInit(manager.SetupContainer.MainSetup, manager);
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void MasterSlaveDialog_GroupTriggeringAndTimeoutReachTheDevice_TimeoutRefusesText()
		{
			using (StandIn reader = new StandIn("DM300"))
			{
				ManagerBase manager = Connect(reader);
				using (MainGuiManager main = new MainGuiManager(new DiscoveryManager(IPAddress.Loopback, reader.DiscoveryPort, null)))
				using (Form form = new Form())
				using (MasterSlaveDialog dialog = new MasterSlaveDialog(main))
				{
					form.Controls.Add(dialog);
					form.Show();
					dialog.Manager = manager;
					RadioButton group = Find<RadioButton>(dialog, "radioButtonGroupTriggering");
					Assert.True(Find<RadioButton>(dialog, "radioButtonIndependentTriggering").Checked);
					group.Checked = true;
					Assert.Equal("On", manager.CurrentParameter("/Communication/Protocols/MST/Mode").ValueString);

					TextBox timeout = Find<TextBox>(dialog, "textBoxTriggerTimeout");
					timeout.Text = "abc";
					Leave(timeout);
					Assert.Equal("0", timeout.Text);
					timeout.Text = "1500";
					Leave(timeout);
					Assert.Equal(new[] { "On", "1500" }, ApplyAndReadBack(manager, reader,
						"/Communication/Protocols/MST/Mode", "/Communication/Protocols/MST/Response timeout [ms]"));
					dialog.Manager = null;
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void StartupMessageDialog_SendsTheStartupMessageSetting()
		{
			using (StandIn reader = new StandIn("DM300"))
			{
				ManagerBase manager = Connect(reader);
				using (Form form = new Form())
				using (StartupMessageDialog dialog = new StartupMessageDialog())
				{
					form.Controls.Add(dialog);
					form.Show();
					dialog.Manager = manager;
					Find<CheckBox>(dialog, "checkBoxStartup").Checked = true;
					Assert.Equal(new[] { "True" }, ApplyAndReadBack(manager, reader, "/Communication/Send startup message"));
					dialog.Manager = null;
				}
				manager.Dispose();
			}
		}
	}
}
