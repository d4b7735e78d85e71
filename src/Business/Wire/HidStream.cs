using System;
using System.IO;
using System.Runtime.InteropServices;
using Cognex.GalnoRia.DataMan.UI;
using Microsoft.Win32.SafeHandles;

namespace Cognex.GalnoRia.DataMan.Business.Wire
{
	/// <summary>
	/// A HID device opened by its path, as the stream a <see cref="WireClient"/> carries its frames
	/// over: the bytes written go out in output reports and the bytes read come from input reports,
	/// each report being the report id 0, the count of frame bytes it carries and those bytes. The
	/// report lengths are the device's own (its capabilities).
	/// </summary>
	public class HidStream : Stream
	{
		#region Fields
		private readonly FileStream mDevice;
		private readonly int mInputReportLength;
		private readonly int mOutputReportLength;
		private byte[] mReport = new byte[0];
		private int mReportOffset;
		private int mReportCount;
		#endregion

		/// <summary>Opens the device for reading and writing (overlapped, so that a close ends a pending read).</summary>
		public HidStream(string path)
		{
			SafeFileHandle handle = DeviceManagementApiDeclarations.CreateFile(path, DeviceManagementApiDeclarations.GENERIC_READ | DeviceManagementApiDeclarations.GENERIC_WRITE,
				DeviceManagementApiDeclarations.FILE_SHARE_READ_WRITE, IntPtr.Zero, DeviceManagementApiDeclarations.OPEN_EXISTING, DeviceManagementApiDeclarations.FILE_FLAG_OVERLAPPED, IntPtr.Zero);
			if (handle.IsInvalid)
			{
				throw new IOException("Could not open " + path, Marshal.GetHRForLastWin32Error());
			}
			IntPtr preparsedData;
			DeviceManagementApiDeclarations.HIDP_CAPS capabilities;
			DeviceManagementApiDeclarations.HidD_GetPreparsedData(handle, out preparsedData);
			DeviceManagementApiDeclarations.HidP_GetCaps(preparsedData, out capabilities);
			DeviceManagementApiDeclarations.HidD_FreePreparsedData(preparsedData);
			mInputReportLength = capabilities.InputReportByteLength;
			mOutputReportLength = capabilities.OutputReportByteLength;
			// A buffer size of 1 leaves the file stream unbuffered: every read and write is one report.
			mDevice = new FileStream(handle, FileAccess.ReadWrite, 1, true);
		}

		#region Stream
		public override bool CanRead
		{
			get { return true; }
		}

		public override bool CanSeek
		{
			get { return false; }
		}

		public override bool CanWrite
		{
			get { return true; }
		}

		public override long Length
		{
			get { throw new NotSupportedException(); }
		}

		public override long Position
		{
			get { throw new NotSupportedException(); }
			set { throw new NotSupportedException(); }
		}

		/// <summary>Returns the frame bytes of the current input report, reading the next one when it is used up.</summary>
		public override int Read(byte[] buffer, int offset, int count)
		{
			while (mReportCount == 0)
			{
				mReport = new byte[mInputReportLength];
				if (mDevice.Read(mReport, 0, mReport.Length) <= 0)
				{
					return 0;
				}
				mReportOffset = 2;
				mReportCount = Math.Min(mReport[1], mReport.Length - 2);
			}
			int n = Math.Min(count, mReportCount);
			Array.Copy(mReport, mReportOffset, buffer, offset, n);
			mReportOffset += n;
			mReportCount -= n;
			return n;
		}

		/// <summary>Sends the bytes in as many output reports as they fill.</summary>
		public override void Write(byte[] buffer, int offset, int count)
		{
			for (int done = 0; done < count; )
			{
				byte[] report = new byte[mOutputReportLength];
				int n = Math.Min(count - done, Math.Min(byte.MaxValue, report.Length - 2));
				report[1] = (byte)n;
				Array.Copy(buffer, offset + done, report, 2, n);
				mDevice.Write(report, 0, report.Length);
				done += n;
			}
		}

		public override void Flush()
		{
			mDevice.Flush();
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			throw new NotSupportedException();
		}

		public override void SetLength(long value)
		{
			throw new NotSupportedException();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				mDevice.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
