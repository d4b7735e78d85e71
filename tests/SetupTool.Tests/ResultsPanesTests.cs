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

			public StandIn() : this("DM8600", "")
			{
			}

			/// <summary>A stand-in of the device type with more command-line arguments (e.g. "--codes FILE").</summary>
			public StandIn(string type, string more)
			{
				TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
				listener.Start();
				Port = ((IPEndPoint)listener.LocalEndpoint).Port;
				listener.Stop();
				string exe = Path.Combine(Path.GetDirectoryName(typeof(ResultsPanesTests).Assembly.Location), "Reader.exe");
				string arguments = "--port " + Port + " --type " + type + " " + more;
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

		/// <summary>
		/// The panes the main window makes for a reader of the DM8400 family (PaneManager), after
		/// dropping those an earlier test left in PaneManager's static fields.
		/// </summary>
		private static PaneBase[] PanesFor(MainGuiManager main, IReadSetupManager setups)
		{
			ForgetPanes();
			return PaneManager.GetPanesForDM8600(main, setups);
		}

		/// <summary>Empties PaneManager's pane fields, as a pane list without any pane would.</summary>
		private static void ForgetPanes()
		{
			MethodInfo createOrDestroy = typeof(PaneManager).GetMethod("CreateOrDestroyPanes", BindingFlags.NonPublic | BindingFlags.Static);
			Type paneType = createOrDestroy.GetParameters()[2].ParameterType;
			createOrDestroy.Invoke(null, new object[] { null, null, Activator.CreateInstance(paneType) });
		}

		/// <summary>The main window's manager, with discovery on a free loopback port as the program has it.</summary>
		private static MainGuiManager NewMain()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return new MainGuiManager(new DiscoveryManager(IPAddress.Loopback, port, null));
		}

		private static T PaneOf<T>(PaneBase[] panes) where T : PaneBase
		{
			foreach (PaneBase pane in panes)
				if (pane is T)
					return (T)pane;
			Assert.True(false, typeof(T).Name);
			return null;
		}

		[Fact]
		public void Explore()
		{
			string codes = Path.GetTempFileName();
			File.WriteAllLines(codes, new string[] { "HELLO-1" });
			using (StandIn reader = new StandIn("DM8400", "--codes " + codes))
			using (MainGuiManager main = NewMain())
			{
				ManagerBase manager = Connect(reader);
				main.SelectDevice(manager);
				ReadSetupManager setups = new ReadSetupManager(new ComboBox(), main);
				DateTime t0 = DateTime.Now;
				PaneBase[] panes = PanesFor(main, setups);
				Console.WriteLine("panes made in " + (DateTime.Now - t0));
				ResultsPane pane = PaneOf<ResultsPane>(panes);
				using (Form host = Host(pane))
				{
					pane.Manager = manager;
					manager.StartSerialTriggerWorker(TriggerState.On);
					WaitFor(delegate { return Find<Label>(pane, "labelCode").Text == "HELLO-1"; });
					Viewer viewer = Find<Viewer>(pane, "viewer");
					WaitFor(delegate { return viewer.Image != null; });
					pane.Manager = null;
				}
				manager.Dispose();
				ForgetPanes();
			}
			File.Delete(codes);
		}

		[Fact]
		public void Explore2()
		{
			string folder = Path.Combine(Path.GetTempPath(), "log-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			string codes = Path.Combine(folder, "codes.txt");
			File.WriteAllLines(codes, new string[] { "<result code=\"LOT-4711\" symbology=\"DataMatrix\"><validation status=\"Passed\" type=\"ValidGS1\"/><quality status=\"Passed\"><block kind=\"MarkQualityAssessment\" Method=\"ISO15415\" Iso15415Grade=\"A\"><metric name=\"SymbolContrast\" value=\"80\" grade=\"A\" units=\"%\"/></block></quality></result>" });
			using (StandIn reader = new StandIn("DM8400", "--codes " + codes))
			using (MainGuiManager main = NewMain())
			{
				ManagerBase manager = Connect(reader);
				main.SelectDevice(manager);
				PaneBase[] panes = PanesFor(main, new ReadSetupManager(new ComboBox(), main));
				SystemSettingsPane system = PaneOf<SystemSettingsPane>(panes);
				ResultsLoggingDialog logging = null;
				foreach (PaneDialogBase d in system.Dialogs.Values)
					if (d is ResultsLoggingDialog)
						logging = (ResultsLoggingDialog)d;
				using (Form host = Host(logging))
				{
					system.Manager = manager;
					foreach (PaneDialogBase d in system.Dialogs.Values)
						d.Manager = manager;
					Find<CheckBox>(logging, "checkBoxSaveCodeQuality").Checked = true;
					Find<TextBox>(logging, "textBoxSaveCodeQualityPath").Text = folder;
					manager.StartSerialTriggerWorker(TriggerState.On);
					WaitFor(delegate { return Directory.GetFiles(folder, "*.pdf").Length > 0 || Directory.GetFiles(Path.GetTempPath(), "*.pdf").Length > 0; });
					foreach (string f in Directory.GetFiles(folder)) Console.WriteLine(f);
					system.Manager = null;
				}
				manager.Dispose();
				ForgetPanes();
			}
		}

		[Fact]
		public void Explore3()
		{
			string folder = Path.Combine(Path.GetTempPath(), "play-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			for (int i = 1; i <= 2; i++)
				using (System.Drawing.Bitmap b = new System.Drawing.Bitmap(64, 48))
					b.Save(Path.Combine(folder, "Rec0000" + i + ".bmp"), System.Drawing.Imaging.ImageFormat.Bmp);
			using (StandIn reader = new StandIn("DM8400", ""))
			using (MainGuiManager main = NewMain())
			{
				ManagerBase manager = Connect(reader);
				main.SelectDevice(manager);
				PaneBase[] panes = PanesFor(main, new ReadSetupManager(new ComboBox(), main));
				QuickSetupPane quick = PaneOf<QuickSetupPane>(panes);
				using (Form host = Host(quick))
				{
					quick.Manager = manager;
					ComboBox trigger = Find<ComboBox>(quick, "comboBoxTriggerType");
					foreach (object o in trigger.Items) Console.WriteLine("item " + o);
					TextBox timeout = Find<TextBox>(quick, "textBoxTimeout");
					Console.WriteLine("timeout visible " + timeout.Visible + " " + trigger.Visible);
					quick.Manager = null;
				}
				ImageRecordPlaybackPane play = PaneOf<ImageRecordPlaybackPane>(panes);
				using (Form host = Host(play))
				{
					play.Manager = manager;
					TypeFolder(Find<ComboBox>(play, "comboBoxPlaybackFolderList"), folder);
					FilmStrip strip = Find<FilmStrip>(play, "filmStrip1");
					WaitFor(delegate { return strip.ImageCount == 2; });
					Console.WriteLine("sel " + strip.SelectedImageIndex + " fwd " + Find<Button>(play, "buttonForward").Enabled + " img " + (Find<Viewer>(play, "viewer").Image != null));
					play.Manager = null;
				}
				manager.Dispose();
				ForgetPanes();
			}
			Directory.Delete(folder, true);
		}

		[Fact]
		public void Explore4()
		{
			using (StandIn reader = new StandIn("DM8400", "--setups 3"))
			using (MainGuiManager main = NewMain())
			{
				ManagerBase manager = Connect(reader);
				main.SelectDevice(manager);
				Console.WriteLine("setups " + manager.SetupContainer.AllPublicSetups.Count);
				ReadSetupManager setups = new ReadSetupManager(new ComboBox(), main);
				PaneBase[] panes = PanesFor(main, setups);
				ReadSetupsPane pane = PaneOf<ReadSetupsPane>(panes);
				using (Form host = Host(pane))
				{
					pane.Manager = manager;
					Console.WriteLine("active " + pane.Active);
					Button add = Find<Button>(pane, "btnAddSetup");
					Console.WriteLine("add enabled " + add.Enabled);
					System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer();
					answer.Interval = 100;
					answer.Tick += delegate
					{
						foreach (Form f in Application.OpenForms)
							if (f is AddSetupDialog)
							{
								answer.Stop();
								Find<TextBox>(f, "textBoxSetupName").Text = "Second";
								Find<Button>(f, "buttonOK").PerformClick();
								break;
							}
					};
					answer.Start();
					add.PerformClick();
					answer.Stop();
					Apply(manager);
					pane.Manager = null;
				}
				manager.Dispose();
				Console.WriteLine("used " + OnDeviceRaw(reader, "#1/Setup control/Used") + " name " + OnDeviceRaw(reader, "#1/Setup control/Name"));
				ForgetPanes();
			}
		}

		private static string OnDeviceRaw(StandIn reader, string key)
		{
			using (TcpClient c = new TcpClient("127.0.0.1", reader.Port))
			{
				NetworkStream st = c.GetStream();
				byte[] req = System.Text.Encoding.UTF8.GetBytes("1 GET 0 " + key + "\n");
				st.Write(req, 0, req.Length);
				StreamReader r = new StreamReader(st);
				return r.ReadLine();
			}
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
