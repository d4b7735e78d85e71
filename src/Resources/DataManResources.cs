using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.Resources
{
	/// <summary>Shared strings of the program, read from the string tables of UI_resources.</summary>
	public static class DataManResources
	{
		/// <summary>Text written for a value that is not available.</summary>
		public static string SysNotAvailable
		{
			get { return UIResources.GetString("SysNotAvailable"); }
		}
	}
}
