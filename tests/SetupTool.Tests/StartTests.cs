using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.Utils;
using Timer = System.Windows.Forms.Timer;
using Xunit;

namespace SetupTool.Tests
{
	/// <summary>The program's own main window from a command line, with the stand-in on loopback.</summary>
	public class StartTests
	{
		private const string BeepLengthPath = "/Communication/Interfaces/Output/Good read/Beep length";

		/// <summary>
		/// The program's main window made from a command line and shown, with its settings in a folder
		/// of its own (or the given one, kept); it reads the program's shipped configuration (beside the
		/// tests: the runner's own is the one read here), its discovery pointed at the stand-in. Message boxes are muted as the program mutes them; other modal windows are answered
		/// by Answer, else closed. Disposing closes the window and clears the panes the program keeps
		/// for its one window.
		/// </summary>
		internal sealed class Start : IDisposable
		{
			public readonly FormMain Form;
			public Func<Form, bool> Answer = delegate { return false; };
			private readonly Timer mTimer = new Timer();
			private readonly string mFolder, mConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
			private readonly bool mOwnFolder;

			public Start(StandIn reader, params string[] args) : this(null, reader, args)
			{
			}

			public Start(string folder, StandIn reader, params string[] args)
			{
				mOwnFolder = folder == null;
				mFolder = folder ?? Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
				Directory.CreateDirectory(mFolder);
				Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", mFolder);
				reader.PointConfiguration();
				Form = new FormMain(Program.ParseCommandLine(args));
				Program.MainGuiManager.ShowMessageBoxesEnabled = false;
				mTimer.Interval = 100;
				mTimer.Tick += delegate
				{
					foreach (Form form in new List<Form>(EnumerateForms()))
					{
						if (form != Form && form.Visible && form.Modal && !Answer(form))
							form.Close();
					}
				};
				mTimer.Start();
				Form.Show();
			}

			public TreeView Tree
			{
				get { return (TreeView)Form.Controls.Find("treeViewAdvanced", true)[0]; }
			}

			public ManagerBase Manager
			{
				get { return Program.MainGuiManager.Manager; }
			}

			/// <summary>Waits until the window is built for the connected device.</summary>
			public void WaitForConnection()
			{
				StandIn.WaitFor(delegate { return PaneManager.ConnectionPane.IsConnected() && Tree.Nodes.Count > 1; });
			}

			/// <summary>The menu entry reached through the given texts.</summary>
			public ToolStripItem FindMenu(params string[] texts)
			{
				ToolStripItemCollection items = ((ToolStrip)Form.Controls.Find("menuBar1", true)[0]).Items;
				ToolStripItem item = null;
				foreach (string text in texts)
				{
					item = null;
					foreach (ToolStripItem candidate in items)
						if (candidate.Text == text)
							item = candidate;
					Assert.True(item != null, "no menu entry " + text);
					if (item is ToolStripDropDownItem)
						items = ((ToolStripDropDownItem)item).DropDownItems;
				}
				return item;
			}

			/// <summary>Clicks the menu entry reached through the given texts, as the user does.</summary>
			public void ClickMenu(params string[] texts)
			{
				FindMenu(texts).PerformClick();
			}

			/// <summary>Answers a file dialog (a form with an accept button) with the file's name, as the user types it and presses OK.</summary>
			public static bool AnswerFile(Form form, string file)
			{
				if (!(form.AcceptButton is Button))
					return false;
				foreach (Control control in form.Controls)
					if (control is ComboBox && ((ComboBox)control).DropDownStyle != ComboBoxStyle.DropDownList)
						control.Text = file;
				((Button)form.AcceptButton).PerformClick();
				return true;
			}

			/// <summary>The top-level texts of the pane tree.</summary>
			public List<string> PaneTitles()
			{
				List<string> titles = new List<string>();
				foreach (TreeNode node in Tree.Nodes)
					titles.Add(node.Text);
				return titles;
			}

			public void Dispose()
			{
				// A box asking to store the changes on the reader (shown when the program unmutes them) is answered No.
				Answer = delegate(Form form)
				{
					foreach (Control control in form.Controls)
						if (control is Button && control.Text == "No")
							((Button)control).PerformClick();
					return true;
				};
				try
				{
					if (!Form.IsDisposed)
					{
						Form.Close();
						StandIn.WaitFor(delegate { return Form.IsDisposed; });
					}
				}
				finally
				{
					mTimer.Stop();
					// The program keeps the panes of its one window in PaneManager's fields; the next window starts without them.
					foreach (FieldInfo field in typeof(PaneManager).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
						if (typeof(PaneBase).IsAssignableFrom(field.FieldType) || field.FieldType == typeof(PaneBase[]))
							field.SetValue(null, null);
					UIResources.ResourceBase = "Strings_en";
					UnhandledExceptionHandler.IgnoreExceptions = false;
					Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", mConfigHome);
					if (mOwnFolder)
						Directory.Delete(mFolder, true);
				}
			}
		}

