/*
 * Drives the system settings panes and their separate tab pages, plus the buffer, Bluetooth,
 * system info, master/slave and start-up message controls, against StandIn readers of several
 * device types. Each test then checks what the device holds. Single pages are built directly,
 * bound with Init and released with UnInit. Whole panes come from PaneManager's per-type builders;
 * they are bound through Open and released through Close, which also empties PaneManager's static
 * pane list so the next test starts clean. Grid rows are found by the resource key in the Tag of
 * their name cell and edited through the grid's editing control. Most tests finish with
 * ApplyAndReadBack, which returns the device values for the given paths in order; each manager is
 * disposed after its form.
 */
using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;
using Xunit;
using static SetupTool.Tests.StandIn;

namespace SetupTool.Tests
{
	/// <summary>The system settings panes (handheld and fixed-mount) and their tabs (buttons, inputs, outputs, delay, encoder, height sensor), image buffering, master/slave (with a second reader on 127.0.0.2) and start-up message against the device stand-in (Reader.exe) on free loopback ports.</summary>
	public class SystemPanesTests
	{
		/// <summary>The grid cell of the row whose name cell carries the resource key, in the given column.</summary>
		private static DataGridViewCell Cell(DataGridView grid, string nameKey, int column)
		{
			// Rows are matched on the Tag of their first cell, not on its displayed text, so the
			// lookup works in any language. Rows with a null or different Tag are skipped, and the
			// first match wins.
			foreach (DataGridViewRow row in grid.Rows)
			{
				if (nameKey.Equals(row.Cells[0].Tag))
				{
					return row.Cells[column];
				}
			}
			// A missing key fails the test here, rather than returning null and failing later in a
			// less clear place.
			throw new InvalidOperationException("no row " + nameKey);
		}

		/// <summary>Edits a grid cell as a user does: enter it, change its editor, leave it.</summary>
		private static void Edit(DataGridViewCell cell, Action<Control> change)
		{
			DataGridView grid = cell.DataGridView;
			// Making the cell current moves the grid onto it. Editing is then started only if
			// entering the cell did not already start it.
			grid.CurrentCell = cell;
			// The grids edit on enter: entering the cell may already have started the edit.
			Assert.True(grid.IsCurrentCellInEditMode || grid.BeginEdit(true), "cell not editable");
			// The change acts on whatever editing control the grid supplies, so the caller must
			// know its type, such as a CheckBox or a text control.
			change(grid.EditingControl);
			// Marking the cell dirty makes EndEdit commit the edited value. EndEdit must succeed
			// even when the page then refuses the value, as with text in the pulse width cell.
			grid.NotifyCurrentCellDirty(true);
			Assert.True(grid.EndEdit());
		}

		/// <summary>
		/// Shows a pane that PaneManager built and hands it and its dialogs the manager, then the
		/// language, as the main window does.
		/// </summary>
		private static void Open(Form form, PaneBase pane, ManagerBase manager)
		{
			// The fixed size gives the tab pages room to lay out. The pane is shown and made
			// visible before it gets a manager.
			form.Size = new System.Drawing.Size(800, 700);
			form.Controls.Add(pane);
			form.Show();
			pane.Visible = true;
			pane.Manager = manager;
			// Dialogs get the manager one by one, after the pane and before the language is set.
			foreach (PaneDialogBase dialog in pane.Dialogs.Values)
			{
				dialog.Manager = manager;
			}
			pane.SetLanguage();
		}

		/// <summary>The names of the tab pages of the pane's settings tab control, in their order.</summary>
		private static string[] TabNames(Control pane)
		{
			// The handheld pane keeps its tabs in tabControlSettings; the fixed-mount pane keeps
			// them in tabControlIO.
			TabControl tabs = Find<TabControl>(pane, pane is SystemSettingsPane ? "tabControlSettings" : "tabControlIO");
			string[] names = new string[tabs.TabPages.Count];
			for (int i = 0; i < names.Length; i++)
			{
				names[i] = tabs.TabPages[i].Name;
			}
			return names;
		}

