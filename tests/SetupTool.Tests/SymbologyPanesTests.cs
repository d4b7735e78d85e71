/*
 * Drives the symbology pane and its per-symbology dialogs as a user would, against StandIn readers
 * on loopback, and checks that each change reaches the manager's parameters and, after Apply, the
 * device. Each test connects a ManagerBase and binds it to a pane or dialog hosted in a form. It
 * then works controls looked up by name with Find and reads the results back with OnDevice or the
 * manager's CurrentParameter. The pane or dialog always gets its Manager before any control is
 * touched, because the assertions expect the controls to already show device values.
 */
using System;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;
using Xunit;
using static SetupTool.Tests.StandIn;

namespace SetupTool.Tests
{
	/// <summary>The symbology pane, its tabs and dialogs, against the device stand-in (Reader.exe) on free loopback ports.</summary>
	public class SymbologyPanesTests
	{
		/// <summary>Uses a control as the user would: ticks a box or a radio button, picks a combo item, types into a box and leaves it.</summary>
		private static void Use(Control control, string value)
		{
			// Check boxes take the value through bool.Parse, so it must be "True" or "False" in
			// any case. Radio buttons ignore the value and are simply checked. Combo boxes receive
			// the value as their selected item, so it must equal an item's text.
			if (control is CheckBox)
				((CheckBox)control).Checked = bool.Parse(value);
			else if (control is RadioButton)
				((RadioButton)control).Checked = true;
			else if (control is ComboBox)
				((ComboBox)control).SelectedItem = value;
			else
			{
				// Any other control, such as a text box, gets the text and then loses focus
				// through Leave, because the pages commit and range-check typed values on leaving,
				// not on each keystroke.
				control.Text = value;
				Leave(control);
			}
		}

		[Fact]
		public void SymbologyPane_OpensBound_ItsCodeMulticodeAndTrainingSettingsReachTheDevice()
		{
			using (StandIn reader = new StandIn())
			using (MainGuiManager main = new MainGuiManager(null))
			{
				ManagerBase manager = reader.Connect();
				SymbologyPane pane = new SymbologyPane(main);
				using (Form host = Host(pane))
				{
					pane.Manager = manager;
					// A fully featured device type shows all three settings tabs, and the pane
					// owns fourteen dialogs. Setting the pane's Manager also hands it to every
					// dialog, and the DotCode dialog is not among them.
					Assert.Equal(3, Find<TabControl>(pane, "tabControlSymbologySettings").TabPages.Count);
					Assert.Equal(14, pane.Dialogs.Count);
					foreach (PaneDialogBase dialog in pane.Dialogs.Values)
					{
						Assert.Same(manager, dialog.Manager);
						Assert.IsNotType<DotCodeDialog>(dialog);
					}

					CheckBox code39 = Find<CheckBox>(pane, "checkBoxCode39");
					// Code 39 starts off, so the True read back later can only come from this
					// click.
					Assert.False(code39.Checked);
					code39.Checked = true;
					NumericUpDown codes = Find<NumericUpDown>(pane, "numericUpDownNumberOfCodes");
					codes.Value = 4;
					// The number of codes is committed when the box is left, not when Value
					// changes.
					Leave(codes);
					Find<CheckBox>(pane, "checkBoxIncrementalTraining").Checked = true;
					Apply(manager);
				}
				// Enabling Code 39 also switches on the 1D barcode decoder as a whole, which is
				// why the second path reads True.
				Assert.Equal(new[] { "True", "True", "4", "True" }, reader.OnDevice("/1D Barcode/Decoder/Code 39/Enabled", "/Decoder/1D Barcode",
					"/Decoder/Number of codes", "/Decoder/Incremental training"));
			}
		}

		[Fact]
		public void SymbologyPane_TakesTheLanguageBeforeItIsBound()
		{
			using (MainGuiManager main = new MainGuiManager(null))
			{
				SymbologyPane pane = new SymbologyPane(main);
				using (Form host = Host(pane))
				{
					// SetLanguage works with no Manager set yet: the group box text comes straight
					// from the resources.
					pane.SetLanguage();
					Assert.Equal(UIResources.GetString("gb1DBarcodeStacked"), Find<GroupBox>(pane, "groupBoxTraining1dBarcode").Text);
				}
			}
		}

