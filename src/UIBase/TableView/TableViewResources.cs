using System.Drawing;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

namespace Cognex.GalnoRia.DataMan.UIBase
{
	/// <summary>Gets a user-visible string by its resource key.</summary>
	public delegate string TableViewStringResourceGetter(string key);

	/// <summary>Fills the localized item lists of an enumeration parameter.</summary>
	public delegate void TableViewInitEnumerationDelegate(EnumerationParameter parameter);

	/// <summary>
	/// What every table view node shares: the manager of the connected device, the string and
	/// enumeration helpers of the user interface, and the expand/collapse glyphs of the grid.
	/// </summary>
	public static class TableViewResources
	{
		#region Fields

		private static ManagerBase mManager;
		private static TableViewStringResourceGetter mStringResourceGetter;
		private static TableViewInitEnumerationDelegate mInitEnumeration;
		private static readonly Bitmap mPlus = CreateGlyph(true);
		private static readonly Bitmap mMinus = CreateGlyph(false);
		private static readonly Bitmap mBlank = new Bitmap(9, 9);
		private static readonly DataGridViewCellStyle mBlankCellStyle = new DataGridViewCellStyle();

		#endregion

		#region Properties

		/// <summary>The manager of the connected device (null while none is set).</summary>
		public static ManagerBase Manager
		{
			get { return mManager; }
		}

		/// <summary>Glyph of a collapsed header row; compared by reference.</summary>
		public static Bitmap Plus
		{
			get { return mPlus; }
		}

		/// <summary>Glyph of an expanded header row; compared by reference.</summary>
		public static Bitmap Minus
		{
			get { return mMinus; }
		}

		/// <summary>Empty glyph of a parameter row; compared by reference.</summary>
		public static Bitmap Blank
		{
			get { return mBlank; }
		}

		/// <summary>Style of the glyph cell of parameter rows.</summary>
		public static DataGridViewCellStyle BlankCellStyle
		{
			get { return mBlankCellStyle; }
		}

		#endregion

		#region Methods

		public static void SetManager(ManagerBase manager)
		{
			mManager = manager;
		}

		public static void SetStringResourceGetter(TableViewStringResourceGetter getter)
		{
			mStringResourceGetter = getter;
		}

		public static void SetInitEnumerationDelegate(TableViewInitEnumerationDelegate initEnumeration)
		{
			mInitEnumeration = initEnumeration;
		}

		/// <summary>The string for key, or the key itself while no getter is set or it has none.</summary>
		public static string GetString(string key)
		{
			string text = (mStringResourceGetter == null || key == null) ? null : mStringResourceGetter(key);
			return text ?? key;
		}

		/// <summary>Fills the localized items of the parameter through the set delegate.</summary>
		public static void InitEnumeration(EnumerationParameter parameter)
		{
			if (mInitEnumeration != null && parameter != null)
			{
				mInitEnumeration(parameter);
			}
		}

		private static Bitmap CreateGlyph(bool plus)
		{
			Bitmap glyph = new Bitmap(9, 9);
			using (Graphics g = Graphics.FromImage(glyph))
			{
				g.DrawRectangle(Pens.Gray, 0, 0, 8, 8);
				g.DrawLine(Pens.Black, 2, 4, 6, 4);
				if (plus)
				{
					g.DrawLine(Pens.Black, 4, 2, 4, 6);
				}
			}
			return glyph;
		}

		#endregion
	}
}
