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
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.UIBase;
using Xunit;

namespace SetupTool.Tests
{
	/// <summary>The lighting, camera, field-of-view and code-parsing panes against the device stand-in (Reader.exe) on free loopback ports.</summary>
	public class LightPanesTests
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
				string exe = Path.Combine(Path.GetDirectoryName(typeof(LightPanesTests).Assembly.Location), "Reader.exe");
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

		/// <summary>Types text into a box and leaves it, as a user moving on to the next control.</summary>
		private static void TypeAndLeave(TextBox box, string text)
		{
			box.Text = text;
			typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { EventArgs.Empty });
		}

		[Fact]
		public void CameraControlDialog_SetsGainOnTheDevice_RefusingTextThatIsNoNumber()
		{
			using (StandIn reader = new StandIn("DM8600"))
			{
				ManagerBase manager = Connect(reader);
				using (Form form = new Form())
				using (CameraControlDialog dialog = new CameraControlDialog())
				{
					form.Controls.Add(dialog);
					form.Show();
					dialog.Manager = manager;
					TextBox gain = Find<TextBox>(dialog, "textBoxGain");
					Assert.True(gain.Visible);

					TypeAndLeave(gain, "abc");
					Assert.Equal("0", gain.Text);
					TypeAndLeave(gain, "99999");
					Assert.Equal("65535", manager.CurrentParameter("/Camera/IT5k Gain").ValueString);
					TypeAndLeave(gain, "9");
					Assert.Equal("9", ApplyAndReadBack(manager, reader, "/Camera/IT5k Gain"));
					dialog.Manager = null;
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void ROIDialog_SetsTheRegionOnTheDevice_FieldOfViewEditableOnlyWhenEnabled()
		{
			// A fixed-mount type: the handheld types have no camera field of view.
			using (StandIn reader = new StandIn("DM300"))
			{
				ManagerBase manager = Connect(reader);
				using (Form form = new Form())
				using (ROIDialog dialog = new ROIDialog())
				{
					form.Controls.Add(dialog);
					form.Show();
					dialog.Manager = manager;
					TextBox fovLeft = Find<TextBox>(dialog, "textBoxCamLeft");
					Assert.False(fovLeft.Enabled);
					Find<CheckBox>(dialog, "checkBoxCamFoVEnabled").Checked = true;
					Assert.True(fovLeft.Enabled);

					TypeAndLeave(Find<TextBox>(dialog, "textBoxLeft"), "40");
					Assert.Equal("40", ApplyAndReadBack(manager, reader, "/ROI/Left"));
					Assert.Equal("True", manager.CurrentParameter("/Camera/FoV/Enabled").ValueString);
					dialog.Manager = null;
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void PSREContainer_SwitchesCodeParsingToAdvancedAndSetsThePattern()
		{
			using (StandIn reader = new StandIn("DM8600"))
			{
				ManagerBase manager = Connect(reader);
				using (Form form = new Form())
				using (PSREContainer container = new PSREContainer())
				{
					form.Controls.Add(container);
					form.Show();
					SetupTree setup = manager.SetupContainer.MainSetup;
					Assert.True(container.Init(setup, "/1D Barcode", manager));
					Assert.True(Find<RadioButton>(container, "radioButtonBasic").Checked);

					Find<RadioButton>(container, "radioButtonPSRE").Checked = true;
					TypeAndLeave(Find<TextBox>(container, "textBoxMatchPattern"), "^(\\d+)$");
					Assert.Equal("^(\\d+)$", ApplyAndReadBack(manager, reader, "/1D Barcode/Code parsing/Match pattern"));
					Assert.Equal("Advanced", manager.CurrentParameter("/1D Barcode/Code parsing/Mode").ValueString);
					container.UnInit(setup, "/1D Barcode", manager);
				}
				manager.Dispose();
			}
		}
	}
}
