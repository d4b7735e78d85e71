using System;
using System.IO;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.Utils;
using Microsoft.Win32;
using Xunit;
using static SetupTool.Tests.StandIn;

namespace SetupTool.Tests
{
	/// <summary>The dialogs the menus open, against the device stand-in (Reader.exe) on free loopback ports.</summary>
	public class DialogsTests
	{
		[Fact]
		public void TransmitCommandDialog_ShowsTheDevicesReplyAndRefusal()
		{
			using (StandIn reader = new StandIn())
			{
				reader.Set("/Camera/Gain", "7");
				ManagerBase manager = reader.Connect();
				using (Form main = new Form())
				using (TransmitCommandDialog dialog = new TransmitCommandDialog(main, manager))
				{
					dialog.Show();
					TextBox log = Find<TextBox>(dialog, "textBoxLog");
					Find<TextBox>(dialog, "textBoxCommand").Text = "GET /Camera/Gain";
					Find<Button>(dialog, "buttonSend").PerformClick();
					WaitFor(delegate { return log.Text.Contains("> GET /Camera/Gain" + Environment.NewLine + "7" + Environment.NewLine); });

					dialog.SendHttpCommand("NOSUCH");
					WaitFor(delegate { return log.Text.Contains(UIResources.GetString("Error") + ": "); });
					Assert.Contains("NOSUCH", log.Text.Substring(log.Text.LastIndexOf(UIResources.GetString("Error"))));
				}
			}
		}

		[Fact]
		public void SystemInfo_ListsTheDevicesNameAndFirmwareVersion()
		{
			using (StandIn reader = new StandIn())
			{
				reader.Set("/Info/Device name", "Line 4 reader");
				ManagerBase manager = reader.Connect();
				using (SystemInfo systemInfo = new SystemInfo())
				{
					systemInfo.Init(manager, false);
					string text = Find<TextBox>(systemInfo, "textBoxInfo").Text;
					Assert.Contains(string.Format(UIResources.GetString("lblSystemInfoDeviceName"), "Line 4 reader"), text);
					Assert.Contains(string.Format(UIResources.GetString("lblSystemInfoDialogVersion"), "5.0.0"), text);
				}
			}
		}

		[Fact]
		public void GetDebugLogDialog_FetchesTheDeviceLog()
		{
			using (StandIn reader = new StandIn())
			{
				ManagerBase manager = reader.Connect();
				using (Form main = new Form())
				using (GetDebugLogDialog dialog = new GetDebugLogDialog(main, manager))
				{
					dialog.Show(true);
					Assert.True(dialog.Visible);
					Assert.Equal(UIResources.GetString("GetDeviceLogDialogName"), dialog.Text);
					Assert.Contains("connected", Find<TextBox>(dialog, "textBoxLog").Text);
				}
			}
		}

		[Fact]
		public void FeatureKeyWizard_ReportsTheRefusedLicenceAndRejectsAFileWithoutKeys()
		{
			string licence = Path.GetTempFileName();
			using (StandIn reader = new StandIn())
			{
				ManagerBase manager = reader.Connect();
				using (FeatureKeyWizardDialog wizard = new FeatureKeyWizardDialog(manager, false))
				{
					bool requested = false;
					wizard.LicenseBitUploadRequestArrived += delegate { requested = true; };
					wizard.Show();
					Label status = Find<Label>(wizard, "labelStatus");
					Button upload = Find<Button>(wizard, "buttonUpload");

					File.WriteAllText(licence, "<License><LicenseKey>0123-4567-89AB</LicenseKey></License>");
					Find<TextBox>(wizard, "textBoxLicenseFile").Text = licence;
					upload.PerformClick();
					WaitFor(delegate { return upload.Enabled; });
					Assert.Equal(string.Format(UIResources.GetString("LicenseUploadRefused"), "licence requests are refused"), status.Text);

					File.WriteAllText(licence, "<License/>");
					upload.PerformClick();
					Assert.Equal(UIResources.GetString("InvalidLicenseBitXmlFile"), status.Text);
					Assert.False(requested);
				}
			}
			File.Delete(licence);
		}

		[Fact]
		public void DeveloperModeDialog_RefusesAWrongKey()
		{
			using (DeveloperModeDialog dialog = new DeveloperModeDialog())
			{
				dialog.Show();
				Find<TextBox>(dialog, "textBoxKey").Text = "not the key";
				Find<Button>(dialog, "buttonOK").PerformClick();
				Assert.True(dialog.Visible);
				Assert.Equal(DialogResult.None, dialog.DialogResult);
				Assert.Equal(UIResources.GetString("DeveloperKeyRefused"), Find<Label>(dialog, "labelResult").Text);
			}
			SecurityKey key = new SecurityKey();
			key.LoadFromRegistry();
			Assert.False(key.EmulatorLicensed);
			using (RegistryKey stored = Registry.CurrentUser.OpenSubKey(SecurityKey.RegistryKeyPath))
			{
				Assert.True(stored == null || !"not the key".Equals(stored.GetValue(SecurityKey.RegistryValueName)));
			}
		}
	}
}
