using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.UI;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Xunit;

namespace SetupTool.Tests
{
	/// <summary>Progress dialogs, image and firmware workers, image training and the buffered-image count through the main window, with the stand-in on loopback.</summary>
	public class FileWorkersTests
	{
		private const string GainPath = "/Camera/Gain";

		/// <summary>
		/// The main window (StartTests.Start) connected to the stand-in, its message boxes shown: file dialogs
		/// are answered with file, message boxes kept in messages and answered No (else closed); other modal
		/// windows end by themselves, or 60 s on are closed and told in messages, so no test hangs.
		/// </summary>
		private static StartTests.Start Main(StandIn reader, List<string> messages, string file = null)
		{
			// The "-connect" argument with the loopback address makes the main window connect at
			// start, so WaitForConnection returns once the reader is reached.
			StartTests.Start main = new StartTests.Start(reader, "-connect", "127.0.0.1");
			main.WaitForConnection();
			// Message boxes have to be shown for them to reach Answer; otherwise messages would
			// stay empty and the tests that expect a reason would fail.
			Program.MainGuiManager.ShowMessageBoxesEnabled = true;
			// The deadline is taken once, so it counts from connection for the whole test, not per
			// window.
			DateTime deadline = DateTime.Now.AddSeconds(60);
			main.Answer = delegate(Form form)
			{
				// A form with a private msgbox_text field is taken as a message box; every other
				// form is taken as a file dialog and answered with file.
				FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
				// The deadline is checked first, so even a file dialog still open after 60 s is
				// recorded and closed rather than answered again.
				if (DateTime.Now > deadline)
					messages.Add("still open: " + form.Text);
				else if (text != null)
					messages.Add((string)text.GetValue(form));
				else
				{
					StartTests.Start.AnswerFile(form, file);
					return true;
				}
				// Message boxes and overdue windows get No when they have it; returning false
				// leaves them to be closed.
				foreach (Control control in form.Controls)
					if (control is Button && control.Text == "No")
					{
						((Button)control).PerformClick();
						return true;
					}
				return false;
			};
			return main;
		}

		/// <summary>A field of the main window.</summary>
		private static T Field<T>(StartTests.Start main, string name)
		{
			// GetField returns null for an unknown name, so a misspelt field fails here with a
			// NullReferenceException.
			return (T)typeof(FormMain).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main.Form);
		}

