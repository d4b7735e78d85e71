using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.UIBase;
using Xunit;

namespace SetupTool.Tests
{
	/// <summary>Read results from the device's text, snapshots, SVG overlays and tune samples.</summary>
	public class ResultsTests
	{
		[Fact]
		public void ReadResultFromDeviceTextExposesCodeStatusAndSubResults()
		{
			// The outer result carries the validation, quality and tune data. Each nested result
			// element becomes one entry of MulticodeResults, in document order.
			DataManReadResult r = DataManReadResult.Parse(
				"<result code='AB&#10;12' status='NoError' imageId='7' imageSlot='3' imageCount='1' itemCount='2'>" +
				"<validation status='Passed' type='ValidGS1' uid='U1'><element value='01 123'/><element value='21 X'/></validation>" +
				"<quality status='Failed'><block kind='MarkQualityAssessment' Method='ISO15415' Iso15415Grade='B'>" +
				"<metric name='SymbolContrast' value='80' grade='A' units='%'/></block></quality>" +
				"<result code='AB' status='Success' imageId='7'/><result code='12' status='Partial' imageId='8'/></result>");

			// The XML character reference in the code attribute decodes to a newline.
			Assert.Equal("AB\n12", r.CodeString);
			Assert.Equal(DataManResultAvailability.NoError, r.GeneralStatus);
			Assert.Equal(DataManResultAvailability.Good, r.GeneralStatus);
			Assert.Equal(3, r.ImageSlot);
			Assert.Equal(2, r.ItemCount);
			Assert.Equal(DataValidationType.ValidGS1, r.ValidationType);
			Assert.Equal(new[] { "01 123", "21 X" }, r.DataElements);
			Assert.Equal("U1", r.ConcatenatedUID);
			// The quality element's 'Failed' status maps to Bad.
			Assert.Equal(DataManResultAvailability.Bad, r.CodeQualityStatus);
			CodeQualityMainData quality = r.CodeQualityMarkQualityAssessment;
			Assert.Equal("ISO15415", quality.Method);
			Assert.Equal("A", quality.SymbolContrast.Grade);
			// A metric absent from the block reads as an empty grade, not null.
			Assert.Equal("", quality.GridNonUniformity.Grade);
			Assert.Null(r.CodeQualityCustom);
			Assert.Equal(2, r.MulticodeResults.Count);
			Assert.Equal(DataManResultAvailability.Success, r.MulticodeResults[0].GeneralStatus);
			Assert.Equal(DataManResultAvailability.Partial, r.MulticodeResults[1].GeneralStatus);
			// The nested result keeps its own imageId (8), not the outer one (7).
			Assert.Equal(8, r.MulticodeResults[1].ImageID);
			Assert.Null(r.TuneData);
		}

		[Fact]
		public void RAResultsPane_ReadThatFailedValidation_ShowsTheStatusItCarries()
		{
			using (StandIn reader = new StandIn("DM300", "", "<result code='ABC123'><validation status='Failed' error='no match'/></result>"))
			using (RAResultsPane details = new RAResultsPane())
			{
				ManagerBase manager = reader.Connect();
				DataManReadResult read = null;
				manager.CodeReadArrived += delegate(object sender, SetupToolBusinessLayer.CodeReadEventArgs e) { read = e.Result; };
				manager.StartSerialTriggerWorker(TriggerState.On);
				StandIn.WaitFor(delegate { return read != null; });
				details.DoCurrentCode(read);
				Assert.Equal("NoError", StandIn.Find<ListView>(details, "listViewDetails").Items[0].SubItems[1].Text);
			}
		}

		[Fact]
		public void ReadResultDefaultsMissingValuesAndRejectsOtherText()
		{
			// An empty result element parses without error, and every missing value falls back to
			// a default.
			DataManReadResult r = DataManReadResult.Parse("<result/>");
			Assert.Equal("", r.CodeString);
			Assert.Equal(DataManResultAvailability.DATAMAN_RESULT_NO, r.GeneralStatus);
			Assert.Equal(DataManResultAvailability.NotAvailable, r.ValidationStatus);
			Assert.Empty(r.DataElements);
			Assert.Equal("", r.ConcatenatedUID);
			Assert.Empty(r.MulticodeResults);

			// The four texts are a wrong root element, text that is not XML, an unknown status and
			// an unknown quality block kind. Each one throws FormatException.
			Assert.Throws<FormatException>(() => DataManReadResult.Parse("<frame/>"));
			Assert.Throws<FormatException>(() => DataManReadResult.Parse("code=ABC"));
			Assert.Throws<FormatException>(() => DataManReadResult.Parse("<result status='Great'/>"));
			Assert.Throws<FormatException>(() => DataManReadResult.Parse("<result><quality><block kind='Other'/></quality></result>"));
		}