		[Fact]
		public void FeaturesTheDeviceLacks_HideTheirTabsAndControls()
		{
			using (StandIn reader = new StandIn("DM8100", ""))
			using (MainGuiManager main = new MainGuiManager(null))
			{
				ManagerBase manager = reader.Connect();
				SymbologyPane pane = new SymbologyPane(main);
				using (Form host = Host(pane))
				{
					pane.Manager = manager;
					TabControl tabs = Find<TabControl>(pane, "tabControlSymbologySettings");
					// On this device type every tab except the general one is removed, so
					// tabPageGeneral is the only page left.
					Assert.Equal(1, tabs.TabPages.Count);
					Assert.Equal("tabPageGeneral", tabs.TabPages[0].Name);
				}
				using (DataMatrixDialog dataMatrix = new DataMatrixDialog())
				{
					// A dialog built on its own, outside the pane, hides the symbol difficulty
					// panel as soon as it gets a manager for this type.
					dataMatrix.Manager = manager;
					Assert.False(Find<Panel>(dataMatrix, "panelSymbolDifficulty").Visible);
				}
			}
		}

		[Fact]
		public void Dialogs_SendTheSettingOfTheirControlToTheDevice()
		{
			// Each dialog, its control, the value the control is given and the path it sets.
			object[,] settings =
			{
				{ typeof(CodabarDialog), "checkBoxCheckChar", "True", "/1D Barcode/Decoder/Codabar/Check character" },
				{ typeof(Code128Dialog), "checkBoxAny", "True", "/1D Barcode/Decoder/Code 128/Any" },
				{ typeof(Code39Dialog), "checkBoxFullAscii", "True", "/1D Barcode/Decoder/Code 39/Full ASCII" },
				{ typeof(Code93Dialog), "textBoxCodeSizeMinVal", "12", "/1D Barcode/Decoder/Code 93/Code size min" },
				{ typeof(DataBarDialog), "checkBoxGS1DataBarLimited", "True", "/1D Barcode/Decoder/RSS/RSS Limited" },
				{ typeof(DataMatrixDialog), "comboBoxPrintDeformation", "High", "/Data Matrix/Decoder/Print deformation" },
				{ typeof(EANUCCDialog), "radioButtonStandard", "Standard (linear and 2D)", "/1D Barcode/Decoder/EAN.UCC Composite/Data Transmission Mode" },
				{ typeof(Interleaved2of5Dialog), "checkBoxCheckChar", "True", "/1D Barcode/Decoder/Interleaved 2 of 5/Check character" },
				{ typeof(MsiDialog), "comboBoxChecksumCalcMethod", "Mod 11/10", "/1D Barcode/Decoder/MSI/Check char option" },
				{ typeof(PharmacodeDialog), "comboBoxOrientation", "Vertical", "/1D Barcode/Decoder/Pharmacode/Orientation" },
				{ typeof(PostalDialog), "checkBoxPostnet", "True", "/1D Barcode/Decoder/POSTNET/Transmit check character" },
				{ typeof(QRDialog), "checkBoxMicroQR", "True", "/QR/Decoder/Micro QR enabled" },
				{ typeof(UPCDialog), "comboBoxSupplementals", "5-digit", "/1D Barcode/Decoder/UPC/EAN/Supplementals" },
				{ typeof(SymbologySettingsDialog1D), "radioButtonOmnidirectional", "Omnidirectional", "/1D Barcode/Decoder/1D Symbol Orientation" },
				{ typeof(DecodeSettingsDialog), "checkBoxCodeTwice", "True", "/Communication/Interfaces/Output/Never read same code twice in a row" }
			};
			// Each row of the table is read by column: 0 is the dialog type, 1 the control name, 2
			// the value and 3 the parameter path. Values and paths are collected so the device is
			// read once at the end.
			int count = settings.GetLength(0);
			string[] values = new string[count];
			string[] paths = new string[count];
			using (StandIn reader = new StandIn())
			{
				ManagerBase manager = reader.Connect();
				for (int i = 0; i < count; i++)
				{
					values[i] = (string)settings[i, 2];
					paths[i] = (string)settings[i, 3];
					// Each dialog is built through its parameterless constructor and given the
					// manager before it is hosted and shown.
					PaneDialogBase dialog = (PaneDialogBase)Activator.CreateInstance((Type)settings[i, 0]);
					dialog.Manager = manager;
					using (Form host = Host(dialog))
					{
						// The given value must differ from the current one; otherwise the final
						// check could pass without the control doing anything.
						Assert.NotEqual(values[i], manager.CurrentParameter(paths[i]).ValueString);
						Use(Find<Control>(dialog, (string)settings[i, 1]), values[i]);
						Apply(manager);
					}
				}
				// All fifteen paths are read in one call, after every dialog has applied its
				// change. The arrays keep the order of the table.
				Assert.Equal(values, reader.OnDevice(paths));
			}
		}

