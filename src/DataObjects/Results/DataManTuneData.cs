using System;
using System.Collections.Generic;
using System.Xml;

namespace Cognex.GalnoRia.DataMan.DataObjects
{
	/// <summary>State of an auto-tuning run.</summary>
	public enum DataManTuneDataStatus
	{
		Running,
		Finished,
		Failed,
		Canceled
	}

	/// <summary>Segments of a ring light, in the order of the tuning pane's glyph and parameter tables.</summary>
	public enum Compass
	{
		SOUTH,
		WEST,
		NORTH,
		EAST
	}

	/// <summary>
	/// Auto-tuning data carried by a read result: the run's status, progress and info text, the
	/// result's own sample and the history of samples so far. Sent by the device as
	/// &lt;tune status= progress= info=&gt; with an optional &lt;sample/&gt; child and a
	/// &lt;history&gt; of &lt;sample/&gt; elements (see <see cref="DataManReadResult"/>).
	/// </summary>
	public class DataManTuneData
	{
		public DataManTuneDataStatus Status { get; private set; }
		/// <summary>Progress of the run in percent.</summary>
		public int Progress { get; private set; }
		public string Info { get; private set; }
		/// <summary>Samples tried so far, in the order the device tried them.</summary>
		public List<DataManTuneSample> History { get; private set; }
		/// <summary>The result's own sample, or null.</summary>
		public DataManTuneSample Sample { get; private set; }

		internal DataManTuneData(XmlElement tune)
		{
			Status = (DataManTuneDataStatus)Enum.Parse(typeof(DataManTuneDataStatus), tune.GetAttribute("status"));
			Progress = DataManReadResult.Int(tune, "progress");
			Info = tune.GetAttribute("info");
			Sample = tune["sample"] == null ? null : new DataManTuneSample(tune["sample"]);
			History = new List<DataManTuneSample>();
			if (tune["history"] != null)
			{
				foreach (XmlElement sample in tune["history"].GetElementsByTagName("sample"))
				{
					History.Add(new DataManTuneSample(sample));
				}
			}
		}
	}

	/// <summary>
	/// One auto-tuning sample: the lighting, exposure, gain and focus tried, the scores reached and
	/// the plotting position the tuning pane gives it. Sent by the device as
	/// &lt;sample position= resultId= current="1|0" brightness= quality= normBrightness=
	/// normContrast= normUEC= normTime= normScore= decodeTime= light= inner= outer= exposure= gain=
	/// focus= info="text;text"/&gt;, where inner and outer name the lit <see cref="Compass"/> segments.
	/// </summary>
	public class DataManTuneSample
	{
		#region Nested types

		/// <summary>Lighting of a sample: the light set's id and the lit inner and outer segments.</summary>
		public class Lighting
		{
			public int id;
			public string inner;
			public string outer;
		}

		/// <summary>Acquisition values of a sample.</summary>
		public class AcquisitionParameters
		{
			public int exposure;
			public int gain;
			public int focus;
		}

		#endregion

		#region Properties

		/// <summary>Light id of the top result the tuning pane shows; read by <see cref="Compare"/>, -1 for none.</summary>
		public static int TopLightId { get; set; }

		/// <summary>Plotting coordinates, set by the tuning pane.</summary>
		public int X { get; set; }
		public int Y { get; set; }
		/// <summary>Rank of the sample among the run's best results (0 = best).</summary>
		public int Position { get; private set; }
		/// <summary>Id of the read result the sample was taken with; matches an SVG group's ResultID.</summary>
		public int ResultID { get; private set; }
		/// <summary>True for samples of the current pass, false for those of earlier passes.</summary>
		public bool Current { get; private set; }
		public int Brightness { get; private set; }
		public int Quality { get; private set; }
		public int NormBrightness { get; private set; }
		public int NormContrast { get; private set; }
		public int NormUEC { get; private set; }
		public int NormTime { get; private set; }
		public int NormScore { get; private set; }
		/// <summary>Decode time in milliseconds.</summary>
		public int DecodeTime { get; private set; }
		/// <summary>Status words of the sample (e.g. why it scored low).</summary>
		public string[] Info { get; private set; }
		public Lighting Light { get; private set; }
		public AcquisitionParameters Parameters { get; private set; }
		/// <summary>Image taken with the sample's settings, once it has arrived.</summary>
		public Snapshot Snapshot { get; set; }

		#endregion

		static DataManTuneSample()
		{
			TopLightId = -1;
		}

		internal DataManTuneSample(XmlElement e)
		{
			Position = DataManReadResult.Int(e, "position");
			ResultID = DataManReadResult.Int(e, "resultId");
			Current = e.GetAttribute("current") == "1";
			Brightness = DataManReadResult.Int(e, "brightness");
			Quality = DataManReadResult.Int(e, "quality");
			NormBrightness = DataManReadResult.Int(e, "normBrightness");
			NormContrast = DataManReadResult.Int(e, "normContrast");
			NormUEC = DataManReadResult.Int(e, "normUEC");
			NormTime = DataManReadResult.Int(e, "normTime");
			NormScore = DataManReadResult.Int(e, "normScore");
			DecodeTime = DataManReadResult.Int(e, "decodeTime");
			Info = e.GetAttribute("info").Split(';');
			Light = new Lighting();
			Light.id = DataManReadResult.Int(e, "light");
			Light.inner = e.GetAttribute("inner");
			Light.outer = e.GetAttribute("outer");
			Parameters = new AcquisitionParameters();
			Parameters.exposure = DataManReadResult.Int(e, "exposure");
			Parameters.gain = DataManReadResult.Int(e, "gain");
			Parameters.focus = DataManReadResult.Int(e, "focus");
		}

		/// <summary>
		/// Orders samples for drawing the tuning history: faded samples (earlier passes, or another
		/// light than <see cref="TopLightId"/> when one is set) first so the highlighted ones are
		/// drawn over them; then by light id, so the samples of one light follow each other and can
		/// be joined by lines; then by brightness (left to right on the chart); then by result id.
		/// </summary>
		public static int Compare(DataManTuneSample a, DataManTuneSample b)
		{
			int result = Highlighted(a).CompareTo(Highlighted(b));
			if (result == 0)
			{
				result = a.Light.id.CompareTo(b.Light.id);
			}
			if (result == 0)
			{
				result = a.Brightness.CompareTo(b.Brightness);
			}
			return result != 0 ? result : a.ResultID.CompareTo(b.ResultID);
		}

		private static bool Highlighted(DataManTuneSample sample)
		{
			return sample.Current && (TopLightId < 0 || sample.Light.id == TopLightId);
		}
	}
}
