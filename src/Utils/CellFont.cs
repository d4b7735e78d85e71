using System.Drawing;

namespace Cognex.GalnoRia.DataMan.Utils
{
	/// <summary>The font of the table-view grid cells, kept in step with the grid's font.</summary>
	public static class CellFont
	{
		private static Font mFont = SystemFonts.DefaultFont;

		/// <summary>The font the cells are drawn with.</summary>
		public static Font Font
		{
			get { return mFont; }
		}

		/// <summary>Sets the cell font (null keeps the current one).</summary>
		public static void SetCellFont(Font font)
		{
			if (font != null)
			{
				mFont = font;
			}
		}
	}
}
