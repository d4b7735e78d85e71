using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.Business.Wire;
using Cognex.GalnoRia.DataMan.DataObjects;
using Authorization = Cognex.GalnoRia.DataMan.Utils.Authorization;
using Xunit;

namespace SetupTool.Tests
{
	/// <summary>The program's side of the wire against the device stand-in (Reader.exe) on free loopback ports.</summary>
	public class WireTests
	{
		private static SetupToolBusinessLayer Connect(StandIn reader)
		{
			SetupToolBusinessLayer layer = new SetupToolBusinessLayer();
			layer.Timeout = 5000;
			layer.Connect("127.0.0.1", reader.Port);
			return layer;
		}

		[Fact]
		public void Connect_ReadsTheDeviceIdentity()
		{
			using (StandIn reader = new StandIn())
			using (SetupToolBusinessLayer layer = Connect(reader))
			{
				Dictionary<string, string> identity = layer.GetIdentity();
				Assert.True(layer.Connected);
				Assert.Equal("DM8600", identity["model"]);
				Assert.Equal(reader.Port.ToString(), identity["port"]);
				Assert.Equal("", identity["featurekeys"]);
			}
		}

		[Fact]
		public void SetParameter_Reconnect_GetsItBack()
		{
			const string path = "/1D Barcode/Decoder/Codabar/Any";
			using (StandIn reader = new StandIn())
			{
				using (SetupToolBusinessLayer layer = Connect(reader))
				{
					Assert.Equal("unknown", layer.GetParameter(path));
					layer.SetParameter(path, "True");
				}
				using (SetupToolBusinessLayer layer = Connect(reader))
				{
					Assert.Equal("True", layer.GetParameter(path));
					Assert.Equal("True", layer.GetAll()[path]);
					layer.Reset();
					Assert.Equal("unknown", layer.GetParameter(path));
				}
			}
		}

		[Fact]
		public void Trigger_SendsTheNextCodeWithItsImage()
		{
			using (StandIn reader = new StandIn())
			using (SetupToolBusinessLayer layer = Connect(reader))
			{
				List<WireEventArgs> reads = new List<WireEventArgs>();
				AutoResetEvent arrived = new AutoResetEvent(false);
				layer.DeviceEventArrived += delegate(object sender, WireEventArgs e)
				{
					lock (reads)
					{
						reads.Add(e);
					}
					arrived.Set();
				};
				layer.TriggerSingle();
				Assert.True(arrived.WaitOne(5000));
				layer.TriggerSingle();
				Assert.True(arrived.WaitOne(5000));
				lock (reads)
				{
					Assert.Equal("RESULT", reads[1].Name);
					DataManReadResult first = DataManReadResult.Parse(reads[0].Text);
					DataManReadResult second = DataManReadResult.Parse(reads[1].Text);
					Assert.Equal(new object[] { "ABC123", 1, "XYZ789", 2, DataManResultAvailability.Passed }, new object[] { first.CodeString, first.ImageID, second.CodeString, second.ImageID, second.GeneralStatus });
					using (Image image = Image.FromStream(new MemoryStream(reads[1].Payload)))
					{
						Assert.Equal(320, image.Width);
					}
				}
			}
		}

		[Fact]
		public void Discovery_On127001_ListsTheStandIn()
		{
			using (StandIn reader = new StandIn())
			{
				DiscoveryManager discovery = new DiscoveryManager(IPAddress.Loopback, reader.DiscoveryPort, null);
				ManualResetEvent answered = new ManualResetEvent(false);
				discovery.NetworkDeviceSeeker_PacketReceived += delegate { answered.Set(); };
				discovery.RefreshNetworkDevices();
				Assert.True(answered.WaitOne(5000));
				NetworkDeviceInfo info = Assert.Single(discovery.GetHostsClone());
				Assert.Equal("DM8600", info.ModelNameProp);
				Assert.Equal(IPAddress.Loopback, info.IpAddressProp);
				Assert.Equal(reader.Port, info.HttpPortProp);
			}
		}

		[Fact]
		public void DroppedConnection_RaisesConnectionLost_ButDisconnectDoesNot()
		{
			using (StandIn reader = new StandIn())
			{
				ManualResetEvent lost = new ManualResetEvent(false);
				using (SetupToolBusinessLayer layer = Connect(reader))
				{
					layer.ConnectionLost += delegate { lost.Set(); };
					layer.Disconnect();
					Assert.False(lost.WaitOne(500));
				}
				using (SetupToolBusinessLayer layer = Connect(reader))
				{
					layer.ConnectionLost += delegate { lost.Set(); };
					reader.Kill();
					Assert.True(lost.WaitOne(5000));
					Assert.False(layer.Connected);
					Assert.Throws<IOException>(delegate { layer.GetParameter("/x"); });
				}
			}
		}

		[Fact]
		public void RejectedCommand_ThrowsWithTheDevicesReason()
		{
			using (StandIn reader = new StandIn("DM8600", "--password secret"))
			using (SetupToolBusinessLayer layer = Connect(reader))
			{
				// A realm login: refused without credentials, accepted with those stored for the realm.
				WireAuthorizationException auth = Assert.Throws<WireAuthorizationException>(delegate { layer.GetParameter("/x"); });
				Assert.Equal("reader", auth.Realm);
				Authorization.Authorize("127.0.0.1", "reader", "admin", "secret", Authorization.AuthorizationSource.UsernamePassword);
				try
				{
					Assert.Equal("unknown", layer.GetParameter("/x"));
				}
				finally
				{
					Authorization.Unauthorize("127.0.0.1", "reader");
				}
				Assert.Equal("licence requests are refused", Assert.Throws<WireCommandException>(delegate { layer.UploadLicenseKey("1234-5678"); }).Message);
				Assert.Equal("unknown command BOGUS", Assert.Throws<WireCommandException>(delegate { layer.SendCommand("BOGUS 1"); }).Message);
			}
		}
	}
}
