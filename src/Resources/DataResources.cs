using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.Data.Resources
{
	/// <summary>
	/// String look-up for the data layer. It reads the same string tables of UI_resources as
	/// <see cref="UIResources"/>, in the language chosen there.
	/// </summary>
	public static class DataResources
	{
		/// <summary>The string of a key in the current language; null when the key is missing.</summary>
		public static string GetString(string name)
		{
			return UIResources.GetString(name);
		}
	}
}
