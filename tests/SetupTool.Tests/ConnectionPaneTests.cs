/*
 * Drives the connection pane in a shown form against a StandIn reader process, checking how
 * devices are listed, connected, disconnected and refused, and how serial ports are listed and
 * deleted. The nested Window builds a MainGuiManager whose discovery targets loopback and hosts
 * the pane in a form. It hooks ManagerCreated so that each new manager is handed to the pane and
 * its SetupsArrived events are counted. A 100 ms timer answers or closes the modal windows the
 * pane opens and records their captions, so the test thread can keep pumping messages in WaitFor.
 * Disposing a Window disconnects first, then tears down the form, the manager and the temp folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UI;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;
using Authorization = Cognex.GalnoRia.DataMan.Utils.Authorization;
using Timer = System.Windows.Forms.Timer;
using Xunit;
using static SetupTool.Tests.StandIn;

namespace SetupTool.Tests
{
	/// <summary>The connection pane against the device stand-in on loopback.</summary>
	public class ConnectionPaneTests
	{
		/// <summary>
		/// The pane in a shown window, wired as the main window wires it: discovery probes 127.0.0.1,
		/// a new connection's manager is handed to the pane, the setups-arrived events are counted.
		/// Modal windows the pane opens are answered by Answer and closed; their captions are kept.
		/// </summary>
		private sealed class Window : IDisposable
		{
			public readonly MainGuiManager MainGui;
			public readonly ConnectionPane Pane;
			public readonly List<string> Captions = new List<string>();
			/// <summary>
			/// Counts SetupsArrived across every manager handed over, so a reconnect adds to the
			/// same total (1 after the first connection, 2 after the second).
			/// </summary>
			public int SetupsArrived;
			public int ConnectFailed;
			/// <summary>
			/// Returns true when it has handled the form itself; false makes the timer close the
			/// form, so by default every modal window is just closed.
			/// </summary>
			public Func<Form, bool> Answer = delegate { return false; };
			private readonly Form mForm = new Form();
			private readonly Timer mTimer = new Timer();
			/// <summary>
			/// Each Window gets its own folder, so whatever the DiscoveryManager keeps at the
			/// userDevices path starts empty and is deleted with the folder.
			/// </summary>
			private readonly string mFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

			public Window(int discoveryPort, string connectionPort)
			{
				Directory.CreateDirectory(mFolder);
				// Tests without a reader pass a free port here, so no device answers discovery.
				MainGui = new MainGuiManager(new DiscoveryManager(IPAddress.Loopback, discoveryPort, Path.Combine(mFolder, "userDevices")));
				FormMain.FormMainParameters parameters = new FormMain.FormMainParameters();
				parameters.mConnectionSpeed = -1;
				parameters.mPacketSize = -1;
				// The target ConnectImmediate uses: an IPv4 address or a serial port name; null
				// when the test connects by selecting a node.
				parameters.mConnectionPort = connectionPort;
				Pane = new ConnectionPane(parameters, MainGui);
				// Attached before any connection, since this handler is the only place the pane is
				// given a manager.
				MainGui.ManagerCreated += delegate
				{
					Pane.Manager = MainGui.Manager;
					MainGui.Manager.SetupsArrived += delegate { SetupsArrived++; };
				};
				// Counted so that a failure test can wait for exactly one failure.
				Pane.ConnectFailed += delegate { ConnectFailed++; };
				Pane.InitWithoutConnection();
				mForm.Size = new System.Drawing.Size(700, 600);
				mForm.Controls.Add(Pane);
				mForm.Show();
				mTimer.Interval = 100;
				mTimer.Tick += delegate
				{
					// Copied first because closing a form changes Application.OpenForms while it
					// is being enumerated.
					List<Form> forms = new List<Form>();
					foreach (Form form in Application.OpenForms)
						forms.Add(form);
					foreach (Form form in forms)
					{
						// Skips the host form, and forms not yet visible.
						if (form != mForm && form.Visible && form.Modal)
						{
							// Recorded before answering, so answered dialogs such as the password
							// dialog also appear in Captions.
							Captions.Add(form.Text);
							if (!Answer(form))
								form.Close();
						}
					}
				};
				mTimer.Start();
			}

			public TreeView Tree
			{
				get { return (TreeView)Pane.Controls.Find("treeViewPortsAndDevices", true)[0]; }
			}

			public void Click(string buttonName)
			{
				((Button)Pane.Controls.Find(buttonName, true)[0]).PerformClick();
			}

			/// <summary>The device node under the root named rootKey whose text is text (waits for discovery).</summary>
			public TreeNode WaitForNode(string rootKey, string text)
			{
				TreeNode found = null;
				WaitFor(delegate
				{
					// Rescans the whole tree on each poll, since discovery adds nodes
					// asynchronously. The root is matched against the localized resource string,
					// and the last match wins.
					foreach (TreeNode root in Tree.Nodes)
						foreach (TreeNode node in root.Nodes)
							if (root.Name == UIResources.GetString(rootKey) && node.Text == text)
								found = node;
					return found != null;
				});
				return found;
			}

			public void Dispose()
			{
				// Stopped first so the timer closes no forms during teardown; a connected pane is
				// disconnected through its button so that the connection ends before MainGui is
				// disposed.
				mTimer.Stop();
				if (Pane.IsConnected())
				{
					Click("buttonConnectDisconnect");
					WaitFor(Pane.IsDisconnected);
				}
				mForm.Dispose();
				MainGui.Dispose();
				Directory.Delete(mFolder, true);
			}
		}

		[Fact]
		public void DiscoveredNode_TellsTypeAndAddress_ConnectingByItFillsTheManagersSetups_DisconnectAndALostConnectionLetGoOfThem()
		{
			using (StandIn reader = new StandIn("DM300", "--name line-8"))
			using (Window window = new Window(reader.DiscoveryPort, null))
			{
				TreeNode node = window.WaitForNode("nodeNetworkDevices", "line-8");
				Assert.Contains("DM300", node.ToolTipText);
				Assert.Contains("127.0.0.1:" + reader.Port, node.ToolTipText);
				window.Tree.SelectedNode = node;
				window.Click("buttonConnectDisconnect");
				WaitFor(window.Pane.IsConnected);
				ManagerBase manager = window.Pane.Manager;
				Assert.Same(window.MainGui.Manager, manager);
				// One download of the device's setups for this connection.
				Assert.Equal(1, window.SetupsArrived);
				Assert.Equal(reader.Port, manager.ConnectionParameters.HttpPortNumber);
				Assert.NotNull(manager.CurrentParameter("/Camera/Gain"));

				window.Click("buttonConnectDisconnect");
				WaitFor(window.Pane.IsDisconnected);
				// Disconnecting through the button must clear the pane's manager and close the old
				// manager's connection.
				Assert.Null(window.Pane.Manager);
				Assert.False(manager.Connected);

				// Connected again, the pane lets go of the manager when the device drops the connection.
				window.Click("buttonConnectDisconnect");
				WaitFor(window.Pane.IsConnected);
				// Counts both connections: the first one and this one.
				Assert.Equal(2, window.SetupsArrived);
				manager = window.Pane.Manager;
				// Ending the process drops the connection from the device side.
				reader.Kill();
				WaitFor(window.Pane.IsDisconnected);
				Assert.Null(window.Pane.Manager);
				Assert.False(manager.Connected);
				// No modal window opened for either the disconnect or the lost connection.
				Assert.Empty(window.Captions);
			}
		}

		[Fact]
		public void AnAddressAddedByHand_WithNothingListening_FailsWithThePanesError()
		{
			// Taken and released at once, so nothing listens on it; discovery uses another free
			// port, so only the hand-added node is listed.
			int port = FreeTcpPort();
			using (Window window = new Window(FreeTcpPort(), null))
			{
				// Fills and accepts the add-device dialog; any other modal window, such as the
				// failure box, returns false and is closed after its caption is kept.
				window.Answer = delegate(Form form)
				{
					AddDeviceDialog dialog = form as AddDeviceDialog;
					if (dialog == null)
						return false;
					dialog.DeviceName = "by hand";
					dialog.IPAddress = "127.0.0.1";
					((Button)dialog.AcceptButton).PerformClick();
					return true;
				};
				window.Click("buttonAddDevice");
				window.Tree.SelectedNode = window.WaitForNode("nodeNetworkDevices", "by hand");
				((NumericUpDown)window.Pane.Controls.Find("numericUpDownPort", true)[0]).Value = port;
				DateTime start = DateTime.Now;
				window.Click("buttonConnectDisconnect");
				WaitFor(delegate { return window.ConnectFailed == 1 && window.Pane.IsDisconnected(); });
				// The refused connection must fail well within 10 s, not wait out a long timeout.
				Assert.True(DateTime.Now - start < TimeSpan.FromSeconds(10));
				// The last caption recorded is that of the pane's failure box.
				Assert.Equal(UIResources.GetString("ConnectFailedCaption"), window.Captions[window.Captions.Count - 1]);
				Assert.Equal(0, window.SetupsArrived);
			}
		}

		[Fact]
		public void APasswordProtectedReader_AsksThroughThePasswordDialog_AndRefusesAWrongOne()
		{
			using (StandIn reader = new StandIn("DM300", "--name line-9 --password right"))
			using (Window window = new Window(reader.DiscoveryPort, "127.0.0.1"))
			{
				bool asked = false;
				window.Answer = delegate(Form form)
				{
					PasswordDialog dialog = form as PasswordDialog;
					if (dialog == null)
						return false;
					// Set only when the password dialog really opened, checked below.
					asked = true;
					dialog.Controls.Find("textBoxPassword", true)[0].Text = "wrong";
					((Button)dialog.AcceptButton).PerformClick();
					return true;
				};
				try
				{
					window.WaitForNode("nodeNetworkDevices", "line-9");
					// The command-line connection to an IPv4 address picks the listed device and connects.
					window.Pane.ConnectImmediate();
					// Waits for exactly one failure with the pane back in the disconnected state.
					WaitFor(delegate { return window.ConnectFailed == 1 && window.Pane.IsDisconnected(); });
					Assert.True(asked);
					Assert.Contains(UIResources.GetString("PasswordDialogName"), window.Captions);
					Assert.Equal(UIResources.GetString("ConnectFailedCaption"), window.Captions[window.Captions.Count - 1]);
					Assert.Equal(0, window.SetupsArrived);
				}
				finally
				{
					Authorization.Unauthorize("127.0.0.1", "reader");
				}
			}
		}

		[Fact]
		public void SerialPort_ConnectsThroughAPseudoTerminalPair()
		{
			// The system lists /dev/ttyUSB* names (a link made as root); the port names sort by their first run of digits.
			string link = Path.Combine(Path.GetTempPath(), "pty" + Process.GetCurrentProcess().Id), port = "/dev/ttyUSB" + Process.GetCurrentProcess().Id;
			// A linked pty pair: the StandIn opens the end at link-a and the pane sees the other
			// end as /dev/ttyUSB<pid>. The process id keeps both names unique per run.
			Process socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + link + "-a pty,raw,echo=0,link=" + port) { UseShellExecute = false });
			try
			{
				DateTime end = DateTime.Now.AddSeconds(10);
				// Waits up to 10 s for both links to appear; the StandIn and the scan need them.
				while (!(File.Exists(link + "-a") && File.Exists(port)) && DateTime.Now < end)
					Thread.Sleep(20);
				using (StandIn reader = new StandIn("DM300", "--serial " + link + "-a"))
				using (Window window = new Window(reader.DiscoveryPort, port))
				{
					// Scan ports lists the port and asks each port for a device (the button comes back at the scan's end); -connect names it.
					Find<Button>(window.Pane, "buttonMain").PerformClick();
					WaitFor(delegate { return Find<Control>(window.Pane, "dropDownButtonRefreshDevices").Enabled; });
					// The port's node is found by its name, searching recursively.
					WaitFor(delegate { return window.Tree.Nodes.Find(port, true).Length > 0; });
					window.Pane.ConnectImmediate();
					WaitFor(window.Pane.IsConnected);
					Assert.Equal(1, window.SetupsArrived);
					Assert.Equal(ConnectionMethod.Serial, window.Pane.Manager.ConnectionParameters.ConnectionMethod);
					// The serial connection is made to the port named by connectionPort.
					Assert.Equal(port, window.Pane.Manager.ConnectionParameters.PortName);
				}
			}
			finally
			{
				// Ends socat and removes both link paths so that later scans do not list them.
				socat.Kill();
				socat.WaitForExit(5000);
				File.Delete(link + "-a");
				File.Delete(port);
			}
		}

		/// <summary>Right-clicks the node, as the user opens its menu, and picks the menu item.</summary>
		private static void PickFromMenu(Window window, TreeNode node, string item)
		{
			// Control.OnMouseClick is invoked by reflection to raise a right click 2 px inside the
			// node's bounds, so the hit falls on that node.
			typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(window.Tree, new object[] { new MouseEventArgs(MouseButtons.Right, 1, node.Bounds.X + 2, node.Bounds.Y + 2, 0) });
			// Reads the pane's private menu-item field named by item; the Visible check shows the
			// menu offered it for this node.
			ToolStripItem menuItem = (ToolStripItem)typeof(ConnectionPane).GetField(item, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window.Pane);
			Assert.True(menuItem.Visible, item);
			menuItem.PerformClick();
		}

		[Fact]
		public void ADeletedSerialPort_NumberedAboveTheOthers_ComesBackWhenUndeleted()
		{
			string link = Path.Combine(Path.GetTempPath(), "pty" + Process.GetCurrentProcess().Id), port = "/dev/ttyUSB" + Process.GetCurrentProcess().Id;
			Process socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + link + "-a pty,raw,echo=0,link=" + port) { UseShellExecute = false });
			try
			{
				DateTime end = DateTime.Now.AddSeconds(10);
				while (!(File.Exists(link + "-a") && File.Exists(port)) && DateTime.Now < end)
					Thread.Sleep(20);
				using (Window window = new Window(FreeTcpPort(), null))
				{
					// Clicks a "Yes" button on any modal window, which confirms the deletion;
					// windows without one are closed.
					window.Answer = delegate(Form form)
					{
						foreach (Control control in form.Controls)
							if (control is Button && control.Text == "Yes")
							{
								((Button)control).PerformClick();
								return true;
							}
						return false;
					};
					Button scan = Find<Button>(window.Pane, "buttonMain");
					scan.PerformClick();
					WaitFor(delegate { return Find<Control>(window.Pane, "dropDownButtonRefreshDevices").Enabled; });
					WaitFor(delegate { return window.Tree.Nodes.Find(port, true).Length > 0; });
					// The port (the highest number listed) is deleted; a new scan leaves it out.
					PickFromMenu(window, window.Tree.Nodes.Find(port, true)[0], "deleteToolStripMenuItem");
					scan.PerformClick();
					WaitFor(delegate { return Find<Control>(window.Pane, "dropDownButtonRefreshDevices").Enabled; });
					Assert.Empty(window.Tree.Nodes.Find(port, true));
					// Undelete is picked on the COM ports root, found by its localized name among
					// the top-level nodes only.
					PickFromMenu(window, window.Tree.Nodes.Find(UIResources.GetString("nodeCOMPorts"), false)[0], "undeleteToolStripMenuItem");
					// Exactly one node comes back for the port, not a duplicate.
					Assert.Single(window.Tree.Nodes.Find(port, true));
				}
			}
			finally
			{
				socat.Kill();
				socat.WaitForExit(5000);
				File.Delete(link + "-a");
				File.Delete(port);
			}
		}

		[Fact]
		public void AnAddressAddedByHand_ListedAfterTheDiscoveredReaders_StaysListedWhenOnlyTheNetworkDevicesAreRefreshed()
		{
			using (StandIn reader = new StandIn("DM300", "--name line-8"))
			using (Window window = new Window(reader.DiscoveryPort, null))
			{
				window.Answer = delegate(Form form)
				{
					AddDeviceDialog dialog = form as AddDeviceDialog;
					if (dialog == null)
						return false;
					dialog.DeviceName = "kept";
					dialog.IPAddress = "127.0.0.2";
					((Button)dialog.AcceptButton).PerformClick();
					return true;
				};
				TreeNode discovered = window.WaitForNode("nodeNetworkDevices", "line-8");
				window.Click("buttonAddDevice");
				// Named to sort before the discovered reader, it still goes after it.
				Assert.Equal(discovered.Index + 1, window.WaitForNode("nodeNetworkDevices", "kept").Index);
				// The refresh button's drop-down offers the network-only refresh.
				Control refresh = Find<Control>(window.Pane, "dropDownButtonRefreshDevices");
				// Reads the drop-down control's private context menu by reflection.
				ContextMenuStrip actions = (ContextMenuStrip)refresh.GetType().GetField("contextMenuStripActions", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(refresh);
				Find<Button>(refresh, "buttonArrow").PerformClick();
				// Calling OnItemClicked with the first item raises ItemClicked as if the user had
				// picked it.
				typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(actions, new object[] { new ToolStripItemClickedEventArgs(actions.Items[0]) });
				Assert.Equal(UIResources.GetString("refreshNetworkDevicesOnly"), actions.Items[0].Text);
				// The hand-added node is still listed, exactly once, after the network-only
				// refresh.
				Assert.Single(window.Tree.Nodes.Find("kept", true));
			}
		}
	}
}
