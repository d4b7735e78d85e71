/*
 * Shows the internal illumination's intensity as an integer row, and extends that row's default
 * check, reset and export to the light segment parameters from the light resources. The export
 * also carries the light colour. When no light resources are given, the segment set is empty, so
 * only the intensity and colour count.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

namespace Cognex.GalnoRia.DataMan.UIBase
{
	/// <summary>
	/// The internal illumination: its intensity is shown and edited as a number; the lit light
	/// segments (by their translated names) and the light colour are part of the export, and a
	/// reset sets intensity and segments to their defaults.
	/// </summary>
	public class TableViewIlluminationControlNode : TableViewIntegerNode
	{
		private readonly DeviceUtils.LightControlResourceParameters mLightResources;
		private readonly Dictionary<string, string> mTranslations;
		private readonly DisplayParameter mColorParameter;

		public TableViewIlluminationControlNode(Control control, DeviceUtils.LightControlResourceParameters lightResources,
			Dictionary<string, string> translations, IntegerParameter intensityParameter, DisplayParameter colorParameter)
			: base(control, intensityParameter)
		{
			mLightResources = lightResources;
			mTranslations = translations;
			mColorParameter = colorParameter;
		}

		public override bool IsDefault
		{
			get
			{
				if (!base.IsDefault)
					return false;
				// A segment without a default never makes the node count as changed.
				foreach (ContentParameter segment in Segments)
				{
					if (segment.HasDefault && segment.ValueString != segment.DefaultValueString)
						return false;
				}
				return true;
			}
		}

		public override void ResetValueToDefault()
		{
			foreach (ContentParameter segment in Segments)
			{
				if (segment.HasDefault)
					segment.ValueString = segment.DefaultValueString;
			}
			base.ResetValueToDefault();
		}

		public override string Export(bool nonDefaultOnly)
		{
			// Passing nonDefaultOnly && IsDefault means the whole node's state decides, not the
			// intensity alone: with default intensity but a changed segment, false is passed and
			// the intensity is still exported.
			string intensity = base.Export(nonDefaultOnly && IsDefault);
			if (intensity == null)
				return null;
			StringBuilder text = new StringBuilder(intensity);
			if (mColorParameter != null)
				text.Append(" ").Append(mColorParameter.Value);
			if (mLightResources != null)
			{
				// Only lit segments are appended. Each uses its translation when one exists, else
				// its own key, so an untranslated lit key "A" adds " A".
				foreach (KeyValuePair<string, bool> state in mLightResources.GetLightParameterStates(null))
				{
					string name;
					if (state.Value)
						text.Append(" ").Append(mTranslations != null && mTranslations.TryGetValue(state.Key, out name) ? name : state.Key);
				}
			}
			return text.ToString();
		}

		private ICollection<ContentParameter> Segments
		{
			get { return mLightResources == null ? (ICollection<ContentParameter>)new ContentParameter[0] : mLightResources.LightParameters.Values; }
		}
	}
}
