using System.Globalization;
using System.IO;
using System.Text;

namespace Cognex.GalnoRia.DataMan.Utils
{
	/// <summary>
	/// Builds CSV text field by field and line by line, and saves it. Fields are separated by the
	/// list separator of the current culture (what spreadsheets of that culture read); a field
	/// holding the separator, a quote, a line break or leading/trailing blanks is quoted, with its
	/// quotes doubled. Lines end with CR LF.
	/// </summary>
	public class CsvFileBuilder : ITextBuilder
	{
		#region Fields

		private readonly StringBuilder mText = new StringBuilder();
		private readonly string mSeparator;
		private bool mLineHasFields;

		#endregion

		public CsvFileBuilder()
		{
			mSeparator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
			if (string.IsNullOrEmpty(mSeparator))
			{
				mSeparator = ",";
			}
		}

		#region Methods

		/// <summary>Adds a field to the current line.</summary>
		public void AppendField(string field)
		{
			if (mLineHasFields)
			{
				mText.Append(mSeparator);
			}
			mText.Append(Quote(field ?? string.Empty));
			mLineHasFields = true;
		}

		/// <summary>Adds a field to the current line (the same as <see cref="AppendField"/>).</summary>
		public void Write(string field)
		{
			AppendField(field);
		}

		/// <summary>
		/// Adds a field, unless it is empty, and ends the line. WriteLine("") on its own gives an
		/// empty line.
		/// </summary>
		public void WriteLine(string field)
		{
			if (!string.IsNullOrEmpty(field))
			{
				AppendField(field);
			}
			mText.Append("\r\n");
			mLineHasFields = false;
		}

		/// <summary>
		/// Writes a line of two fields: the caption (a format with the value's place in it, written
		/// without the value) and the value.
		/// </summary>
		public void WriteLine(string caption, string value)
		{
			AppendField(string.Format(caption, string.Empty).Trim());
			WriteLine(value);
		}

		/// <summary>Writes the text to a file in UTF-8 with a byte order mark.</summary>
		/// <exception cref="IOException">The file cannot be written.</exception>
		public void Save(string fileName)
		{
			File.WriteAllText(fileName, mText.ToString(), new UTF8Encoding(true));
		}

		private string Quote(string field)
		{
			bool needsQuotes = field.Contains(mSeparator) || field.IndexOf('"') >= 0
				|| field.IndexOf('\r') >= 0 || field.IndexOf('\n') >= 0
				|| (field.Length > 0 && (char.IsWhiteSpace(field[0]) || char.IsWhiteSpace(field[field.Length - 1])));
			return needsQuotes ? "\"" + field.Replace("\"", "\"\"") + "\"" : field;
		}

		#endregion
	}
}