		[Fact]
		public void Dialogs_DisableDependentControlsAndClampValuesOutOfRange()
		{
			using (StandIn reader = new StandIn())
			{
				ManagerBase manager = reader.Connect();
				Code128Dialog code128 = new Code128Dialog();
				code128.Manager = manager;
				using (Form host = Host(code128))
				{
					TextBox min = Find<TextBox>(code128, "textBoxCodeSizeMinVal");
					CheckBox any = Find<CheckBox>(code128, "checkBoxAny");
					// The minimum size box is enabled only while Any is unchecked.
					Assert.True(min.Enabled);
					any.Checked = true;
					Assert.False(min.Enabled);
					any.Checked = false;
					Assert.True(min.Enabled);

					// 500 is out of range: it is clamped to 80 in the parameter and shown as 80 in
					// the box. "abc" is then refused, and the box keeps 80.
					Use(min, "500");
					Assert.Equal(80, ((IntegerParameter)manager.CurrentParameter("/1D Barcode/Decoder/Code 128/Code size min")).Value);
					Assert.Equal("80", min.Text);
					Use(min, "abc");
					Assert.Equal("80", min.Text);
				}
				PharmacodeDialog pharmacode = new PharmacodeDialog();
				pharmacode.Manager = manager;
				using (Form host = Host(pharmacode))
				{
					ComboBox horizontal = Find<ComboBox>(pharmacode, "comboBoxHorizontalDirection");
					ComboBox vertical = Find<ComboBox>(pharmacode, "comboBoxVerticalDirection");
					// Only the horizontal direction is editable at first; choosing the Vertical
					// orientation swaps which combo is enabled.
					Assert.True(horizontal.Enabled);
					Assert.False(vertical.Enabled);
					Use(Find<ComboBox>(pharmacode, "comboBoxOrientation"), "Vertical");
					Assert.False(horizontal.Enabled);
					Assert.True(vertical.Enabled);
				}
			}
		}

		[Fact]
		public void VericodeLicenseDialog_TheDeviceRefusesTheKeyAndTheLicenceStaysInvalid()
		{
			using (StandIn reader = new StandIn())
			{
				ManagerBase manager = reader.Connect();
				string refusal = null;
				// The device's refusal arrives through ErrorArrived, and its content is kept so
				// the test can wait for it.
				manager.ErrorArrived += delegate(object sender, HttpPutCodeResult e) { refusal = e.Content; };
				// The dialog type is not reachable from the test, so it is looked up by name and
				// built with the manager as its constructor argument.
				Type type = typeof(PaneBase).Assembly.GetType("Cognex.GalnoRia.DataMan.UI.Panes.VericodeLicenseDialog");
				using (Form dialog = (Form)Activator.CreateInstance(type, manager))
				{
					dialog.Show();
					Label state = Find<Label>(dialog, "labelLicenseIsValid");
					Assert.Equal(UIResources.GetString("lblVericodeNotEnabled"), state.Text);
					Assert.Equal("", Find<TextBox>(dialog, "textBoxLicenseKey").Text);

					Find<TextBox>(dialog, "textBoxLicenseKey").Text = "0123-4567-89AB-CDEF";
					Find<Button>(dialog, "buttonTryLicense").PerformClick();
					// Waits for the refusal, so the label is checked only after the device has
					// answered.
					WaitFor(delegate { return refusal != null; });
					Assert.Equal(UIResources.GetString("lblVericodeNotEnabled"), state.Text);
				}
				// The licence stays invalid both in the manager's copy and on the device.
				Assert.False(((BooleanParameter)manager.CurrentParameter("/Vericode/Is License Valid")).Value);
				Assert.Equal(new[] { "False" }, reader.OnDevice("/Vericode/Is License Valid"));
			}
		}
	}
}
