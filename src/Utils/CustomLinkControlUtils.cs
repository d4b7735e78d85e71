using System.Windows.Forms;

namespace Cognex.GalnoRia.DataMan.Utils
{
	/// <summary>
	/// Shows a text with one link in it across three controls: the text before the link, the link,
	/// and the text after it. The link part is marked in the text with &lt;a&gt; and &lt;/a&gt;.
	/// </summary>
	public static class CustomLinkControlUtils
	{
		private const string LinkStart = "<a>";
		private const string LinkEnd = "</a>";

		/// <summary>
		/// Splits the text at the link markers into the three controls. Without markers the whole
		/// text goes to the first label and the other two are hidden.
		/// </summary>
		public static void SetupLinkLabels(string text, Label labelBefore, LinkLabel linkLabel, Label labelAfter)
		{
			string before = text ?? string.Empty;
			string link = string.Empty;
			string after = string.Empty;
			int start = before.IndexOf(LinkStart);
			int end = start < 0 ? -1 : before.IndexOf(LinkEnd, start + LinkStart.Length);
			if (end >= 0)
			{
				link = before.Substring(start + LinkStart.Length, end - start - LinkStart.Length);
				after = before.Substring(end + LinkEnd.Length);
				before = before.Substring(0, start);
			}
			labelBefore.Text = before;
			labelBefore.Visible = before.Length > 0;
			linkLabel.Text = link;
			linkLabel.Visible = link.Length > 0;
			labelAfter.Text = after;
			labelAfter.Visible = after.Length > 0;
		}
	}
}
