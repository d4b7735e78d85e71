using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace Cognex.GalnoRia.DataMan.Utils
{
	/// <summary>
	/// Keeps the user name and password the user gave for a device address and authentication
	/// realm, for the connection to present when the device asks for them. Credentials given
	/// without an address apply to every address of that realm.
	/// </summary>
	public static class Authorization
	{
		#region Nested types

		/// <summary>Where a set of credentials came from.</summary>
		public enum AuthorizationSource
		{
			/// <summary>Typed by the user in the network settings.</summary>
			UsernamePassword,
			/// <summary>Taken from the user settings held by the reader.</summary>
			AuthorizationSourceReader,
			/// <summary>Typed in the password dialog shown when the device asked.</summary>
			ForegroundRealm
		}

		private class Entry
		{
			public NetworkCredential Credential;
			public AuthorizationSource Source;
		}

		#endregion

		#region Fields

		private static readonly object mLock = new object();
		private static readonly Dictionary<string, Entry> mEntries = new Dictionary<string, Entry>();
		private static readonly Dictionary<string, string> mRealmByAddress = new Dictionary<string, string>();
		private static string mUserRealm;

		#endregion

		#region Methods

		/// <summary>Stores credentials for a realm on every address.</summary>
		public static void Authorize(string realm, string userName, string password, AuthorizationSource source)
		{
			Authorize(null, realm, userName, password, source);
		}

		/// <summary>Stores credentials for a realm on one address (null: every address).</summary>
		public static void Authorize(string address, string realm, string userName, string password, AuthorizationSource source)
		{
			if (realm == null) throw new ArgumentNullException("realm");
			Entry entry = new Entry();
			entry.Credential = new NetworkCredential(userName ?? string.Empty, password ?? string.Empty);
			entry.Source = source;
			lock (mLock)
			{
				mEntries[Key(address, realm)] = entry;
				mUserRealm = realm;
				if (address != null)
				{
					mRealmByAddress[address] = realm;
				}
			}
		}

		/// <summary>Forgets the credentials stored for a realm on an address.</summary>
		public static void Unauthorize(string address, string realm)
		{
			lock (mLock)
			{
				mEntries.Remove(Key(address, realm));
				string known;
				if (address != null && mRealmByAddress.TryGetValue(address, out known) && known == realm)
				{
					mRealmByAddress.Remove(address);
				}
			}
		}

		/// <summary>The realm credentials were last stored for, or null.</summary>
		public static string GetUserAuthorizationRealm()
		{
			lock (mLock) { return mUserRealm; }
		}

		/// <summary>The realm credentials were stored for on an address, or null.</summary>
		public static string GetUserAuthorizationRealm(string address)
		{
			lock (mLock)
			{
				string realm;
				return address != null && mRealmByAddress.TryGetValue(address, out realm) ? realm : null;
			}
		}

		/// <summary>
		/// The credentials for a realm on an address (those for the address first, then those for
		/// every address), or null when none are stored.
		/// </summary>
		public static NetworkCredential GetCredential(string address, string realm)
		{
			lock (mLock)
			{
				Entry entry;
				if (mEntries.TryGetValue(Key(address, realm), out entry) || mEntries.TryGetValue(Key(null, realm), out entry))
				{
					return entry.Credential;
				}
				return null;
			}
		}

		/// <summary>True when the key file exists at the given path.</summary>
		public static bool CheckVsitKeyfilePresent(string path)
		{
			if (string.IsNullOrEmpty(path))
			{
				return false;
			}
			return File.Exists(path.Replace('\\', Path.DirectorySeparatorChar));
		}

		private static string Key(string address, string realm)
		{
			return (address ?? "*") + "\n" + (realm ?? string.Empty);
		}

		#endregion
	}
}
