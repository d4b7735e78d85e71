/*
 * Tests the communication settings pane, its dialogs and its single settings controls against a
 * device process run per test by StandIn on loopback. Each test connects a ManagerBase, then
 * either builds the whole pane set through PaneManager with Open or hosts one control on a Form
 * and calls Init, drives controls found by name, and compares the device's parameter values, read
 * back as strings, with the expected ones. Open and Close bracket every use of a built pane,
 * because PaneManager keeps its panes in static state shared by all tests. Modal windows are
 * answered by a WinForms timer that keeps ticking inside the modal loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.Data;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;
using Authorization = Cognex.GalnoRia.DataMan.Utils.Authorization;
using Xunit;
using static SetupTool.Tests.StandIn;

namespace SetupTool.Tests
{
	/// <summary>The communication pane and its dialogs, network, FTP image, forced network, industrial-protocol and serial settings against the device stand-in (Reader.exe) on free loopback ports.</summary>
	public class CommPanesTests
	{
		/// <summary>
		/// Builds the panes of the device type through PaneManager, shows the communication pane and
		/// hands it and its dialogs the manager, then the language, as the main window does.
		/// </summary>
		private static CommunicationSettingsPane Open(Form form, ManagerBase manager, Func<PaneBase[]> build)
		{
			// Panes left by an earlier test are dropped first, so the pane read after the build
			// comes from this build.
			DropPanes();
			// The returned array is not used; the pane is then taken from
			// PaneManager.CommunicationSettingsPane.
			build();
			CommunicationSettingsPane pane = PaneManager.CommunicationSettingsPane;
			form.Size = new System.Drawing.Size(800, 700);
			form.Controls.Add(pane);
			// The form is shown before anything else is set, because a WinForms control reports
			// Visible as true only while its parents are shown, and the tests assert on Visible.
			form.Show();
			pane.Visible = true;
			// The pane gets the manager before its dialogs, and each dialog in its Dialogs
			// dictionary gets the same manager.
			pane.Manager = manager;
			foreach (PaneDialogBase dialog in pane.Dialogs.Values)
			{
				dialog.Manager = manager;
			}
			// SetLanguage runs only once the pane and every dialog have their manager.
			pane.SetLanguage();
			return pane;
		}

		/// <summary>Lets go of the pane as the main window does and drops PaneManager's panes.</summary>
		private static void Close(PaneBase pane)
		{
			// The managers are cleared in the reverse order of Open: dialogs first, then the pane.
			foreach (PaneDialogBase dialog in pane.Dialogs.Values)
			{
				dialog.Manager = null;
			}
			pane.Manager = null;
			// Dropping the panes again leaves PaneManager empty for the next test.
			DropPanes();
		}

		/// <summary>Drops PaneManager's panes (a failed test may have left its own).</summary>
		private static void DropPanes()
		{
			// PaneType is reached by its full name through reflection, so the test needs no
			// compile-time reference to it.
			Type paneType = typeof(PaneManager).Assembly.GetType("Cognex.GalnoRia.DataMan.UI.Panes.PaneType");
			// MakeGenericType builds List<PaneType>, and the instance stays empty: no pane type is
			// passed on.
			IList none = (IList)Activator.CreateInstance(typeof(System.Collections.Generic.List<>).MakeGenericType(paneType));
			// The method is reached with NonPublic | Static; its first two arguments are null and
			// the third is the empty list.
			typeof(PaneManager).GetMethod("CreateOrDestroyPanes", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { null, null, none });
		}

		/// <summary>The pane's dialog of the given type.</summary>
		private static T Dialog<T>(PaneBase pane) where T : PaneDialogBase
		{
			// Returns the first dialog that is a T (a derived type also matches), in the order
			// Dialogs.Values enumerates.
			foreach (PaneDialogBase dialog in pane.Dialogs.Values)
			{
				if (dialog is T)
				{
					return (T)dialog;
				}
			}
			// Throwing with the type's name makes a test fail with the missing dialog named,
			// rather than with a null reference later.
			throw new InvalidOperationException("no " + typeof(T).Name);
		}

		/// <summary>The names of the pages of the named tab control, in their order.</summary>
		private static string[] TabNames(Control parent, string tabControlName)
		{
			// Names are copied in TabPages order, which is the display order, so a whole-array
			// Assert.Equal checks both which tabs exist and their order.
			TabControl tabs = Find<TabControl>(parent, tabControlName);
			string[] names = new string[tabs.TabPages.Count];
			for (int i = 0; i < names.Length; i++)
			{
				names[i] = tabs.TabPages[i].Name;
			}
			return names;
		}

		/// <summary>
		/// First block: a type whose tabs are serial, wireless and bluetooth, and whose offline
		/// buffering dialog's three controls reach the device. Second block: a base station.
		/// </summary>
		[Fact]
		public void CommunicationSettingsPane_OfflineBufferingFromItsDialogsReachesTheDevice_TabsFollowTheInterfaces()
		{
			using (StandIn reader = new StandIn("DM860", ""))
			{
				// Connect yields the manager the pane uses; it is disposed only after the form's
				// using block, by which point Close has already set Manager to null.
				ManagerBase manager = reader.Connect();
				using (MainGuiManager main = new MainGuiManager(null))
				using (Form form = new Form())
				{
					// The delegate runs inside Open, after DropPanes, so the builder fills a
					// PaneManager that is already empty.
					CommunicationSettingsPane pane = Open(form, manager, delegate { return PaneManager.GetPanesForDM8050(main, null); });
					Assert.Equal(new[] { "tabPageSerial", "tabPageWireless", "tabPageBluetooth" }, TabNames(pane, "tabControlCommunicationSettings"));

					OfflineBufferingDialog buffering = Dialog<OfflineBufferingDialog>(pane);
					Find<CheckBox>(buffering, "checkBoxOfflineBuffering").Checked = true;
					Find<NumericUpDown>(buffering, "numericUpDownResultsToBuffer").Value = 50;
					Find<CheckBox>(buffering, "checkBoxAllowBufferOverwrite").Checked = true;
					// The three strings are compared in the order of the paths passed: enabled
					// "True", 50 results, overwrite "True".
					Assert.Equal(new[] { "True", "50", "True" }, reader.ApplyAndReadBack(manager, "/Communication/Offline buffering/Enabled",
						"/Communication/Offline buffering/Results to buffer", "/Communication/Offline buffering/Allow buffer overwrite"));
					Close(pane);
				}
				manager.Dispose();
			}
			// A base station: its network tab holds the wireless-base network form.
			using (StandIn reader = new StandIn("DM8000_Base", ""))
			{
				ManagerBase manager = reader.Connect();
				using (MainGuiManager main = new MainGuiManager(null))
				using (Form form = new Form())
				{
					CommunicationSettingsPane pane = Open(form, manager, delegate { return PaneManager.GetPanesForDM8000Base(main, null); });
					Assert.Equal(new[] { "tabPageSerial", "tabPageNetwork", "tabPageWireless" }, TabNames(pane, "tabControlCommunicationSettings"));
					TabControl tabs = Find<TabControl>(pane, "tabControlCommunicationSettings");
					// Index 1 is the network tab, by the order asserted two lines above.
					tabs.SelectedIndex = 1;
					// Only the wireless variant of the network form is shown on this tab; the
					// plain DHCP form is hidden.
					Assert.True(Find<Control>(pane, "networkSettingsDHCPWireless").Visible);
					Assert.False(Find<Control>(pane, "networkSettingsDHCP").Visible);
					Close(pane);
				}
				manager.Dispose();
			}
		}

		/// <summary>
		/// First block: the network dialog's six tabs in order, with the FTP image control on its
		/// own tab. Second block: a wireless reader whose base is assigned.
		/// </summary>
		[Fact]
		public void NetworkSettingsDialog_TabsFollowTheDeviceType_TelnetLeftToAnAssignedBase()
		{
			using (StandIn reader = new StandIn("DM300", ""))
			{
				ManagerBase manager = reader.Connect();
				using (MainGuiManager main = new MainGuiManager(null))
				using (Form form = new Form())
				{
					CommunicationSettingsPane pane = Open(form, manager, delegate { return PaneManager.GetPanesForDM300(main, null); });
					NetworkSettingsDialog dialog = Dialog<NetworkSettingsDialog>(pane);
					Assert.Equal(new[] { "tabPageAuthentication", "tabPageTelnet", "tabPageFTPImage", "tabPageFTPResult", "tabPageAutomaticBackup", "tabPageNetworkClient" },
						TabNames(dialog, "tabControlNetworkSettings"));
					Assert.Equal("tabPageFTPImage", Find<Control>(dialog, "networkSettingsFTPImage").Parent.Name);
					Close(pane);
				}
				manager.Dispose();
			}
			// A wireless reader whose base is assigned: its telnet port is set on the base.
			using (StandIn reader = new StandIn("DM_8000_RS232_X2_A", ""))
			{
				// A first connection sets Assigned to true and applies it, then is disposed; the
				// second connection below builds the panes from the device with the base already
				// assigned.
				ManagerBase setup = reader.Connect();
				((BooleanParameter)setup.CurrentParameter("/Communication/Base station/Assigned")).Value = true;
				// No paths are passed, so nothing is read back; the call is made only to apply.
				reader.ApplyAndReadBack(setup);
				setup.Dispose();
				ManagerBase manager = reader.Connect();
				using (MainGuiManager main = new MainGuiManager(null))
				using (Form form = new Form())
				{
					CommunicationSettingsPane pane = Open(form, manager, delegate { return PaneManager.GetPanes(main, null); });
					NetworkSettingsDialog dialog = Dialog<NetworkSettingsDialog>(pane);
					// The dialog is put on the shown form and made visible, so that its children
					// can report Visible as true.
					form.Controls.Add(dialog);
					dialog.Visible = true;
					// Selecting the Telnet tab shows its page; controls on an unselected tab page
					// report Visible as false whatever their own setting.
					Find<TabControl>(dialog, "tabControlNetworkSettings").SelectedTab = Find<TabPage>(dialog, "tabPageTelnet");
					// On that page the telnet settings are hidden and the warning panel is shown
					// instead.
					Assert.False(Find<Control>(dialog, "networkSettingsTelnet").Visible);
					Assert.True(Find<Control>(dialog, "panelConfigureOnBaseWarning").Visible);
					Close(pane);
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void FTPImageSettings_ServerAndFileNameReachTheDevice_AnInvalidServerNameRefused()
		{
			// A reader that sends its images by FTP but lifts none: the network dialog's FTP image tab holds these settings.
			using (StandIn reader = new StandIn("DM9600WI", ""))
			{
				ManagerBase manager = reader.Connect();
				using (MainGuiManager main = new MainGuiManager(null))
				using (Form form = new Form())
				{
					CommunicationSettingsPane pane = Open(form, manager, delegate { return PaneManager.GetPanes(main, null); });
					NetworkSettingsDialog dialog = Dialog<NetworkSettingsDialog>(pane);
					form.Controls.Add(dialog);
					dialog.Visible = true;
					Find<TabControl>(dialog, "tabControlNetworkSettings").SelectedTab = Find<TabPage>(dialog, "tabPageFTPImage");
					Control settings = Find<Control>(dialog, "ftpImageSettings");
					Assert.Equal("tabPageFTPImage", settings.Parent.Name);

					TextBox server = Find<TextBox>(settings, "textBoxServerName");
					// A name holding a space and "!" is entered first; after Leave the device
					// parameter still reads "", so the value was not stored.
					server.Text = "bad name!";
					Leave(server);
					Assert.Equal("", manager.CurrentParameter("/Image lift/FTP/Server Name").ValueString);
					server.Text = "images.plant.local";
					Leave(server);
					NumericUpDown port = Find<NumericUpDown>(settings, "numericUpDownPort");
					port.Value = 2121;
					Leave(port);
					// Choosing the custom file name radio is what makes Customize Filename read
					// back "True" below.
					Find<RadioButton>(settings, "radioButtonCustomFileName").Checked = true;
					TextBox fileName = Find<TextBox>(settings, "textBoxFileName");
					fileName.Text = "line7";
					Leave(fileName);
					// All four values are checked in one read-back, in the order of the paths.
					Assert.Equal(new[] { "images.plant.local", "2121", "True", "line7" }, reader.ApplyAndReadBack(manager, "/Image lift/FTP/Server Name",
						"/Image lift/FTP/Server Port", "/Image lift/FTP/Customize Filename", "/Image lift/FTP/File Name"));
					Close(pane);
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void CommunicationSettingsPane_ListsTheImageQualityDialogInTheTasksOfAReaderThatSendsImagesByFTPButLiftsNone()
		{
			using (StandIn reader = new StandIn("DM9600WI", ""))
			using (StartTests.Start start = new StartTests.Start(reader, "-connect", "127.0.0.1"))
			{
				start.WaitForConnection();
				// Nodes.Find with true searches every level of the task tree for the node named by
				// the localized dialog title.
				Assert.NotEmpty(start.Tree.Nodes.Find(UIResources.GetString("dlgBufferedImageSettings"), true));
			}
		}

		/// <summary>
		/// The connection pane is built alone with a discovery manager on the device's discovery
		/// port, so the device shows up in its tree.
		/// </summary>
		[Fact]
		public void ForceNetworkSettingsDialog_GivesTheReaderSelectedInTheConnectionPaneAStaticAddress()
		{
			using (StandIn reader = new StandIn("DM300", ""))
			using (MainGuiManager main = new MainGuiManager(new DiscoveryManager(IPAddress.Loopback, reader.DiscoveryPort, null)))
			using (Form form = new Form())
			using (System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer())
			{
				FormMain.FormMainParameters parameters = new FormMain.FormMainParameters();
				parameters.mConnectionSpeed = -1;
				parameters.mPacketSize = -1;
				ConnectionPane connection = new ConnectionPane(parameters, main);
				// The static ConnectionPane is set for the dialog's code to use, and set back to
				// null at the end of the test.
				PaneManager.ConnectionPane = connection;
				connection.InitWithoutConnection();
				form.Size = new System.Drawing.Size(700, 600);
				form.Controls.Add(connection);
				form.Show();
				TreeView tree = Find<TreeView>(connection, "treeViewPortsAndDevices");
				TreeNode node = null;
				// Discovery fills the tree after the form is shown, so the wait polls until a
				// child node tagged as a network-interface device appears; if several match, the
				// last one found is used.
				WaitFor(delegate
				{
					foreach (TreeNode root in tree.Nodes)
						foreach (TreeNode child in root.Nodes)
							if (child.Tag is NetworkDeviceInfo && ((NetworkDeviceInfo)child.Tag).InterfaceType == DeviceInterfaceType.Network)
								node = child;
					return node != null;
				});
				tree.SelectedNode = node;

				// The dialog opens modal: fill it in as a user does and press OK (after the tick, as a
				// timer does not tick within its own handler); close the message that follows. Past
				// the deadline every modal window is closed, so the test cannot hang.
				List<string> messages = new List<string>();
				// answered makes sure the dialog is filled in only once; the deadline is 60
				// seconds from here.
				bool answered = false;
				DateTime deadline = DateTime.Now.AddSeconds(60);
				answer.Interval = 100;
				answer.Tick += delegate
				{
					// OpenForms is copied first, because closing a form while enumerating
					// Application.OpenForms changes that collection mid-loop.
					List<Form> open = new List<Form>();
					foreach (Form f in Application.OpenForms)
						open.Add(f);
					foreach (Form f in open)
					{
						ForceNetworkSettingsDialog dialog = f as ForceNetworkSettingsDialog;
						// The dialog is filled in only while it is visible, still unanswered and
						// before the deadline; after the deadline it falls to the branch that
						// closes it.
						if (dialog != null && dialog.Visible && !answered && DateTime.Now < deadline)
						{
							answered = true;
							Find<RadioButton>(dialog, "radioButtonStaticIPAddress").Checked = true;
							Find<Control>(dialog, "ipAddressControlIpAddress").Text = "10.1.2.3";
							Find<Control>(dialog, "ipAddressControlSubnetMask").Text = "255.255.0.0";
							Find<Control>(dialog, "ipAddressControlDefGateway").Text = "10.1.0.1";
							// The OK click is posted, so it runs after this Tick handler returns;
							// the message box it opens is closed on a later tick.
							dialog.BeginInvoke((MethodInvoker)delegate { Find<Button>(dialog, "buttonOK").PerformClick(); });
						}
						else if (f != form && f.Visible && f.Modal && (dialog == null || DateTime.Now > deadline))
						{
							messages.Add(f.Text);
							f.Close();
						}
					}
				};
				answer.Start();
				// PerformClick blocks until the modal dialog closes; the timer keeps ticking
				// meanwhile because the modal loop pumps messages.
				Find<Button>(connection, "buttonForceNetworkSettings").PerformClick();
				answer.Stop();
				Assert.True(answered);
				// Exactly one message, with the caption from the resources, was closed.
				Assert.Equal(new[] { UIResources.GetString("MessageBoxMessageCaption") }, messages);

				string[] values = null;
				// Each attempt opens a fresh connection and disposes it; polling ends once the IP
				// address reads back non-empty, as the device may store the values after the
				// dialog has returned.
				WaitFor(delegate
				{
					ManagerBase fresh = reader.Connect();
					values = new[] { fresh.CurrentParameter("/Communication/Interfaces/EN0/DHCP").ValueString,
						fresh.CurrentParameter("/Communication/Interfaces/EN0/IP address").ValueString,
						fresh.CurrentParameter("/Communication/Interfaces/EN0/Netmask").ValueString,
						fresh.CurrentParameter("/Communication/Protocols/IP/Gateway").ValueString };
					fresh.Dispose();
					return values[1] != "";
				});
				// DHCP reads "False" and the address, mask and gateway are the ones typed into the
				// dialog.
				Assert.Equal(new[] { "False", "10.1.2.3", "255.255.0.0", "10.1.0.1" }, values);
				PaneManager.ConnectionPane = null;
			}
		}

		[Fact]
		public void NetworkSettingsDHCP_SetsAStaticAddressOnTheDevice_AddressDisabledWhileDhcpIsOn()
		{
			using (StandIn reader = new StandIn("DM300", ""))
			{
				ManagerBase manager = reader.Connect();
				using (Form form = new Form())
				using (NetworkSettingsDHCP pane = new NetworkSettingsDHCP())
				{
					form.Controls.Add(pane);
					SetupTree setup = manager.SetupContainer.MainSetup;
					// Init and the UnInit at the end get the same setup tree and manager.
					pane.Init(setup, manager);
					form.Show();
					Control address = Find<Control>(pane, "ipAddressControlIpAddress");

					// The address field follows the mode: disabled while DHCP is chosen, enabled
					// for a static address.
					Find<RadioButton>(pane, "radioButtonUseDHCP").Checked = true;
					Assert.False(address.Enabled);
					Find<RadioButton>(pane, "radioButtonStaticIPAddress").Checked = true;
					Assert.True(address.Enabled);

					address.Text = "10.1.2.3";
					Leave(address);
					// Changing the address is flagged as a change that needs a reboot.
					Assert.True(manager.ParameterChangesRebootRequired);
					string[] values = reader.ApplyAndReadBack(manager, "/Communication/Interfaces/EN0/IP address", "/Communication/Interfaces/EN0/DHCP");
					Assert.Equal(new[] { "10.1.2.3", "False" }, values);
					pane.UnInit(setup, manager);
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void NetworkSettingsAuthenticate_TickingAuthenticateStoresItAndTheRealm_WithoutAHang()
		{
			// The realm is removed in finally as well, because Authorization is reached through
			// static calls and so outlives the test.
			try
			{
				using (StandIn reader = new StandIn("DM300", ""))
				using (Form form = new Form())
				using (NetworkSettingsAuthenticate pane = new NetworkSettingsAuthenticate())
				{
					// Any earlier realm for this address is removed before connecting, so the wait
					// below only succeeds on what this test stores.
					Authorization.Unauthorize("127.0.0.1", "reader");
					ManagerBase manager = reader.Connect();
					form.Controls.Add(pane);
					form.Show();
					pane.Init(manager.SetupContainer.MainSetup, manager);
					Find<CheckBox>(pane, "checkBoxAuthentication").Checked = true;
					WaitFor(delegate { return Authorization.GetUserAuthorizationRealm("127.0.0.1") == "reader"; });
					Assert.Equal(new[] { "True" }, reader.ApplyAndReadBack(manager, "/Communication/Require Authorization"));
					pane.UnInit(manager.SetupContainer.MainSetup, manager);
				}
			}
			finally
			{
				Authorization.Unauthorize("127.0.0.1", "reader");
			}
		}

		[Fact]
		public void SerialSettings_SetsBaudRateAndDataBitsOnTheDevice_DataBitsOfferOnlyTheirRange()
		{
			using (StandIn reader = new StandIn("DM300", ""))
			{
				ManagerBase manager = reader.Connect();
				using (Form form = new Form())
				using (SerialSettings pane = new SerialSettings())
				{
					form.Controls.Add(pane);
					form.Show();
					SetupTree setup = manager.SetupContainer.MainSetup;
					pane.Init(setup, manager);
					ComboBox dataBits = Find<ComboBox>(pane, "comboBoxDataBits");
					// The offered items are copied and compared as boxed ints, so the list must
					// hold exactly 7 and 8, in that order.
					object[] offered = new object[dataBits.Items.Count];
					dataBits.Items.CopyTo(offered, 0);
					Assert.Equal(new object[] { 7, 8 }, offered);

					// Baud rates are offered as strings and data bits as ints, so the selected
					// items take those types.
					Find<ComboBox>(pane, "comboBoxBaud").SelectedItem = "9600";
					dataBits.SelectedItem = 7;
					string[] values = reader.ApplyAndReadBack(manager, "/Communication/Interfaces/COM1/Baud rate", "/Communication/Interfaces/COM1/Databits");
					Assert.Equal(new[] { "9600", "7" }, values);
					pane.UnInit(setup, manager);
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void IndustrialProtocolsDialog_ListedWithItsFourProtocolsAndEnablesModbusTcpOnTheDevice_HiddenOnATypeWithoutTheIndustrialLayer()
		{
			using (StandIn reader = new StandIn("DM300", ""))
			{
				ManagerBase manager = reader.Connect();
				using (MainGuiManager main = new MainGuiManager(null))
				using (Form form = new Form())
				{
					CommunicationSettingsPane pane = Open(form, manager, delegate { return PaneManager.GetPanesForDM300(main, null); });
					IndustrialProtocolsDialog dialog = Dialog<IndustrialProtocolsDialog>(pane);
					// The dialog is active on this type, and its four tabs appear in the asserted
					// order.
					Assert.True(dialog.Active);
					Assert.Equal(new[] { "tabPageEtherNetIP", "tabPagePROFINET", "tabPageSLMPProtocol", "tabPageModbusTCP" }, TabNames(dialog, "tabControlIndustrialProtocols"));

					Find<CheckBox>(dialog, "checkBoxModbusTCP").Checked = true;
					Find<NumericUpDown>(dialog, "numericUpDownPort").Value = 1502;
					// The enabled flag reads back "True" and the port reads back 1502.
					string[] values = reader.ApplyAndReadBack(manager, "/Communication/Protocols/ModbusTCP/Enabled", "/Communication/Protocols/ModbusTCP/Port");
					Assert.Equal(new[] { "True", "1502" }, values);
					Close(pane);
				}
				manager.Dispose();
			}
			// A fixed-mount type whose protocol layers stop at the network ones.
			using (StandIn reader = new StandIn("DM3000", ""))
			{
				ManagerBase manager = reader.Connect();
				using (Form form = new Form())
				using (IndustrialProtocolsModbusTCP pane = new IndustrialProtocolsModbusTCP())
				{
					form.Controls.Add(pane);
					form.Show();
					pane.Init(manager.SetupContainer.MainSetup, manager);
					// On this type the ModbusTCP box is hidden and the control offers no
					// parameters at all.
					Assert.False(Find<CheckBox>(pane, "checkBoxModbusTCP").Visible);
					Assert.Empty(pane.GetParameters());
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void NetworkSettingsTelnet_SetsThePortOnTheDevice_HiddenOnATypeWithoutTelnet()
		{
			using (StandIn reader = new StandIn("DM300", ""))
			{
				ManagerBase manager = reader.Connect();
				using (Form form = new Form())
				using (NetworkSettingsTelnet pane = new NetworkSettingsTelnet())
				{
					form.Controls.Add(pane);
					form.Show();
					pane.Init(manager.SetupContainer.MainSetup, manager);
					NumericUpDown port = Find<NumericUpDown>(pane, "numericUpDownTelnetPort");
					// The port box is shown on this type; 2323 is committed through Leave and read
					// back from the device.
					Assert.True(port.Visible);
					port.Value = 2323;
					Leave(port);
					Assert.Equal(new[] { "2323" }, reader.ApplyAndReadBack(manager, "/Communication/Protocols/Telnet/Port"));
				}
				manager.Dispose();
			}
			// A handheld type: it has no network layers.
			using (StandIn reader = new StandIn("DM8600", ""))
			{
				ManagerBase manager = reader.Connect();
				using (Form form = new Form())
				using (NetworkSettingsTelnet pane = new NetworkSettingsTelnet())
				{
					form.Controls.Add(pane);
					form.Show();
					pane.Init(manager.SetupContainer.MainSetup, manager);
					// On the handheld type the whole telnet panel is hidden.
					Assert.False(Find<Control>(pane, "panelTelnet").Visible);
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void WirelessSettings_SetsTheNetworkNameOnTheDevice_HiddenOnATypeWithoutWifi()
		{
			using (StandIn reader = new StandIn("DM860", ""))
			{
				ManagerBase manager = reader.Connect();
				using (Form form = new Form())
				using (WirelessSettings pane = new WirelessSettings())
				{
					form.Controls.Add(pane);
					form.Show();
					SetupTree setup = manager.SetupContainer.MainSetup;
					pane.Init(setup, manager);
					TextBox ssid = Find<TextBox>(pane, "textBoxSsid");
					// The network name is committed through Leave, the authentication mode through
					// the combo box's selected item, and both are read back together.
					Assert.True(ssid.Visible);
					ssid.Text = "plant-floor";
					Leave(ssid);
					Find<ComboBox>(pane, "comboBoxAuthenticationMode").SelectedItem = "WPA2-PSK";
					string[] values = reader.ApplyAndReadBack(manager, "/Communication/Interfaces/Wifi/Network name(SSID)", "/Communication/Interfaces/Wifi/Authentication mode");
					Assert.Equal(new[] { "plant-floor", "WPA2-PSK" }, values);
					pane.UnInit(setup, manager);
				}
				manager.Dispose();
			}
			using (StandIn reader = new StandIn("DM8600", ""))
			{
				ManagerBase manager = reader.Connect();
				using (Form form = new Form())
				using (WirelessSettings pane = new WirelessSettings())
				{
					form.Controls.Add(pane);
					form.Show();
					pane.Init(manager.SetupContainer.MainSetup, manager);
					// On the handheld type the network name box is hidden.
					Assert.False(Find<TextBox>(pane, "textBoxSsid").Visible);
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void BluetoothSettings_UnassignAnsweredCancel_KeepsTheAssignmentAndThePendingChange()
		{
			using (StandIn reader = new StandIn("DM860", ""))
			{
				// Assigned is set on the device before Connect, so the manager starts with the
				// base assigned.
				reader.Set("/Communication/Base station/Assigned", "True");
				ManagerBase manager = reader.Connect();
				using (BluetoothSettings page = new BluetoothSettings())
				using (Form form = Host(page))
				using (System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer())
				{
					page.Init(manager.SetupContainer.MainSetup, manager);
					// This change stays pending; it is not applied before Unassign is clicked.
					Find<CheckBox>(page, "checkBoxForceBTClassicMode").Checked = true;
					// The box asking to apply the change first is answered Cancel.
					bool asked = false;
					answer.Interval = 100;
					// Only the direct child controls of a visible modal form are searched for a
					// button whose text is "Cancel"; the first one found is clicked and the
					// handler returns.
					answer.Tick += delegate
					{
						List<Form> open = new List<Form>();
						foreach (Form f in Application.OpenForms)
							open.Add(f);
						foreach (Form f in open)
							if (f != form && f.Visible && f.Modal)
								foreach (Control control in f.Controls)
									if (control is Button && control.Text == "Cancel")
									{
										asked = true;
										((Button)control).PerformClick();
										return;
									}
					};
					answer.Start();
					Find<Button>(page, "buttonUnassign").PerformClick();
					answer.Stop();
					Assert.True(asked);
					// After Cancel the base is still assigned, and the pending Force Classic Mode
					// change still reaches the device.
					Assert.Equal(new[] { "True", "True" }, reader.ApplyAndReadBack(manager, "/Communication/Base station/Assigned",
						"/Communication/Interfaces/Bluetooth/Force Classic Mode"));
				}
			}
		}

		[Fact]
		public void CustomCommandsSettingsDialog_SetsTheSerialTriggerOnTheDevice_StringsEditableOnlyWhenEnabled_HiddenOffTheReaderMount()
		{
			// A reader-mount type: only these have the serial trigger strings.
			using (StandIn reader = new StandIn("DMMX4000", ""))
			{
				ManagerBase manager = reader.Connect();
				using (Form form = new Form())
				using (CustomCommandsSettingsDialog dialog = new CustomCommandsSettingsDialog())
				{
					form.Controls.Add(dialog);
					form.Show();
					// The dialog is used without a pane: it gets its manager directly and has it
					// cleared before disposal.
					dialog.Manager = manager;
					TextBox triggerOn = Find<TextBox>(dialog, "textBoxTriggerON");
					// The trigger-on text stays disabled until the serial trigger box is ticked.
					Assert.False(triggerOn.Enabled);
					Find<CheckBox>(dialog, "checkBoxSerialTrigger").Checked = true;
					Assert.True(triggerOn.Enabled);

					triggerOn.Text = "GO";
					Leave(triggerOn);
					// Both the trigger text "GO" and the enabled flag reach the device.
					string[] values = reader.ApplyAndReadBack(manager, "/Communication/Protocols/raw/Trigger on", "/Communication/Protocols/raw/Programmable serial trigger");
					Assert.Equal(new[] { "GO", "True" }, values);
					dialog.Manager = null;
				}
				manager.Dispose();
			}
			using (StandIn reader = new StandIn("DM300", ""))
			{
				ManagerBase manager = reader.Connect();
				using (Form form = new Form())
				using (CustomCommandsSettingsDialog dialog = new CustomCommandsSettingsDialog())
				{
					form.Controls.Add(dialog);
					form.Show();
					dialog.Manager = manager;
					// On the other type the serial trigger box is hidden.
					Assert.False(Find<CheckBox>(dialog, "checkBoxSerialTrigger").Visible);
					dialog.Manager = null;
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void IndustrialProtocolsModbusTCP_AreaChangedElsewhereWhileTheOffsetCellIsEdited_ShownInTheGrid()
		{
			using (StandIn reader = new StandIn("DM300", ""))
			{
				ManagerBase manager = reader.Connect();
				using (Form form = new Form())
				using (IndustrialProtocolsModbusTCP pane = new IndustrialProtocolsModbusTCP())
				{
					form.Size = new System.Drawing.Size(800, 700);
					pane.Dock = DockStyle.Fill;
					form.Controls.Add(pane);
					form.Show();
					pane.Init(manager.SetupContainer.MainSetup, manager);
					DataGridView grid = Find<DataGridView>(pane, "dataGridViewDeviceAddressing");
					grid.Focus();
					// The user clicks into the Control row's offset cell; the grid edits on entering it.
					grid.CurrentCell = grid.Rows[0].Cells[2];
					grid.BeginEdit(true);
					Assert.True(grid.IsCurrentCellInEditMode);
					// The Control row's area is changed elsewhere (the table view) to Input Register.
					EnumerationParameter area = (EnumerationParameter)manager.CurrentParameter("/Communication/Protocols/ModbusTCP/Control");
					// The parameter is changed through the manager while the offset cell is still
					// being edited; the area cell must show the localized name of item 0 at once.
					area.Value = 0;
					Assert.Equal(area.Val2ItemLocalized[0], grid.Rows[0].Cells[1].Value);
					// UnInit is given a null setup tree here, unlike the other tests.
					pane.UnInit(null, manager);
				}
				manager.Dispose();
			}
		}

		[Fact]
		public void SerialSettings_UsbModeListShownOnAHandheld_AModeStoredOnTheDevice_NamedInANewLanguage()
		{
			// StandIn is made without arguments here, and the whole application connects to it
			// through Start.
			using (StandIn reader = new StandIn())
			using (StartTests.Start start = new StartTests.Start(reader, "-connect", "127.0.0.1"))
			{
				start.WaitForConnection();
				start.ClickMenu("Tasks", UIResources.GetString("CommunicationSettingsPaneName"));
				ComboBox usbMode = Find<ComboBox>(start.Form, "comboBoxUsbMode");
				Assert.True(usbMode.Visible);
				// HID vendor specific; the box telling that the mode changes on disconnecting is closed.
				usbMode.SelectedIndex = 2;
				// OnDevice returns the two values in the order of the paths: the mode name and the
				// HID-only flag.
				Assert.Equal(new[] { "Vendor specific", "True" }, reader.OnDevice("/Communication/Interfaces/COM USB/Communication Mode",
					"/Communication/Interfaces/COM USB/Enumerate in HID mode only"));
				start.ClickMenu("Lang", "Deutsch");
				// After switching the language through the menu, the combo box shows the mode
				// under its name from the resources of the new language.
				Assert.Equal(UIResources.GetString("UsbModeHidVendorSpecific"), usbMode.Text);
			}
		}
	}
}
