using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Cognex.GalnoRia.DataMan.DataObjects
{
	/// <summary>
	/// Status of a read result field (general, validation, code quality, calibration). The panes
	/// name the positive outcome with the word of the message they handle (a read, a formatting
	/// test, a validation, a calibration), so those words are synonyms of one value, as are the
	/// two words for "no result" and the two for a failure. The device sends one of the names.
	/// </summary>
	public enum DataManResultAvailability
	{
		NotAvailable = 0,
		DATAMAN_RESULT_NO = NotAvailable,
		Passed = 1,
		Available = Passed,
		Good = Passed,
		NoError = Passed,
		OK = Passed,
		Success = Passed,
		Validated = Passed,
		DataAvailable = Passed,
		CommandExecuted = Passed,
		NEW_READECHO_AVAILABLE = Passed,
		RESULT_OK = Passed,
		RESULT_MATCH = Passed,
		Failed = 2,
		Bad = Failed,
		Partial = 3
	}

	/// <summary>Kind of data validation applied to a result; meaningful only when the result has a validation status.</summary>
	public enum DataValidationType
	{
		ValidPI,
		ValidISO17001,
		ValidGS1,
		ValidMatch
	}

	/// <summary>
	/// One read result from the device: the code string, its statuses, validation and code-quality
	/// data, image bookkeeping, trigger counters, multicode sub-results and tuning data.
	/// <para>The device sends a result as one XML element (on one line; line breaks inside values
	/// are written as character references), read by <see cref="Parse"/>. Every attribute and child
	/// is optional; a missing number is 0, a missing text "" and a missing status NotAvailable:</para>
	/// <code>
	/// &lt;result code="ABC" status="NoError" symbology="DataMatrix" decodeTime="12" imageId="7"
	///   imageSlot="3" imageCount="1" thumbnail="(base64 image)" moduleSize="0.25"
	///   missedTriggers="0" totalMissedTriggers="0" totalBufferOverflows="0" totalTriggerOverruns="0"
	///   passedValidations="0" failedValidations="0" itemCount="1"&gt;
	///  &lt;validation status="Passed" type="ValidGS1" iso="" matchPattern="" formatHeader="" uid=""
	///    errorPosition="0" errorCode="0" error=""&gt;&lt;element value="01 0950110153"/&gt;&lt;/validation&gt;
	///  &lt;quality status="Passed" calibration="Available"&gt;
	///   &lt;block kind="MarkQualityAssessment" Method="ISO15415" Iso15415Grade="A" ...&gt;
	///    &lt;metric name="SymbolContrast" value="80" grade="A" units=""/&gt;&lt;/block&gt;&lt;/quality&gt;
	///  &lt;tune status="Running" progress="40" info=""&gt;&lt;sample .../&gt;&lt;history&gt;&lt;sample .../&gt;&lt;/history&gt;&lt;/tune&gt;
	///  &lt;result .../&gt; (one per multicode sub-result, same form)
	/// &lt;/result&gt;
	/// </code>
	/// Block kinds: ContractCompliantVerification, MarkQualityAssessment, ProcessControlMetrics,
	/// CalibrateSystem, Custom (see <see cref="CodeQualityMainData"/>); samples: <see cref="DataManTuneSample"/>.
	/// </summary>
	public class DataManReadResult
	{
		#region Properties

		public string CodeString { get; private set; }
		/// <summary>Time the result arrived at the program.</summary>
		public DateTime TimeStamp { get; private set; }
		/// <summary>Decode time in milliseconds.</summary>
		public int DecodeTime { get; private set; }
		public string Symbology { get; private set; }
		public int ImageID { get; private set; }
		/// <summary>Buffer slot of the result's image on the device; 0 when it has none.</summary>
		public int ImageSlot { get; private set; }
		public int ImageCount { get; private set; }
		/// <summary>Bytes of a small image of the read, or null when the device sent none.</summary>
		public byte[] ImageThumbnail { get; private set; }
		public DataManResultAvailability GeneralStatus { get; private set; }
		/// <summary>The status name the device sent ("NotAvailable" when none): GeneralStatus shares its value with other names.</summary>
		public string GeneralStatusName { get; private set; }
		public DataManResultAvailability ValidationStatus { get; private set; }
		public DataManResultAvailability CodeQualityStatus { get; private set; }
		public DataManResultAvailability CalibrationStatus { get; private set; }
		public DataValidationType ValidationType { get; private set; }
		public string ValidationErrorString { get; private set; }
		public int ValidationErrorCode { get; private set; }
		public int ValidationErrorPosition { get; private set; }
		public string ValidationISO { get; private set; }
		public string ValidationMatchPattern { get; private set; }
		public string FormatHeader { get; private set; }
		public string ConcatenatedUID { get; private set; }
		public string[] DataElements { get; private set; }
		public string ModuleSize { get; private set; }
		public CodeQualityMainData CodeQualityCalibrateSystem { get; private set; }
		public CodeQualityMainData CodeQualityContractCompliantVerification { get; private set; }
		public CodeQualityMainData CodeQualityCustom { get; private set; }
		public CodeQualityMainData CodeQualityMarkQualityAssessment { get; private set; }
		public CodeQualityMainData CodeQualityProcessControlMetrics { get; private set; }
		public List<DataManReadResult> MulticodeResults { get; private set; }
		/// <summary>Auto-tuning data, or null when the result is not part of a tuning run.</summary>
		public DataManTuneData TuneData { get; private set; }
		public int MissedTriggers { get; private set; }
		public int TotalMissedTriggers { get; private set; }
		public int TotalBufferOverflows { get; private set; }
		public int TotalTriggerOverruns { get; private set; }
		public int PassedValidations { get; private set; }
		public int FailedValidations { get; private set; }
		public int ItemCount { get; private set; }

		#endregion

		#region Parsing

		/// <summary>Reads a result from the text the device sends (format in the class summary).</summary>
		/// <exception cref="FormatException">The text is not a result element, or a value is malformed.</exception>
		public static DataManReadResult Parse(string text)
		{
			XmlDocument doc = new XmlDocument();
			try
			{
				doc.LoadXml(text);
				if (doc.DocumentElement.Name == "result")
				{
					return FromElement(doc.DocumentElement, DateTime.Now);
				}
			}
			catch (XmlException ex)
			{
				throw new FormatException(ex.Message, ex);
			}
			catch (ArgumentException ex)
			{
				// an unknown status or validation name
				throw new FormatException(ex.Message, ex);
			}
			throw new FormatException("Not a read result: " + text);
		}

		private static DataManReadResult FromElement(XmlElement e, DateTime arrival)
		{
			DataManReadResult r = new DataManReadResult();
			r.TimeStamp = arrival;
			r.CodeString = e.GetAttribute("code");
			r.GeneralStatus = Status(e, "status");
			r.GeneralStatusName = e.HasAttribute("status") ? e.GetAttribute("status") : "NotAvailable";
			r.Symbology = e.GetAttribute("symbology");
			r.DecodeTime = Int(e, "decodeTime");
			r.ImageID = Int(e, "imageId");
			r.ImageSlot = Int(e, "imageSlot");
			r.ImageCount = Int(e, "imageCount");
			string thumbnail = e.GetAttribute("thumbnail");
			r.ImageThumbnail = thumbnail.Length == 0 ? null : Convert.FromBase64String(thumbnail);
			r.ModuleSize = e.GetAttribute("moduleSize");
			r.MissedTriggers = Int(e, "missedTriggers");
			r.TotalMissedTriggers = Int(e, "totalMissedTriggers");
			r.TotalBufferOverflows = Int(e, "totalBufferOverflows");
			r.TotalTriggerOverruns = Int(e, "totalTriggerOverruns");
			r.PassedValidations = Int(e, "passedValidations");
			r.FailedValidations = Int(e, "failedValidations");
			r.ItemCount = Int(e, "itemCount");

			XmlElement v = e["validation"] ?? e.OwnerDocument.CreateElement("validation");
			r.ValidationStatus = Status(v, "status");
			r.ValidationType = v.HasAttribute("type") ? (DataValidationType)Enum.Parse(typeof(DataValidationType), v.GetAttribute("type")) : DataValidationType.ValidPI;
			r.ValidationISO = v.GetAttribute("iso");
			r.ValidationMatchPattern = v.GetAttribute("matchPattern");
			r.FormatHeader = v.GetAttribute("formatHeader");
			r.ConcatenatedUID = v.GetAttribute("uid");
			r.ValidationErrorPosition = Int(v, "errorPosition");
			r.ValidationErrorCode = Int(v, "errorCode");
			r.ValidationErrorString = v.GetAttribute("error");
			List<string> elements = new List<string>();
			foreach (XmlElement element in v.GetElementsByTagName("element"))
			{
				elements.Add(element.GetAttribute("value"));
			}
			r.DataElements = elements.ToArray();

			XmlElement q = e["quality"] ?? e.OwnerDocument.CreateElement("quality");
			r.CodeQualityStatus = Status(q, "status");
			r.CalibrationStatus = Status(q, "calibration");
			foreach (XmlElement block in q.GetElementsByTagName("block"))
			{
				CodeQualityMainData data = new CodeQualityMainData(block);
				switch (block.GetAttribute("kind"))
				{
					case "ContractCompliantVerification": r.CodeQualityContractCompliantVerification = data; break;
					case "MarkQualityAssessment": r.CodeQualityMarkQualityAssessment = data; break;
					case "ProcessControlMetrics": r.CodeQualityProcessControlMetrics = data; break;
					case "CalibrateSystem": r.CodeQualityCalibrateSystem = data; break;
					case "Custom": r.CodeQualityCustom = data; break;
					default: throw new FormatException("Unknown code quality block: " + block.GetAttribute("kind"));
				}
			}

			r.TuneData = e["tune"] == null ? null : new DataManTuneData(e["tune"]);
			r.MulticodeResults = new List<DataManReadResult>();
			foreach (XmlNode child in e.ChildNodes)
			{
				if (child.Name == "result")
				{
					r.MulticodeResults.Add(FromElement((XmlElement)child, arrival));
				}
			}
			return r;
		}

		/// <summary>An integer attribute; 0 when missing.</summary>
		internal static int Int(XmlElement e, string name)
		{
			string s = e.GetAttribute(name);
			return s.Length == 0 ? 0 : int.Parse(s, NumberStyles.Integer, CultureInfo.InvariantCulture);
		}

		private static DataManResultAvailability Status(XmlElement e, string name)
		{
			string s = e.GetAttribute(name);
			return s.Length == 0 ? DataManResultAvailability.NotAvailable
				: (DataManResultAvailability)Enum.Parse(typeof(DataManResultAvailability), s);
		}

		#endregion
	}

	/// <summary>
	/// One code-quality (verification) block of a read result: the method, overall grades and the
	/// measured metrics. The device sends it as a &lt;block&gt; element whose attributes are named as
	/// the text properties here, with one &lt;metric name= value= grade= units=/&gt; child per metric
	/// property. A value the device did not send reads as "".
	/// </summary>
	public class CodeQualityMainData
	{
		/// <summary>One measured quality metric.</summary>
		public class Metric
		{
			public string Value { get; private set; }
			public string Grade { get; private set; }
			public string Units { get; private set; }

			internal Metric(string value, string grade, string units)
			{
				Value = value;
				Grade = grade;
				Units = units;
			}
		}

		private readonly Dictionary<string, string> mTexts = new Dictionary<string, string>();
		private readonly Dictionary<string, Metric> mMetrics = new Dictionary<string, Metric>();

		internal CodeQualityMainData(XmlElement block)
		{
			foreach (XmlAttribute a in block.Attributes)
			{
				mTexts[a.Name] = a.Value;
			}
			foreach (XmlElement m in block.GetElementsByTagName("metric"))
			{
				mMetrics[m.GetAttribute("name")] = new Metric(m.GetAttribute("value"), m.GetAttribute("grade"), m.GetAttribute("units"));
			}
		}

		public string Method { get { return Text("Method"); } }
		public string Iso15415Grade { get { return Text("Iso15415Grade"); } }
		public string AimDpmGrade { get { return Text("AimDpmGrade"); } }
		public string SymbolGrade { get { return Text("SymbolGrade"); } }
		public string Modulation { get { return Text("Modulation"); } }
		public string Fpd { get { return Text("Fpd"); } }
		public string Rd { get { return Text("Rd"); } }
		public string ExtremeReflectance { get { return Text("ExtremeReflectance"); } }
		public Metric SymbolContrast { get { return Measured("SymbolContrast"); } }
		public Metric AxialNonUniformity { get { return Measured("AxialNonUniformity"); } }
		public Metric GridNonUniformity { get { return Measured("GridNonUniformity"); } }
		public Metric UnusedErrorCorrection { get { return Measured("UnusedErrorCorrection"); } }
		public Metric AngleOfDistortion { get { return Measured("AngleOfDistortion"); } }
		public Metric CellFillX { get { return Measured("CellFillX"); } }
		public Metric CellFillY { get { return Measured("CellFillY"); } }
		public Metric LMin { get { return Measured("LMin"); } }
		public Metric PositionFailed { get { return Measured("PositionFailed"); } }
		public Metric SizeOvalityFailed { get { return Measured("SizeOvalityFailed"); } }
		public Metric PrintGrowthHorizontal { get { return Measured("PrintGrowthHorizontal"); } }
		public Metric PrintGrowthVertical { get { return Measured("PrintGrowthVertical"); } }

		private string Text(string name)
		{
			string value;
			return mTexts.TryGetValue(name, out value) ? value : "";
		}

		private Metric Measured(string name)
		{
			Metric value;
			return mMetrics.TryGetValue(name, out value) ? value : new Metric("", "", "");
		}
	}
}
