/*
 * Each test starts a StandIn of a given device type, connects a ManagerBase to it, hosts one pane,
 * dialog or settings control, mostly on a shown Form, and attaches the manager. It then drives the
 * controls by their designer names through Find. It checks the manager's local parameter, the
 * value the device reports through ApplyAndReadBack, or both. Typed edits go through TypeAndLeave,
 * so they are committed the way a user's are. Most tests detach the control from the manager
 * (Manager = null or UnInit) inside its using block and dispose the manager only after the control
 * and form are gone.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.UIBase;
using Xunit;
using static SetupTool.Tests.StandIn;

namespace SetupTool.Tests
{
	/// <summary>The lighting, camera, field-of-view and code-parsing panes against the device stand-in (Reader.exe) on free loopback ports.</summary>
	public class LightPanesTests
	{
		/// <summary>Types text into a box and leaves it, as a user moving on to the next control.</summary>
		private static void TypeAndLeave(TextBox box, string text)
		{
			// Setting Text is followed by the Leave helper, so the control also sees the focus
			// leave it. The tests use this pair wherever a typed edit has to reach the manager.
			box.Text = text;
			Leave(box);
		}

		[Fact]
		public void CameraControlDialog_SetsGainOnTheDevice_RefusingTextThatIsNoNumber()
		{
			// The DM8600 type is used here, and for it the gain box must be visible.
			using (StandIn reader = new StandIn("DM8600", ""))
			{
				ManagerBase manager = reader.Connect();
				using (Form form = new Form())
				using (CameraControlDialog dialog = new CameraControlDialog())
				{
					form.Controls.Add(dialog);
					// The form is shown before the manager is attached, so the controls have
					// handles and Visible reports their own state. In WinForms, Visible is false
					// for any control whose parent form is not shown.
					form.Show();
					dialog.Manager = manager;
					TextBox gain = Find<TextBox>(dialog, "textBoxGain");
					Assert.True(gain.Visible);

					// Text that is no number is refused, and the box is reset to "0" rather than
					// keeping "abc".
					TypeAndLeave(gain, "abc");
					Assert.Equal("0", gain.Text);
					// Out-of-range input is clamped. 99999 is above the parameter's range, so the
					// manager stores 65535, which is checked locally without an apply.
					TypeAndLeave(gain, "99999");
					Assert.Equal("65535", manager.CurrentParameter("/Camera/IT5k Gain").ValueString);
					// A valid value goes all the way: ApplyAndReadBack sends the changes and
					// returns what the device holds, and its first entry must be 9.
					TypeAndLeave(gain, "9");
					Assert.Equal("9", reader.ApplyAndReadBack(manager, "/Camera/IT5k Gain")[0]);
					// The dialog is detached while the manager is still alive; the manager is
					// disposed only after the dialog and form have been.
					dialog.Manager = null;
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void ROIDialog_SetsTheRegionOnTheDevice_FieldOfViewEditableOnlyWhenEnabled()
		{
			// A fixed-mount type: the handheld types have no camera field of view.
			using (StandIn reader = new StandIn("DM300", ""))
			{
				ManagerBase manager = reader.Connect();
				using (Form form = new Form())
				using (ROIDialog dialog = new ROIDialog())
				{
					form.Controls.Add(dialog);
					form.Show();
					dialog.Manager = manager;
					TextBox fovLeft = Find<TextBox>(dialog, "textBoxCamLeft");
					// The camera field-of-view boxes stay disabled until the enable check box is
					// ticked. Ticking it enables them at once, with no apply in between.
					Assert.False(fovLeft.Enabled);
					Find<CheckBox>(dialog, "checkBoxCamFoVEnabled").Checked = true;
					Assert.True(fovLeft.Enabled);

					// The region-of-interest box does not depend on that check box. 40 typed into
					// it reaches the device at /ROI/Left, and the earlier tick shows up as the FoV
					// Enabled parameter reading True in the manager.
					TypeAndLeave(Find<TextBox>(dialog, "textBoxLeft"), "40");
					Assert.Equal("40", reader.ApplyAndReadBack(manager, "/ROI/Left")[0]);
					Assert.Equal("True", manager.CurrentParameter("/Camera/FoV/Enabled").ValueString);
					dialog.Manager = null;
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void PSREContainer_SwitchesCodeParsingToAdvancedAndSetsThePattern()
		{
			using (StandIn reader = new StandIn("DM8600", ""))
			{
				ManagerBase manager = reader.Connect();
				using (Form form = new Form())
				using (PSREContainer container = new PSREContainer())
				{
					form.Controls.Add(container);
					form.Show();
					// The container is not bound through a Manager property. Init binds it with
					// the main setup, the parameter prefix and the manager, and UnInit releases it
					// with the same three values.
					SetupTree setup = manager.SetupContainer.MainSetup;
					Assert.True(container.Init(setup, "/1D Barcode", manager));
					// Before any change, the basic parsing mode is selected.
					Assert.True(Find<RadioButton>(container, "radioButtonBasic").Checked);

					// Choosing the pattern radio and typing a pattern must store the pattern on
					// the device and also switch the Mode parameter to Advanced.
					Find<RadioButton>(container, "radioButtonPSRE").Checked = true;
					TypeAndLeave(Find<TextBox>(container, "textBoxMatchPattern"), "^(\\d+)$");
					Assert.Equal("^(\\d+)$", reader.ApplyAndReadBack(manager, "/1D Barcode/Code parsing/Match pattern")[0]);
					Assert.Equal("Advanced", manager.CurrentParameter("/1D Barcode/Code parsing/Mode").ValueString);
					container.UnInit(setup, "/1D Barcode", manager);
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void LightSettingsPane_SetsExposureOnTheDevice_ManualControlsDisabledUnderAutoRegulation()
		{
			using (StandIn reader = new StandIn("DM300", ""))
			{
				ManagerBase manager = reader.Connect();
				// MainGuiManager is built with null and is disposed together with the pane, whose
				// constructor takes it.
				using (MainGuiManager main = new MainGuiManager(null))
				using (Form form = new Form())
				using (LightSettingsPane pane = new LightSettingsPane(main))
				{
					form.Controls.Add(pane);
					form.Show();
					pane.Manager = manager;
					TabPage imagerTab = Find<TabPage>(pane, "tabPageImagerSettings");
					// With the default firmware, the imager tab holds ImagerControl rather than
					// the legacy variant, and the trigger tab must also have content.
					Assert.IsType<ImagerControl>(imagerTab.Controls[0]);
					Assert.NotEmpty(Find<TabPage>(pane, "tabPageTriggerSettings").Controls);

					Control exposurePanel = Find<Control>(imagerTab, "panelExposure");
					Control brightness = Find<Control>(imagerTab, "textBoxTargetBrightness");
					// In manual mode the exposure panel is editable and the target brightness box
					// is not. Choosing Auto swaps both. Manual is selected again before the
					// exposure is typed.
					Assert.True(exposurePanel.Enabled);
					Assert.False(brightness.Enabled);
					Find<RadioButton>(imagerTab, "radioButtonAuto").Checked = true;
					Assert.False(exposurePanel.Enabled);
					Assert.True(brightness.Enabled);
					Find<RadioButton>(imagerTab, "radioButtonManual").Checked = true;

					TypeAndLeave(Find<TextBox>(imagerTab, "textBoxExposure"), "1200");
					Assert.Equal("1200", reader.ApplyAndReadBack(manager, "/Camera/Exposure [us]")[0]);
					// Auto regulation reads False because Manual was the last mode selected.
					Assert.Equal("False", manager.CurrentParameter("/Camera/Auto regulation").ValueString);
					pane.Manager = null;
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void LightSettingsPane_WritesTheReadSetupChosenInTheMainWindowsStartSetupBox()
		{
			using (StandIn reader = new StandIn("DM300", "--setups 4"))
			{
				// Setup 1 is marked as used on the device before the application starts, so the
				// flag is in place when the application first connects.
				reader.Set("#1/Setup control/Used", "True");
				// StartTests.Start launches the whole application with -connect to the loopback
				// address. Its panes are reached through the static PaneManager rather than built
				// here.
				using (StartTests.Start start = new StartTests.Start(reader, "-connect", "127.0.0.1"))
				{
					// The application connects in the background, so the test waits until the
					// table-view pane exists and has a manager before touching either.
					WaitFor(delegate { return PaneManager.TableViewPane != null && PaneManager.TableViewPane.Manager != null; });
					ManagerBase manager = start.Manager;
					// Picking 1 in the main window's start-setup box makes setup 1 the manager's
					// current setup, so the exposure typed next belongs to it.
					Find<NumericUpDown>(PaneManager.TableViewPane, "numericUpDownStartSetup").Value = 1;
					Assert.Equal(1, manager.CurrentSetup.Id);
					TypeAndLeave(Find<TextBox>(PaneManager.LightSettingsPane, "textBoxExposure"), "1200");
					Apply(manager);
					// A second, fresh connection reads the device on its own. Setup 1 must hold
					// 1200 while the fresh connection's current parameter must not, which shows
					// the write went only to setup 1.
					ManagerBase fresh = reader.Connect();
					Assert.Equal("1200", fresh.SetupContainer.SearchPublicSetupsById(1).ContentDataObject("/Camera/Exposure [us]").ValueString);
					Assert.NotEqual("1200", fresh.CurrentParameter("/Camera/Exposure [us]").ValueString);
				}
			}
		}

		[Fact]
		public void LightSettingsPane_PicksTheLegacyImagerControlBefore4_SettingTheUpperExposureLimit()
		{
			// Firmware 3.5.0 makes the pane pick ImagerControlLegacy instead of ImagerControl.
			using (StandIn reader = new StandIn("DM300", "--firmware 3.5.0"))
			{
				ManagerBase manager = reader.Connect();
				using (MainGuiManager main = new MainGuiManager(null))
				using (Form form = new Form())
				using (LightSettingsPane pane = new LightSettingsPane(main))
				{
					form.Controls.Add(pane);
					form.Show();
					pane.Manager = manager;
					TabPage imagerTab = Find<TabPage>(pane, "tabPageImagerSettings");
					Assert.IsType<ImagerControlLegacy>(imagerTab.Controls[0]);

					ComboBox maxExposure = Find<ComboBox>(imagerTab, "comboBoxMaxExposure");
					// In the legacy control the upper exposure limit is editable only under auto
					// regulation: its panel stays disabled until Auto is chosen.
					Assert.False(Find<Control>(imagerTab, "panelMaxExposure").Enabled);
					Find<RadioButton>(imagerTab, "radioButtonAuto").Checked = true;
					Assert.True(Find<Control>(imagerTab, "panelMaxExposure").Enabled);
					// Selecting a combo-box item is enough to change the parameter, so no leave
					// step is needed. After apply the device reads back 16.
					maxExposure.SelectedItem = "16";
					Assert.Equal("16", reader.ApplyAndReadBack(manager, "/Camera/Upper exposure limit")[0]);
					Assert.Equal("True", manager.CurrentParameter("/Camera/Auto regulation").ValueString);
					pane.Manager = null;
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void FocusSettingsDialog_SetsSweepStepsOnTheDevice_OnlyForALiquidLens()
		{
			using (StandIn reader = new StandIn("DM300", ""))
			{
				ManagerBase manager = reader.Connect();
				// This first dialog is never put on a form; only its Active flag is read.
				using (FocusSettingsDialog dialog = new FocusSettingsDialog())
				{
					// Without a liquid lens the dialog has nothing to show, and its pane leaves it out.
					dialog.Manager = manager;
					Assert.False(dialog.Active);
					dialog.Manager = null;
				}
				manager.Dispose();

				// The liquid lens is enabled on the device and the test then reads a new
				// connection, after the old manager was disposed.
				reader.Set("/Camera/Liquid Lens/Enable", "True");
				manager = reader.Connect();
				using (Form form = new Form())
				using (FocusSettingsDialog dialog = new FocusSettingsDialog())
				{
					form.Controls.Add(dialog);
					form.Show();
					dialog.Manager = manager;
					Assert.True(dialog.Active);
					Control sweep = Find<Control>(dialog, "focusSweepSettingsMain");
					TextBox rangeLow = Find<TextBox>(sweep, "textBoxRangeLow");
					// Range low stays disabled until a step count is chosen. Choosing 3 enables
					// it, and after apply the device holds 3 steps.
					Assert.False(rangeLow.Enabled);
					Find<ComboBox>(sweep, "comboBoxFocusSteps").SelectedItem = "3";
					Assert.True(rangeLow.Enabled);
					Assert.Equal("3", reader.ApplyAndReadBack(manager, "/Camera/Liquid Lens/Sweep/Steps")[0]);
					dialog.Manager = null;
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void FocusFixedSettings_SetsTheLensModeAndFocusValueOnTheDevice_ClampingOutOfRangeValues()
		{
			using (StandIn reader = new StandIn("DM300", ""))
			{
				reader.Set("/Camera/Liquid Lens/Enable", "True");
				ManagerBase manager = reader.Connect();
				using (Form form = new Form())
				using (FocusFixedSettings settings = new FocusFixedSettings())
				{
					form.Controls.Add(settings);
					form.Show();
					// Init with the manager binds the control. UnInit is given null as its first
					// argument together with the manager.
					settings.Init(manager);
					Assert.True(Find<Control>(settings, "panelBack").Visible);
					Find<ComboBox>(settings, "comboBoxOperationMode").SelectedItem = "Triggered";
					// The typed focus value ends up in the sweep's Range High parameter. 99999
					// exceeds its range and is stored as 65535.
					TypeAndLeave(Find<TextBox>(settings, "textBoxFocusValue"), "99999");
					Assert.Equal("65535", manager.CurrentParameter("/Camera/Liquid Lens/Sweep/Range High").ValueString);
					Assert.Equal("Triggered", reader.ApplyAndReadBack(manager, "/Camera/Liquid Lens/Mode")[0]);
					settings.UnInit(null, manager);
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void FocusHeightSensorSettings_KeepsALensControlModeItDoesNotKnow()
		{
			using (StandIn reader = new StandIn("DM300", ""))
			{
				// The device's lens control is in a mode other than height sensor.
				reader.Set("/Camera/Liquid Lens/Lens Control", "1");
				ManagerBase manager = reader.Connect();
				using (Form form = new Form())
				using (FocusHeightSensorSettings settings = new FocusHeightSensorSettings())
				{
					form.Controls.Add(settings);
					form.Show();
					settings.Init(manager);
					// With lens control set to 1, the auto-focus box is unticked, and after apply
					// the device still holds 1. Binding this control must leave a mode it does not
					// show unchanged.
					Assert.False(Find<CheckBox>(settings, "checkBoxAutoFocusEnable").Checked);
					Assert.Equal("1", reader.ApplyAndReadBack(manager, "/Camera/Liquid Lens/Lens Control")[0]);
					settings.UnInit(null, manager);
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void LightSettingsPane_ChangingTheTabAfterTheManagerIsGone_DoesNotFail()
		{
			using (StandIn reader = new StandIn("DM300", ""))
			{
				ManagerBase manager = reader.Connect();
				using (MainGuiManager main = new MainGuiManager(null))
				using (Form form = new Form())
				using (LightSettingsPane pane = new LightSettingsPane(main))
				{
					form.Controls.Add(pane);
					form.Show();
					pane.Manager = manager;
					// The manager is removed before the tab change, so the tab handling runs with
					// no manager attached.
					pane.Manager = null;
					TabControl tabs = Find<TabControl>(pane, "tabControlSettings");
					// Selects the other of the first two tabs, so SelectedIndex really changes: 0
					// becomes 1, and anything else becomes 0. The test passes if no exception
					// escapes.
					tabs.SelectedIndex = tabs.SelectedIndex == 0 ? 1 : 0;
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void ImageFilteringDialog_AddsAFilterOnTheDevice_StackFixedWhileTriggeredExternally()
		{
			using (StandIn reader = new StandIn("DM300", ""))
			{
				ManagerBase manager = reader.Connect();
				using (Form form = new Form())
				using (ImageFilteringDialog dialog = new ImageFilteringDialog())
				{
					form.Controls.Add(dialog);
					form.Show();
					dialog.Manager = manager;
					Button add = Find<Button>(dialog, "buttonAdd");
					// The add button follows the trigger operation mode. It is disabled at first
					// and enabled once the enumeration value is set to 2 directly on the manager's
					// parameter.
					Assert.False(add.Enabled);
					((EnumerationParameter)manager.CurrentParameter("/Communication/Interfaces/Input/Operation mode")).Value = 2;
					Assert.True(add.Enabled);
					add.PerformClick();
					// The click adds a filter, and choosing Median sets Filter 1's method. The
					// wait lets that value reach the manager before it is applied and read back.
					ComboBox filters = Find<ComboBox>(dialog, "comboBoxFilters");
					filters.SelectedItem = "Median";
					WaitFor(delegate { return manager.CurrentParameter("/Decoder/Filter/Filter 1/Method").ValueString == "Median"; });
					Assert.Equal("Median", reader.ApplyAndReadBack(manager, "/Decoder/Filter/Filter 1/Method")[0]);
					// Only the one added filter is in the stack list.
					Assert.Single(Find<ListBox>(dialog, "listBoxFilterStack").Items);
					dialog.Manager = null;
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void PSREDialog_SetsTheUniversalMatchPatternOnTheDevice()
		{
			using (StandIn reader = new StandIn("DM8600", ""))
			{
				ManagerBase manager = reader.Connect();
				using (Form form = new Form())
				using (PSREDialog dialog = new PSREDialog())
				{
					form.Controls.Add(dialog);
					form.Show();
					dialog.Manager = manager;
					// The universal tab has its own pattern controls, which write under /Decoder
					// rather than under a code type as in the container test.
					Control universal = Find<Control>(dialog, "tabPageUniversal");
					Find<RadioButton>(universal, "radioButtonPSRE").Checked = true;
					TypeAndLeave(Find<TextBox>(universal, "textBoxMatchPattern"), "^A");
					Assert.Equal("^A", reader.ApplyAndReadBack(manager, "/Decoder/Code parsing/Match pattern")[0]);
					dialog.Manager = null;
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void LightControlPanel_TurnsTheAimerOnOnTheDevice()
		{
			using (StandIn reader = new StandIn("DM300", ""))
			{
				ManagerBase manager = reader.Connect();
				using (Form form = new Form())
				using (LightControlPanel panel = new LightControlPanel())
				{
					form.Controls.Add(panel);
					form.Show();
					panel.Init(manager);
					// Ticking the aimer box sets the Target LED parameter, which the device reads
					// back as On.
					Find<CheckBox>(panel, "checkBoxAimerEnabled").Checked = true;
					Assert.Equal("On", reader.ApplyAndReadBack(manager, "/Camera/Target LED")[0]);
					panel.UnInit();
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void SetupSettingsPane_SetsTheTriggerTypeOnTheDevice()
		{
			using (StandIn reader = new StandIn("DM8600", ""))
			{
				ManagerBase manager = reader.Connect();
				using (MainGuiManager main = new MainGuiManager(null))
				using (Form form = new Form())
				using (SetupSettingsPane pane = new SetupSettingsPane(main))
				{
					form.Controls.Add(pane);
					form.Show();
					pane.Manager = manager;
					EnumerationParameter trigger = (EnumerationParameter)manager.CurrentParameter("/Communication/Interfaces/Input/Operation mode");
					// The combo box is set to the localized text of enumeration value 2, so the
					// test does not depend on the display language. The device reports that value
					// as Manual (button).
					Find<ComboBox>(pane, "comboBoxTriggerType").SelectedItem = trigger.Val2ItemLocalized[2];
					Assert.Equal("Manual (button)", reader.ApplyAndReadBack(manager, trigger.ParameterPathIdentifier)[0]);
					pane.Manager = null;
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void TuningPane_ShowsTheDevicesTuningSamplesAndSetsTheChosenOne_LightColumnOnlyWithLightingTuning()
		{
			// A device type that tunes without its lighting has no light column.
			using (StandIn reader = new StandIn("DM8102", ""))
			{
				// This half only checks the grid's columns, so the pane is never shown on a form.
				ManagerBase manager = reader.Connect();
				using (MainGuiManager main = new MainGuiManager(null))
				using (TuningPane pane = new TuningPane(main))
				{
					pane.Manager = manager;
					Assert.False(Find<DataGridView>(pane, "dataGridViewBestThree").Columns.Contains("colLight"));
					pane.Manager = null;
				}
				manager.Dispose();
			}

			using (StandIn reader = new StandIn("DM300", ""))
			{
				ManagerBase manager = reader.Connect();
				using (MainGuiManager main = new MainGuiManager(null))
				using (Form form = new Form())
				using (TuningPane pane = new TuningPane(main))
				{
					// Big enough for the pane's history chart.
					form.ClientSize = pane.Size;
					form.Controls.Add(pane);
					form.Show();
					pane.Manager = manager;
					DataGridView best = Find<DataGridView>(pane, "dataGridViewBestThree");
					Assert.True(best.Columns.Contains("colLight"));

					// Tuning runs in the background. The wait ends when the best-three grid has
					// three rows and the manager no longer reports tuning as active.
					Find<Button>(pane, "buttonTune").PerformClick();
					WaitFor(delegate { return best.Rows.Count == 3 && !manager.TuningActive; });
					// Ranked best first: the third lighting tried, with exposure 1000 and gain 30.
					Assert.Equal(1000, best.Rows[0].Cells["colExposure"].Value);
					// The third and least good row has exposure 250.
					Assert.Equal(250, best.Rows[2].Cells["colExposure"].Value);

					// The user clicks the second result.
					best.Rows[1].Selected = true;
					// DataGridView.OnCellClick is protected, so it is invoked through reflection
					// with column 0 and row 1, in place of a user's click on the selected row.
					// NonPublic | Instance finds the protected instance method.
					typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(best, new object[] { new DataGridViewCellEventArgs(0, 1) });
					// Choosing the second result sets gain 20 and exposure 500. The wait is on
					// gain, after which the exposure is applied and read back.
					WaitFor(delegate { return ((IntegerParameter)manager.CurrentParameter("/Camera/Gain")).Value == 20; });
					Assert.Equal("500", reader.ApplyAndReadBack(manager, "/Camera/Exposure [us]")[0]);
					// Its lighting, the west and east segments, is switched on too.
					Assert.Equal("True", manager.CurrentParameter("/Camera/Brightfield Inside West").ValueString);
					Assert.Equal("False", manager.CurrentParameter("/Camera/Brightfield Inside North").ValueString);
					pane.Manager = null;
				}
				manager.Dispose();
			}
		}
	}
}
