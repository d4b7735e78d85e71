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
using Cognex.GalnoRia.DataMan.UI;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Xunit;

namespace SetupTool.Tests
{
	/// <summary>The results, recording/playback and developer panes against the device stand-in (Reader.exe) on free loopback ports.</summary>
	public class ResultsPanesTests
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
				string exe = Path.Combine(Path.GetDirectoryName(typeof(ResultsPanesTests).Assembly.Location), "Reader.exe");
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

		/// <summary>Applies the manager's changes and waits until the worker has ended.</summary>
		private static void Apply(ManagerBase manager)
		{
			WorkerThreadBase apply = manager.GetApplyWorker();
			apply.StartWorker();
			WaitFor(delegate { return !apply.IsWorking; });
			Assert.False(manager.AnyParameterChanges);
		}

		/// <summary>The value the device holds for a path, read by a fresh connection.</summary>
		private static string OnDevice(StandIn reader, string path)
		{
			ManagerBase fresh = Connect(reader);
			string value = fresh.CurrentParameter(path).ValueString;
			fresh.Dispose();
			return value;
		}

		private static T Find<T>(Control parent, string name) where T : Control
		{
			Control[] found = parent.Controls.Find(name, true);
			Assert.True(found.Length > 0, name);
			return (T)found[0];
		}

		/// <summary>Types a folder into a folder box and presses Enter, as the user picks a folder.</summary>
		private static void TypeFolder(ComboBox box, string folder)
		{
			box.Text = folder;
			typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyPressEventArgs('\r') });
			Application.DoEvents();
		}

		/// <summary>Shows a pane in a window of its own, as the main window hosts it.</summary>
		private static Form Host(Control content)
		{
			Form host = new Form();
			host.Controls.Add(content);
			host.Show();
			Application.DoEvents();
			return host;
		}

		/// <summary>The control of the developer view that edits the parameter of the path.</summary>
		private static Janus2ParameterControl Editor(Control root, string path)
		{
			foreach (Control control in root.Controls)
			{
				Janus2ParameterControl editor = control as Janus2ParameterControl;
				if (editor != null && editor.Parameter.ParameterPathIdentifier == path)
					return editor;
				editor = Editor(control, path);
				if (editor != null)
					return editor;
			}
			return null;
		}

		[Fact]
		public void Recording_SavesTheBufferedImagesIntoThePickedFolder_AndPlaybackFindsThem()
		{
			string folder = Path.Combine(Path.GetTempPath(), "record-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			try
			{
				using (StandIn reader = new StandIn())
				{
					ManagerBase manager = Connect(reader);
					int reads = 0;
					manager.SnapshotArrived += delegate { reads++; };
					for (int i = 0; i < 2; i++)
					{
						manager.StartSerialTriggerWorker(TriggerState.On);
						WaitFor(delegate { return reads == i + 1; });
						// as the main window does for each read that left an image on the device
						manager.SetupContainer.StatusContainer.Statistics.Add(new ImageSlot(i, DataManResultAvailability.NoError, null), 1, null);
					}

					RecordSettings record = new RecordSettings();
					using (Form host = Host(record))
					{
						record.Init(manager);
						TypeFolder(Find<ComboBox>(record, "comboBoxTransferFolderList"), folder);
						Find<TextBox>(record, "textBoxPrefix").Text = "Rec";
						record.BufferedImageCount = 2;
						Button transfer = Find<Button>(record, "buttonTransferNow");
						Assert.True(transfer.Enabled);
						System.Windows.Forms.Timer guard = new System.Windows.Forms.Timer();
						guard.Interval = 30000;
						guard.Tick += delegate { guard.Stop(); foreach (Form f in Application.OpenForms) if (f is ProgressDialog) { f.Hide(); break; } };
						guard.Start();
						transfer.PerformClick();
						guard.Stop();
						Assert.True(File.Exists(Path.Combine(folder, "Rec00001.bmp")));
						Assert.True(File.Exists(Path.Combine(folder, "Rec00002.bmp")));
						Assert.Equal("2", Find<TextBox>(record, "textBoxImageCount").Text);
						Apply(manager);
						record.UnInit(manager.SetupContainer.MainSetup, manager);
					}

					PlaybackSettings playback = new PlaybackSettings();
					using (Form host = Host(playback))
					{
						playback.Init(manager);
						TypeFolder(Find<ComboBox>(playback, "comboBoxPlaybackFolderList"), folder);
						WaitFor(delegate { return Find<TextBox>(playback, "textBoxImageCount").Text == "2"; });
						Assert.True(Find<Button>(playback, "buttonPlaybackNow").Enabled);
						playback.UnInit(manager.SetupContainer.MainSetup, manager);
					}
					manager.Dispose();
					Assert.Equal("Rec", OnDevice(reader, "/Image lift/Record Prefix"));
				}
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void DeveloperView_EditsEveryTree_AndItsStateExpressionsFollowTheValues()
		{
			using (StandIn reader = new StandIn())
			using (MainGuiManager main = new MainGuiManager(null))
			{
				ManagerBase manager = Connect(reader);
				AdvancedPane pane = new AdvancedPane(main);
				using (Form host = Host(pane))
				{
					pane.Manager = manager;
					TabControl tabs = Find<TabControl>(pane, "tabControl");
					Assert.True(tabs.TabPages.Count >= 2);
					TreeView tree = (TreeView)tabs.TabPages[0].Controls[0];
					TreeNode node = tree.Nodes[0];
					foreach (string name in new string[] { "1D Barcode", "Data Validation" })
					{
						TreeNode child = null;
						foreach (TreeNode n in node.Nodes)
							if (n.Text == name)
								child = n;
						Assert.NotNull(child);
						node = child;
					}
					tree.SelectedNode = node;
					Application.DoEvents();

					Control right = Find<Panel>(pane, "panelRight");
					Janus2ParameterControl check = Editor(right, "/1D Barcode/Data Validation/Check BN");
					Janus2ParameterControl expected = Editor(right, "/1D Barcode/Data Validation/Expected BN");
					Assert.False(expected.Enabled);
					FindCheckBox(check).Checked = true;
					Assert.True(expected.Enabled);
					Apply(manager);
					pane.Manager = null;
				}
				manager.Dispose();
				Assert.Equal("True", OnDevice(reader, "/1D Barcode/Data Validation/Check BN"));
			}
		}

		private static CheckBox FindCheckBox(Control parent)
		{
			foreach (Control control in parent.Controls)
				if (control is CheckBox)
					return (CheckBox)control;
			return null;
		}

		[Fact]
		public void DroppedFiles_AreHandledOnlyWhenAllAreOfOneKnownKind()
		{
			Assert.Equal(DroppedFileType.ImageFileOnly, new DroppedFileContainer(new string[] { "a.BMP", "b.jpg" }).GetCommonFileType());
			Assert.Equal(DroppedFileType.ConfigFileOnly, new DroppedFileContainer(new string[] { "c.cfg" }).GetCommonFileType());
			Assert.Equal(DroppedFileType.FormatFileOnly, new DroppedFileContainer(new string[] { "c.cdc" }).GetCommonFileType());
			Assert.Equal(DroppedFileType.Other, new DroppedFileContainer(new string[] { "a.bmp", "c.cfg" }).GetCommonFileType());
			Assert.Equal(DroppedFileType.Other, new DroppedFileContainer(new string[] { "notes.txt" }).GetCommonFileType());
		}
	}
}
