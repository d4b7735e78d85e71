using System;
using System.IO;

namespace Cognex.GalnoRia.DataMan.Utils
{
	/// <summary>
	/// Validation helpers for the values typed into the network and folder settings: host names
	/// and IPv4 addresses, PROFINET station names and writable folders.
	/// </summary>
	public static class GenericUtils
	{
		#region Host names and addresses

		/// <summary>
		/// True when the text is a dotted IPv4 address (four decimal parts 0-255) or a host name
		/// after RFC 1123: at most 253 characters, labels of 1-63 letters, digits and hyphens that
		/// neither start nor end with a hyphen, an optional final dot. Text made only of digits and
		/// dots counts as an address, never as a name.
		/// </summary>
		public static bool ValidDomainNameOrIPAddress(string text)
		{
			if (string.IsNullOrEmpty(text))
			{
				return false;
			}
			if (IsDigitsAndDots(text))
			{
				return IPAddressExtensions.ParseDottedQuad(text) != null;
			}
			string name = text.EndsWith(".") ? text.Substring(0, text.Length - 1) : text;
			if (name.Length == 0 || name.Length > 253)
			{
				return false;
			}
			foreach (string label in name.Split('.'))
			{
				if (!IsHostLabel(label, false))
				{
					return false;
				}
			}
			return true;
		}

		private static bool IsDigitsAndDots(string text)
		{
			foreach (char c in text)
			{
				if (c != '.' && (c < '0' || c > '9'))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// One label of a host or station name: 1-63 letters (lower-case only when asked), digits
		/// and hyphens, with no hyphen at either end.
		/// </summary>
		private static bool IsHostLabel(string label, bool lowerCaseOnly)
		{
			if (label.Length == 0 || label.Length > 63 || label[0] == '-' || label[label.Length - 1] == '-')
			{
				return false;
			}
			foreach (char c in label)
			{
				bool letter = (c >= 'a' && c <= 'z') || (!lowerCaseOnly && c >= 'A' && c <= 'Z');
				if (!letter && !(c >= '0' && c <= '9') && c != '-')
				{
					return false;
				}
			}
			return true;
		}

		#endregion

		#region PROFINET

		/// <summary>
		/// True for an empty name or a valid PROFINET name of station: at most 240 characters,
		/// dot-separated lower-case labels as in a host name, not in the form of an IPv4 address,
		/// and not starting with a label "port-xyz" or "port-xyz-abcde" (x, y, z, a-e digits),
		/// which is reserved for port names.
		/// </summary>
		public static bool IsValidPROFINETStationNameOrEmpty(string name)
		{
			if (string.IsNullOrEmpty(name))
			{
				return true;
			}
			if (name.Length > 240)
			{
				return false;
			}
			string[] labels = name.Split('.');
			foreach (string label in labels)
			{
				if (!IsHostLabel(label, true))
				{
					return false;
				}
			}
			if (IsDigitsAndDots(name) && labels.Length == 4)
			{
				return false;
			}
			return !IsPortLabel(labels[0]);
		}

		private static bool IsPortLabel(string label)
		{
			if (!label.StartsWith("port-"))
			{
				return false;
			}
			string rest = label.Substring(5);
			return (rest.Length == 3 && AllDigits(rest))
				|| (rest.Length == 9 && rest[3] == '-' && AllDigits(rest.Substring(0, 3)) && AllDigits(rest.Substring(4)));
		}

		private static bool AllDigits(string text)
		{
			foreach (char c in text)
			{
				if (c < '0' || c > '9')
				{
					return false;
				}
			}
			return true;
		}

		#endregion

		#region Folders

		/// <summary>
		/// True when the folder exists and a file can be created in it (a temporary file is
		/// written and deleted again).
		/// </summary>
		public static bool IsFolderWritable(string folder)
		{
			if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
			{
				return false;
			}
			string probe = Path.Combine(folder, "write-test-" + Guid.NewGuid().ToString("N") + ".tmp");
			try
			{
				using (FileStream stream = new FileStream(probe, FileMode.CreateNew, FileAccess.Write))
				{
					stream.WriteByte(0);
				}
				File.Delete(probe);
				return true;
			}
			catch (IOException)
			{
				return false;
			}
			catch (UnauthorizedAccessException)
			{
				return false;
			}
		}

		#endregion
	}
}