		[Fact]
		public void TheCommandLineAddress_Connects_AndEveryPaneOfTheDeviceTypesListOpens()
		{
			using (StandIn reader = new StandIn())
			using (Start start = new Start(reader, "-connect", "127.0.0.1"))
			{
				start.WaitForConnection();
				Assert.Equal(reader.Port, start.Manager.ConnectionParameters.HttpPortNumber);
				// The default list (the DM8600 has no list of its own); data validation needs a feature key the stand-in refuses.
				List<string> expected = new List<string>();
				foreach (string key in new string[] { "ConnectionPaneName", "ResultsPaneName", "TuningPaneName", "SetupPaneName", "SymbologyPaneName",
					"DataFormattingPaneName", "CommunicationSettingsPaneName", "SystemSettingsPaneName", "TableViewPaneName" })
					expected.Add(UIResources.GetString(key));
				Assert.Equal(expected, start.PaneTitles());
				Assert.True(PaneManager.QuickSetupPane.Visible);

				// Selecting a node of the tree shows its pane, or the dialog of its pane.
				int dialogs = 0;
				foreach (TreeNode node in start.Tree.Nodes)
				{
					List<TreeNode> nodes = new List<TreeNode>();
					nodes.Add(node);
					foreach (TreeNode dialogNode in node.Nodes)
						nodes.Add(dialogNode);
					foreach (TreeNode shown in nodes)
					{
						start.Tree.SelectedNode = shown;
						Application.DoEvents();
						Control pane = shown.Parent == null && shown.Text == UIResources.GetString("ConnectionPaneName") ? PaneManager.ConnectionPane : null;
						foreach (PaneBase candidate in PaneManager.CurrentPanes)
						{
							if (shown.Parent == null && candidate.TitleText == shown.Text)
								pane = candidate;
							else if (shown.Parent != null && shown.Parent.Text == candidate.TitleText && candidate.Dialogs.ContainsKey(shown.Name))
								pane = candidate.Dialogs[shown.Name];
						}
						Assert.True(pane != null && pane.Visible, shown.Text);
						dialogs += shown.Parent == null ? 0 : 1;
					}
				}
				Assert.True(dialogs > 10);
			}
		}

		[Fact]
		public void TheLanguageMenu_SwitchesTheTexts()
		{
			using (StandIn reader = new StandIn())
			using (Start start = new Start(reader, "-connect", "127.0.0.1"))
			{
				start.WaitForConnection();
				string english = start.PaneTitles()[1];
				Assert.Equal(UIResources.GetString("ResultsPaneName"), english);

				start.ClickMenu("Lang", "Deutsch");
				Assert.Equal("Strings_de", UIResources.ResourceBase);
				Assert.Equal(UIResources.GetString("ResultsPaneName"), start.PaneTitles()[1]);
				Assert.NotEqual(english, start.PaneTitles()[1]);
				Assert.NotEqual("Open Configuration", start.FindMenu("File", UIResources.GetString("MenuButtonItemOpenConfig")).Text);

				start.ClickMenu("Lang", "English");
				Assert.Equal(english, start.PaneTitles()[1]);
				start.FindMenu("File", "Open Configuration");
			}
		}

		[Fact]
		public void SavingTheConfiguration_ThenOpeningIt_RestoresAChangedValue()
		{
			using (StandIn reader = new StandIn())
			using (Start start = new Start(reader, "-connect", "127.0.0.1"))
			{
				start.WaitForConnection();
				string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".cfg");
				// The file dialogs are answered with the file's name.
				start.Answer = delegate(Form form) { return Start.AnswerFile(form, file); };
				try
				{
					IntegerParameter beepLength = (IntegerParameter)start.Manager.CurrentParameter(BeepLengthPath);
					beepLength.Value = 250;
					start.ClickMenu("File", "Save Configuration");
					StandIn.WaitFor(delegate { return File.Exists(file) && new FileInfo(file).Length > 0; });
					beepLength.Value = 40;

					start.ClickMenu("File", UIResources.GetString("MenuButtonItemOpenConfig"));
					StandIn.WaitFor(delegate { return ((IntegerParameter)start.Manager.CurrentParameter(BeepLengthPath)).Value == 250; });
				}
				finally
				{
					File.Delete(file);
				}
			}
		}

		[Fact]
		public void Exit_Disconnects()
		{
			using (StandIn reader = new StandIn())
			using (Start start = new Start(reader, "-connect", "127.0.0.1"))
			{
				start.WaitForConnection();
				ManagerBase manager = start.Manager;
				start.ClickMenu("File", "Exit");
				StandIn.WaitFor(delegate { return start.Form.IsDisposed; });
				Assert.False(manager.Connected);
			}
		}

		[Fact]
		public void EditPaste_WithAnEmptyClipboard_PastesNothing()
		{
			using (StandIn reader = new StandIn())
			using (Start start = new Start(reader, "-connect", "127.0.0.1"))
			{
				start.WaitForConnection();
				Clipboard.Clear();
				start.ClickMenu("&Edit", "Paste");
				Assert.True(start.Manager.Connected);
			}
		}

