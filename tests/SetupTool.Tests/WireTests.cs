/*
 * Drives SetupToolBusinessLayer and DiscoveryManager against a StandIn over loopback. Each test
 * starts its own StandIn, connects through Connect with a 5000 ms timeout, and disposes both when
 * it ends. The tests cover the discovery reply, telling a dropped link from a deliberate
 * disconnect, and how refusals from the device surface as typed exceptions.
 */
using System.Collections.Generic;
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
		/// <summary>
		/// The caller owns the returned layer and disposes it.
		/// </summary>
		private static SetupToolBusinessLayer Connect(StandIn reader)
		{
			SetupToolBusinessLayer layer = new SetupToolBusinessLayer();
			layer.Timeout = 5000;
			layer.Connect("127.0.0.1", reader.Port);
			return layer;
		}

		[Fact]
		public void Discovery_On127001_ListsTheStandIn()
		{
			using (StandIn reader = new StandIn())
			{
				DiscoveryManager discovery = new DiscoveryManager(IPAddress.Loopback, reader.DiscoveryPort, null);
				// The test waits on this event, set from the packet handler, instead of reading
				// the hosts straight after RefreshNetworkDevices.
				ManualResetEvent answered = new ManualResetEvent(false);
				discovery.NetworkDeviceSeeker_PacketReceived += delegate { answered.Set(); };
				discovery.RefreshNetworkDevices();
				Assert.True(answered.WaitOne(5000));
				// Assert.Single also fails if the reply is listed twice or a second device
				// answers.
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
					// A deliberate Disconnect must stay silent: 500 ms with no signal shows that
					// ConnectionLost is not raised for it.
					layer.Disconnect();
					Assert.False(lost.WaitOne(500));
				}
				// The same event, still unset, is reused for the second layer.
				using (SetupToolBusinessLayer layer = Connect(reader))
				{
					layer.ConnectionLost += delegate { lost.Set(); };
					// Killing the StandIn cuts the link from the far side. Afterwards the layer
					// reports itself disconnected, and later commands throw IOException.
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
			// The extra argument makes the StandIn demand a login before it answers commands.
			using (StandIn reader = new StandIn("DM8600", "--password secret"))
			using (SetupToolBusinessLayer layer = Connect(reader))
			{
				// A realm login: refused without credentials, accepted with those stored for the realm.
				WireAuthorizationException auth = Assert.Throws<WireAuthorizationException>(delegate { layer.GetParameter("/x"); });
				Assert.Equal("reader", auth.Realm);
				// The credentials are stored per host and realm in the static Authorization store,
				// so the retry is accepted; the finally removes them so they do not reach other
				// tests.
				Authorization.Authorize("127.0.0.1", "reader", "admin", "secret", Authorization.AuthorizationSource.UsernamePassword);
				try
				{
					Assert.Equal("unknown", layer.GetParameter("/x"));
				}
				finally
				{
					Authorization.Unauthorize("127.0.0.1", "reader");
				}
				// A refused command throws WireCommandException, whose Message carries the
				// device's own reason text.
				Assert.Equal("licence requests are refused", Assert.Throws<WireCommandException>(delegate { layer.UploadLicenseKey("1234-5678"); }).Message);
				Assert.Equal("unknown command BOGUS", Assert.Throws<WireCommandException>(delegate { layer.SendCommand("BOGUS 1"); }).Message);
			}
		}
	}
}
