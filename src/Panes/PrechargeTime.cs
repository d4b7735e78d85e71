/*
 * Builds the list of precharge-time choices for the connected device. Four predefined named values
 * are filtered against a device-dependent inclusive range, and a custom entry with value 0 is
 * always appended last. Each entry's ToString returns the localized text for its name key.
 */
using System.Collections.Generic;
using System.Text;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.Data;


namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	class PrechargeTime
	{
		public int PrechargeValue
		{
			get{ return _value;}
		}
		public string NameKey
		{
			get{ return _nameKey;}
		}

		private string _nameKey;
		private int _value;

		/// <summary>
		/// The constructor is private, so instances come only from CustomPrechargeTime and
		/// GetPredefinedPrechargeTimes.
		/// </summary>
		private PrechargeTime(string nameKey, int prchargeValue)
		{
			_nameKey = nameKey;
			_value = prchargeValue;
		}

		public override string ToString()
		{
			return UIResources.GetString(_nameKey);
		}

		public static PrechargeTime CustomPrechargeTime
		{
			// Each read creates a new instance, so two reads never return the same reference.
			get{return new PrechargeTime("cbPrechargeTimeCustom", 0);}
		}

		//------ Values taken from gui 5.10, plain-text Freq format ------
		//    "PRECharge"
		//            Cognex HPIA - 20
		//            Cognex Ext - 600;
		//            SVL - 10
		//            CCS - 50

		private static List<KeyValuePair<string, int>> predefinedPrechargeTimes = new List<KeyValuePair<string, int>>() {
			new KeyValuePair<string, int>("cbPrechargeTimeCognexHPIA", 20),
			new KeyValuePair<string, int>("cbPrechargeTimeCognexExt", 600),
			new KeyValuePair<string, int>("cbPrechargeTimeSVL", 10),
			new KeyValuePair<string, int>("cbPrechargeTimeCCS", 50)
		};

		public static List<PrechargeTime> GetPredefinedPrechargeTimes(ManagerBase manager)
		{
			// Holds an inclusive range as {min, max}. Unless a device check narrows it, every
			// predefined value passes.
			int[] deviceAllowedRange = {1, 980};   // all readers

			if(manager.IsDeviceIDOneOf(DeviceID.Dolphin_70e))
				deviceAllowedRange = new int[] {1, 980};
			else if(manager.IsDeviceIDOneOf(DeviceID.Stinger_35))
				deviceAllowedRange = new int[] {280, 980};
			else if(manager.IsDeviceIDOneOf(DeviceID.Honeywell_IT5300))
				deviceAllowedRange = new int[] {1, 980};

			List<PrechargeTime> times = new List<PrechargeTime>();
			foreach(var ft in predefinedPrechargeTimes)
			{
				// With the range {280, 980}, only 600 passes. The result is then that one entry
				// plus Custom.
				if(deviceAllowedRange[0] <= ft.Value &&
				   deviceAllowedRange[1] >= ft.Value)
				{
					times.Add(new PrechargeTime(ft.Key, ft.Value));
				}
			}
			// Custom is appended after filtering, so it is last even when no predefined value fits
			// the range.
			times.Add(CustomPrechargeTime);
			return times;
		}
	}
}