		/// <summary>Answers a message box with its Yes button.</summary>
		private static bool Yes(Form form)
		{
			foreach (Control control in form.Controls)
				if (control is Button && control.Text == "Yes")
					((Button)control).PerformClick();
			return true;
		}

		[Fact]
		public void DroppingAConfigurationFile_RestoresItsValue()
		{
			using (StandIn reader = new StandIn())
			using (Start start = new Start(reader, "-connect", "127.0.0.1"))
			{
				start.WaitForConnection();
				string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".cfg");
				IntegerParameter beepLength = (IntegerParameter)start.Manager.CurrentParameter(BeepLengthPath);
				beepLength.Value = 250;
				start.Answer = delegate(Form form) { return Start.AnswerFile(form, file); };
				start.ClickMenu("File", "Save Configuration");
				StandIn.WaitFor(delegate { return File.Exists(file) && new FileInfo(file).Length > 0; });
				beepLength.Value = 40;

				// Dragging the file over the window asks for the effect; dropping it (and answering Yes) opens it.
				Program.MainGuiManager.ShowMessageBoxesEnabled = true;
				start.Answer = Yes;
				DragEventArgs drag = new DragEventArgs(new DataObject(DataFormats.FileDrop, new string[] { file }), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
				typeof(Control).GetMethod("OnDragEnter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(start.Form, new object[] { drag });
				Assert.Equal(DragDropEffects.Copy, drag.Effect);
				typeof(Control).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(start.Form, new object[] { drag });
				StandIn.WaitFor(delegate { return ((IntegerParameter)start.Manager.CurrentParameter(BeepLengthPath)).Value == 250; });
				File.Delete(file);
			}
		}

		[Fact]
		public void TheChosenLanguage_IsKeptAtTheNextStart()
		{
			string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			try
			{
				using (StandIn reader = new StandIn())
				{
					using (Start start = new Start(folder, reader, "-connect", "127.0.0.1"))
					{
						start.WaitForConnection();
						start.ClickMenu("Lang", "Deutsch");
					}
					using (Start start = new Start(folder, reader))
						Assert.Equal("Strings_de", UIResources.ResourceBase);
				}
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void ATasksItem_OpensItsPane_AfterALanguageSwitch()
		{
			using (StandIn reader = new StandIn())
			using (Start start = new Start(reader, "-connect", "127.0.0.1"))
			{
				start.WaitForConnection();
				start.ClickMenu("Lang", "Deutsch");
				string title = UIResources.GetString("SystemSettingsPaneName");
				start.ClickMenu("Tasks", title);
				Assert.True(Array.Find(PaneManager.CurrentPanes, delegate(PaneBase pane) { return pane.TitleText == title; }).Visible);
			}
		}

		[Fact]
		public void ExitWithApplyingTheChanges_EndsTheMessageLoop()
		{
			using (StandIn reader = new StandIn())
			using (Start start = new Start(reader, "-connect", "127.0.0.1"))
			using (Timer limit = new Timer())
			{
				start.WaitForConnection();
				((IntegerParameter)start.Manager.CurrentParameter(BeepLengthPath)).Value = 250;
				Program.MainGuiManager.ShowMessageBoxesEnabled = true;
				start.Answer = Yes;
				// The program's loop runs until the window ends it (at most 60 s).
				ApplicationContext loop = new ApplicationContext(start.Form);
				bool ended = true;
				limit.Interval = 60000;
				limit.Tick += delegate { ended = false; loop.MainForm = null; Application.ExitThread(); };
				limit.Start();
				start.Form.BeginInvoke(new MethodInvoker(delegate { start.ClickMenu("File", "Exit"); }));
				Application.Run(loop);
				Assert.True(ended);
				Assert.Equal(new string[] { "250" }, reader.OnDevice(BeepLengthPath));
			}
		}

		private static IEnumerable<Form> EnumerateForms()
		{
			foreach (Form form in Application.OpenForms)
				yield return form;
		}

		[Fact]
		public void ADialogNode_TakesEachNewLanguage_AndStillOpensItsDialog()
		{
			using (StandIn reader = new StandIn())
			using (Start start = new Start(reader, "-connect", "127.0.0.1"))
			{
				start.WaitForConnection();
				start.ClickMenu("Lang", "Deutsch");
				start.ClickMenu("Lang", "français");
				TreeNode paneNode = start.Tree.Nodes[start.PaneTitles().IndexOf(UIResources.GetString("SystemSettingsPaneName"))];
				Assert.Equal(UIResources.GetString("TimeoutsDialogName"), paneNode.Nodes[0].Text);
				start.Tree.SelectedNode = paneNode.Nodes[0];
				Application.DoEvents();
				PaneBase pane = Array.Find(PaneManager.CurrentPanes, delegate(PaneBase candidate) { return candidate.TitleText == paneNode.Text; });
				Assert.True(new List<PaneDialogBase>(pane.Dialogs.Values).Find(delegate(PaneDialogBase dialog) { return dialog is TimeoutsDialog; }).Visible);
			}
		}
	}
}
