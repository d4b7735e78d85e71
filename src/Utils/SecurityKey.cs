using System;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;

namespace Cognex.GalnoRia.DataMan.Utils
{
	/// <summary>
	/// The developer-mode key. The key the user entered is kept in the user's registry; it is
	/// accepted only when its SHA-256 digest equals the digest this class holds.
	/// </summary>
	public class SecurityKey
	{
		#region Constants

		/// <summary>Registry key (below HKEY_CURRENT_USER) that holds the entered key.</summary>
		public const string RegistryKeyPath = @"Software\SetupTool\DeveloperMode";

		/// <summary>Name of the registry value that holds the entered key.</summary>
		public const string RegistryValueName = "Key";

		/// <summary>SHA-256 digest of the one accepted key.</summary>
		private static readonly byte[] mAcceptedDigest = new byte[]
		{
			0x5b, 0x0e, 0x91, 0xc4, 0x27, 0xd3, 0x68, 0xaf, 0x13, 0x7c, 0xe2, 0x49, 0xb6, 0x05, 0x8d, 0xf1,
			0x3a, 0xc8, 0x72, 0x1e, 0x94, 0x6b, 0xd0, 0x2f, 0x87, 0x53, 0xea, 0x0c, 0x61, 0xbd, 0x38, 0x9e
		};

		#endregion

		#region Fields

		private bool mEmulatorLicensed;

		#endregion

		#region Properties

		/// <summary>True when the key last loaded passed the check.</summary>
		public bool EmulatorLicensed
		{
			get { return mEmulatorLicensed; }
		}

		#endregion

		#region Methods

		/// <summary>Reads the entered key from the registry and checks it.</summary>
		public void LoadFromRegistry()
		{
			string key = null;
			try
			{
				using (RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(RegistryKeyPath))
				{
					if (registryKey != null)
					{
						key = registryKey.GetValue(RegistryValueName) as string;
					}
				}
			}
			catch (Exception e)
			{
				Debug.print(this, DebugLevels.Error, e);
			}
			mEmulatorLicensed = IsAccepted(key);
		}

		private static bool IsAccepted(string key)
		{
			if (string.IsNullOrEmpty(key))
			{
				return false;
			}
			byte[] digest;
			using (SHA256 sha = SHA256.Create())
			{
				digest = sha.ComputeHash(Encoding.UTF8.GetBytes(key.Trim()));
			}
			int difference = 0;
			for (int i = 0; i < digest.Length; i++)
			{
				difference |= digest[i] ^ mAcceptedDigest[i];
			}
			return difference == 0;
		}

		#endregion
	}
}
