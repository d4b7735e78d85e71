using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;

using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.Data;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UIBase
{
	/// <summary>Device identity and capabilities, as the device reported them on connect.</summary>
	public partial class ManagerBase
	{
		#region Fields

		private Dictionary<string, string> mIdentity = new Dictionary<string, string>();
		private DataManDeviceDetails mDeviceDetails = new DataManDeviceDetails();
		private DeviceID mDeviceID = DeviceID.Unknown;
		private DeviceVersion mDeviceVersion = new DeviceVersion("0.0.0");

		#endregion

		#region Properties

		public DataManDeviceDetails DeviceDetails
		{
			get { return mDeviceDetails; }
		}

		public DeviceID DeviceID
		{
			get { return mDeviceID; }
		}

		public int DeviceIDAsInt32
		{
			get { return (int)mDeviceID; }
		}

		/// <summary>The device's firmware version.</summary>
		public DeviceVersion DeviceVersion
		{
			get { return mDeviceVersion; }
		}

		/// <summary>The major firmware version, which sets the form of the result overlays the device sends.</summary>
		public int DeviceResultVersion
		{
			get { return mDeviceVersion.MajorVersion; }
		}

		/// <summary>Pixel size of the device's imager as it reports it; empty when it reports none.</summary>
		public Size ImagerSize
		{
			get
			{
				int width, height;
				if (int.TryParse(IdentityValue("width"), out width) && int.TryParse(IdentityValue("height"), out height))
					return new Size(width, height);
				return Size.Empty;
			}
		}

		#endregion

		#region Public methods

		public bool IsDeviceIDOneOf(params DeviceID[] deviceIds)
		{
			return Array.IndexOf(deviceIds, mDeviceID) >= 0;
		}

		/// <summary>True when the device reported the feature key among its installed keys.</summary>
		public bool HasFeatureKeys(FeatureKey featureKey)
		{
			foreach (string key in IdentityValue("featurekeys").Split(','))
			{
				FeatureKey reported;
				if (Enum.TryParse(key.Trim(), true, out reported) && reported == featureKey)
					return true;
			}
			return false;
		}

		/// <summary>"name (model, address) - ", the start of the main window's title; "" when not connected.</summary>
		public string CreateTitleBarStringFromDeviceInfo()
		{
			if (!mConnected)
				return string.Empty;
			string address = mConnectionParameters.ConnectionMethod == ConnectionMethod.Serial || mConnectionParameters.IPAddress == null
				? mConnectionParameters.PortName
				: mConnectionParameters.IPAddress.ToString();
			return string.Format("{0} ({1}, {2}) - ", IdentityValue("name"), IdentityValue("model"), address);
		}

		/// <summary>
		/// Writes the device's identity and its device-information values to a text file in the
		/// program's settings folder (DeviceInfo_&lt;serial&gt;.txt).
		/// </summary>
		public WorkerThreadBase GetSaveDeviceInfoWorker()
		{
			return new DeviceWorker(this, delegate(DeviceWorker worker)
			{
				StringBuilder text = new StringBuilder();
				foreach (KeyValuePair<string, string> pair in RequireConnection().GetIdentity())
					text.AppendLine(pair.Key + "=" + pair.Value);
				if (mSetupContainer != null && mSetupContainer.DeviceInfo != null)
				{
					foreach (ContentParameter p in mSetupContainer.DeviceInfo.ContentDataObjects.ToArray())
						text.AppendLine(p.ParameterPathIdentifier + "=" + p.ValueString);
				}
				string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
					CompanySpecificResources.ApplicationDataFolder.Replace('\\', Path.DirectorySeparatorChar));
				Directory.CreateDirectory(folder);
				File.WriteAllText(Path.Combine(folder, "DeviceInfo_" + IdentityValue("serial") + ".txt"), text.ToString());
			});
		}

		#endregion

		#region Private methods

		private string IdentityValue(string key)
		{
			string value;
			return mIdentity.TryGetValue(key, out value) ? value : string.Empty;
		}

		/// <summary>Takes the identity the device reported: device type, firmware version and capabilities.</summary>
		private void TakeIdentity(Dictionary<string, string> identity, ConnectionParameters cp)
		{
			mIdentity = identity;
			mDeviceID = DataManDeviceDetails.GetDeviceIDFromModelName(IdentityValue("model"));
			mDeviceVersion = new DeviceVersion(IdentityValue("firmware"));
			DataManDeviceDetails details = new DataManDeviceDetails();
			details.Init(IdentityValue("firmware"), IdentityValue("firmware"), (DataManFirmwareDeviceId)mDeviceID,
				cp.ConnectionMethod == ConnectionMethod.Serial ? CommunicationInterface.Serial : CommunicationInterface.Ethernet,
				cp.ConnectionMethod);
			mDeviceDetails = details;
		}

		#endregion
	}
}
