using System.Net;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Subnet test for IP addresses: two addresses are in one subnet when they agree in every bit
	/// the mask sets. Used by the master/slave dialog before it adds a reader typed in by hand.
	/// </summary>
	public static class IPAddressSubnetExtensions
	{
		#region Methods

		/// <summary>
		/// True when <paramref name="address"/> and <paramref name="other"/> have the same network
		/// part under <paramref name="mask"/>. A missing mask (null) masks nothing, like 0.0.0.0;
		/// addresses of different families are never in one subnet.
		/// </summary>
		public static bool IsInSameSubnet(this IPAddress address, IPAddress other, IPAddress mask)
		{
			byte[] a = address.GetAddressBytes();
			byte[] b = other.GetAddressBytes();
			byte[] m = (mask ?? IPAddress.Any).GetAddressBytes();
			if (a.Length != b.Length || a.Length != m.Length)
			{
				return false;
			}
			for (int i = 0; i < a.Length; i++)
			{
				if ((a[i] & m[i]) != (b[i] & m[i]))
				{
					return false;
				}
			}
			return true;
		}

		#endregion
	}
}
