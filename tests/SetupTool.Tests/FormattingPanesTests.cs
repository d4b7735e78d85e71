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
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;
using Xunit;

namespace SetupTool.Tests
{
	/// <summary>The data formatting, validation, scripting and code quality panes against the device stand-in (Reader.exe) on free loopback ports.</summary>
	public class FormattingPanesTests
	{
		/// <summary>Runs Reader.exe (device type DM8600) on a free port of 127.0.0.1 until disposed.</summary>
		private sealed class StandIn : IDisposable
		{
			public readonly int Port;
			private readonly Process mProcess;

			private readonly string mCodes = Path.GetTempFileName();

			/// <summary>Reads the codes ABC123 and XYZ789 in turn.</summary>
			public StandIn()
			{
				File.WriteAllLines(mCodes, new string[] { "ABC123", "XYZ789" });
				TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
				listener.Start();
				Port = ((IPEndPoint)listener.LocalEndpoint).Port;
				listener.Stop();
				string exe = Path.Combine(Path.GetDirectoryName(typeof(FormattingPanesTests).Assembly.Location), "Reader.exe");
				string arguments = "--port " + Port + " --type DM8600 --codes \"" + mCodes + "\"";
				bool mono = Type.GetType("Mono.Runtime") != null;
				ProcessStartInfo psi = new ProcessStartInfo(mono ? "mono" : exe, mono ? "\"" + exe + "\" " + arguments : arguments);
				psi.UseShellExecute = false;
				psi.RedirectStandardOutput = true;
				mProcess = Process.Start(psi);
				Assert.StartsWith("reader listening", mProcess.StandardOutput.ReadLine());
			}

			/// <summary>Sets a value on the device directly, as another program would.</summary>
			public void Set(string path, string value)
			{
				using (SetupToolBusinessLayer layer = new SetupToolBusinessLayer())
				{
					layer.Connect("127.0.0.1", Port);
					layer.SetParameter(path, value);
				}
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
			StartOffTheMessageLoop(worker);
			WaitFor(delegate { return manager.Connected && !worker.IsWorking; });
			return manager;
		}

		/// <summary>Applies the manager's changes and returns a value as a fresh connection reads it from the device.</summary>
		private static string ApplyAndReadBack(ManagerBase manager, StandIn reader, string path)
		{
			WorkerThreadBase apply = manager.GetApplyWorker();
			StartOffTheMessageLoop(apply);
			WaitFor(delegate { return !apply.IsWorking && !manager.AnyParameterChanges; });
			ManagerBase fresh = Connect(reader);
			string value = fresh.CurrentParameter(path).ValueString;
			fresh.Dispose();
			return value;
		}

