/*
 * Converts formatting strings between an encoded form, where fields are angle-bracketed tokens
 * such as <va_ai01> or <itdc>, and a display form where each token is replaced by its UI resource
 * text. InitializeHashtables fills the two static two-way dictionaries from UIResources, and it
 * has to run before any conversion because the converters only read those dictionaries. Localizing
 * replaces application-ID tokens first, then the fixed tokens, then rewrites substring tokens.
 * Encoding runs the same three steps in reverse. The class also holds static identifier-code lists
 * and enums for validation types, symbology groups, identifier groups and validation identifiers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	class DataFormatting
	{
		/// <summary>
		/// Seven rows of three flags, the same sizes that NumValidationTypes and NumIDGroups
		/// evaluate to.
		/// </summary>
		static internal bool[,] markBold = {
									  {false, false, false},
									  {true, false, true},
									  {true, true, false},
									  {true, true, true},
									  {false, true, false},
									  {false, false, false},
									  {false, false, false}			
									};

		/// <summary>
		/// Four names, each beginning with '/', in the same order as the first four SymbologyGroup
		/// members (NumSymbologyGroups evaluates to 4).
		/// </summary>
		static internal string[] symbologyTypeNames = {"/Data Matrix", "/DotCode", "/QR", "/1D Barcode"};
		
		/// <summary>
		/// Code lists for the first three ValidationIdentifier kinds, with one list for each of the
		/// AI, DI and TEI groups. The lists range from one to five entries.
		/// </summary>
		static internal string[] enterpriseID_AIs  = { "95"                            };
		static internal string[] enterpriseID_DIs  = { "7L", "17V", "12V", "3V", "18V" };
		static internal string[] enterpriseID_TEIs = { "CAG", "MFR", "SPL", "DUN", "EUC" };
		static internal string[] serialNumber_AIs  = { "21"  };
		static internal string[] serialNumber_DIs  = { "1T"  };
		static internal string[] serialNumber_TEIs = { "SER", "UCN", "S", "SEQ" };
		static internal string[] partNumber_AIs    = { "10", "01" };
		static internal string[] partNumber_DIs    = { "1P"  };         
		static internal string[] partNumber_TEIs   = { "LOT", "BII", "LTN", "PNO"  };

		/// <summary>
		/// Encoded application-ID tokens, in the same order as the AI01 to AI37 members of
		/// ValidationIdentifier. InitializeHashtables derives each token's resource key from the
		/// digits inside it.
		/// </summary>
		static internal string[] appIds =
			{
			"<va_ai01>", "<va_ai02>", "<va_ai10>", "<va_ai17>", "<va_ai21>", "<va_ai37>"
			};


		/// <summary>
		/// Maps each encoded app-ID token to its bracketed localized text. InitializeHashtables
		/// fills it, and it is read in both directions through TryGetValue and TryGetKey.
		/// </summary>
		static internal TwoWayUniqueDictionary<string,string> localizedAppIds = new TwoWayUniqueDictionary<string,string>();
		/// <summary>
		/// Maps each bracketed encoded token, such as &lt;itdc&gt;, to its bracketed resource text.
		/// The localizer enumerates its pairs directly, and the encoder walks them through
		/// GetValueEnumerator.
		/// </summary>
		static internal TwoWayUniqueDictionary<string,string> localizedTokens = new TwoWayUniqueDictionary<string,string>();
		/// <summary>
		/// Matches '&lt;va_ai', then one or more characters other than v, a, i, underscore or angle
		/// brackets, then '&gt;'. So &lt;va_ai01&gt; matches; the class excludes those letters one
		/// by one, not as a string.
		/// </summary>
		static internal Regex appid_localized_regex  = new Regex("<" + "va_ai" + @"[^vai_<>]+" + ">");
		/// <summary>
		/// Matches any angle-bracketed run without nested brackets, so every token in a localized
		/// string is a candidate. ConvertLocalizedToAppIds acts only on those found among the
		/// localized app-ID values.
		/// </summary>
		static internal Regex localized_appid_regex = new Regex(@"<[^<>]+>");

		/// <summary>
		/// Builds a resource key by dropping every character found in 'va_ai&lt;&gt;()' and
		/// appending what is left to 'gs1_AI'. For '&lt;va_ai01&gt;', the brackets and v, a, _, i
		/// are dropped, leaving '01', so the key is 'gs1_AI01'. Characters are filtered one at a
		/// time, so any v, a, i or underscore after the prefix is dropped too.
		/// </summary>
		static internal string resourceKeyFromAppId(string appId)
		{
			string str = "gs1_AI";
			foreach (char c in appId) 
			{
				string str2 = "va_ai<>()";
				if(str2.IndexOf(c)<0) str+= c;
			}
			return str;
		}

		/// <summary>
		/// Stores both sides wrapped in angle brackets, so a token matches only a whole bracketed
		/// name; &lt;isym&gt; cannot match inside &lt;isym_id&gt;. If Add returns false,
		/// initialization stops with an exception that names both strings.
		/// </summary>
		internal static void AddLocalizedToken(string token, string translatedToken)
		{
			if (!localizedTokens.Add("<" + token + ">", "<" + translatedToken + ">"))
			{
				string message = String.Format("Internal data formatting error: Duplicated token '{0}' or translated string '{1}'", token, translatedToken);
				throw new Exception(message);
			}

		}

		/// <summary>
		/// Must run after the UI resources are available and before any of the conversion methods
		/// below.
		/// </summary>
		static internal void InitializeHashtables()
		{
			// Clearing each table first lets a repeated call rebuild it instead of adding to the
			// entries left from the previous call.
			localizedAppIds.Clear();
			foreach (string s in appIds)
			{
				string rskey = resourceKeyFromAppId(s);
				string b = UIResources.GetString(rskey);
			    // An app ID with no resource string is left out, so its encoded token passes
			    // through both conversions unchanged.
			    if (b != null) 
				{
					b= "<"+b+">";
					localizedAppIds.Add(s, b);
				}

			}


			localizedTokens.Clear();
			// String.Format("{0}", x) turns a null resource string into an empty one, so a missing
			// resource gives the translated token '<>' instead of a null.
			AddLocalizedToken("r",String.Format("{0}",			UIResources.GetString("FullString")));
			AddLocalizedToken("itdc",String.Format("{0}",		UIResources.GetString("DecodeTime")));
			AddLocalizedToken("ittr",String.Format("{0}",		UIResources.GetString("TriggerTime")));
			AddLocalizedToken("isym",String.Format("{0}",		UIResources.GetString("Symbology")));
			// The backslashes are escaped in C#, so these tokens contain a literal backslash, for
			// example <t\040>.
			AddLocalizedToken("t\\040",   String.Format("{0}",	UIResources.GetString("SP")));
			AddLocalizedToken("t\\r\\n",String.Format("{0}",	UIResources.GetString("CRLF")));
			AddLocalizedToken("t\\t",    String.Format("{0}",	UIResources.GetString("TAB2")));
			AddLocalizedToken("isym_id",String.Format("{0}",	UIResources.GetString("isym_id")));
			AddLocalizedToken("isym_size",String.Format("{0}",	UIResources.GetString("isym_size")));
			// Some tokens read a resource key that differs from the token name; imosi reads mosi
			// here.
			AddLocalizedToken("imosi",String.Format("{0}",		UIResources.GetString("mosi")));
			AddLocalizedToken("ipos",String.Format("{0}",		UIResources.GetString("ipos")));
			AddLocalizedToken("ictr",String.Format("{0}",		UIResources.GetString("ictr")));
			AddLocalizedToken("iang",String.Format("{0}",		UIResources.GetString("iang")));
			AddLocalizedToken("icontrast",String.Format("{0}",		UIResources.GetString("icontrast")));
			AddLocalizedToken("iuec",String.Format("{0}",		UIResources.GetString("iuec")));
			AddLocalizedToken("irsi",String.Format("{0}",		UIResources.GetString("irsi")));
			AddLocalizedToken("itfl",String.Format("{0}",		UIResources.GetString("itfl")));
			AddLocalizedToken("igen",String.Format("{0}",		UIResources.GetString("igen")));			
			AddLocalizedToken("sr_good",String.Format("{0}",	UIResources.GetString("sr_good")));
			AddLocalizedToken("sr_bad",String.Format("{0}",		UIResources.GetString("sr_bad")));
			AddLocalizedToken("st_total",String.Format("{0}",	UIResources.GetString("st_total")));
			AddLocalizedToken("st_missed",String.Format("{0}",	UIResources.GetString("st_missed")));	
			AddLocalizedToken("st_index",String.Format("{0}",	UIResources.GetString("st_index")));	
			AddLocalizedToken("sr_con_bad",String.Format("{0}",	UIResources.GetString("sr_con_bad")));
			AddLocalizedToken("istr",String.Format("{0}",		UIResources.GetString("istr")));
			AddLocalizedToken("va_eid",String.Format("{0}",		UIResources.GetString("va_eid")));
			AddLocalizedToken("va_sn",String.Format("{0}",		UIResources.GetString("va_sn")));
			AddLocalizedToken("va_pn",String.Format("{0}",		UIResources.GetString("va_pn")));
			AddLocalizedToken("va_uii",String.Format("{0}",		UIResources.GetString("va_uii")));
			AddLocalizedToken("ve_sg",String.Format("{0}",			UIResources.GetString("ve_sg")));
			AddLocalizedToken("ve_lminv",String.Format("{0}",		UIResources.GetString("ve_lminv")));
			AddLocalizedToken("ve_lming",String.Format("{0}",		UIResources.GetString("ve_lming")));
			AddLocalizedToken("ve_modv",String.Format("{0}",		UIResources.GetString("ve_modv")));
			AddLocalizedToken("ve_mod",String.Format("{0}",			UIResources.GetString("ve_mod")));
			AddLocalizedToken("ve_fpdv",String.Format("{0}",		UIResources.GetString("ve_fpdv")));
			AddLocalizedToken("ve_fpd",String.Format("{0}",			UIResources.GetString("ve_fpd")));
			AddLocalizedToken("ve_scv",String.Format("{0}",			UIResources.GetString("ve_scv")));
			AddLocalizedToken("ve_scg",String.Format("{0}",			UIResources.GetString("ve_scg")));
			AddLocalizedToken("ve_anv",String.Format("{0}",			UIResources.GetString("ve_anv")));
			AddLocalizedToken("ve_ang",String.Format("{0}",			UIResources.GetString("ve_ang")));
			AddLocalizedToken("ve_uecv",String.Format("{0}",		UIResources.GetString("ve_uecv")));
			AddLocalizedToken("ve_uecg",String.Format("{0}",		UIResources.GetString("ve_uecg")));
			AddLocalizedToken("ve_gnv",String.Format("{0}",			UIResources.GetString("ve_gnv")));
			AddLocalizedToken("ve_gng",String.Format("{0}",			UIResources.GetString("ve_gng")));
			AddLocalizedToken("ve_rd",String.Format("{0}",			UIResources.GetString("ve_rd")));
			AddLocalizedToken("ve_dfang",String.Format("{0}",		UIResources.GetString("ve_dfang")));
			// These two tokens take their text from the ve_pg_vert and ve_pg_hori resources, not
			// from keys named after the tokens.
			AddLocalizedToken("ve_cgv_mils",String.Format("{0}",	UIResources.GetString("ve_pg_vert")));
			AddLocalizedToken("ve_cgh_mils",String.Format("{0}",	UIResources.GetString("ve_pg_hori")));
			AddLocalizedToken("ve_pgv_aim",String.Format("{0}",		UIResources.GetString("ve_pgv_aim")));
			AddLocalizedToken("ve_pgg_aim",String.Format("{0}",		UIResources.GetString("ve_pgg_aim")));
			AddLocalizedToken("sr_val_pass",String.Format("{0}",	UIResources.GetString("sr_val_pass")));
			AddLocalizedToken("sr_val_fail",String.Format("{0}",	UIResources.GetString("sr_val_fail")));
			AddLocalizedToken("ve_post",String.Format("{0}",		UIResources.GetString("ve_post")));
			AddLocalizedToken("ve_angt",String.Format("{0}",		UIResources.GetString("ve_angt")));
			AddLocalizedToken("ve_dist",String.Format("{0}",		UIResources.GetString("ve_dist")));
			AddLocalizedToken("ve_sg_15415",String.Format("{0}",	UIResources.GetString("ve_sg_15415")));
			AddLocalizedToken("ve_modv_15415",String.Format("{0}",	UIResources.GetString("ve_modv_15415")));
			AddLocalizedToken("ve_mod_15415",String.Format("{0}",	UIResources.GetString("ve_mod_15415")));
			AddLocalizedToken("ve_fpdv_15415",String.Format("{0}",	UIResources.GetString("ve_fpdv_15415")));
			AddLocalizedToken("ve_fpd_15415",String.Format("{0}",	UIResources.GetString("ve_fpd_15415")));
			AddLocalizedToken("ve_scv_15415",String.Format("{0}",	UIResources.GetString("ve_scv_15415")));
			AddLocalizedToken("ve_scg_15415",String.Format("{0}",	UIResources.GetString("ve_scg_15415")));
			AddLocalizedToken("ve_anv_15415",String.Format("{0}",	UIResources.GetString("ve_anv_15415")));
			AddLocalizedToken("ve_ang_15415",String.Format("{0}",	UIResources.GetString("ve_ang_15415")));
			AddLocalizedToken("ve_uecv_15415",String.Format("{0}",	UIResources.GetString("ve_uecv_15415")));
			AddLocalizedToken("ve_uecg_15415",String.Format("{0}",	UIResources.GetString("ve_uecg_15415")));
			AddLocalizedToken("ve_gnv_15415",String.Format("{0}",	UIResources.GetString("ve_gnv_15415")));
			AddLocalizedToken("ve_gng_15415",String.Format("{0}",	UIResources.GetString("ve_gng_15415")));
			AddLocalizedToken("ve_rd_15415",String.Format("{0}",	UIResources.GetString("ve_rd_15415")));
			AddLocalizedToken("ve_extrfv",String.Format("{0}",	UIResources.GetString("ve_extrfv")));
			AddLocalizedToken("ve_extrfg",String.Format("{0}",	UIResources.GetString("ve_extrfg")));
			AddLocalizedToken("ve_pgv_15415",String.Format("{0}",	UIResources.GetString("ve_pgv_15415")));
			AddLocalizedToken("ve_pgg_15415",String.Format("{0}",	UIResources.GetString("ve_pgg_15415")));
			AddLocalizedToken("ve_sg_le",String.Format("{0}",	UIResources.GetString("ve_sg_le")));
			AddLocalizedToken("ve_scv_le",String.Format("{0}",	UIResources.GetString("ve_scv_le")));
			AddLocalizedToken("ve_scg_le",String.Format("{0}",	UIResources.GetString("ve_scg_le")));
			AddLocalizedToken("ve_cfxv_le",String.Format("{0}",	UIResources.GetString("ve_cfxv_le")));
			AddLocalizedToken("ve_cfxg_le",String.Format("{0}",	UIResources.GetString("ve_cfxg_le")));
			AddLocalizedToken("ve_cfyv_le",String.Format("{0}",	UIResources.GetString("ve_cfyv_le")));
			AddLocalizedToken("ve_cfyg_le",String.Format("{0}",	UIResources.GetString("ve_cfyg_le")));
			AddLocalizedToken("ve_sg_dp",String.Format("{0}",		UIResources.GetString("ve_sg_dp")));
			AddLocalizedToken("ve_fsofv_dp",String.Format("{0}",	UIResources.GetString("ve_fsofv_dp")));
			AddLocalizedToken("ve_fsofg_dp",String.Format("{0}",	UIResources.GetString("ve_fsofg_dp")));
			AddLocalizedToken("ve_fpfv_dp",String.Format("{0}",		UIResources.GetString("ve_fpfv_dp")));
			AddLocalizedToken("ve_fpfg_dp",String.Format("{0}",		UIResources.GetString("ve_fpfg_dp")));
			AddLocalizedToken("ve_aodv",String.Format("{0}",		UIResources.GetString("ve_aodv")));
			AddLocalizedToken("ve_aodg",String.Format("{0}",		UIResources.GetString("ve_aodg")));
			AddLocalizedToken("ve_scv_QR",String.Format("{0}",		UIResources.GetString("ve_scv_QR")));
			AddLocalizedToken("ve_scg_QR",String.Format("{0}",		UIResources.GetString("ve_scg_QR")));
			AddLocalizedToken("ve_anv_QR",String.Format("{0}",		UIResources.GetString("ve_anv_QR")));
			AddLocalizedToken("ve_ang_QR",String.Format("{0}",		UIResources.GetString("ve_ang_QR")));
			AddLocalizedToken("ve_pgv_QR",String.Format("{0}",		UIResources.GetString("ve_pgv_QR")));
			AddLocalizedToken("ve_pgg_QR",String.Format("{0}",		UIResources.GetString("ve_pgg_QR")));
			AddLocalizedToken("ve_uecv_QR",String.Format("{0}",		UIResources.GetString("ve_uecv_QR")));
			AddLocalizedToken("ve_uecg_QR",String.Format("{0}",		UIResources.GetString("ve_uecg_QR")));
			AddLocalizedToken("ve_scv_1D",String.Format("{0}",		UIResources.GetString("ve_scv_1D")));
			AddLocalizedToken("ve_scg_1D",String.Format("{0}",		UIResources.GetString("ve_scg_1D")));
			AddLocalizedToken("ve_pgv_1D",String.Format("{0}",		UIResources.GetString("ve_pgv_1D")));
			AddLocalizedToken("ve_pgg_1D",String.Format("{0}",		UIResources.GetString("ve_pgg_1D")));
			AddLocalizedToken("ve_lminv_1D",String.Format("{0}",	UIResources.GetString("ve_lminv_1D")));
			AddLocalizedToken("ve_lming_1D",String.Format("{0}",	UIResources.GetString("ve_lming_1D")));
			AddLocalizedToken("ve_ecv_1D",String.Format("{0}",		UIResources.GetString("ve_ecv_1D")));
			AddLocalizedToken("ve_ecg_1D",String.Format("{0}",		UIResources.GetString("ve_ecg_1D")));
			AddLocalizedToken("ve_ssig_1D",String.Format("{0}",		UIResources.GetString("ve_ssig_1D")));
			AddLocalizedToken("ve_msiv_1D",String.Format("{0}",		UIResources.GetString("ve_msiv_1D")));
			AddLocalizedToken("ve_msig_1D",String.Format("{0}",		UIResources.GetString("ve_msig_1D")));
	}



		/// <summary>
		/// Finds encoded app-ID tokens in the input and swaps each one present in localizedAppIds
		/// for its bracketed localized text; tokens with no entry stay as they are. For example, if
		/// the resource gs1_AI01 held Abc, '&lt;va_ai01&gt;' would become '&lt;Abc&gt;'.
		/// </summary>
		static internal string ConvertAppIdsToLocalized (string input)
		{
			string str = input;
			// The matches come from the original input string, so reassigning str inside the loop
			// does not disturb the iteration.
			MatchCollection mc = appid_localized_regex.Matches(str);
			foreach (Match m in mc)
			{
				foreach (Capture cap in m.Captures)
				{
					string s=cap.Value;
					string t=null;
					localizedAppIds.TryGetValue(s,out t);
				    if (t!=null)
					{
						// Escaping makes the brackets match literally. Regex.Replace then replaces
						// every occurrence at once, so a repeated token is fully handled on its
						// first match.
						string escapedAppId = Regex.Escape(s); 
						str = Regex.Replace(str, escapedAppId , t);
					}
				}
			}
			return str;
		}

		/// <summary>
		/// Reverses ConvertAppIdsToLocalized: each bracketed run that is a localized app-ID value
		/// goes back to its encoded token, e.g. '&lt;Abc&gt;' back to '&lt;va_ai01&gt;'. Other
		/// bracketed runs, including fixed tokens, are left for the later token pass.
		/// </summary>
		static internal string ConvertLocalizedToAppIds (string input)
		{
			string str = input;
			MatchCollection mc = localized_appid_regex.Matches(str);
			foreach (Match m in mc)
			{
				foreach (Capture cap in m.Captures)
				{
					string s=cap.Value;
					string t;
					// TryGetKey looks the text up on the value side. The check below treats a null
					// t as no match.
					localizedAppIds.TryGetKey(s,out t);
				    if (t!=null)
					{
						str = Regex.Replace(str, Regex.Escape(s), t);
					}
				}
			}
			return str;
		}


		// This section requires that the resource strings be
		// loaded before this routine is called.  It does not 
		// check for errors or null values.
		static internal string LocalizedFromEncodedFormatting(string input)
		{
			// App-ID tokens are converted first. The fixed tokens are then replaced with plain
			// string Replace, so their text is matched literally rather than as a pattern.
			string str = ConvertAppIdsToLocalized(input);
			foreach (KeyValuePair<string,string> pair in localizedTokens)
			{
				if (str.IndexOf(pair.Key)>=0)
					str = str.Replace(pair.Key,pair.Value);
			}

			// By now <r> itself has been replaced, so any remaining <r...> with at least one
			// character after the r is treated as a substring token. Its inner text is kept and
			// placed after the localized SubString label and a colon; '<r2,5>' becomes '<Sub:2,5>'
			// if SubString held Sub.
			Match subMatch = Regex.Match(str, "<r.+?>");
			if (subMatch.Success)
			{
				str = Regex.Replace(str,"<r(.+?)>","<"+UIResources.GetString("SubString")+":$1>");
			}

			return str;
	
	
		}

		

		/// <summary>
		/// Applies the same three steps as LocalizedFromEncodedFormatting in reverse: app IDs, then
		/// fixed tokens, then substring tokens.
		/// </summary>
		static internal string EncodedFromLocalizedFormatting(string input)
		{
			string str = ConvertLocalizedToAppIds(input);

			// For each pair this enumerator yields, the Key text is replaced by the Value text
			// throughout the string, turning translated tokens back into encoded ones.
			IEnumerator<KeyValuePair<string,string>> valueEnumerator = localizedTokens.GetValueEnumerator();
			while (valueEnumerator.MoveNext())
			{
				if (str.IndexOf(valueEnumerator.Current.Key)>=0)
					str = str.Replace(valueEnumerator.Current.Key,valueEnumerator.Current.Value);
			}


			// With SubString holding Sub, '<Sub:2,5>' becomes '<r2,5>' again. Because .*? allows
			// empty inner text, '<Sub:>' becomes '<r>'.
			Match localizedSubstringMatch = Regex.Match(str, "<"+UIResources.GetString("SubString")+":.*?>");

			if (localizedSubstringMatch.Success)
			{
				str = Regex.Replace(str,"<"+UIResources.GetString("SubString")+":(.*?)>","<r$1>");
			}

			return str;

		}


		/// <summary>
		/// The last member of this enum and of each enum below is the member count, not a value:
		/// NumValidationTypes is 7.
		/// </summary>
		internal enum IDSpecificValidationType
		{
			None,
			DoD,
			ISO15434,  
			ISO15434_ISO15418,
			GS1,
			MSV,
			PatternMatch,
			NumValidationTypes
		}

		/// <summary>
		/// NumSymbologyGroups evaluates to 4, matching the length of symbologyTypeNames.
		/// </summary>
		internal enum SymbologyGroup
		{ 
			DataMatrix,
			DotCode,
			QR,
			Barcode,
			NumSymbologyGroups
		}



		/// <summary>
		/// NumIDGroups evaluates to 3.
		/// </summary>
		internal enum IDGroup
		{
			DI,
			AI,
			TEI, 
			NumIDGroups
		}

		/// <summary>
		/// NumValidationIdentifierEnums evaluates to 10.
		/// </summary>
		internal enum ValidationIdentifier
		{
			EnterpriseId, 
			SerialNumber,
			PartNumber,
			UniqueItemId,
			AI01,	
			AI02,	
			AI10,	
			AI17,	
			AI21,	
			AI37,
			NumValidationIdentifierEnums

		}


	}
}
