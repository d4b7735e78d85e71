using System;
using System.Net;

using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.Data;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

namespace Cognex.GalnoRia.DataMan.UIBase
{
	/// <summary>Reading and setting one parameter of another device, reached by its address, over a connection of its own.</summary>
	public partial class ManagerBase
	{
		#region Nested types

		/// <summary>A worker on another device; Key is the caller's key of that device.</summary>
		public class RemoteWorker : DeviceWorker
		{
			private readonly IPAddress mIPAddress;
			private readonly string mKey;

			internal RemoteWorker(ManagerBase manager, IPAddress ipAddress, string key, Action<DeviceWorker> work)
				: base(manager, work)
			{
				mIPAddress = ipAddress;
				mKey = key;
			}

			public IPAddress IPAddress
			{
				get { return mIPAddress; }
			}

			public string Key
			{
				get { return mKey; }
			}
		}

		public class GetOneRemoteWorker : RemoteWorker
		{
			internal GetOneRemoteWorker(ManagerBase manager, IPAddress ipAddress, string key, Action<DeviceWorker> work)
				: base(manager, ipAddress, key, work) { }
		}

		public class ParameterValueUpdateRemoteWorker : RemoteWorker
		{
			internal ParameterValueUpdateRemoteWorker(ManagerBase manager, IPAddress ipAddress, string key, Action<DeviceWorker> work)
				: base(manager, ipAddress, key, work) { }
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Reads target's parameter from the device at ip:httpPort into target. A login the device
		/// asks for uses credentials when given, else (with forceAuthentication) the
		/// AuthorizationRequired handlers, else the stored credentials only.
		/// </summary>
		public GetOneRemoteWorker GetGetOneRemoteWorker(IPAddress ip, int httpPort, DeviceVersion version, string key,
			ContentParameter target, NetworkCredential credentials, bool forceAuthentication)
		{
			return new GetOneRemoteWorker(this, ip, key, delegate(DeviceWorker worker)
			{
				using (SetupToolBusinessLayer layer = ConnectRemote(ip, httpPort, credentials, forceAuthentication))
				{
					string value = layer.GetParameter(target.ParameterPathIdentifier);
					worker.OnCallerThread(delegate { target.SetValueFromDevice(value); });
				}
			});
		}

		/// <summary>Sets value's parameter on the device at ip:httpPort to value's value.</summary>
		public ParameterValueUpdateRemoteWorker GetParameterValueUpdateRemoteWorker(IPAddress ip, int httpPort, DeviceVersion version, string key,
			ContentParameter value)
		{
			return new ParameterValueUpdateRemoteWorker(this, ip, key, delegate(DeviceWorker worker)
			{
				using (SetupToolBusinessLayer layer = ConnectRemote(ip, httpPort, null, false))
				{
					layer.SetParameter(value.ParameterPathIdentifier, value.ValueString);
				}
			});
		}

		#endregion

		#region Private methods

		private SetupToolBusinessLayer ConnectRemote(IPAddress ip, int httpPort, NetworkCredential credentials, bool forceAuthentication)
		{
			SetupToolBusinessLayer layer = new SetupToolBusinessLayer();
			if (credentials != null)
			{
				layer.AskForCredentials = delegate(string address, string realm)
				{
					Utils.Authorization.Authorize(address, realm, credentials.UserName, credentials.Password, Utils.Authorization.AuthorizationSource.UsernamePassword);
					return true;
				};
			}
			else if (forceAuthentication)
			{
				layer.AskForCredentials = RaiseAuthorizationRequired;
			}
			layer.Connect(ip.ToString(), httpPort);
			return layer;
		}

		#endregion
	}
}