		/// <summary>Runs a handler of the main window (a menu entry's Activate) as its event does.</summary>
		private static void Handle(StartTests.Start main, string handler)
		{
			// An exception thrown by the handler arrives wrapped in a TargetInvocationException.
			typeof(FormMain).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main.Form, new object[] { null, EventArgs.Empty });
		}

		[Fact]
		public void TrainImage_OnTheMountThatShowsIt_EndsWithTheCodeTrained_AndTrainingEnabledAgain()
		{
			List<string> messages = new List<string>();
			// The name is unique per run, so tests running side by side never share a file.
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bmp");
			new Bitmap(64, 32).Save(file, ImageFormat.Bmp);
			using (StandIn reader = new StandIn("Igor", "", "ABC123"))
			using (StartTests.Start main = Main(reader, messages, file))
			{
				Handle(main, "menuButtonItemTrainImage_Activate");
				// The file is deleted before the asserts, so a failing assert leaves no file
				// behind.
				File.Delete(file);
				Assert.Empty(messages);
				Assert.True(main.Form.Enabled);
				// Training ends after the handler returns, so the status text and both training
				// controls are polled until they show it.
				StandIn.WaitFor(delegate { return Field<ToolStripStatusLabel>(main, "toolStripStatusLabelTrain").Text != UIResources.GetString("sbUntrained")
					&& main.FindMenu("File", "Train Image").Enabled && StandIn.Find<Control>(PaneManager.ResultsPane, "buttonXPLearnCode").Enabled; });
			}
		}

		[Fact]
		public void EachBufferedRead_CountsUpTheBufferedImagesOfTheRecordTab()
		{
			using (StandIn reader = new StandIn("DM300", "", "ABC123"))
			using (StartTests.Start main = new StartTests.Start(reader, "-connect", "127.0.0.1"))
			{
				main.WaitForConnection();
				TextBox count = StandIn.Find<TextBox>(PaneManager.ImageRecordPlaybackPane, "textBoxBufferedImageCount");
				// Each trigger adds one buffered image, so the count reads 1, 2, 3 in turn. Each
				// wait ends before i moves on, so the captured i is the current one.
				for (int i = 1; i <= 3; i++)
				{
					main.Manager.StartSerialTriggerWorker(TriggerState.On);
					StandIn.WaitFor(delegate { return count.Text == i.ToString(); });
				}
			}
		}

		[Fact]
		public void GetAndSaveImage_ShowsAJpegAtItsSize_AndSavesIt()
		{
			List<string> messages = new List<string>();
			string jpg = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".jpg");
			using (Bitmap red = new Bitmap(200, 120))
			{
				using (Graphics graphics = Graphics.FromImage(red))
					graphics.Clear(Color.Red);
				red.Save(jpg, ImageFormat.Jpeg);
			}
			// The reader serves this JPEG as its image.
			using (StandIn reader = new StandIn("DM8600", "--image \"" + jpg + "\"", "ABC123"))
			using (StartTests.Start main = Main(reader, messages))
			{
				// The stand-in's image is the JPEG once it has read.
				bool read = false;
				// The handler is attached before the trigger, so a snapshot that arrives at once
				// is not missed.
				main.Manager.SnapshotArrived += delegate { read = true; };
				main.Manager.StartSerialTriggerWorker(TriggerState.On);
				StandIn.WaitFor(delegate { return read; });
				Handle(main, "menuButtonItemGetAndSaveImage_Activate");
				// This dialog's Text is the path of the saved file, as the next lines use it.
				Form shown = Field<Form>(main, "getSnapshotDialog");
				StandIn.WaitFor(delegate { return shown.Visible; });
				File.Delete(jpg);
				Assert.Empty(messages);
				Assert.True(main.Form.Enabled);
				// Image.FromFile keeps the file locked until disposed, so the delete comes after
				// this using.
				using (Image saved = Image.FromFile(shown.Text))
					Assert.Equal(saved.Size, shown.ClientSize);
				File.Delete(shown.Text);
				// The middle of the window, as the screen shows it, is the image's red.
				using (Bitmap screen = new Bitmap(1, 1))
				using (Graphics graphics = Graphics.FromImage(screen))
					StandIn.WaitFor(delegate
					{
						// One pixel at the centre of the client area is copied from the screen,
						// and this is retried until painting has caught up.
						graphics.CopyFromScreen(shown.PointToScreen(new Point(shown.ClientSize.Width / 2, shown.ClientSize.Height / 2)), Point.Empty, screen.Size);
						Color middle = screen.GetPixel(0, 0);
						// The margins allow for JPEG compression moving the pure red of the
						// source.
						return middle.R > 200 && middle.G < 60 && middle.B < 60;
					});
			}
		}

		[Fact]
		public void AFirmwareFileTheDeviceRefuses_ShowsItsReason()
		{
			List<string> messages = new List<string>();
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bin.gz");
			// The file is empty, so the device's refusal is the only message expected.
			File.WriteAllBytes(file, new byte[0]);
			using (StandIn reader = new StandIn("DM300", ""))
			using (StartTests.Start main = Main(reader, messages, file))
			{
				Handle(main, "menuButtonItemFirmwareUpdate_Activate");
				File.Delete(file);
				// Exactly one message is allowed, so any extra box shown during the update fails
				// the test.
				Assert.Equal(new[] { "empty firmware file" }, messages);
				Assert.True(main.Form.Enabled);
			}
		}

		[Fact]
		public void OpeningAFileWithoutConfiguration_ShowsTheDevicesReason_AndKeepsItsValues()
		{
			List<string> messages = new List<string>();
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".cfg");
			File.WriteAllText(file, "not a configuration\n");
			using (StandIn reader = new StandIn())
			using (StartTests.Start main = Main(reader, messages, file))
			{
				// The gain is set before the open, so 42 still being on the device shows the
				// failed load changed nothing.
				reader.Set(GainPath, "42");
				Handle(main, "menuButtonItemOpenConfig_Activate");
				// The refusal arrives after the handler returns, so the test waits for it before
				// deleting and asserting.
				StandIn.WaitFor(delegate { return messages.Count > 0; });
				File.Delete(file);
				Assert.Equal(new[] { "the file holds no configuration" }, messages);
				Assert.Equal(new[] { "42" }, reader.OnDevice(GainPath));
			}
		}
	}
}
