/*
 * Drives the main window's panes against a reader started through StandIn. Most tests connect a
 * ManagerBase, select it in a MainGuiManager, build the panes with PaneManager, host one pane in a
 * form and set its Manager. They then work the pane's controls, looked up with Find by name, and
 * check the pane or what the reader holds through OnDevice. They end in one order: Manager set to
 * null while the form is hosted, the manager disposed, then ForgetPanes, so the static pane fields
 * are empty for the next test. Private members are reached by reflection where a pane offers no
 * other way in.
 */
using System;
using System.IO;
using System.Net;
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
using static SetupTool.Tests.StandIn;

namespace SetupTool.Tests
{
	/// <summary>The results, recording/playback and developer panes against the device stand-in.</summary>
	public class ResultsPanesTests
	{
		/// <summary>Types a folder into a folder box and presses Enter, as the user picks a folder.</summary>
		private static void TypeFolder(ComboBox box, string folder)
		{
			box.Text = folder;
			// OnKeyPress is protected on Control, so it is invoked by reflection with a carriage
			// return, the character Enter produces; DoEvents then runs what the box posts to the
			// message loop in reaction.
			typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyPressEventArgs('\r') });
			Application.DoEvents();
		}

		/// <summary>The control of the developer view that edits the parameter of the path.</summary>
		private static Janus2ParameterControl Editor(Control root, string path)
		{
			// Depth first: each child is tested, then its own children, before the next sibling;
			// the first match wins, and null means no editor for that path under root.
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
			// CreateOrDestroyPanes is private and static; the type of its third parameter is read
			// from the signature so an instance can be made without naming that type here.
			MethodInfo createOrDestroy = typeof(PaneManager).GetMethod("CreateOrDestroyPanes", BindingFlags.NonPublic | BindingFlags.Static);
			Type paneType = createOrDestroy.GetParameters()[2].ParameterType;
			createOrDestroy.Invoke(null, new object[] { null, null, Activator.CreateInstance(paneType) });
		}

		/// <summary>The main window's manager, with discovery on a free loopback port as the program has it.</summary>
		private static MainGuiManager NewMain()
		{
			return new MainGuiManager(new DiscoveryManager(IPAddress.Loopback, FreeTcpPort(), null));
		}

		private static T PaneOf<T>(PaneBase[] panes) where T : PaneBase
		{
			// Returns the first pane of type T; if there is none, Assert.True(false) fails the
			// test with the type name as message, so the null return is never reached in a passing
			// run.
			foreach (PaneBase pane in panes)
				if (pane is T)
					return (T)pane;
			Assert.True(false, typeof(T).Name);
			return null;
		}

		/// <summary>The texts a PDF shows: the strings of its text operators (hex, one byte a character).</summary>
		private static string PdfText(string file)
		{
			System.Text.StringBuilder text = new System.Text.StringBuilder();
			// Code page 28591 (Latin-1) maps each byte to the character with the same code, so the
			// raw PDF bytes survive as a string for the regex.
			string content = System.Text.Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(file));
			// Matches upper-case hex strings shown with Tj; "<48454C4C4F> Tj" adds "HELLO", one
			// character per pair of hex digits, then a newline.
			foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(content, "<([0-9A-F]*)> Tj"))
			{
				// i + 1 < Length stops before a trailing odd digit instead of reading past the
				// end.
				for (int i = 0; i + 1 < m.Groups[1].Value.Length; i += 2)
					text.Append((char)Convert.ToInt32(m.Groups[1].Value.Substring(i, 2), 16));
				// One newline per operator, so a label and its value drawn by separate operators
				// read as "Serial number: \nSN...".
				text.Append('\n');
			}
			return text.ToString();
		}

		/// <summary>Whether the file is complete: it can be read and ends with the PDF end marker.</summary>
		private static bool Written(string file)
		{
			try
			{
				// A file still being written can lack the end marker or be locked; an IOException
				// counts as not written yet, so the caller keeps polling.
				return File.ReadAllText(file).TrimEnd().EndsWith("%%EOF");
			}
			catch (IOException)
			{
				return false;
			}
		}

		[Fact]
		public void ResultsPane_ShowsTheCodeAndImageOfATrigger()
		{
			// The arguments after the type and the options string are the results the reader
			// gives, one per trigger, as the PDF test shows with a plain code first and an XML
			// result second.
			using (StandIn reader = new StandIn("DM8400", "", "HELLO-1"))
			using (MainGuiManager main = NewMain())
			{
				ManagerBase manager = reader.Connect();
				main.SelectDevice(manager);
				ResultsPane pane = PaneOf<ResultsPane>(PanesFor(main, new ReadSetupManager(new ComboBox(), main)));
				using (Form host = Host(pane))
				{
					pane.Manager = manager;
					Viewer viewer = Find<Viewer>(pane, "viewer");
					Assert.Null(viewer.Image);
					manager.StartSerialTriggerWorker(TriggerState.On);
					// The result arrives asynchronously, so WaitFor polls until the code label and
					// the viewer image are both set; the image must then be 320 pixels wide.
					WaitFor(delegate { return Find<Label>(pane, "labelCode").Text == "HELLO-1" && viewer.Image != null; });
					Assert.Equal(320, viewer.Image.Width);
					pane.Manager = null;
				}
				manager.Dispose();
				ForgetPanes();
			}
		}

		[Fact]
		public void ResultsPane_LaysItselfOutWhenResizedAfterItsDeviceIsGone()
		{
			using (StandIn reader = new StandIn("DM8400", ""))
			using (MainGuiManager main = NewMain())
			{
				ManagerBase manager = reader.Connect();
				main.SelectDevice(manager);
				ResultsPane pane = PaneOf<ResultsPane>(PanesFor(main, new ReadSetupManager(new ComboBox(), main)));
				// Fill docking makes the pane follow the host's size, so widening the host lays
				// the pane out again while no manager is set.
				pane.Dock = DockStyle.Fill;
				using (Form host = Host(pane))
				{
					pane.Manager = manager;
					// as the main window does when the connection closes; the window is then resized
					pane.Manager = null;
					// DoEvents runs the resize layout before the form is disposed; the test passes
					// if that layout throws nothing.
					host.Width += 40;
					Application.DoEvents();
				}
				manager.Dispose();
				ForgetPanes();
			}
		}

		[Fact]
		public void DeveloperMode_TurnedOnBeforeThePanesHaveTheirDevice_ShowsTheCommunicationScriptOnceTheyHave()
		{
			using (StandIn reader = new StandIn("DM8600", ""))
			using (MainGuiManager main = NewMain())
			{
				ManagerBase manager = reader.Connect();
				main.SelectDevice(manager);
				PaneBase[] panes = PanesFor(main, new ReadSetupManager(new ComboBox(), main));
				ScriptingPane scripting = PaneOf<ScriptingPane>(panes);
				using (Form host = Host(scripting))
				{
					// as the main window does for each of its panes when developer mode is turned on while it connects
					scripting.AddSecret();
					PaneOf<TuningPane>(panes).AddSecret();
					scripting.Manager = manager;
					// The communication tab must be present once the manager is set, although
					// AddSecret ran before the pane had a device.
					Assert.True(Find<TabControl>(scripting, "tabControlScripting").TabPages.ContainsKey("tabPageCommunication"));
					scripting.Manager = null;
				}
				manager.Dispose();
				ForgetPanes();
			}
		}

		[Fact]
		public void ResultsLogging_ExportsAReportPdf_OnlyForAResultWithQualityOrValidation()
		{
			// A unique folder under the temp path, deleted with its contents in finally whatever
			// the outcome.
			string folder = Path.Combine(Path.GetTempPath(), "log-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			try
			{
				using (StandIn reader = new StandIn("DM8400", "", "PLAIN-1",
					"<result code=\"LOT-4711\" symbology=\"DataMatrix\"><validation status=\"Passed\" type=\"ValidGS1\"/>" +
					"<quality status=\"Passed\"><block kind=\"MarkQualityAssessment\" Method=\"ISO15415\" Iso15415Grade=\"A\">" +
					"<metric name=\"SymbolContrast\" value=\"80\" grade=\"A\" units=\"%\"/></block></quality></result>"))
				using (MainGuiManager main = NewMain())
				{
					ManagerBase manager = reader.Connect();
					main.SelectDevice(manager);
					SystemSettingsPane system = PaneOf<SystemSettingsPane>(PanesFor(main, new ReadSetupManager(new ComboBox(), main)));
					ResultsLoggingDialog logging = null;
					foreach (PaneDialogBase dialog in system.Dialogs.Values)
						if (dialog is ResultsLoggingDialog)
							logging = (ResultsLoggingDialog)dialog;
					using (Form host = Host(logging))
					{
						system.Manager = manager;
						// Saving code quality is turned on and pointed at the temp folder before
						// any trigger.
						Find<CheckBox>(logging, "checkBoxSaveCodeQuality").Checked = true;
						Find<TextBox>(logging, "textBoxSaveCodeQualityPath").Text = folder;
						int images = 0;
						// SnapshotArrived marks when the first trigger's image has arrived, so the
						// empty-folder check runs after that result was handled.
						manager.SnapshotArrived += delegate { images++; };

						manager.StartSerialTriggerWorker(TriggerState.On);
						// The first result is the plain code PLAIN-1, with no quality or
						// validation, so no PDF may appear.
						WaitFor(delegate { return images == 1; });
						Assert.Empty(Directory.GetFiles(folder, "*.pdf"));

						// The second result carries a validation and an ISO 15415 quality block,
						// so exactly one PDF must appear; the test then waits until the file is
						// complete before reading it.
						manager.StartSerialTriggerWorker(TriggerState.On);
						WaitFor(delegate { return Directory.GetFiles(folder, "*.pdf").Length == 1; });
						string pdf = Directory.GetFiles(folder, "*.pdf")[0];
						WaitFor(delegate { return Written(pdf); });
						Assert.StartsWith("%PDF-", File.ReadAllText(pdf));
						string text = PdfText(pdf);
						Assert.Contains("LOT-4711", text);
						// The serial number is "SN" followed by the reader's port, drawn by the
						// operator after its label, hence the newline.
						Assert.Contains("Serial number: \nSN" + reader.Port, text);
						Assert.Contains("DataMatrix", text);
						system.Manager = null;
					}
					manager.Dispose();
					ForgetPanes();
				}
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void QuickSetup_TriggerTypeAndTimeoutReachTheDevice_ATimeoutThatIsNoNumberIsRefused()
		{
			using (StandIn reader = new StandIn("DM8400", ""))
			using (MainGuiManager main = NewMain())
			{
				ManagerBase manager = reader.Connect();
				main.SelectDevice(manager);
				QuickSetupPane pane = PaneOf<QuickSetupPane>(PanesFor(main, new ReadSetupManager(new ComboBox(), main)));
				using (Form host = Host(pane))
				{
					pane.Manager = manager;
					ComboBox trigger = Find<ComboBox>(pane, "comboBoxTriggerType");
					// Item 3 of the trigger type list is the one the device then holds as "Burst
					// (external)", as the last asserts check.
					trigger.SelectedItem = trigger.Items[3];
					TextBox timeout = Find<TextBox>(pane, "textBoxTimeout");
					timeout.Text = "1500";
					// Leave commits the typed text: "1500" is taken, then "15s" is refused and the
					// box goes back to the last value taken.
					Leave(timeout);
					timeout.Text = "15s";
					Leave(timeout);
					Assert.Equal("1500", timeout.Text);
					Apply(manager);
					pane.Manager = null;
				}
				manager.Dispose();
				ForgetPanes();
				// OnDevice gives the reader's values for a path; element 0 is checked, the
				// operation mode by item name and the timeout as text.
				Assert.Equal("Burst (external)", reader.OnDevice("/Communication/Interfaces/Input/Operation mode")[0]);
				Assert.Equal("1500", reader.OnDevice("/Decoder/External Timeout [ms]")[0]);
			}
		}

		[Fact]
		public void Playback_LoadsTheRecordedImagesIntoTheFilmStrip_AndStepsThroughThem()
		{
			string folder = Path.Combine(Path.GetTempPath(), "play-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			// Two bitmaps, Rec00001 and Rec00002, 64 and 128 pixels wide, so the viewer's width
			// shows which one is displayed.
			for (int i = 1; i <= 2; i++)
				using (System.Drawing.Bitmap image = new System.Drawing.Bitmap(64 * i, 48))
					image.Save(Path.Combine(folder, "Rec0000" + i + ".bmp"), System.Drawing.Imaging.ImageFormat.Bmp);
			try
			{
				using (StandIn reader = new StandIn("DM8400", ""))
				using (MainGuiManager main = NewMain())
				{
					ManagerBase manager = reader.Connect();
					main.SelectDevice(manager);
					ImageRecordPlaybackPane pane = PaneOf<ImageRecordPlaybackPane>(PanesFor(main, new ReadSetupManager(new ComboBox(), main)));
					using (Form host = Host(pane))
					{
						pane.Manager = manager;
						Button forward = Find<Button>(pane, "buttonForward");
						// Forward stays disabled until a folder with images has been loaded.
						Assert.False(forward.Enabled);
						TypeFolder(Find<ComboBox>(pane, "comboBoxPlaybackFolderList"), folder);
						FilmStrip strip = Find<FilmStrip>(pane, "filmStrip1");
						// Loading is asynchronous, so the test waits for both images. The first is
						// selected (width 64); one click on forward selects the second (128), and
						// forward is then disabled at the last image.
						WaitFor(delegate { return strip.ImageCount == 2; });
						Viewer viewer = Find<Viewer>(pane, "viewer");
						Assert.Equal(0, strip.SelectedImageIndex);
						Assert.Equal(64, viewer.Image.Width);
						forward.PerformClick();
						Assert.Equal(1, strip.SelectedImageIndex);
						Assert.Equal(128, viewer.Image.Width);
						Assert.False(forward.Enabled);
						pane.Manager = null;
					}
					manager.Dispose();
					ForgetPanes();
				}
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		/// <summary>Runs open, which shows a read-setup name dialog of type T; types the name into it and presses OK.</summary>
		private static void Answering<T>(string name, Action open) where T : Form
		{
			// A WinForms timer ticks on the UI thread, so it still runs while open is blocked in
			// the modal dialog's message loop; every 100 ms it looks for an open form of type T,
			// fills textBoxSetupName, clicks OK and stops.
			System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer();
			answer.Interval = 100;
			answer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
					if (form is T)
					{
						answer.Stop();
						Find<TextBox>(form, "textBoxSetupName").Text = name;
						Find<Button>(form, "buttonOK").PerformClick();
						break;
					}
			};
			answer.Start();
			open();
			// Stopped again in case open returned without the dialog ever appearing.
			answer.Stop();
		}

		/// <summary>Right-clicks the header of a column of the read-setups table and picks an item of the menu it opens.</summary>
		private static void PickFromHeader(ReadSetupsPane pane, int column, string item)
		{
			DataGridView grid = Find<DataGridView>(pane, "dataGridViewTableView");
			// Row -1 is the column header; hit-testing the centre of its rectangle gives the info
			// a real right-click there would produce.
			System.Drawing.Rectangle header = grid.GetCellDisplayRectangle(column, -1, false);
			// That hit test is stored in TableViewBase's private lastRightClickInfo, then the menu
			// item held in the pane's private field named by item is clicked.
			typeof(TableViewBase).GetField("lastRightClickInfo", BindingFlags.NonPublic | BindingFlags.Instance)
				.SetValue(pane, grid.HitTest(header.X + header.Width / 2, header.Y + header.Height / 2));
			((ToolStripItem)typeof(ReadSetupsPane).GetField(item, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pane)).PerformClick();
		}

		/// <summary>The values of read setup 1 on the device (Used, Enabled, Name), read by a fresh connection.</summary>
		private static string SecondSetupOnDevice(StandIn reader)
		{
			// A separate connection reads what the device now holds rather than the test manager's
			// own tree.
			ManagerBase fresh = reader.Connect();
			SetupTree second = fresh.SetupContainer.SearchPublicSetupsById(1);
			// The main setup's name must still be empty: the name typed in the dialog belongs to
			// setup 1 alone.
			Assert.Equal("", fresh.SetupContainer.MainSetup.ContentDataObject("/Setup control/Name").ValueString);
			// Joined with single spaces, as in "True True Second".
			string values = second.ContentDataObject("/Setup control/Used").ValueString + " " +
				second.ContentDataObject("/Setup control/Enabled").ValueString + " " + second.ContentDataObject("/Setup control/Name").ValueString;
			fresh.Dispose();
			return values;
		}

		[Fact]
		public void ReadSetups_AnAddedAndRenamedSetupReachesTheDevice_AddingStopsWhenNoSetupIsFree()
		{
			// The options give the reader two setups, so once setup 1 is added none is free and
			// the add button must turn disabled.
			using (StandIn reader = new StandIn("DM8400", "--setups 2"))
			using (MainGuiManager main = NewMain())
			{
				ManagerBase manager = reader.Connect();
				main.SelectDevice(manager);
				ReadSetupsPane pane = PaneOf<ReadSetupsPane>(PanesFor(main, new ReadSetupManager(new ComboBox(), main)));
				using (Form host = Host(pane))
				{
					pane.Manager = manager;
					Assert.True(pane.Active);
					Button add = Find<Button>(pane, "btnAddSetup");
					Assert.True(add.Enabled);
					Answering<AddSetupDialog>("Second", delegate { add.PerformClick(); });
					Assert.False(add.Enabled);
					// Adding leaves a worker in the private _pasteIntoWorker field; the test waits
					// until it is idle before Apply.
					WorkerThreadBase paste = (WorkerThreadBase)typeof(ReadSetupsPane).GetField("_pasteIntoWorker", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pane);
					WaitFor(delegate { return !paste.IsWorking; });
					Apply(manager);
					Assert.Equal("True True Second", SecondSetupOnDevice(reader));

					// Renaming goes through the header's menu: PickFromHeader right-clicks column
					// 3's header and clicks the rename item while Answering fills in the dialog.
					Answering<RenameSetupDialog>("Renamed", delegate { PickFromHeader(pane, 3, "renameSetupToolStripMenuItem"); });
					Apply(manager);
					Assert.Equal("True True Renamed", SecondSetupOnDevice(reader));
					pane.Manager = null;
				}
				manager.Dispose();
				ForgetPanes();
			}
		}

		[Fact]
		public void Recording_TheRecordTabSavesTheImagesTheDeviceBufferedIntoThePickedFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "record-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			try
			{
				using (StandIn reader = new StandIn("DM8600", ""))
				using (MainGuiManager main = NewMain())
				{
					ManagerBase manager = reader.Connect();
					main.SelectDevice(manager);
					ImageRecordPlaybackPane pane = PaneOf<ImageRecordPlaybackPane>(PanesFor(main, new ReadSetupManager(new ComboBox(), main)));
					using (Form host = Host(pane))
					{
						pane.Manager = manager;
						Find<TabControl>(pane, "tabControlImageRecordPlayback").SelectedTab = Find<TabPage>(pane, "tabPageRecord");
						Button transfer = Find<Button>(pane, "buttonTransferNow");
						Assert.NotNull(transfer.Image);
						// as the main window does with each read whose image the device buffered (and the count of images in its buffer)
						int reads = 0;
						manager.CodeReadArrived += delegate(object sender, SetupToolBusinessLayer.CodeReadEventArgs e)
						{
							// Only reads with an image slot above 0 are added to the statistics,
							// together with the count of images in the device's buffer.
							if (e.Result.ImageSlot > 0)
								manager.SetupContainer.StatusContainer.Statistics.Add(new ImageSlot(e.Result.ImageSlot, e.Result.GeneralStatus, null), e.Result.ImageCount, null);
							reads++;
						};
						// Two triggers, each awaited before the next, so the statistics hold two
						// image slots.
						for (int i = 0; i < 2; i++)
						{
							manager.StartSerialTriggerWorker(TriggerState.On);
							WaitFor(delegate { return reads == i + 1; });
						}
						Assert.Equal(2, manager.SetupContainer.StatusContainer.Statistics.ImageSlotCount);
						pane.BufferedImageCount = 1;
						TypeFolder(Find<ComboBox>(pane, "comboBoxTransferFolderList"), folder);
						Find<TextBox>(pane, "textBoxPrefix").Text = "Rec";
						Assert.True(transfer.Enabled);
						// A 30-second timer hides any ProgressDialog still open, so the blocking
						// transfer click cannot hang the test; it is stopped as soon as the click
						// returns.
						System.Windows.Forms.Timer guard = new System.Windows.Forms.Timer();
						guard.Interval = 30000;
						guard.Tick += delegate { guard.Stop(); foreach (Form f in Application.OpenForms) if (f is ProgressDialog) { f.Hide(); break; } };
						guard.Start();
						transfer.PerformClick();
						guard.Stop();
						// Files are named by the prefix "Rec" and a five-digit number counting
						// from 1.
						Assert.True(File.Exists(Path.Combine(folder, "Rec00001.bmp")));
						Assert.True(File.Exists(Path.Combine(folder, "Rec00002.bmp")));
						WaitFor(delegate { return Find<TextBox>(pane, "textBoxImageCount").Text == "2"; });
						pane.Manager = null;
						// The host form must be enabled again after the transfer.
						Assert.True(host.Enabled);
					}
					manager.Dispose();
					ForgetPanes();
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
			using (StandIn reader = new StandIn("DM8600", ""))
			using (MainGuiManager main = new MainGuiManager(null))
			{
				ManagerBase manager = reader.Connect();
				// The pane is built directly with a MainGuiManager that has no discovery, not
				// through PaneManager, so this test does not call ForgetPanes.
				AdvancedPane pane = new AdvancedPane(main);
				using (Form host = Host(pane))
				{
					pane.Manager = manager;
					TabControl tabs = Find<TabControl>(pane, "tabControl");
					Assert.True(tabs.TabPages.Count >= 2);
					// The first tab's first control is the parameter tree.
					TreeView tree = (TreeView)tabs.TabPages[0].Controls[0];
					TreeNode node = tree.Nodes[0];
					// Walks down from the root node to "1D Barcode" and then "Data Validation" by
					// node text; a missing level fails the NotNull.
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
					// DoEvents lets the selection fill panelRight with the editors of that group.
					Application.DoEvents();

					Control right = Find<Panel>(pane, "panelRight");
					Janus2ParameterControl check = Editor(right, "/1D Barcode/Data Validation/Check BN");
					Janus2ParameterControl expected = Editor(right, "/1D Barcode/Data Validation/Expected BN");
					// Expected BN follows Check BN: disabled while it is unchecked and enabled as
					// soon as the box is ticked, with no Apply in between.
					Assert.False(expected.Enabled);
					FindCheckBox(check).Checked = true;
					Assert.True(expected.Enabled);
					Apply(manager);
					pane.Manager = null;
				}
				manager.Dispose();
				// Read after the manager is disposed: Apply must have sent the ticked value, which
				// the reader reports as "True".
				Assert.Equal("True", reader.OnDevice("/1D Barcode/Data Validation/Check BN")[0]);
			}
		}

		private static CheckBox FindCheckBox(Control parent)
		{
			// Looks at direct children only, unlike Editor, which searches every level.
			foreach (Control control in parent.Controls)
				if (control is CheckBox)
					return (CheckBox)control;
			return null;
		}

		[Fact]
		public void DroppedFiles_AreHandledOnlyWhenAllAreOfOneKnownKind()
		{
			// Extensions are compared ignoring case ("a.BMP"); a mix of kinds, or an extension of
			// no known kind, gives Other.
			Assert.Equal(DroppedFileType.ImageFileOnly, new DroppedFileContainer(new string[] { "a.BMP", "b.jpg" }).GetCommonFileType());
			Assert.Equal(DroppedFileType.ConfigFileOnly, new DroppedFileContainer(new string[] { "c.cfg" }).GetCommonFileType());
			Assert.Equal(DroppedFileType.FormatFileOnly, new DroppedFileContainer(new string[] { "c.cdc" }).GetCommonFileType());
			Assert.Equal(DroppedFileType.Other, new DroppedFileContainer(new string[] { "a.bmp", "c.cfg" }).GetCommonFileType());
			Assert.Equal(DroppedFileType.Other, new DroppedFileContainer(new string[] { "notes.txt" }).GetCommonFileType());
		}
	}
}