		/// <summary>
		/// Starts a worker whose end events run on its own thread: under Mono every WinForms
		/// context posts to one shared thread, which another test class may be holding.
		/// </summary>
		private static void StartOffTheMessageLoop(WorkerThreadBase worker)
		{
			SynchronizationContext context = SynchronizationContext.Current;
			SynchronizationContext.SetSynchronizationContext(null);
			worker.StartWorker();
			SynchronizationContext.SetSynchronizationContext(context);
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
		public void CodeQualitySettingsPane_SetsGradingOnTheDeviceAndShowsItsCalibration()
		{
			using (StandIn reader = new StandIn())
			{
				reader.Set("/Code Quality Settings/Calibration date", "System calibrated");
				ManagerBase manager = Connect(reader);
				using (MainGuiManager main = new MainGuiManager(null))
				using (Form form = new Form())
				using (CodeQualitySettingsPane pane = new CodeQualitySettingsPane(main))
				{
					form.Controls.Add(pane);
					form.Show();
					pane.Manager = manager;
					Label status = Find<Label>(pane, "labelCalibrate");
					Assert.Equal(UIResources.GetString("lblCalibrateCalibrated"), status.Text);

					// Calibrated, so enabling grading with contract compliant verification asks nothing.
					Find<CheckBox>(pane, "checkBoxCodeQualityEnabled").Checked = true;
					Assert.True(Find<GroupBox>(pane, "groupBoxCodeQualityEnabled").Enabled);
					Find<ComboBox>(pane, "comboBoxMinPassGrade").SelectedItem = "A";
					Assert.Equal("A", ApplyAndReadBack(manager, reader, "/Code Quality Settings/Minimum pass grade"));
					Assert.Equal("True", manager.CurrentParameter("/Code Quality Settings/Enabled").ValueString);

					((TextParameter)manager.CurrentParameter("/Code Quality Settings/Calibration date")).Value = "not calibrated";
					Assert.Equal(UIResources.GetString("lblCalibrateUncalibrated"), status.Text);
					pane.Manager = null;
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void DataValidationPane_SelectsMatchStringValidationOnTheDevice()
		{
			using (StandIn reader = new StandIn())
			{
				ManagerBase manager = Connect(reader);
				using (MainGuiManager main = new MainGuiManager(null))
				using (Form form = new Form())
				using (DataValidationPane pane = new DataValidationPane(main))
				{
					form.Controls.Add(pane);
					form.Show();
					pane.Manager = manager;
					ValidationSettings dataMatrix = pane.ValidationSettingsDataMatrix;
					BooleanParameter msv = (BooleanParameter)manager.CurrentParameter("/Data Matrix/Data Validation/Match String Validation/Enabled");
					Assert.True(Find<RadioButton>(dataMatrix, "radioButtonNone").Checked);

					Find<RadioButton>(dataMatrix, "radioButtonMSV").Checked = true;
					WaitFor(delegate { return msv.Value; });
					Assert.Equal("True", ApplyAndReadBack(manager, reader, msv.ParameterPathIdentifier));
					pane.Manager = null;
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void ValidationSettings_EnableDependentControlsByTheirExpressions()
		{
			using (StandIn reader = new StandIn())
			{
				ManagerBase manager = Connect(reader);
				using (MainGuiManager main = new MainGuiManager(null))
				using (Form form = new Form())
				using (DataValidationPane pane = new DataValidationPane(main))
				{
					form.Controls.Add(pane);
					form.Show();
					pane.Manager = manager;
					ValidationSettings qr = pane.ValidationSettingsQRCode;

					// The match string follows its state expression on "Match String Validation/Enabled".
					TextBox matchString = Find<TextBox>(qr, "textBoxMSVMatchString");
					Assert.False(matchString.Enabled);
					((BooleanParameter)manager.CurrentParameter("/QR/Data Validation/Match String Validation/Enabled")).Value = true;
					Assert.True(matchString.Enabled);

					// The expected enterprise identifier is editable only while its check is on.
					TextBox expectedEid = Find<TextBox>(qr, "textBoxExpectedDodEid");
					Assert.False(expectedEid.Enabled);
					Find<CheckBox>(qr, "checkBoxExpectedDodEid").Checked = true;
					Assert.True(expectedEid.Enabled);
					Assert.Equal("True", ApplyAndReadBack(manager, reader, "/QR/Data Validation/Check EID"));
					pane.Manager = null;
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void DataFormattingPane_TurnsFormattingOnAndTestsItOnTheDevice()
		{
			using (StandIn reader = new StandIn())
			{
				ManagerBase manager = Connect(reader);
				using (MainGuiManager main = new MainGuiManager(null))
				using (Form form = new Form())
				using (DataFormattingPane pane = new DataFormattingPane(main))
				{
					form.Controls.Add(pane);
					form.Show();
					pane.Manager = manager;
					Find<CheckBox>(pane, "checkBoxDataMatrixStandard").Checked = true;
					Assert.Equal("Simple", ApplyAndReadBack(manager, reader, "/Data Matrix/Code parsing/Mode"));

					// The test formats the device's next read; it needs a read first.
					Button test = Find<Button>(pane, "buttonTest");
					manager.StartSerialTriggerWorker(TriggerState.On);
					WaitFor(delegate { return test.Enabled; });
					test.PerformClick();
					WaitFor(delegate { return Find<TextBox>(pane, "textBoxTest").Text == "XYZ789"; });
					pane.Manager = null;
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void ScriptingPane_UploadsTheEditedScriptBeforeTheTest()
		{
			using (StandIn reader = new StandIn())
			{
				ManagerBase manager = Connect(reader);
				using (MainGuiManager main = new MainGuiManager(null))
				using (Form form = new Form())
				using (ScriptingPane pane = new ScriptingPane(main))
				{
					form.Controls.Add(pane);
					form.Show();
					pane.Manager = manager;
					Control dialog = Find<Control>(pane, "scriptDataFormattingDialog");
					Button test = Find<Button>(dialog, "buttonTest");
					manager.StartSerialTriggerWorker(TriggerState.On);
					WaitFor(delegate { return test.Enabled; });

					const string script = "function onResult(decodeResults, readerProperties, output) { output.content = 'x'; }";
					Find<TextBox>(dialog, "syntaxEditQuantumWhale").Text = script;
					test.PerformClick();
					WaitFor(delegate { return Find<TextBox>(dialog, "textBoxTest").Text == "XYZ789"; });
					using (SetupToolBusinessLayer layer = new SetupToolBusinessLayer())
					{
						layer.Connect("127.0.0.1", reader.Port);
						Assert.Equal(script, layer.GetScript(ScriptType.DataFormatting.ToString()));
					}
					Assert.True(manager.AnyParameterChanges);
					pane.Manager = null;
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void NonprintingCharactersDialog_SetsTranslationOnTheDevice()
		{
			using (StandIn reader = new StandIn())
			{
				ManagerBase manager = Connect(reader);
				using (NonprintingCharactersDialog dialog = new NonprintingCharactersDialog())
				{
					dialog.Manager = manager;
					Find<CheckBox>(dialog, "checkBoxUnprintableChars").Checked = true;
					Assert.Equal("True", ApplyAndReadBack(manager, reader, "/Communication/Protocols/raw/Translate unprintable chars"));
					dialog.Manager = null;
				}
				manager.Dispose();
			}
		}
	}
}
