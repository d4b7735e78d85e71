using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;
using Xunit;
using Timer = System.Windows.Forms.Timer;
using static SetupTool.Tests.StandIn;

namespace SetupTool.Tests
{
	/// <summary>The data formatting, validation, scripting and code quality panes against the device stand-in (Reader.exe) on free loopback ports.</summary>
	public class FormattingPanesTests
	{
		[Fact]
		public void CodeQualitySettingsPane_SetsGradingOnTheDeviceAndShowsItsCalibration()
		{
			using (StandIn reader = new StandIn())
			{
				reader.Set("/Code Quality Settings/Calibration date", "System calibrated");
				ManagerBase manager = reader.Connect();
				using (MainGuiManager main = new MainGuiManager(null))
				using (CodeQualitySettingsPane pane = new CodeQualitySettingsPane(main))
				using (Form form = Host(pane))
				{
					// Every test sets Manager back to null before disposal, so the pane lets go of
					// the parameters while the manager is still alive.
					pane.Manager = manager;
					Label status = Find<Label>(pane, "labelCalibrate");
					Assert.Equal(UIResources.GetString("lblCalibrateCalibrated"), status.Text);

					// Calibrated, so enabling grading with contract compliant verification asks nothing.
					Find<CheckBox>(pane, "checkBoxCodeQualityEnabled").Checked = true;
					Assert.True(Find<GroupBox>(pane, "groupBoxCodeQualityEnabled").Enabled);
					Find<ComboBox>(pane, "comboBoxMinPassGrade").SelectedItem = "A";
					// ApplyAndReadBack returns the device's values for the given paths, in their
					// order.
					Assert.Equal(new[] { "A" }, reader.ApplyAndReadBack(manager, "/Code Quality Settings/Minimum pass grade"));
					// The Enabled check is read from the manager, not the device.
					Assert.Equal("True", manager.CurrentParameter("/Code Quality Settings/Enabled").ValueString);

					((TextParameter)manager.CurrentParameter("/Code Quality Settings/Calibration date")).Value = "not calibrated";
					Assert.Equal(UIResources.GetString("lblCalibrateUncalibrated"), status.Text);
					pane.Manager = null;
				}
			}
		}

		[Fact]
		public void CodeQualitySettingsPane_CalibrateButtonCalibratesAndStoresTheDate()
		{
			// The third argument is what the reader returns for a read; here it is a calibration
			// that passed.
			using (StandIn reader = new StandIn("DM8600", "", "<result code='CAL'><quality calibration='Passed'/></result>"))
			using (Timer answer = new Timer())
			{
				// Calibrated before, with grading on: the pane offers to calibrate again.
				reader.Set("/Code Quality Settings/Calibration date", "System calibrated");
				reader.Set("/Code Quality Settings/Enabled", "True");
				ManagerBase manager = reader.Connect();
				using (MainGuiManager main = new MainGuiManager(null))
				using (CodeQualitySettingsPane pane = new CodeQualitySettingsPane(main))
				using (Form form = Host(pane))
				{
					pane.Manager = manager;
					// The calibration dialog is answered as the user does: Calibrate, then the read closes it.
					answer.Interval = 100;
					answer.Tick += delegate
					{
						foreach (Form open in Application.OpenForms)
							if (open is CalibrationDialog && Find<Button>(open, "buttonCalibrate").Enabled)
								Find<Button>(open, "buttonCalibrate").PerformClick();
					};
					answer.Start();
					// PerformClick blocks until the calibration dialog has closed.
					Find<Button>(pane, "buttonCalibrate").PerformClick();
					// The timer is stopped before the asserts, so it cannot click in any later
					// dialog.
					answer.Stop();
					// After calibrating, the label is the lblCalibrate text followed by a space
					// and the date.
					Assert.StartsWith(UIResources.GetString("lblCalibrate") + " ", Find<Label>(pane, "labelCalibrate").Text);
					// OnDevice reads the stored value straight from the reader, so this shows the
					// new date was written, not only held by the manager.
					Assert.NotEqual("System calibrated", reader.OnDevice("/Code Quality Settings/Calibration date")[0]);
					pane.Manager = null;
				}
			}
		}

		[Fact]
		public void DataValidationPane_SelectsMatchStringValidation_DependentControlsFollowTheirExpressions()
		{
			using (StandIn reader = new StandIn())
			{
				ManagerBase manager = reader.Connect();
				using (MainGuiManager main = new MainGuiManager(null))
				using (DataValidationPane pane = new DataValidationPane(main))
				using (Form form = Host(pane))
				{
					pane.Manager = manager;
					ValidationSettings dataMatrix = pane.ValidationSettingsDataMatrix;
					BooleanParameter msv = (BooleanParameter)manager.CurrentParameter("/Data Matrix/Data Validation/Match String Validation/Enabled");
					Assert.True(Find<RadioButton>(dataMatrix, "radioButtonNone").Checked);
					Find<RadioButton>(dataMatrix, "radioButtonMSV").Checked = true;
					// The parameter is polled, since the radio button's change may reach it after
					// the assignment returns.
					WaitFor(delegate { return msv.Value; });

					// The match string follows its state expression on "Match String Validation/Enabled".
					ValidationSettings qr = pane.ValidationSettingsQRCode;
					TextBox matchString = Find<TextBox>(qr, "textBoxMSVMatchString");
					Assert.False(matchString.Enabled);
					((BooleanParameter)manager.CurrentParameter("/QR/Data Validation/Match String Validation/Enabled")).Value = true;
					Assert.True(matchString.Enabled);

					// The expected enterprise identifier is editable only while its check is on.
					TextBox expectedEid = Find<TextBox>(qr, "textBoxExpectedDodEid");
					Assert.False(expectedEid.Enabled);
					Find<CheckBox>(qr, "checkBoxExpectedDodEid").Checked = true;
					Assert.True(expectedEid.Enabled);
					// Both values come back from the device, so both changes were applied.
					Assert.Equal(new[] { "True", "True" }, reader.ApplyAndReadBack(manager, msv.ParameterPathIdentifier, "/QR/Data Validation/Check EID"));
					pane.Manager = null;
				}
			}
		}

