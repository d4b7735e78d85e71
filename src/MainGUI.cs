namespace Cognex.GalnoRia.DataMan.UI
{
	/// <summary>
	/// Values of the main window that panes share.
	/// </summary>
	public static class MainGUI
	{
		/// <summary>Positions of the group icons in the connection tree's image list.</summary>
		public enum ImagesIndices
		{
			lan,
			computer,
			hidself,
			allconnected
		}
	}
}
