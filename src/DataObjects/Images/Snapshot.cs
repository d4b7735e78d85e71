using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Cognex.GalnoRia.DataMan.DataObjects
{
	/// <summary>
	/// An image from the device: the encoded bytes as they arrived (PNG, BMP or JPEG), the id of
	/// the result it belongs to, and its SVG overlay. The image is decoded on first use.
	/// </summary>
	public class Snapshot
	{
		#region Fields

		private readonly byte[] mRawImageData;
		private readonly int mImageID;
		private readonly SvgData mSvgData;
		private readonly object mLock = new object();
		private Image mImage;

		#endregion

		/// <summary>An image received from the device.</summary>
		/// <param name="rawImageData">Encoded image bytes.</param>
		/// <param name="imageID">Id of the result the image belongs to; negative when it has none.</param>
		/// <param name="svgData">Overlay sent with the image, or null.</param>
		public Snapshot(byte[] rawImageData, int imageID, SvgData svgData)
		{
			mRawImageData = rawImageData;
			mImageID = imageID;
			mSvgData = svgData;
		}

		/// <summary>
		/// An image read from a file rather than taken by the device, so it has no result id. The
		/// masking type of the device is accepted for the callers' sake; the bytes are shown as stored.
		/// </summary>
		public static Snapshot ConstructWithoutFoV(byte[] imageBytes, SvgData svg, object imageMaskingType)
		{
			return new Snapshot(imageBytes, -1, svg);
		}

		#region Properties

		public byte[] RawImageData { get { return mRawImageData; } }
		public bool HasSnapshotImage { get { return mRawImageData != null && mRawImageData.Length > 0; } }
		public int ImageID { get { return mImageID; } }
		public bool HasImageID { get { return mImageID >= 0; } }
		public SvgData SvgData { get { return mSvgData; } }
		public int SnapshotImageWidth { get { return GetSnapshotImage().Width; } }
		public int SnapshotImageHeight { get { return GetSnapshotImage().Height; } }

		/// <summary>The <see cref="ImageFormat"/> Guid of the raw bytes (PNG, BMP or JPEG), or Guid.Empty.</summary>
		public Guid RawImageDataFormatGuid
		{
			get
			{
				byte[] b = mRawImageData;
				if (b == null || b.Length < 4)
					return Guid.Empty;
				if (b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G')
					return ImageFormat.Png.Guid;
				if (b[0] == 'B' && b[1] == 'M')
					return ImageFormat.Bmp.Guid;
				if (b[0] == 0xFF && b[1] == 0xD8)
					return ImageFormat.Jpeg.Guid;
				return Guid.Empty;
			}
		}

		/// <summary>
		/// How many image pixels one overlay unit is smaller than the image: the device draws the
		/// overlay in full-resolution coordinates and may send the image scaled down. 1 when equal or unknown.
		/// </summary>
		public int DisplayedSvgDivisor
		{
			get
			{
				if (mSvgData == null || mSvgData.Width <= 0 || !HasSnapshotImage)
					return 1;
				return Math.Max(1, (int)Math.Round(mSvgData.Width / SnapshotImageWidth));
			}
		}

		#endregion

		#region Methods

		/// <summary>The decoded image (shared by all callers); null when there are no image bytes.</summary>
		public Image GetSnapshotImage()
		{
			lock (mLock)
			{
				if (mImage == null && HasSnapshotImage)
				{
					// the stream must stay open for the image's lifetime
					mImage = Image.FromStream(new MemoryStream(mRawImageData));
				}
				return mImage;
			}
		}

		/// <summary>
		/// Saves the image in the format the file's extension names (.jpg/.jpeg, .bmp, .png). The
		/// raw bytes are written unchanged when they are already in that format, or when the
		/// extension names no image format (e.g. the generic ".img").
		/// </summary>
		public void Save(string path)
		{
			ImageFormat format;
			switch (Path.GetExtension(path).ToLowerInvariant())
			{
				case ".jpg":
				case ".jpeg": format = ImageFormat.Jpeg; break;
				case ".bmp": format = ImageFormat.Bmp; break;
				case ".png": format = ImageFormat.Png; break;
				default: format = null; break;
			}
			if (format == null || format.Guid == RawImageDataFormatGuid)
			{
				File.WriteAllBytes(path, mRawImageData);
				return;
			}
			Image image = GetSnapshotImage();
			lock (mLock)
			{
				image.Save(path, format);
			}
		}

		#endregion
	}

	/// <summary>Checks of image format Guids (<see cref="Snapshot.RawImageDataFormatGuid"/>).</summary>
	public static class ImageUtils
	{
		public static bool isJpgGuid(Guid formatGuid)
		{
			return formatGuid == ImageFormat.Jpeg.Guid;
		}

		public static bool IsBmpGuid(Guid formatGuid)
		{
			return formatGuid == ImageFormat.Bmp.Guid;
		}
	}

	/// <summary>What is known about the latest image when it is dragged out of the program.</summary>
	public class LatestSnapshotInfo
	{
		public bool SavingPossible { get; private set; }
		/// <summary>True when the full-resolution image must first be fetched from the device.</summary>
		public bool FullResolutionRetrievingNeeded { get; private set; }
		public byte[] FoundImageRawData { get; private set; }
		public Guid FoundImageRawDataFormatGuid { get; private set; }
		public bool FoundImageHasFullResolution { get; private set; }
		/// <summary>Format of the full-resolution image the device would send.</summary>
		public Guid QueryableFullResImageFormatGuid { get; private set; }

		public LatestSnapshotInfo(bool savingPossible, bool fullResolutionRetrievingNeeded, byte[] foundImageRawData,
			Guid foundImageRawDataFormatGuid, bool foundImageHasFullResolution, Guid queryableFullResImageFormatGuid)
		{
			SavingPossible = savingPossible;
			FullResolutionRetrievingNeeded = fullResolutionRetrievingNeeded;
			FoundImageRawData = foundImageRawData;
			FoundImageRawDataFormatGuid = foundImageRawDataFormatGuid;
			FoundImageHasFullResolution = foundImageHasFullResolution;
			QueryableFullResImageFormatGuid = queryableFullResImageFormatGuid;
		}
	}

	#region Buffered images and bursts

	/// <summary>Bookkeeping of one run saving the device's buffered images, shared by all its image events.</summary>
	public class BufferedImageSaveInfo
	{
		public int NumImagesSaved { get; set; }
		/// <summary>One message per image that could not be saved.</summary>
		public List<string> ImagesSaveErrors { get; private set; }

		public BufferedImageSaveInfo()
		{
			ImagesSaveErrors = new List<string>();
		}
	}

	/// <summary>One buffered image fetched from the device for saving.</summary>
	public class BufferedImageEventArgs : EventArgs
	{
		/// <summary>Zero-based number of the image in the run.</summary>
		public int Num { get; private set; }
		public Snapshot Snapshot { get; private set; }
		public BufferedImageSaveInfo SaveInfo { get; private set; }

		public BufferedImageEventArgs(int num, Snapshot snapshot, BufferedImageSaveInfo saveInfo)
		{
			Num = num;
			Snapshot = snapshot;
			SaveInfo = saveInfo;
		}
	}

	public delegate void BufferedImageHandler(object sender, BufferedImageEventArgs e);

	/// <summary>The images of one burst to show in the film strip, and which of them is selected.</summary>
	public class InitBurstFilmStripEventArgs : EventArgs
	{
		public List<Snapshot> Burst { get; private set; }
		public int ImageIndex { get; private set; }

		public InitBurstFilmStripEventArgs(List<Snapshot> burst, int imageIndex)
		{
			Burst = burst;
			ImageIndex = imageIndex;
		}
	}

	public delegate void InitBurstFilmStripHandler(object sender, InitBurstFilmStripEventArgs e);

	#endregion
}
