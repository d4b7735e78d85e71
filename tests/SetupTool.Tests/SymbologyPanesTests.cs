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
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;
using Xunit;

namespace SetupTool.Tests
{
	/// <summary>The symbology pane, its tabs and dialogs, against the device stand-in (Reader.exe) on free loopback ports.</summary>
	public class SymbologyPanesTests
	{
		/// <summary>Runs Reader.exe (the given device type) on a free port of 127.0.0.1 until disposed.</summary>
		private sealed class StandIn : IDisposable
		{
			public readonly int Port;
			private readonly Process mProcess;

			public StandIn(string deviceType)
			{
				TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
				listener.Start();
				Port = ((IPEndPoint)listener.LocalEndpoint).Port;
				listener.Stop();
				string exe = Path.Combine(Path.GetDirectoryName(typeof(SymbologyPanesTests).Assembly.Location), "Reader.exe");
				string arguments = "--port " + Port + " --type " + deviceType;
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

		/// <summary>Applies the manager's changes and waits until the worker has ended.</summary>
		private static void Apply(ManagerBase manager)
		{
			WorkerThreadBase apply = manager.GetApplyWorker();
			apply.StartWorker();
			WaitFor(delegate { return !apply.IsWorking; });
			Assert.False(manager.AnyParameterChanges);
		}

		/// <summary>The value the device holds for a path, read by a fresh connection (an enumeration's item name).</summary>
		private static string OnDevice(StandIn reader, string path)
		{
			ManagerBase fresh = Connect(reader);
			ContentParameter parameter = fresh.CurrentParameter(path);
			string value = parameter is EnumerationParameter ? ((EnumerationParameter)parameter).ValueDescription : parameter.ValueString;
			fresh.Dispose();
			return value;
		}

		private static T Find<T>(Control parent, string name) where T : Control
		{
			Control[] found = parent.Controls.Find(name, true);
			Assert.True(found.Length > 0, name);
			return (T)found[0];
		}

		/// <summary>Leaves a control, as moving the focus away does.</summary>
		private static void Leave(Control control)
		{
			typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
		}

		/// <summary>Uses a control as the user would: ticks a box or a radio button, picks a combo item, types into a box and leaves it.</summary>
		private static void Use(Control control, string value)
		{
			if (control is CheckBox)
				((CheckBox)control).Checked = bool.Parse(value);
			else if (control is RadioButton)
				((RadioButton)control).Checked = true;
			else if (control is ComboBox)
				((ComboBox)control).SelectedItem = value;
			else
			{
				control.Text = value;
				Leave(control);
			}
		}

		/// <summary>Shows a pane or dialog in a window of its own, as the main window hosts it.</summary>
		private static Form Host(Control content)
		{
			Form host = new Form();
			host.Controls.Add(content);
			host.Show();
			Application.DoEvents();
			return host;
		}

		[Fact]
		public void SymbologyPane_OpensBoundAndAnEnabledCodeReachesTheDevice()
		{
			using (StandIn reader = new StandIn("DM8600"))
			using (MainGuiManager main = new MainGuiManager(null))
			{
				ManagerBase manager = Connect(reader);
				SymbologyPane pane = new SymbologyPane(main);
				using (Form host = Host(pane))
				{
					pane.Manager = manager;
					Assert.Equal(3, Find<TabControl>(pane, "tabControlSymbologySettings").TabPages.Count);
					Assert.Equal(14, pane.Dialogs.Count);
					foreach (PaneDialogBase dialog in pane.Dialogs.Values)
					{
						Assert.Same(manager, dialog.Manager);
						Assert.IsNotType<DotCodeDialog>(dialog);
					}

					CheckBox code39 = Find<CheckBox>(pane, "checkBoxCode39");
					Assert.False(code39.Checked);
					code39.Checked = true;
					Apply(manager);
				}
				manager.Dispose();
				Assert.Equal("True", OnDevice(reader, "/1D Barcode/Decoder/Code 39/Enabled"));
				Assert.Equal("True", OnDevice(reader, "/Decoder/1D Barcode"));
			}
		}

		[Fact]
		public void FeaturesTheDeviceLacks_HideTheirTabsAndControls()
		{
			using (StandIn reader = new StandIn("DM8100"))
			using (MainGuiManager main = new MainGuiManager(null))
			{
				ManagerBase manager = Connect(reader);
				SymbologyPane pane = new SymbologyPane(main);
				using (Form host = Host(pane))
				{
					pane.Manager = manager;
					TabControl tabs = Find<TabControl>(pane, "tabControlSymbologySettings");
					Assert.Equal(1, tabs.TabPages.Count);
					Assert.Equal("tabPageGeneral", tabs.TabPages[0].Name);
				}
				using (DataMatrixDialog dataMatrix = new DataMatrixDialog())
				{
					dataMatrix.Manager = manager;
					Assert.False(Find<Panel>(dataMatrix, "panelSymbolDifficulty").Visible);
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void MulticodeAndTrainingTabs_SendTheirSettingsToTheDevice()
		{
			using (StandIn reader = new StandIn("DM8600"))
			using (MainGuiManager main = new MainGuiManager(null))
			{
				ManagerBase manager = Connect(reader);
				SymbologyPane pane = new SymbologyPane(main);
				using (Form host = Host(pane))
				{
					pane.Manager = manager;
					NumericUpDown codes = Find<NumericUpDown>(pane, "numericUpDownNumberOfCodes");
					codes.Value = 4;
					Leave(codes);
					Find<CheckBox>(pane, "checkBoxIncrementalTraining").Checked = true;
					Apply(manager);
				}
				manager.Dispose();
				Assert.Equal("4", OnDevice(reader, "/Decoder/Number of codes"));
				Assert.Equal("True", OnDevice(reader, "/Decoder/Incremental training"));
			}
		}

		[Theory]
		[InlineData(typeof(CodabarDialog), "checkBoxCheckChar", "True", "/1D Barcode/Decoder/Codabar/Check character")]
		[InlineData(typeof(Code128Dialog), "checkBoxAny", "True", "/1D Barcode/Decoder/Code 128/Any")]
		[InlineData(typeof(Code39Dialog), "checkBoxFullAscii", "True", "/1D Barcode/Decoder/Code 39/Full ASCII")]
		[InlineData(typeof(Code93Dialog), "textBoxCodeSizeMinVal", "12", "/1D Barcode/Decoder/Code 93/Code size min")]
		[InlineData(typeof(DataBarDialog), "checkBoxGS1DataBarLimited", "True", "/1D Barcode/Decoder/RSS/RSS Limited")]
		[InlineData(typeof(DataMatrixDialog), "comboBoxPrintDeformation", "High", "/Data Matrix/Decoder/Print deformation")]
		[InlineData(typeof(EANUCCDialog), "radioButtonStandard", "Standard (linear and 2D)", "/1D Barcode/Decoder/EAN.UCC Composite/Data Transmission Mode")]
		[InlineData(typeof(Interleaved2of5Dialog), "checkBoxCheckChar", "True", "/1D Barcode/Decoder/Interleaved 2 of 5/Check character")]
		[InlineData(typeof(MsiDialog), "comboBoxChecksumCalcMethod", "Mod 11/10", "/1D Barcode/Decoder/MSI/Check char option")]
		[InlineData(typeof(PharmacodeDialog), "comboBoxOrientation", "Vertical", "/1D Barcode/Decoder/Pharmacode/Orientation")]
		[InlineData(typeof(PostalDialog), "checkBoxPostnet", "True", "/1D Barcode/Decoder/POSTNET/Transmit check character")]
		[InlineData(typeof(QRDialog), "checkBoxMicroQR", "True", "/QR/Decoder/Micro QR enabled")]
		[InlineData(typeof(UPCDialog), "comboBoxSupplementals", "5-digit", "/1D Barcode/Decoder/UPC/EAN/Supplementals")]
		[InlineData(typeof(SymbologySettingsDialog1D), "radioButtonOmnidirectional", "Omnidirectional", "/1D Barcode/Decoder/1D Symbol Orientation")]
		[InlineData(typeof(DecodeSettingsDialog), "checkBoxCodeTwice", "True", "/Communication/Interfaces/Output/Never read same code twice in a row")]
		public void Dialog_SendsTheSettingOfItsControlToTheDevice(Type dialogType, string controlName, string value, string path)
		{
			using (StandIn reader = new StandIn("DM8600"))
			{
				ManagerBase manager = Connect(reader);
				PaneDialogBase dialog = (PaneDialogBase)Activator.CreateInstance(dialogType);
				dialog.Manager = manager;
				using (Form host = Host(dialog))
				{
					Assert.NotEqual(value, manager.CurrentParameter(path) is EnumerationParameter
						? ((EnumerationParameter)manager.CurrentParameter(path)).ValueDescription : manager.CurrentParameter(path).ValueString);
					Use(Find<Control>(dialog, controlName), value);
					Apply(manager);
				}
				manager.Dispose();
				Assert.Equal(value, OnDevice(reader, path));
			}
		}

		[Fact]
		public void Dialogs_DisableDependentControlsAndClampValuesOutOfRange()
		{
			using (StandIn reader = new StandIn("DM8600"))
			{
				ManagerBase manager = Connect(reader);
				Code128Dialog code128 = new Code128Dialog();
				code128.Manager = manager;
				using (Form host = Host(code128))
				{
					TextBox min = Find<TextBox>(code128, "textBoxCodeSizeMinVal");
					CheckBox any = Find<CheckBox>(code128, "checkBoxAny");
					Assert.True(min.Enabled);
					any.Checked = true;
					Assert.False(min.Enabled);
					any.Checked = false;
					Assert.True(min.Enabled);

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
					Assert.True(horizontal.Enabled);
					Assert.False(vertical.Enabled);
					Use(Find<ComboBox>(pharmacode, "comboBoxOrientation"), "Vertical");
					Assert.False(horizontal.Enabled);
					Assert.True(vertical.Enabled);
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void VericodeLicenseDialog_TheDeviceRefusesTheKeyAndTheLicenceStaysInvalid()
		{
			using (StandIn reader = new StandIn("DM8600"))
			{
				ManagerBase manager = Connect(reader);
				string refusal = null;
				manager.ErrorArrived += delegate(object sender, HttpPutCodeResult e) { refusal = e.Content; };
				Type type = typeof(PaneBase).Assembly.GetType("Cognex.GalnoRia.DataMan.UI.Panes.VericodeLicenseDialog");
				using (Form dialog = (Form)Activator.CreateInstance(type, manager))
				{
					dialog.Show();
					Label state = Find<Label>(dialog, "labelLicenseIsValid");
					Assert.Equal(UIResources.GetString("lblVericodeNotEnabled"), state.Text);
					Assert.Equal("", Find<TextBox>(dialog, "textBoxLicenseKey").Text);

					Find<TextBox>(dialog, "textBoxLicenseKey").Text = "0123-4567-89AB-CDEF";
					Find<Button>(dialog, "buttonTryLicense").PerformClick();
					WaitFor(delegate { return refusal != null; });
					Assert.Equal(UIResources.GetString("lblVericodeNotEnabled"), state.Text);
				}
				Assert.False(((BooleanParameter)manager.CurrentParameter("/Vericode/Is License Valid")).Value);
				manager.Dispose();
				Assert.Equal("False", OnDevice(reader, "/Vericode/Is License Valid"));
			}
		}
	}
}
