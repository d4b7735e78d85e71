using System.Collections.Generic;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UIBase;

namespace Cognex.GalnoRia.DataMan.Business
{
	/// <summary>The members of the discovery that concern the connected device.</summary>
	public partial class DiscoveryManager
	{
		/// <summary>Forgets the connected device's entry (it is found again by the next probe).</summary>
		public void RemoveDeviceFromCollection(ManagerBase manager)
		{
			foreach (NetworkDeviceInfo info in GetHostsClone())
			{
				if (IsConnectedDevice(manager, info))
				{
					RemoveNetworkDeviceFromCollection(info);
				}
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
