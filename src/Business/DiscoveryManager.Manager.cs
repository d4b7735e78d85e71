using System.Collections.Generic;
using System.Threading;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UIBase;

namespace Cognex.GalnoRia.DataMan.Business
{
	/// <summary>The members of the discovery that concern the connected device.</summary>
	public partial class DiscoveryManager
	{
		/// <summary>The probes at most that ask for a device taken out before its reboot (two minutes).</summary>
		private const int RediscoveryTries = 60;

		/// <summary>
		/// Forgets the connected device's entry before it reboots; the discovery asks again until the
		/// device answers, so it is listed again once it is back.
		/// </summary>
		public void RemoveDeviceFromCollection(ManagerBase manager)
		{
			foreach (NetworkDeviceInfo info in GetHostsClone())
			{
				if (IsConnectedDevice(manager, info))
				{
					RemoveNetworkDeviceFromCollection(info);
					string key = info.GetDeviceKey();
					new Thread(delegate() { Rediscover(key); }) { IsBackground = true, Name = "rediscovery" }.Start();
				}
			}
		}

		/// <summary>Probes two answer windows apart (the first after the device has gone) until the device of the key is listed.</summary>
		private void Rediscover(string key)
		{
			for (int i = 0; i < RediscoveryTries; i++)
			{
				Thread.Sleep(2 * AnswerWindow);
				lock (mHosts)
				{
					if (mHosts.ContainsKey(key))
					{
						return;
					}
				}
				RefreshNetworkDevices();
			}
		}

		/// <summary>The connected device's name or group changed: probe again so its entry is read anew.</summary>
		public void UpdateConnectedDeviceInfo(ManagerBase manager)
		{
			RefreshNetworkDevices();
		}

		/// <summary>
		/// Splits the devices found, but the connected one, into those of the group (listed) and the
		/// others (unlisted).
		/// </summary>
		public void DivideHostsByGroupName(ManagerBase manager, string groupName, out ICollection<NetworkDeviceInfo> unlisted, out ICollection<NetworkDeviceInfo> listed)
		{
			unlisted = new List<NetworkDeviceInfo>();
			listed = new List<NetworkDeviceInfo>();
			foreach (NetworkDeviceInfo info in GetHostsClone())
			{
				if (!IsConnectedDevice(manager, info))
				{
					(!string.IsNullOrEmpty(groupName) && info.NetworkDeviceProp.GroupName == groupName ? listed : unlisted).Add(info);
				}
			}
		}

		private static bool IsConnectedDevice(ManagerBase manager, NetworkDeviceInfo info)
		{
			ConnectionParameters cp = manager.ConnectionParameters;
			return cp.IPAddress != null && cp.IPAddress.Equals(info.IpAddressProp) && cp.HttpPortNumber == info.HttpPortProp;
		}
	}
}