		/// <summary>Lets go of the pane as the main window does and drops PaneManager's panes, so no test sees another's.</summary>
		private static void Close(PaneBase pane)
		{
			// Dialogs are released before the pane, the reverse of the order in Open.
			foreach (PaneDialogBase dialog in pane.Dialogs.Values)
			{
				dialog.Manager = null;
			}
			pane.Manager = null;
			// PaneType is not accessible from the test, so an empty List of it is built by
			// reflection. That list goes to the non-public static CreateOrDestroyPanes, which,
			// given no wanted types, drops the panes built so far.
			Type paneType = typeof(PaneManager).Assembly.GetType("Cognex.GalnoRia.DataMan.UI.Panes.PaneType");
			IList none = (IList)Activator.CreateInstance(typeof(System.Collections.Generic.List<>).MakeGenericType(paneType));
			typeof(PaneManager).GetMethod("CreateOrDestroyPanes", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { null, null, none });
		}

		[Fact]
		public void SystemSettingsPane_HandheldPaneSendsPresentationModeBeeperAndName_WithItsOutputAndTuneButtonTabs()
		{
			using (StandIn reader = new StandIn("DM8600", ""))
			{
				ManagerBase manager = reader.Connect();
				// The main manager's discovery is pointed at this reader's discovery port on
				// loopback.
				using (MainGuiManager main = new MainGuiManager(new DiscoveryManager(IPAddress.Loopback, reader.DiscoveryPort, null)))
				using (Form form = new Form())
				{
					// Builds the handheld pane set; the settings pane is then taken from
					// PaneManager's static property.
					PaneManager.GetPanesForDM8600(main, null);
					SystemSettingsPane pane = PaneManager.SystemSettingsPane;
					Open(form, pane, manager);
					// The handheld pane offers only the outputs and tune button tabs.
					Assert.Equal(new[] { "tabPageOutputs", "tabPageTuneButton" }, TabNames(pane));
					// Binding through Open also reaches the master/slave dialog owned by the pane.
					Assert.Contains(pane.Dialogs.Values, delegate(PaneDialogBase d) { return d is MasterSlaveDialog && d.Manager == manager; });

					Find<CheckBox>(pane, "checkBoxPresentationMode").Checked = true;
					Find<CheckBox>(pane, "checkBoxBeeperEnabled").Checked = true;
					TextBox name = Find<TextBox>(pane, "textBoxDeviceName");
					name.Text = "line-7";
					Leave(name);
					// These changes mark the manager as needing a reboot, even before anything is
					// applied.
					Assert.True(manager.ParameterChangesRebootRequired);
					Assert.Equal(new[] { "True", "True", "line-7" }, reader.ApplyAndReadBack(manager,
						"/Communication/Interfaces/Input/Presentation mode", "/Diagnostics/Buzzer is enabled", "/Info/Device name"));
					Close(pane);
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void SystemSettingsPaneFixedMount_NameReachesTheDevice_InputsTabFollowsTheDeviceType()
		{
			using (StandIn reader = new StandIn("DM300", ""))
			{
				ManagerBase manager = reader.Connect();
				using (MainGuiManager main = new MainGuiManager(new DiscoveryManager(IPAddress.Loopback, reader.DiscoveryPort, null)))
				using (Form form = new Form())
				{
					PaneManager.GetPanesForDM300(main, null);
					SystemSettingsPaneFixedMount pane = PaneManager.SystemSettingsPaneFixedMount;
					Open(form, pane, manager);
					Assert.Contains(pane.Dialogs.Values, delegate(PaneDialogBase d) { return d is MasterSlaveDialog && d.Manager == manager; });
					// The fixed-mount pane shows these seven tabs, in this order, for this device
					// type.
					Assert.Equal(new[] { "tabPageButtonTrig", "tabPageButtonTune", "tabPageInputs", "tabPageOutputs", "tabPageOutputDelay", "tabPageEncoder", "tabPageHeightSensor" }, TabNames(pane));
					// For this type, the single-input page sits on the inputs tab.
					Assert.Equal("tabPageInputs", Find<Control>(pane, "systemSettingsInput").Parent.Name);

					TextBox name = Find<TextBox>(pane, "textBoxDeviceName");
					name.Text = "dock-3";
					Leave(name);
					Assert.Equal(new[] { "dock-3" }, reader.ApplyAndReadBack(manager, "/Info/Device name"));
					Close(pane);
				}
				manager.Dispose();
			}
			// A type with two input lines of their own, in the all-panes view: the inputs tab holds the two-input page.
			using (StandIn reader = new StandIn("CIC2A30", ""))
			{
				ManagerBase manager = reader.Connect();
				using (MainGuiManager main = new MainGuiManager(new DiscoveryManager(IPAddress.Loopback, reader.DiscoveryPort, null)))
				using (Form form = new Form())
				{
					// Uses the all-panes set. For this type, the inputs tab holds the two-input
					// page instead of the single-input one.
					PaneManager.GetPanesAll(main, null);
					SystemSettingsPaneFixedMount pane = PaneManager.SystemSettingsPaneFixedMount;
					Open(form, pane, manager);
					Assert.Equal("tabPageInputs", Find<Control>(pane, "systemSettingsTwoInputs").Parent.Name);
					Close(pane);
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void Button_TriggerButtonTrainsTheCodeOnTheDevice_FocusOfferedOnlyWithLiquidLens()
		{
			using (StandIn reader = new StandIn("DM300", ""))
			{
				ManagerBase manager = reader.Connect();
				using (Form form = new Form())
				using (SystemSettingsButton page = new SystemSettingsButton())
				{
					form.Controls.Add(page);
					form.Show();
					// Init takes the button whose settings the page shows. With TRIG, the page
					// writes the 3-second button press paths.
					page.Init(manager, SystemSettingsButton.Button.TRIG);
					// With the liquid lens disabled, the focus option is hidden.
					Assert.False(Find<CheckBox>(page, "checkBoxTSOptFocus").Visible);

					Find<CheckBox>(page, "checkBoxTSTrainCode").Checked = true;
					Find<CheckBox>(page, "checkBoxDisableButton").Checked = true;
					// Only the trigger button's Train code becomes True; the tune action's stays
					// False, so the page writes only its own button's paths.
					Assert.Equal(new[] { "True", "False", "True" }, reader.ApplyAndReadBack(manager,
						"/Communication/Interfaces/Input/3-second button press/Train code",
						"/Communication/Interfaces/Input/3-second tune action/Train code",
						"/Communication/Interfaces/Input/Disable button"));

					// The page is released and initialised again so it reads the changed liquid
					// lens setting; with the lens on, the focus option appears.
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
			using (StandIn reader = new StandIn("DM8600", ""))
			{
				ManagerBase manager = reader.Connect();
				using (Form form = new Form())
				using (SystemSettingsButtonHandheld page = new SystemSettingsButtonHandheld())
				{
					form.Controls.Add(page);
					form.Show();
					page.Init(manager);
					Find<CheckBox>(page, "checkBoxDisableTuneButton").Checked = true;
					Assert.Equal(new[] { "True" }, reader.ApplyAndReadBack(manager, "/Communication/Interfaces/Input/Disable tune button"));
					page.UnInit();
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void Input_GridCellSetsAnInputActionOnTheDevice_TriggerCellsReadOnlyWhereInputsAreRestricted()
		{
			using (StandIn reader = new StandIn("DM300", ""))
			{
				ManagerBase manager = reader.Connect();
				using (Form form = new Form())
				using (SystemSettingsInput page = new SystemSettingsInput())
				{
					form.Controls.Add(page);
					form.Show();
					page.Init(manager);
					DataGridView grid = Find<DataGridView>(page, "dataGridViewInputs");
					// On this type, the trigger cell in column 1 can be edited.
					Assert.False(Cell(grid, "lblSysTriggerOn", 1).ReadOnly);
					Edit(Cell(grid, "cbIL2TrainCode", 2), delegate(Control editor) { ((CheckBox)editor).Checked = true; });
					Assert.Equal(new[] { "True", "False" }, reader.ApplyAndReadBack(manager,
						"/Communication/Interfaces/Input/Input 1/Train code", "/Communication/Interfaces/Input/Input 0/Train code"));
				}
				manager.Dispose();
			}
			// A device type with restricted inputs: its trigger cells cannot be edited.
			using (StandIn reader = new StandIn("DM100", ""))
			{
				ManagerBase manager = reader.Connect();
				using (Form form = new Form())
				using (SystemSettingsInput page = new SystemSettingsInput())
				{
					form.Controls.Add(page);
					form.Show();
					page.Init(manager);
					// On this type the same trigger cell is read-only.
					Assert.True(Cell(Find<DataGridView>(page, "dataGridViewInputs"), "lblSysTriggerOn", 1).ReadOnly);
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void Output_GridCellsSetAnOutputEventOnTheDevice_PulseWidthRefusesText()
		{
			using (StandIn reader = new StandIn("DM300", ""))
			{
				ManagerBase manager = reader.Connect();
				using (Form form = new Form())
				{
					// SystemSettingsOutput is internal to the program: built as its pane builds it.
					Type type = typeof(SystemSettingsInput).Assembly.GetType("Cognex.GalnoRia.DataMan.UI.Panes.SystemSettingsOutput");
					// The true argument lets Activator use a non-public constructor. Init and
					// UnInit are therefore reached through reflection as well.
					using (Control page = (Control)Activator.CreateInstance(type, true))
					{
						form.Controls.Add(page);
						form.Show();
						type.GetMethod("Init").Invoke(page, new object[] { manager });
						DataGridView grid = Find<DataGridView>(page, "dataGridViewOutputs");
						// Column 2 of the read row is OUT 1: checking it marks OUT 1 as Used,
						// while OUT 0 stays Unused.
						Edit(Cell(grid, "lblSysRead", 2), delegate(Control editor) { ((CheckBox)editor).Checked = true; });
						Edit(Cell(grid, "lblSysPulseWidth", 1), delegate(Control editor) { editor.Text = "abc"; });
						// Text typed into the pulse width cell is refused, and the parameter keeps
						// 0.
						Assert.Equal("0", manager.CurrentParameter("/Communication/Interfaces/Output/Good read/Pulse width [ms] out 0").ValueString);
						Edit(Cell(grid, "lblSysPulseWidth", 1), delegate(Control editor) { editor.Text = "250"; });
						Assert.Equal(new[] { "Used", "Unused", "250" }, reader.ApplyAndReadBack(manager,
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
			using (StandIn reader = new StandIn("DM300", ""))
			{
				ManagerBase manager = reader.Connect();
				using (Form form = new Form())
				using (SystemSettingsOutputDelay page = new SystemSettingsOutputDelay())
				{
					form.Controls.Add(page);
					form.Show();
					page.Init(manager);
					NumericUpDown time = Find<NumericUpDown>(page, "numericUpDownDelayTime");
					NumericUpDown distance = Find<NumericUpDown>(page, "numericUpDownEncoderDistanceToOutput");
					// With the starting delay type, only the encoder distance box is visible.
					Assert.False(time.Visible);
					Assert.True(distance.Visible);

					EnumerationParameter type = (EnumerationParameter)manager.CurrentParameter("/Decoder/Output Delay Type");
					// The combo shows localized texts. Items2Val gives the value of the item
					// "Time", and Val2ItemLocalized gives the text shown for that value, so the
					// selection works in any language.
					Find<ComboBox>(page, "comboBoxDelayType").SelectedItem = type.Val2ItemLocalized[(int)type.Items2Val["Time"]];
					Assert.True(time.Visible);
					Assert.False(distance.Visible);
					time.Value = 120;
					// The delay time is committed only when the box is left.
					Leave(time);
					Find<RadioButton>(page, "radioButtonTriggerStart").Checked = true;
					// The device holds the item names and the number, not the displayed texts.
					Assert.Equal(new[] { "Time", "120", "Trigger Start" }, reader.ApplyAndReadBack(manager,
						"/Decoder/Output Delay Type", "/Decoder/Output Delay", "/Decoder/Output Delay Reference Event"));
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void ReferenceEventRadios_StoreTheirItems_WithTheItemsLocalizedAsTheTableViewDoes()
		{
			// PaneUtils.InitEnumeration is non-public and static. It is looked up once and run on
			// both parameters below, localizing their items the way the table view does.
			MethodInfo localize = typeof(PaneBase).Assembly.GetType("Cognex.GalnoRia.DataMan.UI.Panes.PaneUtils").GetMethod("InitEnumeration", BindingFlags.Static | BindingFlags.NonPublic);
			string[] paths = { "/Decoder/Output Delay Reference Event", "/Communication/Interfaces/Output/Code rereading delay relative to" };
			using (StandIn reader = new StandIn("DM300", ""))
			{
				ManagerBase manager = reader.Connect();
				using (SystemSettingsOutputDelay page = new SystemSettingsOutputDelay())
				using (DecodeSettingsDialog dialog = new DecodeSettingsDialog())
				using (Form form = Host(page))
				{
					page.Init(manager);
					dialog.Manager = manager;
					foreach (string path in paths)
						localize.Invoke(null, new object[] { manager.CurrentParameter(path) });
					Find<RadioButton>(page, "radioButtonTriggerStart").Checked = true;
					Find<RadioButton>(dialog, "radioButtonAfterLastRead").Checked = true;
					// Each radio pair is then checked the other way, so a stored value cannot just
					// be a leftover default.
					Assert.Equal(new[] { "Trigger Start", "Last read" }, reader.ApplyAndReadBack(manager, paths));
					Find<RadioButton>(page, "radioButtonTriggerEnd").Checked = true;
					Find<RadioButton>(dialog, "radioButtonAfterFirstRead").Checked = true;
					Assert.Equal(new[] { "Trigger End", "First read" }, reader.ApplyAndReadBack(manager, paths));
				}
			}
		}

		[Fact]
		public void OutputDelayReferenceRadio_StoresItsValue_InGerman()
		{
			using (StandIn reader = new StandIn("DM300", ""))
			using (StartTests.Start start = new StartTests.Start(reader, "-connect", "127.0.0.1"))
			{
				// The program is started connecting to the loopback reader, and the test waits for
				// that connection before clicking any menu.
				start.WaitForConnection();
				// The language is switched to German first. The pane title is then taken from the
				// resources, so the Tasks menu entry matches in the new language.
				start.ClickMenu("Lang", "Deutsch");
				string title = UIResources.GetString("SystemSettingsPaneName");
				start.ClickMenu("Tasks", title);
				// The opened pane is found among PaneManager's current panes by that title.
				PaneBase pane = Array.Find(PaneManager.CurrentPanes, delegate(PaneBase candidate) { return candidate.TitleText == title; });
				// The output delay tab is selected before its radio is clicked.
				Find<TabControl>(pane, "tabControlIO").SelectedTab = Find<TabPage>(pane, "tabPageOutputDelay");
				Find<RadioButton>(pane, "radioButtonTriggerStart").PerformClick();
				// The device stores the item name, not its German text.
				Assert.Equal(new[] { "Trigger Start" }, reader.ApplyAndReadBack(start.Manager, "/Decoder/Output Delay Reference Event"));
			}
		}

		[Fact]
		public void BluetoothSettings_ForceClassicModeBoxShowsAndStoresItsValue()
		{
			using (StandIn reader = new StandIn("DM860", ""))
			{
				// The value is set on the device before connecting, so the box must already show
				// it after Init.
				reader.Set("/Communication/Interfaces/Bluetooth/Force Classic Mode", "True");
				ManagerBase manager = reader.Connect();
				using (BluetoothSettings page = new BluetoothSettings())
				using (Form form = Host(page))
				{
					// This page's Init takes the manager's main setup as well as the manager.
					page.Init(manager.SetupContainer.MainSetup, manager);
					CheckBox box = Find<CheckBox>(page, "checkBoxForceBTClassicMode");
					Assert.True(box.Checked);
					box.Checked = false;
					Assert.Equal(new[] { "False" }, reader.ApplyAndReadBack(manager, "/Communication/Interfaces/Bluetooth/Force Classic Mode"));
				}
			}
		}

		[Fact]
		public void SystemInfo_ShowsTheMacAddressOfTheDevice()
		{
			using (StandIn reader = new StandIn("DM300", ""))
			using (SystemInfo info = new SystemInfo())
			{
				info.Init(reader.Connect(), false);
				// The expected MAC ends with the reader's port, high byte first, in hex. For
				// example, port 50000 (0xC350) gives 02-00-00-00-C3-50.
				string mac = "02-00-00-00-" + (reader.Port >> 8).ToString("X2") + "-" + (reader.Port & 255).ToString("X2");
				// The MAC appears inside the info text through the localized format string.
				Assert.Contains(string.Format(UIResources.GetString("lblSystemInfoMac"), mac), Find<TextBox>(info, "textBoxInfo").Text);
			}
		}

		[Fact]
		public void Encoder_ResolutionTypedInMillimetresStoredInMicrometres()
		{
			using (StandIn reader = new StandIn("DM300", ""))
			{
				ManagerBase manager = reader.Connect();
				using (Form form = new Form())
				using (SystemSettingsEncoder page = new SystemSettingsEncoder())
				{
					form.Controls.Add(page);
					form.Show();
					page.Init(manager);
					NumericUpDown resolution = Find<NumericUpDown>(page, "numericUpDownEncoderResolution");
					// The box takes millimetres and the device stores micrometres, so 2.5 becomes
					// 2500.
					resolution.Value = 2.5m;
					Leave(resolution);
					Assert.Equal(new[] { "2500" }, reader.ApplyAndReadBack(manager, "/Encoder/Resolution (um)"));
					page.UnInit();
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void HeightSensor_LightCurtainDistanceSent_OnlyTheChosenSensorsDistanceWritten()
		{
			using (StandIn reader = new StandIn("DM300", ""))
			{
				ManagerBase manager = reader.Connect();
				using (Form form = new Form())
				using (SystemSettingsHeightSensor page = new SystemSettingsHeightSensor())
				{
					// Bound before it is shown, as its pane does: a focus move while binding would
					// leave a distance box before the source is known.
					form.Controls.Add(page);
					page.Init(manager);
					form.Show();
					EnumerationParameter source = (EnumerationParameter)manager.CurrentParameter("/Height-Sensor/Source");
					// Picks the light curtain through its localized text, the same way as the
					// delay type combo above.
					Find<ComboBox>(page, "comboBoxSensor").SelectedItem = source.Val2ItemLocalized[(int)source.Items2Val["Omron Light Curtain RS232"]];
					NumericUpDown curtain = Find<NumericUpDown>(page, "numericUpDownSensorToSurfaceLightCurtain");
					NumericUpDown rangeFinder = Find<NumericUpDown>(page, "numericUpDownSensorToSurfaceRangeFinder");
					// The light curtain box must come before the range finder box among their
					// parent's controls.
					Assert.True(curtain.Parent.Controls.GetChildIndex(curtain) < curtain.Parent.Controls.GetChildIndex(rangeFinder));
					curtain.Value = 300;
					Leave(curtain);
					rangeFinder.Value = 400;
					Leave(rangeFinder);
					// The 400 typed for the range finder is not written, because only the chosen
					// sensor's distance reaches the device; that path stays 0.
					Assert.Equal(new[] { "Omron Light Curtain RS232", "300", "0" }, reader.ApplyAndReadBack(manager, "/Height-Sensor/Source",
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
			using (StandIn reader = new StandIn("CIC2A30", ""))
			{
				ManagerBase manager = reader.Connect();
				using (Form form = new Form())
				using (SystemSettingsTwoInputs page = new SystemSettingsTwoInputs())
				{
					form.Controls.Add(page);
					form.Show();
					page.Init(manager);
					// This type has actions for its second input line, so their panel is visible.
					Assert.True(Find<Panel>(page, "panelInputLine2Action").Visible);
					Find<CheckBox>(page, "checkBoxTrainCode").Checked = true;
					Assert.Equal(new[] { "True" }, reader.ApplyAndReadBack(manager, "/Communication/Interfaces/Input/Input 1/Train code"));
					page.UnInit();
				}
				manager.Dispose();
			}
			using (StandIn reader = new StandIn("DM300", ""))
			{
				ManagerBase manager = reader.Connect();
				using (Form form = new Form())
				using (SystemSettingsTwoInputs page = new SystemSettingsTwoInputs())
				{
					form.Controls.Add(page);
					form.Show();
					page.Init(manager);
					// This type has no second-line actions, so the panel is hidden.
					Assert.False(Find<Panel>(page, "panelInputLine2Action").Visible);
					page.UnInit();
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void TwoInputs_EachInputKeepsItsOwnEdge()
		{
			using (StandIn reader = new StandIn("CIC2A30", ""))
			{
				// Only Input 0's rising edge is set before connecting. Binding the page must not
				// copy it onto Input 1.
				reader.Set("/Communication/Interfaces/Input/Input 0/Rising edge", "True");
				ManagerBase manager = reader.Connect();
				using (Form form = new Form())
				using (SystemSettingsTwoInputs page = new SystemSettingsTwoInputs())
				{
					form.Controls.Add(page);
					form.Show();
					page.Init(manager);
					Assert.Equal(new[] { "True", "False" }, reader.ApplyAndReadBack(manager,
						"/Communication/Interfaces/Input/Input 0/Rising edge", "/Communication/Interfaces/Input/Input 1/Rising edge"));
					page.UnInit();
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void HeightSensor_BeamSpacingArrowMovesOneStep()
		{
			using (StandIn reader = new StandIn("DM300", ""))
			{
				ManagerBase manager = reader.Connect();
				using (Form form = new Form())
				using (SystemSettingsHeightSensor page = new SystemSettingsHeightSensor())
				{
					form.Controls.Add(page);
					page.Init(manager);
					form.Show();
					NumericUpDown spacing = Find<NumericUpDown>(page, "numericUpDownBeamSpacing");
					// One press of the up arrow must move the spacing by a single step, which
					// reads back as 1.
					spacing.UpButton();
					Leave(spacing);
					Assert.Equal(new[] { "1" }, reader.ApplyAndReadBack(manager, "/Height-Sensor/Light Curtain (Digital)/Beam Spacing (um)"));
					page.UnInit();
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void BufferSettings_ChosenImagesToBufferAndOverwriteReachTheDevice()
		{
			using (StandIn reader = new StandIn("DM300", ""))
			{
				ManagerBase manager = reader.Connect();
				using (Form form = new Form())
				using (BufferSettings page = new BufferSettings())
				{
					form.Controls.Add(page);
					form.Show();
					page.Init(manager);
					EnumerationParameter what = (EnumerationParameter)manager.CurrentParameter("/Image lift/What images to buffer");
					Find<ComboBox>(page, "comboBoxWhatImagesToBuffer").SelectedItem = what.Val2ItemLocalized[(int)what.Items2Val["No read"]];
					Find<CheckBox>(page, "checkBoxAllowBufferOverwrite").Checked = true;
					Assert.Equal(new[] { "No read", "True" }, reader.ApplyAndReadBack(manager,
						"/Image lift/What images to buffer", "/Image lift/Allow buffer overwrite"));
					// This page's UnInit takes the manager's main setup as well as the manager.
					page.UnInit(manager.SetupContainer.MainSetup, manager);
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void MasterSlaveDialog_GroupTriggeringAndTimeoutReachTheDevice_TimeoutRefusesText()
		{
			using (StandIn reader = new StandIn("DM300", ""))
			{
				ManagerBase manager = reader.Connect();
				using (MainGuiManager main = new MainGuiManager(new DiscoveryManager(IPAddress.Loopback, reader.DiscoveryPort, null)))
				using (Form form = new Form())
				using (MasterSlaveDialog dialog = new MasterSlaveDialog(main))
				{
					form.Controls.Add(dialog);
					form.Show();
					dialog.Manager = manager;
					RadioButton group = Find<RadioButton>(dialog, "radioButtonGroupTriggering");
					// Independent triggering is the starting state.
					Assert.True(Find<RadioButton>(dialog, "radioButtonIndependentTriggering").Checked);
					group.Checked = true;
					// Choosing group triggering sets the MST mode to On in the manager straight
					// away, before anything is applied.
					Assert.Equal("On", manager.CurrentParameter("/Communication/Protocols/MST/Mode").ValueString);

					TextBox timeout = Find<TextBox>(dialog, "textBoxTriggerTimeout");
					timeout.Text = "abc";
					Leave(timeout);
					// Text is refused, and the box falls back to 0.
					Assert.Equal("0", timeout.Text);
					timeout.Text = "1500";
					Leave(timeout);
					Assert.Equal(new[] { "On", "1500" }, reader.ApplyAndReadBack(manager,
						"/Communication/Protocols/MST/Mode", "/Communication/Protocols/MST/Response timeout [ms]"));
					dialog.Manager = null;
				}
				manager.Dispose();
			}
		}

		/// <summary>A fact that runs only where a second loopback address (127.0.0.2) can be bound.</summary>
		private sealed class SecondLoopbackFactAttribute : FactAttribute
		{
			public SecondLoopbackFactAttribute()
			{
				try
				{
					FreeTcpPort(IPAddress.Parse("127.0.0.2"));
				}
				catch (SocketException)
				{
					Skip = "127.0.0.2 cannot be bound on this machine";
				}
			}
		}

		[SecondLoopbackFact]
		public void MasterSlaveDialog_JoinsTheGroupOfAReaderAtAnotherAddressAndMakesItTheMaster()
		{
			using (StandIn reader = new StandIn("DM300", ""))
			using (StandIn other = new StandIn(IPAddress.Parse("127.0.0.2"), "DM300", ""))
			{
				// The other reader is already in group "line1".
				ManagerBase otherManager = other.Connect();
				((TextParameter)otherManager.CurrentParameter("/Communication/Protocols/MST/Groupname")).Value = "line1";
				// With no paths given, this only applies the group name on the other reader;
				// nothing is read back.
				other.ApplyAndReadBack(otherManager);
				otherManager.Dispose();

				ManagerBase manager = reader.Connect();
				// Discovery probes the other reader; the connected one is never listed anyway.
				using (MainGuiManager main = new MainGuiManager(new DiscoveryManager(other.Address, other.DiscoveryPort, null)))
				using (Form form = new Form())
				using (MasterSlaveDialog dialog = new MasterSlaveDialog(main))
				{
					// The connected reader acquires by itself: a group has a master then.
					EnumerationParameter operation = (EnumerationParameter)manager.CurrentParameter("/Communication/Interfaces/Input/Operation mode");
					// Self (internal) is set only in the connected reader's manager.
					operation.Value = (int)operation.Items2Val["Self (internal)"];
					form.Size = new System.Drawing.Size(700, 600);
					form.Controls.Add(dialog);
					form.Show();
					dialog.Manager = manager;
					ComboBox groupName = Find<ComboBox>(dialog, "comboBoxGroupName");
					ListView group = Find<ListView>(dialog, "readerListViewGroup");
					// Refresh starts discovery. Groups found appear in the combo over time, so the
					// test waits until line1 is listed.
					Find<Button>(dialog, "buttonRefresh").PerformClick();
					WaitFor(delegate { return groupName.Items.Contains("line1"); });
					// Before a group is chosen, the member list is empty.
					Assert.Equal(0, group.Items.Count);

					groupName.SelectedItem = "line1";
					// Choosing line1 lists its single member, the other reader.
					WaitFor(delegate { return group.Items.Count == 1; });
					// Its master state is read from it first (no read is pending then).
					IDictionary pending = (IDictionary)typeof(MasterSlaveDialog).GetField("masterSlaveModeGetDict", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
					WaitFor(delegate { return pending.Count == 0; });
					// Each list item carries a CheckBox for its master state.
					CheckBox master = ((Cognex.GalnoRia.DataMan.UIBase.Controls.ReaderListViewItem)group.Items[0]).CheckBox;
					Assert.False(master.Checked);
					master.Checked = true;
					// Written on the other reader, the master box is fixed.
					WaitFor(delegate { return !master.Enabled; });

					ManagerBase fresh = other.Connect();
					// A new connection reads the other reader's stored mode: it became the master,
					// shown as MST mode Collector.
					Assert.Equal("Collector", fresh.CurrentParameter("/Communication/Protocols/MST/Mode").ValueString);
					fresh.Dispose();
					// The connected reader has joined group line1.
					Assert.Equal(new[] { "line1" }, reader.ApplyAndReadBack(manager, "/Communication/Protocols/MST/Groupname"));
					dialog.Manager = null;
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void StartupMessageDialog_SendsTheStartupMessageSetting()
		{
			using (StandIn reader = new StandIn("DM300", ""))
			{
				ManagerBase manager = reader.Connect();
				using (Form form = new Form())
				using (StartupMessageDialog dialog = new StartupMessageDialog())
				{
					form.Controls.Add(dialog);
					form.Show();
					dialog.Manager = manager;
					Find<CheckBox>(dialog, "checkBoxStartup").Checked = true;
					Assert.Equal(new[] { "True" }, reader.ApplyAndReadBack(manager, "/Communication/Send startup message"));
					dialog.Manager = null;
				}
				manager.Dispose();
			}
		}
	}
}
