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
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.Utils;
using Microsoft.Win32;
using Xunit;

namespace SetupTool.Tests
{
	/// <summary>The dialogs the menus open, against the device stand-in (Reader.exe) on free loopback ports.</summary>
	public class DialogsTests
	{
		/// <summary>Runs Reader.exe (device type DM8600) on a free port of 127.0.0.1 until disposed.</summary>
		private sealed class StandIn : IDisposable
		{
			public readonly int Port;
			private readonly Process mProcess;

			public StandIn()
			{
				TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
				listener.Start();
				Port = ((IPEndPoint)listener.LocalEndpoint).Port;
				listener.Stop();
				string exe = Path.Combine(Path.GetDirectoryName(typeof(DialogsTests).Assembly.Location), "Reader.exe");
				string arguments = "--port " + Port + " --type DM8600";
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

		private static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true)[0];
		}

		[Fact]
		public void TransmitCommandDialog_ShowsTheDevicesReplyAndRefusal()
		{
			using (StandIn reader = new StandIn())
			{
				using (SetupToolBusinessLayer layer = new SetupToolBusinessLayer())
				{
					layer.Connect("127.0.0.1", reader.Port);
					layer.SetParameter("/Camera/Gain", "7");
				}
				ManagerBase manager = Connect(reader);
				using (Form main = new Form())
				using (TransmitCommandDialog dialog = new TransmitCommandDialog(main, manager))
				{
					dialog.Show();
					TextBox log = Find<TextBox>(dialog, "textBoxLog");
					Find<TextBox>(dialog, "textBoxCommand").Text = "GET /Camera/Gain";
					Find<Button>(dialog, "buttonSend").PerformClick();
					WaitFor(delegate { return log.Text.Contains("> GET /Camera/Gain" + Environment.NewLine + "7" + Environment.NewLine); });

					dialog.SendHttpCommand("NOSUCH");
					WaitFor(delegate { return log.Text.Contains(UIResources.GetString("Error") + ": "); });
					Assert.Contains("NOSUCH", log.Text.Substring(log.Text.LastIndexOf(UIResources.GetString("Error"))));
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void SystemInfo_ListsTheDevicesNameAndFirmwareVersion()
		{
			using (StandIn reader = new StandIn())
			{
				using (SetupToolBusinessLayer layer = new SetupToolBusinessLayer())
				{
					layer.Connect("127.0.0.1", reader.Port);
					layer.SetParameter("/Info/Device name", "Line 4 reader");
					layer.SetParameter("/Info/Version", "5.0.0");
				}
				ManagerBase manager = Connect(reader);
				using (SystemInfo systemInfo = new SystemInfo())
				{
					systemInfo.Init(manager, false);
					string text = Find<TextBox>(systemInfo, "textBoxInfo").Text;
					Assert.Contains(string.Format(UIResources.GetString("lblSystemInfoDeviceName"), "Line 4 reader"), text);
					Assert.Contains(string.Format(UIResources.GetString("lblSystemInfoDialogVersion"), "5.0.0"), text);
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void GetDebugLogDialog_FetchesTheDeviceLog()
		{
			using (StandIn reader = new StandIn())
			{
				ManagerBase manager = Connect(reader);
				using (Form main = new Form())
				using (GetDebugLogDialog dialog = new GetDebugLogDialog(main, manager))
				{
					dialog.Show(true);
					Assert.True(dialog.Visible);
					Assert.Equal(UIResources.GetString("GetDeviceLogDialogName"), dialog.Text);
					Assert.Contains("connected", Find<TextBox>(dialog, "textBoxLog").Text);
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void FeatureKeyWizard_ReportsTheRefusedLicenceAndRejectsAFileWithoutKeys()
		{
			string licence = Path.GetTempFileName();
			using (StandIn reader = new StandIn())
			{
				ManagerBase manager = Connect(reader);
				using (FeatureKeyWizardDialog wizard = new FeatureKeyWizardDialog(manager, false))
				{
					bool requested = false;
					wizard.LicenseBitUploadRequestArrived += delegate { requested = true; };
					wizard.Show();
					Label status = Find<Label>(wizard, "labelStatus");
					Button upload = Find<Button>(wizard, "buttonUpload");

					File.WriteAllText(licence, "<License><LicenseKey>0123-4567-89AB</LicenseKey></License>");
					Find<TextBox>(wizard, "textBoxLicenseFile").Text = licence;
					upload.PerformClick();
					WaitFor(delegate { return upload.Enabled; });
					Assert.Equal(string.Format(UIResources.GetString("LicenseUploadRefused"), "licence requests are refused"), status.Text);

					File.WriteAllText(licence, "<License/>");
					upload.PerformClick();
					Assert.Equal(UIResources.GetString("InvalidLicenseBitXmlFile"), status.Text);
					Assert.False(requested);
				}
				manager.Dispose();
			}
			File.Delete(licence);
		}

		[Fact]
		public void DeveloperModeDialog_RefusesAWrongKey()
		{
			using (DeveloperModeDialog dialog = new DeveloperModeDialog())
			{
				dialog.Show();
				Find<TextBox>(dialog, "textBoxKey").Text = "not the key";
				Find<Button>(dialog, "buttonOK").PerformClick();
				Assert.True(dialog.Visible);
				Assert.Equal(DialogResult.None, dialog.DialogResult);
				Assert.Equal(UIResources.GetString("DeveloperKeyRefused"), Find<Label>(dialog, "labelResult").Text);
			}
			SecurityKey key = new SecurityKey();
			key.LoadFromRegistry();
			Assert.False(key.EmulatorLicensed);
			using (RegistryKey stored = Registry.CurrentUser.OpenSubKey(SecurityKey.RegistryKeyPath))
			{
				Assert.True(stored == null || !"not the key".Equals(stored.GetValue(SecurityKey.RegistryValueName)));
			}
		}
	}
}
