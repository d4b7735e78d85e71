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
	/// <summary>The communication, network, industrial-protocol and serial panes against the device stand-in (Reader.exe) on free loopback ports.</summary>
	public class CommPanesTests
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
				string exe = Path.Combine(Path.GetDirectoryName(typeof(CommPanesTests).Assembly.Location), "Reader.exe");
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

		/// <summary>Applies the manager's changes and returns values as a fresh connection reads them from the device.</summary>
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

		[Fact]
		public void NetworkSettingsDHCP_SetsAStaticAddressOnTheDevice_AddressDisabledWhileDhcpIsOn()
		{
			using (StandIn reader = new StandIn("DM300"))
			{
				ManagerBase manager = Connect(reader);
				using (Form form = new Form())
				using (NetworkSettingsDHCP pane = new NetworkSettingsDHCP())
				{
					form.Controls.Add(pane);
					SetupTree setup = manager.SetupContainer.MainSetup;
					pane.Init(setup, manager);
					form.Show();
					Control address = Find<Control>(pane, "ipAddressControlIpAddress");

					Find<RadioButton>(pane, "radioButtonUseDHCP").Checked = true;
					Assert.False(address.Enabled);
					Find<RadioButton>(pane, "radioButtonStaticIPAddress").Checked = true;
					Assert.True(address.Enabled);

					address.Text = "10.1.2.3";
					Leave(address);
					Assert.True(manager.ParameterChangesRebootRequired);
					string[] values = ApplyAndReadBack(manager, reader, "/Communication/Interfaces/EN0/IP address", "/Communication/Interfaces/EN0/DHCP");
					Assert.Equal(new[] { "10.1.2.3", "False" }, values);
					pane.UnInit(setup, manager);
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void SerialSettings_SetsBaudRateAndDataBitsOnTheDevice_DataBitsOfferOnlyTheirRange()
		{
			using (StandIn reader = new StandIn("DM300"))
			{
				ManagerBase manager = Connect(reader);
				using (Form form = new Form())
				using (SerialSettings pane = new SerialSettings())
				{
					form.Controls.Add(pane);
					form.Show();
					SetupTree setup = manager.SetupContainer.MainSetup;
					pane.Init(setup, manager);
					ComboBox dataBits = Find<ComboBox>(pane, "comboBoxDataBits");
					object[] offered = new object[dataBits.Items.Count];
					dataBits.Items.CopyTo(offered, 0);
					Assert.Equal(new object[] { 7, 8 }, offered);

					Find<ComboBox>(pane, "comboBoxBaud").SelectedItem = "9600";
					dataBits.SelectedItem = 7;
					string[] values = ApplyAndReadBack(manager, reader, "/Communication/Interfaces/COM1/Baud rate", "/Communication/Interfaces/COM1/Databits");
					Assert.Equal(new[] { "9600", "7" }, values);
					pane.UnInit(setup, manager);
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void IndustrialProtocolsDialog_EnablesModbusTcpOnTheDevice_HiddenOnATypeWithoutTheIndustrialLayer()
		{
			using (StandIn reader = new StandIn("DM300"))
			{
				ManagerBase manager = Connect(reader);
				using (Form form = new Form())
				using (IndustrialProtocolsDialog dialog = new IndustrialProtocolsDialog())
				{
					form.Controls.Add(dialog);
					form.Show();
					dialog.Manager = manager;
					CheckBox modbus = Find<CheckBox>(dialog, "checkBoxModbusTCP");
					Assert.True(Find<TabControl>(dialog, "tabControlIndustrialProtocols").Visible);

					modbus.Checked = true;
					Find<NumericUpDown>(dialog, "numericUpDownPort").Value = 1502;
					string[] values = ApplyAndReadBack(manager, reader, "/Communication/Protocols/ModbusTCP/Enabled", "/Communication/Protocols/ModbusTCP/Port");
					Assert.Equal(new[] { "True", "1502" }, values);
					dialog.Manager = null;
				}
				manager.Dispose();
			}
			// A fixed-mount type whose protocol layers stop at the network ones.
			using (StandIn reader = new StandIn("DM3000"))
			{
				ManagerBase manager = Connect(reader);
				using (Form form = new Form())
				using (IndustrialProtocolsModbusTCP pane = new IndustrialProtocolsModbusTCP())
				{
					form.Controls.Add(pane);
					form.Show();
					pane.Init(manager.SetupContainer.MainSetup, manager);
					Assert.False(Find<CheckBox>(pane, "checkBoxModbusTCP").Visible);
					Assert.Empty(pane.GetParameters());
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void NetworkSettingsTelnet_SetsThePortOnTheDevice_HiddenOnATypeWithoutTelnet()
		{
			using (StandIn reader = new StandIn("DM300"))
			{
				ManagerBase manager = Connect(reader);
				using (Form form = new Form())
				using (NetworkSettingsTelnet pane = new NetworkSettingsTelnet())
				{
					form.Controls.Add(pane);
					form.Show();
					pane.Init(manager.SetupContainer.MainSetup, manager);
					NumericUpDown port = Find<NumericUpDown>(pane, "numericUpDownTelnetPort");
					Assert.True(port.Visible);
					port.Value = 2323;
					Leave(port);
					Assert.Equal(new[] { "2323" }, ApplyAndReadBack(manager, reader, "/Communication/Protocols/Telnet/Port"));
				}
				manager.Dispose();
			}
			// A handheld type: it has no network layers.
			using (StandIn reader = new StandIn("DM8600"))
			{
				ManagerBase manager = Connect(reader);
				using (Form form = new Form())
				using (NetworkSettingsTelnet pane = new NetworkSettingsTelnet())
				{
					form.Controls.Add(pane);
					form.Show();
					pane.Init(manager.SetupContainer.MainSetup, manager);
					Assert.False(Find<Control>(pane, "panelTelnet").Visible);
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void WirelessSettings_SetsTheNetworkNameOnTheDevice_HiddenOnATypeWithoutWifi()
		{
			using (StandIn reader = new StandIn("DM860"))
			{
				ManagerBase manager = Connect(reader);
				using (Form form = new Form())
				using (WirelessSettings pane = new WirelessSettings())
				{
					form.Controls.Add(pane);
					form.Show();
					SetupTree setup = manager.SetupContainer.MainSetup;
					pane.Init(setup, manager);
					TextBox ssid = Find<TextBox>(pane, "textBoxSsid");
					Assert.True(ssid.Visible);
					ssid.Text = "plant-floor";
					Leave(ssid);
					Find<ComboBox>(pane, "comboBoxAuthenticationMode").SelectedItem = "WPA2-PSK";
					string[] values = ApplyAndReadBack(manager, reader, "/Communication/Interfaces/Wifi/Network name(SSID)", "/Communication/Interfaces/Wifi/Authentication mode");
					Assert.Equal(new[] { "plant-floor", "WPA2-PSK" }, values);
					pane.UnInit(setup, manager);
				}
				manager.Dispose();
			}
			using (StandIn reader = new StandIn("DM8600"))
			{
				ManagerBase manager = Connect(reader);
				using (Form form = new Form())
				using (WirelessSettings pane = new WirelessSettings())
				{
					form.Controls.Add(pane);
					form.Show();
					pane.Init(manager.SetupContainer.MainSetup, manager);
					Assert.False(Find<TextBox>(pane, "textBoxSsid").Visible);
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void CustomCommandsSettingsDialog_SetsTheSerialTriggerOnTheDevice_StringsEditableOnlyWhenEnabled_HiddenOffTheReaderMount()
		{
			// A reader-mount type: only these have the serial trigger strings.
			using (StandIn reader = new StandIn("DMMX4000"))
			{
				ManagerBase manager = Connect(reader);
				using (Form form = new Form())
				using (CustomCommandsSettingsDialog dialog = new CustomCommandsSettingsDialog())
				{
					form.Controls.Add(dialog);
					form.Show();
					dialog.Manager = manager;
					TextBox triggerOn = Find<TextBox>(dialog, "textBoxTriggerON");
					Assert.False(triggerOn.Enabled);
					Find<CheckBox>(dialog, "checkBoxSerialTrigger").Checked = true;
					Assert.True(triggerOn.Enabled);

					triggerOn.Text = "GO";
					Leave(triggerOn);
					string[] values = ApplyAndReadBack(manager, reader, "/Communication/Protocols/raw/Trigger on", "/Communication/Protocols/raw/Programmable serial trigger");
					Assert.Equal(new[] { "GO", "True" }, values);
					dialog.Manager = null;
				}
				manager.Dispose();
			}
			using (StandIn reader = new StandIn("DM300"))
			{
				ManagerBase manager = Connect(reader);
				using (Form form = new Form())
				using (CustomCommandsSettingsDialog dialog = new CustomCommandsSettingsDialog())
				{
					form.Controls.Add(dialog);
					form.Show();
					dialog.Manager = manager;
					Assert.False(Find<CheckBox>(dialog, "checkBoxSerialTrigger").Visible);
					dialog.Manager = null;
				}
				manager.Dispose();
			}
		}
	}
}
