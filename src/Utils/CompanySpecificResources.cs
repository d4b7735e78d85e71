using System.Drawing;
using System.IO;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.Utils
{
	/// <summary>
	/// Deployment values of the program: window title, settings folder and install sub-folder.
	/// A null value tells the caller to keep its own default.
	/// </summary>
	public static class CompanySpecificResources
	{
		/// <summary>Title of the main window.</summary>
		public static string ApplicationTitle
		{
			get { return "Setup Tool"; }
		}

		/// <summary>Window icon; null keeps the icon the main window already has.</summary>
		public static Icon ApplicationIcon
		{
			get { return null; }
		}

		/// <summary>
		/// Settings folder relative to the user's application data folder, written with backslashes
		/// and three levels deep, because callers take the folder two levels up as the log folder.
		/// </summary>
		public static string ApplicationDataFolder
		{
			get { return UIStrings.ApplicationDataFolder; }
		}

		/// <summary>
		/// Sub-folder of the common program files folder that holds firmware and licence files,
		/// with its own leading separator, as one caller appends it directly.
		/// </summary>
		public static string ProgramFilesSubFolder
		{
			get { return Path.DirectorySeparatorChar + "SetupTool"; }
		}

		/// <summary>Help file opened from the help menu; null as no separate file ships.</summary>
		public static string KnowledgebaseLocation
		{
			get { return null; }
		}
	}
}
