using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Cognex.GalnoRia.DataMan.DataObjects
{
	/// <summary>
	/// The SVG overlay of an image: the graphics the device draws over it, one group per read
	/// result. The device sends plain SVG whose root's width and height are the full-resolution
	/// image size and whose top-level &lt;g data-result-id="N"&gt; elements hold the graphics of
	/// result N (line, rect, circle, polyline, polygon and text elements, coloured by stroke or fill).
	/// </summary>
	public class SvgData
	{
		private readonly string mText;
		private readonly List<SvgGroup> mGroups;

		internal SvgData(string text, double width, double height, List<SvgGroup> groups)
		{
			mText = text;
			Width = width;
			Height = height;
			mGroups = groups;
		}

		/// <summary>Width and height of the overlay's coordinate space (0 when the SVG gives none).</summary>
		public double Width { get; private set; }
		public double Height { get; private set; }

		/// <summary>The groups in document order.</summary>
		public List<SvgGroup> Groups { get { return mGroups; } }

		/// <summary>The SVG text saved beside an image file (same name, extension .svg), or null when there is none.</summary>
		public static string LoadSvg(string imagePath)
		{
			string svgPath = Path.ChangeExtension(imagePath, ".svg");
			return File.Exists(svgPath) ? File.ReadAllText(svgPath) : null;
		}

		/// <summary>Saves the SVG text beside an image file (same name, extension .svg).</summary>
		public void SaveSvg(string imagePath)
		{
			File.WriteAllText(Path.ChangeExtension(imagePath, ".svg"), mText);
		}
	}

	/// <summary>One top-level group of an overlay: the graphics of one read result.</summary>
	public class SvgGroup
	{
		internal SvgGroup(XmlElement element)
		{
			Element = element;
			string id = element.GetAttribute("data-result-id");
			ResultID = id.Length == 0 ? -1 : int.Parse(id, CultureInfo.InvariantCulture);
		}

		/// <summary>Id of the read result the group belongs to; -1 when the device gave none.</summary>
		public int ResultID { get; private set; }

		internal XmlElement Element { get; private set; }
	}

	/// <summary>Reads SVG overlay text.</summary>
	public static class SvgFileParser
	{
		/// <summary>
		/// Parses SVG text into its groups. The device's result version and masking type are
		/// accepted for the callers' sake; the overlay format is the same for all of them.
		/// </summary>
		/// <exception cref="FormatException">The text is not SVG.</exception>
		public static SvgData ParseSvgFile(string svgText, object deviceResultVersion, object imageMaskingType)
		{
			XmlDocument doc = new XmlDocument();
			try
			{
				doc.LoadXml(svgText);
			}
			catch (XmlException ex)
			{
				throw new FormatException(ex.Message, ex);
			}
			XmlElement root = doc.DocumentElement;
			if (root.LocalName != "svg")
			{
				throw new FormatException("Not an SVG document: <" + root.Name + ">");
			}
			List<SvgGroup> groups = new List<SvgGroup>();
			foreach (XmlNode child in root.ChildNodes)
			{
				if (child.LocalName == "g")
				{
					groups.Add(new SvgGroup((XmlElement)child));
				}
			}
			return new SvgData(svgText, Number(root, "width"), Number(root, "height"), groups);
		}

		/// <summary>A numeric attribute, "px" allowed; 0 when missing.</summary>
		internal static float Number(XmlElement e, string name)
		{
			string s = e.GetAttribute(name).Replace("px", "").Trim();
			return s.Length == 0 ? 0 : float.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
		}
	}

	/// <summary>Paints SVG overlay groups over an image.</summary>
	public static class SvgOverlayPictureBox
	{
		/// <summary>
		/// Paints the groups over an image of <paramref name="imageSize"/> pixels drawn at
		/// <paramref name="offset"/> in <paramref name="displaySize"/>; overlay coordinates are
		/// <paramref name="divisor"/> times the image's pixel coordinates.
		/// </summary>
		public static void PaintGroups(List<SvgGroup> groups, Graphics g, Size imageSize, Point offset, int divisor, Size displaySize)
		{
			GraphicsState state = g.Save();
			try
			{
				g.TranslateTransform(offset.X, offset.Y);
				g.ScaleTransform((float)displaySize.Width / imageSize.Width / divisor, (float)displaySize.Height / imageSize.Height / divisor);
				foreach (SvgGroup group in groups)
				{
					foreach (XmlElement e in group.Element.GetElementsByTagName("*"))
					{
						PaintElement(g, e);
					}
				}
			}
			finally
			{
				g.Restore(state);
			}
		}

		private static void PaintElement(Graphics g, XmlElement e)
		{
			string colour = e.GetAttribute("stroke");
			if (colour.Length == 0 || colour == "none")
				colour = e.GetAttribute("fill");
			Color color = colour.Length == 0 || colour == "none" ? Color.Lime : ColorTranslator.FromHtml(colour);
			float width = e.HasAttribute("stroke-width") ? SvgFileParser.Number(e, "stroke-width") : 1;
			using (Pen pen = new Pen(color, width))
			{
				switch (e.LocalName)
				{
					case "line":
						g.DrawLine(pen, N(e, "x1"), N(e, "y1"), N(e, "x2"), N(e, "y2"));
						break;
					case "rect":
						g.DrawRectangle(pen, N(e, "x"), N(e, "y"), N(e, "width"), N(e, "height"));
						break;
					case "circle":
						g.DrawEllipse(pen, N(e, "cx") - N(e, "r"), N(e, "cy") - N(e, "r"), 2 * N(e, "r"), 2 * N(e, "r"));
						break;
					case "polyline":
					case "polygon":
						PointF[] points = Points(e.GetAttribute("points"));
						if (points.Length < 2)
							break;
						if (e.LocalName == "polygon")
							g.DrawPolygon(pen, points);
						else
							g.DrawLines(pen, points);
						break;
					case "text":
						float size = e.HasAttribute("font-size") ? N(e, "font-size") : 12;
						using (Font font = new Font(FontFamily.GenericSansSerif, size, GraphicsUnit.Pixel))
						using (Brush brush = new SolidBrush(color))
						{
							// SVG places text by its baseline
							g.DrawString(e.InnerText, font, brush, N(e, "x"), N(e, "y") - size);
						}
						break;
				}
			}
		}

		private static float N(XmlElement e, string name)
		{
			return SvgFileParser.Number(e, name);
		}

		private static PointF[] Points(string text)
		{
			string[] numbers = text.Split(new char[] { ' ', ',', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
			PointF[] points = new PointF[numbers.Length / 2];
			for (int i = 0; i < points.Length; i++)
			{
				points[i] = new PointF(float.Parse(numbers[2 * i], CultureInfo.InvariantCulture),
					float.Parse(numbers[2 * i + 1], CultureInfo.InvariantCulture));
			}
			return points;
		}
	}
}
