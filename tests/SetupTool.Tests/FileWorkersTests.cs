using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.UI;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Timer = System.Windows.Forms.Timer;
using Xunit;

namespace SetupTool.Tests
{
	/// <summary>Progress dialogs, image and firmware workers (issue 28) through the main window's handlers, with the stand-in on loopback.</summary>
	public class FileWorkersTests
	{
		private const string GainPath = "/Camera/Gain";

		/// <summary>
		/// The main window connected to the stand-in, its settings in a folder of its own. File dialogs
		/// are answered with File; message boxes are kept in Messages and answered No (else closed).
		/// Past 20 s of a handler every modal window is closed and told in Messages, so no test hangs.
		/// </summary>
		private sealed class Main : IDisposable
		{
			public readonly FormMain Form;
			public readonly List<string> Messages = new List<string>();
			public string File;
			private readonly Timer mTimer = new Timer();
			private DateTime mDeadline = DateTime.MaxValue;
			private readonly string mFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			private readonly string mConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

			public Main(StandIn reader)
			{
				Directory.CreateDirectory(mFolder);
				Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", mFolder);
				reader.PointConfiguration();
				Form = new FormMain(Program.ParseCommandLine(new[] { "-connect", "127.0.0.1", "-tcpport", reader.Port.ToString() }));
				mTimer.Interval = 100;
				mTimer.Tick += delegate
				{
					foreach (Form form in new List<Form>(EnumerateForms()))
					{
						FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
						bool late = DateTime.Now > mDeadline;
						if (!form.Visible || !form.Modal || (text == null && !(form.AcceptButton is Button) && !late))
							continue;
						if (late)
						{
							Messages.Add("still open: " + form.Text);
							form.Close();
							continue;
						}
						Button no = null;
						foreach (Control control in form.Controls)
						{
							if (control is ComboBox && ((ComboBox)control).DropDownStyle != ComboBoxStyle.DropDownList)
								control.Text = File;
							if (control is Button && control.Text == "No")
								no = (Button)control;
						}
						if (text != null)
							Messages.Add((string)text.GetValue(form));
						if (text == null)
							((Button)form.AcceptButton).PerformClick();
						else if (no != null)
							no.PerformClick();
						else
							form.Close();
					}
				};
				mTimer.Start();
				Program.MainGuiManager.ShowMessageBoxesEnabled = true;
				Form.Show();
				StandIn.WaitFor(delegate { return PaneManager.ConnectionPane.IsConnected() && ((TreeView)Form.Controls.Find("treeViewAdvanced", true)[0]).Nodes.Count > 1; });
			}

			/// <summary>A field of the main window.</summary>
			public T Field<T>(string name)
			{
				return (T)typeof(FormMain).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
			}

			/// <summary>Runs a handler of the main window (a menu entry's Activate) as its event does.</summary>
			public void Handle(string handler)
			{
				mDeadline = DateTime.Now.AddSeconds(20);
				typeof(FormMain).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Form, new object[] { null, EventArgs.Empty });
			}

			public void Dispose()
			{
				try
				{
					Form.Close();
					StandIn.WaitFor(delegate { return Form.IsDisposed; });
				}
				finally
				{
					mTimer.Stop();
					foreach (FieldInfo field in typeof(PaneManager).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
						if (typeof(PaneBase).IsAssignableFrom(field.FieldType) || field.FieldType == typeof(PaneBase[]))
							field.SetValue(null, null);
					Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", mConfigHome);
					Directory.Delete(mFolder, true);
				}
			}

			private static IEnumerable<Form> EnumerateForms()
			{
				foreach (Form form in Application.OpenForms)
					yield return form;
			}
		}

		[Fact]
		public void TrainImage_EndsWithTheCodeTrained_AndTheWindowEnabled()
		{
			using (StandIn reader = new StandIn("DM3000", "", "ABC123"))
			using (Main main = new Main(reader))
			{
				main.File = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bmp");
				new System.Drawing.Bitmap(64, 32).Save(main.File, System.Drawing.Imaging.ImageFormat.Bmp);
				main.Handle("menuButtonItemTrainImage_Activate");
				System.IO.File.Delete(main.File);
				Assert.Empty(main.Messages);
				Assert.True(main.Form.Enabled);
				StandIn.WaitFor(delegate { return main.Field<ToolStripStatusLabel>("toolStripStatusLabelTrain").Text != UIResources.GetString("sbUntrained"); });
			}
		}

		[Fact]
		public void GetAndSaveImage_ShowsTheImageAtItsSize_AndSavesIt()
		{
			using (StandIn reader = new StandIn())
			using (Main main = new Main(reader))
			{
				main.Handle("menuButtonItemGetAndSaveImage_Activate");
				Form shown = main.Field<Form>("getSnapshotDialog");
				StandIn.WaitFor(delegate { return shown.Visible; });
				Assert.Empty(main.Messages);
				Assert.True(main.Form.Enabled);
				using (System.Drawing.Image saved = System.Drawing.Image.FromFile(shown.Text))
					Assert.Equal(saved.Size, shown.ClientSize);
				System.IO.File.Delete(shown.Text);
			}
		}

		[Fact]
		public void AFirmwareFileTheDeviceRefuses_ShowsItsReason()
		{
			using (StandIn reader = new StandIn("DM300", ""))
			using (Main main = new Main(reader))
			{
				main.File = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bin.gz");
				System.IO.File.WriteAllBytes(main.File, new byte[0]);
				main.Handle("menuButtonItemFirmwareUpdate_Activate");
				System.IO.File.Delete(main.File);
				Assert.Equal(new[] { "empty firmware file" }, main.Messages);
				Assert.True(main.Form.Enabled);
			}
		}

		[Fact]
		public void OpeningAFileWithoutConfiguration_ShowsTheDevicesReason_AndKeepsItsValues()
		{
			using (StandIn reader = new StandIn())
			using (Main main = new Main(reader))
			{
				reader.Set(GainPath, "42");
				main.File = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".cfg");
				System.IO.File.WriteAllText(main.File, "not a configuration\n");
				main.Handle("menuButtonItemOpenConfig_Activate");
				StandIn.WaitFor(delegate { return main.Messages.Count > 0; });
				System.IO.File.Delete(main.File);
				Assert.Equal(new[] { "the file holds no configuration" }, main.Messages);
				Assert.Equal(new[] { "42" }, reader.OnDevice(GainPath));
			}
		}
	}
}
