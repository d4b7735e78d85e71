/*
 * Runs the program's connection and start paths against a StandIn reader on loopback. Each test
 * builds a StandIn with a model and options, starts the main window through Start with a callback
 * that answers each modal window, then acts on menus, panes or the reader. Callbacks store what
 * the dialogs showed into captured locals, which the asserts read once the action returns. Tests
 * that await a reconnect after a reboot cut TimerReconnectProgressDialog's interval to 100 ms, so
 * the new manager shows up without the full wait.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Authorization = Cognex.GalnoRia.DataMan.Utils.Authorization;
using Xunit;
using static SetupTool.Tests.StandIn;

namespace SetupTool.Tests
{
	/// <summary>Connection and start jobs as a user meets them, with the stand-in on loopback.</summary>
	public class ConnectionJobsTests
	{
		/// <summary>The program's main window as the start tests make it; answer handles its modal windows.</summary>
		private static StartTests.Start Start(StandIn reader, Func<Form, bool> answer, params string[] args)
		{
			StartTests.Start start = new StartTests.Start(reader, args);
			start.Answer = answer;
			// With arguments such as "-connect" and an address, the helper waits for the
			// connection so the test body starts connected; with none, the window starts
			// unconnected.
			if (args.Length > 0)
				start.WaitForConnection();
			return start;
		}

		[Fact]
		public void ARefusedLogin_IsForgotten_TheNextTryAsksAgainAndConnects()
		{
			using (StandIn reader = new StandIn("DM300", "--password pw"))
			{
				ManagerBase manager = new ManagerBase();
				int asked = 0;
				// The first call authorizes with the wrong password (asked is still 0) and every
				// later call with the right one; asked counts the calls.
				manager.AuthorizationRequired_EventHandler += delegate(object sender, AuthorizationEventArgs e)
				{
					Authorization.Authorize(e.Address, e.Realm, "admin", asked++ == 0 ? "nope" : "pw", Authorization.AuthorizationSource.ForegroundRealm);
					return true;
				};
				try
				{
					// The first try, with the wrong password, gives a non-null result and the
					// second a null one; asked being 2 shows the refused credentials were not
					// reused and the handler was asked again.
					Assert.NotNull(reader.TryConnect(manager));
					Assert.Null(reader.TryConnect(manager));
					Assert.Equal(2, asked);
				}
				finally
				{
					// Drops the credentials stored for this address and realm, even on failure, so
					// no later test connects with them.
					Authorization.Unauthorize(reader.Address.ToString(), "reader");
				}
			}
		}

		[Fact]
		public void AfterAFirmwareUpdate_TheProgramReconnects_AndTheDialogEndsOnTheNewVersion()
		{
			// A unique temp name ending in the version 5.3.0, the version that the final check
			// looks for in the dialog's messages.
			string firmware = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + "_5.3.0.bin.gz");
			File.WriteAllBytes(firmware, new byte[] { 1, 2, 3 });
			// Bounds how long the callback keeps answering the progress dialog, so a stalled
			// update cannot hang the test.
			DateTime deadline = DateTime.Now.AddSeconds(90);
			bool ended = false;
			using (StandIn reader = new StandIn("DM300", ""))
			using (StartTests.Start start = Start(reader, delegate(Form form)
				{
					ProgressDialog progress = form as ProgressDialog;
					// Any window other than the progress dialog is treated as the file dialog;
					// only editable combo boxes get the path, so a DropDownList box is left alone.
					if (progress == null)
					{
						// The file dialog is answered with the firmware file.
						foreach (Control control in form.Controls)
							if (control is ComboBox && ((ComboBox)control).DropDownStyle != ComboBoxStyle.DropDownList)
								control.Text = firmware;
						((Button)form.AcceptButton).PerformClick();
						return true;
					}
					// The stand-in reboots after the update; the program reconnects when its timer is up (here at once).
					System.Windows.Forms.Timer timer = Program.MainGuiManager.TimerReconnectProgressDialog;
					// The interval is only lowered while the timer runs and only when it is longer
					// than 100 ms.
					if (timer.Enabled && timer.Interval > 100)
						timer.Interval = 100;
					// The update counts as ended once Cancel is enabled and the message list holds
					// the version message with 5.3.0.
					ended = Find<Button>(progress, "buttonCancel").Enabled &&
						Find<ListBox>(progress, "listBoxMessages").Items.Contains(UIResources.GetString("ProgressBarVersionMessage") + " 5.3.0");
					// Keeps returning true until the dialog has ended or the deadline has passed.
					return !ended && DateTime.Now < deadline;
				}, "-connect", "127.0.0.1"))
			{
				ManagerBase manager = Program.MainGuiManager.Manager;
				start.ClickMenu("System", "Update Firmware...");
				File.Delete(firmware);
				Assert.True(ended);
				// A different manager object shows that the program reconnected rather than
				// keeping the old connection.
				Assert.NotSame(manager, Program.MainGuiManager.Manager);
				Assert.True(Program.MainGuiManager.Manager.Connected);
			}
		}

		[Fact]
		public void ADiscoveredReader_OffersIdentify_WhichShowsTheReader()
		{
			string identity = null;
			using (StandIn reader = new StandIn("DM300", "--name line-5"))
			using (Start(reader, delegate(Form form)
				{
					if (form is IdentifyDialog)
						identity = form.Controls.Find("textBoxIdentity", true)[0].Text;
					return false;
				}))
			{
				ConnectionPane pane = PaneManager.ConnectionPane;
				TreeView tree = Find<TreeView>(pane, "treeViewPortsAndDevices");
				TreeNode node = null;
				// Polls the tree's second level until a node named "line-5", the name the reader
				// was started with, appears.
				WaitFor(delegate
				{
					foreach (TreeNode root in tree.Nodes)
						foreach (TreeNode child in root.Nodes)
							if (child.Text == "line-5")
								node = child;
					return node != null;
				});
				// A right click on the reader's node opens its menu.
				typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(tree, new object[] { new MouseEventArgs(MouseButtons.Right, 1, node.Bounds.X + 2, node.Bounds.Y + 2, 0) });
				// The Identify menu item is read from the pane's private field by reflection.
				ToolStripItem identify = (ToolStripItem)typeof(ConnectionPane).GetField("flashToolStripMenuItem", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pane);
				Assert.True(identify.Visible);
				identify.PerformClick();
				// The identity text must name both the reader and its model.
				Assert.Contains("line-5", identity);
				Assert.Contains("DM300", identity);
			}
		}

		[Fact]
		public void DebugInformation_TellsTheTimesOfTheLastConnectAndDisconnect()
		{
			string[] times = null;
			using (StandIn reader = new StandIn("DM300", ""))
			using (Start(reader, delegate(Form form)
				{
					DebugInformationDialog dialog = form as DebugInformationDialog;
					if (dialog != null)
						times = new string[] { dialog.timeLastConnect.Text, dialog.timeLastDisconnect.Text };
					return false;
				}, "-connect", "127.0.0.1"))
			{
				// Killing the reader and waiting for the disconnect ensures that both the connect
				// and the disconnect time have been set.
				reader.Kill();
				WaitFor(PaneManager.ConnectionPane.IsDisconnected);
				// Calls the menu handler directly by reflection, with a null sender.
				typeof(FormMain).GetMethod("menuButtonItemShowDebugInformation_Activate", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(PaneManager.ConnectionPane.FindForm(), new object[] { null, EventArgs.Empty });
				// Neither time may print as the default DateTime, so both must have been recorded.
				Assert.DoesNotContain(default(DateTime).ToString(), times);
			}
		}

		[Fact]
		public void AfterTheReaderRestartsAndTheProgramReconnects_AChangeThatNeedsARebootAsksToApplyAndReboot()
		{
			List<string> captions = new List<string>();
			using (StandIn reader = new StandIn("DM300", ""))
			using (StartTests.Start start = Start(reader, delegate(Form form)
				{
					captions.Add(form.Text);
					return false;
				}, "-connect", "127.0.0.1"))
			{
				// The reader restarts; the program reconnects when its timer is up (here at once).
				ManagerBase manager = Program.MainGuiManager.Manager;
				// A separate business-layer connection reboots the reader, apart from the
				// program's own manager.
				using (SetupToolBusinessLayer layer = new SetupToolBusinessLayer())
				{
					layer.Connect(reader.Address.ToString(), reader.Port);
					layer.Reboot();
				}
				// The interval is set only after the timer starts, so the shortened value applies
				// to the running reconnect.
				WaitFor(delegate { return Program.MainGuiManager.TimerReconnectProgressDialog.Enabled; });
				Program.MainGuiManager.TimerReconnectProgressDialog.Interval = 100;
				WaitFor(delegate { return Program.MainGuiManager.Manager != manager; });
				start.WaitForConnection();
				// The system settings pane asks for a reboot when the device name changes.
				((TextParameter)Program.MainGuiManager.Manager.CurrentParameter("/Info/Device name")).Value = "dock-3";
				// The apply-and-reboot caption must be among the captions of every modal window
				// the callback saw.
				Assert.Contains(UIResources.GetString("MessageBoxApplyChangesAndRebootCaption"), captions);
			}
		}

		[Fact]
		public void ApplyAndRebootAnsweredYes_EndsConnectedAgainToTheReaderWithItsNewName()
		{
			using (StandIn reader = new StandIn("DM300", ""))
			using (StartTests.Start start = Start(reader, delegate(Form form)
				{
					// Clicks the first Yes button in any modal window; windows without one get
					// false.
					foreach (Control control in form.Controls)
						if (control is Button && control.Text == "Yes")
						{
							((Button)control).PerformClick();
							return true;
						}
					return false;
				}, "-connect", "127.0.0.1"))
			{
				ManagerBase manager = Program.MainGuiManager.Manager;
				// The boxes show, as they do when the program starts.
				Program.MainGuiManager.ShowMessageBoxesEnabled = true;
				((TextParameter)manager.CurrentParameter("/Info/Device name")).Value = "dock-3";
				// The reader reboots and is listed again; the program reconnects when its timer is up (here at once).
				TreeView tree = Find<TreeView>(PaneManager.ConnectionPane, "treeViewPortsAndDevices");
				// Waits until the reconnect timer runs and the tree's selected node carries the
				// new name, dock-3.
				WaitFor(delegate { return Program.MainGuiManager.TimerReconnectProgressDialog.Enabled && tree.SelectedNode != null && tree.SelectedNode.Text == "dock-3"; });
				Program.MainGuiManager.TimerReconnectProgressDialog.Interval = 100;
				WaitFor(delegate { return Program.MainGuiManager.Manager != manager; });
				start.WaitForConnection();
				// The new connection uses the reader's own HTTP port.
				Assert.Equal(reader.Port, Program.MainGuiManager.Manager.ConnectionParameters.HttpPortNumber);
				Assert.Equal("dock-3", Program.MainGuiManager.Manager.CurrentParameter("/Info/Device name").ValueString);
			}
		}
	}
}