		[Fact]
		public void DataValidationPane_AddingAGs1IdentifierAfterALanguageSwitch_KeepsTheStoredOnes()
		{
			using (StandIn reader = new StandIn())
			{
				reader.Set("/Data Matrix/Data Validation/GS1 validation", "True");
				reader.Set("/Data Matrix/Data Validation/GS1 validation pattern", "<AI(01)><AI(10)>");
				ManagerBase manager = reader.Connect();
				using (MainGuiManager main = new MainGuiManager(null))
				using (DataValidationPane pane = new DataValidationPane(main))
				using (Form form = Host(pane))
				{
					pane.Manager = manager;
					Gs1Settings gs1 = Find<Gs1Settings>(pane.ValidationSettingsDataMatrix, "Gs1Settings");
					// ResourceBase is static, so finally restores the English strings even if a
					// step fails, keeping later tests in English.
					try
					{
						// The language menu gives the program the new strings, then the panes their texts.
						UIResources.ResourceBase = "Strings_de";
						pane.SetLanguage();
						TextBox identifiers = Find<TextBox>(gs1, "textBoxApplicationIdentifiers");
						// The caret goes to the end, so the added identifier is appended after the
						// stored ones.
						identifiers.SelectionStart = identifiers.Text.Length;
						Find<ListBox>(gs1, "listBoxApplicationIdentifiers").SelectedIndex = 3;
						Find<Button>(gs1, "buttonAdd").PerformClick();
					}
					finally
					{
						UIResources.ResourceBase = "Strings_en";
					}
					// The stored "<AI(01)><AI(10)>" is kept and "<AI(17)>" appended, so the switch
					// did not reload the box from stale text.
					Assert.Equal(new[] { "<AI(01)><AI(10)><AI(17)>" }, reader.ApplyAndReadBack(manager, "/Data Matrix/Data Validation/GS1 validation pattern"));
					pane.Manager = null;
				}
			}
		}

		[Fact]
		public void DataFormattingPane_TurnsFormattingOnAndTestsItOnTheDevice()
		{
			using (StandIn reader = new StandIn())
			{
				ManagerBase manager = reader.Connect();
				using (MainGuiManager main = new MainGuiManager(null))
				using (DataFormattingPane pane = new DataFormattingPane(main))
				using (Form form = Host(pane))
				{
					pane.Manager = manager;
					Find<CheckBox>(pane, "checkBoxDataMatrixStandard").Checked = true;
					// The standard check box turns code parsing to "Simple" on the device.
					Assert.Equal(new[] { "Simple" }, reader.ApplyAndReadBack(manager, "/Data Matrix/Code parsing/Mode"));

					// The test formats the device's next read; it needs a read first.
					Button test = Find<Button>(pane, "buttonTest");
					manager.StartSerialTriggerWorker(TriggerState.On);
					// The Test button stays disabled until the device has read once.
					WaitFor(delegate { return test.Enabled; });
					test.PerformClick();
					// XYZ789 is the formatted result expected from the default StandIn's read.
					WaitFor(delegate { return Find<TextBox>(pane, "textBoxTest").Text == "XYZ789"; });
					pane.Manager = null;
				}
			}
		}

		[Fact]
		public void ScriptingPane_UploadsTheEditedScriptBeforeTheTest()
		{
			using (StandIn reader = new StandIn())
			{
				ManagerBase manager = reader.Connect();
				using (MainGuiManager main = new MainGuiManager(null))
				using (ScriptingPane pane = new ScriptingPane(main))
				using (Form form = Host(pane))
				{
					pane.Manager = manager;
					Control dialog = Find<Control>(pane, "scriptDataFormattingDialog");
					Button test = Find<Button>(dialog, "buttonTest");
					manager.StartSerialTriggerWorker(TriggerState.On);
					WaitFor(delegate { return test.Enabled; });

					const string script = "function onResult(decodeResults, readerProperties, output) { output.content = 'x'; }";
					Find<TextBox>(dialog, "syntaxEditQuantumWhale").Text = script;
					test.PerformClick();
					WaitFor(delegate { return Find<TextBox>(dialog, "textBoxTest").Text == "XYZ789"; });
					// A second connection reads the script back from the device, showing it was
					// uploaded before the test ran.
					using (SetupToolBusinessLayer layer = new SetupToolBusinessLayer())
					{
						layer.Connect("127.0.0.1", reader.Port);
						Assert.Equal(script, layer.GetScript(ScriptType.DataFormatting.ToString()));
					}
					// The manager still reports pending changes, since the upload is not counted
					// as an apply.
					Assert.True(manager.AnyParameterChanges);
					pane.Manager = null;
				}
			}
		}

		[Fact]
		public void NonprintingCharactersDialog_SetsTranslationOnTheDevice()
		{
			using (StandIn reader = new StandIn())
			{
				ManagerBase manager = reader.Connect();
				using (NonprintingCharactersDialog dialog = new NonprintingCharactersDialog())
				{
					// This dialog is never shown; setting Manager is enough for its check box to
					// write the parameter.
					dialog.Manager = manager;
					Find<CheckBox>(dialog, "checkBoxUnprintableChars").Checked = true;
					Assert.Equal(new[] { "True" }, reader.ApplyAndReadBack(manager, "/Communication/Protocols/raw/Translate unprintable chars"));
					dialog.Manager = null;
				}
			}
		}
	}
}