		[Fact]
		public void SnapshotSavesAndReloadsInEachOfferedFormatWithItsSize()
		{
			// A unique folder keeps parallel runs apart. The finally block deletes it recursively.
			string dir = Path.Combine(Path.GetTempPath(), "ResultsTests" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			try
			{
				Snapshot png = new Snapshot(Encode(40, 24, ImageFormat.Png), 5, null);
				Assert.Equal(ImageFormat.Png.Guid, png.RawImageDataFormatGuid);

				// The extension picks the encoding. Reloading the written bytes shows a JPEG of
				// the same 40×24 size.
				png.Save(Path.Combine(dir, "a.jpg"));
				Snapshot jpg = new Snapshot(File.ReadAllBytes(Path.Combine(dir, "a.jpg")), 5, null);
				Assert.True(ImageUtils.isJpgGuid(jpg.RawImageDataFormatGuid));
				Assert.Equal(new Size(40, 24), new Size(jpg.SnapshotImageWidth, jpg.SnapshotImageHeight));

				jpg.Save(Path.Combine(dir, "a.bmp"));
				Snapshot bmp = new Snapshot(File.ReadAllBytes(Path.Combine(dir, "a.bmp")), 5, null);
				Assert.True(ImageUtils.IsBmpGuid(bmp.RawImageDataFormatGuid));
				Assert.Equal(new Size(40, 24), new Size(bmp.SnapshotImageWidth, bmp.SnapshotImageHeight));

				// same format, or no image extension: the bytes as they came
				bmp.Save(Path.Combine(dir, "b.bmp"));
				png.Save(Path.Combine(dir, "c.img"));
				Assert.Equal(bmp.RawImageData, File.ReadAllBytes(Path.Combine(dir, "b.bmp")));
				Assert.Equal(png.RawImageData, File.ReadAllBytes(Path.Combine(dir, "c.img")));
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void SvgOverlayParsesIntoGroupsRoundTripsAndPaintsScaled()
		{
			string svg = "<svg xmlns='http://www.w3.org/2000/svg' width='80px' height='48'>" +
				"<g data-result-id='3'><line x1='0' y1='10' x2='80' y2='10' stroke='#FF0000' stroke-width='4'/></g>" +
				"<g data-result-id='4'><text x='1' y='20'>X</text></g><g/></svg>";
			SvgData data = SvgFileParser.ParseSvgFile(svg, null, null);
			// A group without data-result-id gets -1.
			Assert.Equal(new[] { 3, 4, -1 }, new[] { data.Groups[0].ResultID, data.Groups[1].ResultID, data.Groups[2].ResultID });

			string image = Path.Combine(Path.GetTempPath(), "ResultsTests" + Guid.NewGuid().ToString("N") + ".bmp");
			try
			{
				// No SVG exists yet beside this image path. SaveSvg writes one there under the
				// same name with the .svg extension, which is the file the finally block deletes.
				Assert.Null(SvgData.LoadSvg(image));
				data.SaveSvg(image);
				SvgData again = SvgFileParser.ParseSvgFile(SvgData.LoadSvg(image), null, null);
				Assert.Equal(3, again.Groups.Count);
				Assert.Equal(4, again.Groups[1].ResultID);
			}
			finally
			{
				File.Delete(Path.ChangeExtension(image, ".svg"));
			}

			// the overlay is in full-resolution units, the image half that size
			Snapshot snapshot = new Snapshot(Encode(40, 24, ImageFormat.Bmp), 3, data);
			// The overlay is 80×48 and the image 40×24, giving a divisor of 2.
			Assert.Equal(2, snapshot.DisplayedSvgDivisor);
			using (Bitmap bitmap = new Bitmap(snapshot.GetSnapshotImage()))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					SvgOverlayPictureBox.PaintGroups(data.Groups, g, bitmap.Size, new Point(0, 0), snapshot.DisplayedSvgDivisor, bitmap.Size);
				}
				// The 4-wide line at y=10 lands at y=5 after division by 2. Row 15 is outside it
				// and keeps the white background.
				Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(30, 5).ToArgb());
				Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(30, 15).ToArgb());
			}

			Assert.Throws<FormatException>(() => SvgFileParser.ParseSvgFile("<html/>", null, null));
		}

		[Fact]
		public void TuneSamplesSortFadedFirstThenByLightAndBrightness()
		{
			DataManReadResult r = DataManReadResult.Parse("<result><tune status='Running' progress='40'><history>" +
				"<sample resultId='1' light='2' brightness='30' current='1'/>" +
				"<sample resultId='2' light='1' brightness='10' current='1'/>" +
				"<sample resultId='3' light='2' brightness='5' current='1'/>" +
				"<sample resultId='4' light='2' brightness='1' current='0'/>" +
				"<sample resultId='5' light='1' brightness='20' current='1'/>" +
				"</history></tune></result>");
			List<DataManTuneSample> history = r.TuneData.History;
			Assert.Equal(DataManTuneDataStatus.Running, r.TuneData.Status);
			Assert.Equal(40, r.TuneData.Progress);
			try
			{
				// TopLightId is static, so it is reset in finally for the other tests.
				DataManTuneSample.TopLightId = -1;
				history.Sort(new Comparison<DataManTuneSample>(DataManTuneSample.Compare));
				// With no top light, the current='0' sample (4) comes first. The rest follow by
				// light, then by brightness: light 1 gives 2 (10) and 5 (20), light 2 gives 3 (5)
				// and 1 (30).
				Assert.Equal(new[] { 4, 2, 5, 3, 1 }, ResultIds(history));

				// with a top light chosen, the other lights are faded and drawn first
				DataManTuneSample.TopLightId = 2;
				history.Sort(new Comparison<DataManTuneSample>(DataManTuneSample.Compare));
				Assert.Equal(new[] { 2, 5, 4, 3, 1 }, ResultIds(history));
			}
			finally
			{
				DataManTuneSample.TopLightId = -1;
			}
		}

		private static int[] ResultIds(List<DataManTuneSample> samples)
		{
			int[] ids = new int[samples.Count];
			for (int i = 0; i < ids.Length; i++)
			{
				ids[i] = samples[i].ResultID;
			}
			return ids;
		}

		/// <summary>
		/// Returns a white bitmap of the given size, encoded in the format, as raw image bytes for
		/// Snapshot.
		/// </summary>
		private static byte[] Encode(int width, int height, ImageFormat format)
		{
			using (Bitmap bitmap = new Bitmap(width, height))
			using (MemoryStream stream = new MemoryStream())
			{
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					g.Clear(Color.White);
				}
				bitmap.Save(stream, format);
				return stream.ToArray();
			}
		}
	}
}
