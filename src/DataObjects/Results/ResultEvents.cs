using System;

namespace Cognex.GalnoRia.DataMan.DataObjects
{
	#region Replies and messages from the device

	/// <summary>
	/// A reply or event message from the device: a reason code and its text (e.g. the error text
	/// of a rejected command, or the message of a lost connection).
	/// </summary>
	public class HttpPutCodeResult : EventArgs
	{
		/// <summary>Reason code of a reply or event.</summary>
		public enum Result
		{
			ResultOk,
			/// <summary>The device refused the command; Content holds its reason.</summary>
			CommandRejected,
			WifiReaderOffline,
			LostConnectionToFtp,
			CODE_RESULT_WIFI_CPM_EVENT_UNASSOCIATED
		}

		public Result Reason { get; private set; }
		public string Content { get; private set; }

		public HttpPutCodeResult(Result reason, string content)
		{
			Reason = reason;
			Content = content ?? "";
		}
	}

	public delegate void HttpPutCodeHandler(object sender, HttpPutCodeResult e);

	/// <summary>The status XML the device sent.</summary>
	public class HttpPutStatusXmlEventArgs : EventArgs
	{
		public string StatusXml { get; private set; }

		public HttpPutStatusXmlEventArgs(string statusXml)
		{
			StatusXml = statusXml;
		}
	}

	/// <summary>Phase of an image upload to an FTP server.</summary>
	public enum HttpFtpImageUploadStatus
	{
		Starting,
		Finishing,
		Failed
	}

	/// <summary>Progress of an image upload to an FTP server.</summary>
	public class HttpFtpImageUploadProgreesEventArgs : EventArgs
	{
		public HttpFtpImageUploadStatus Status { get; private set; }
		public string ImageFileName { get; private set; }
		/// <summary>Images still to upload after this one.</summary>
		public int ImagesLeft { get; private set; }

		public HttpFtpImageUploadProgreesEventArgs(HttpFtpImageUploadStatus status, string imageFileName, int imagesLeft)
		{
			Status = status;
			ImageFileName = imageFileName;
			ImagesLeft = imagesLeft;
		}
	}

	public delegate void HttpFtpImageUploadProgressHandler(object sender, HttpFtpImageUploadProgreesEventArgs e);

	/// <summary>
	/// A request to create licence files with an external program and upload them: the program,
	/// one argument line per file, and the name and extension of the files it writes.
	/// </summary>
	public class LicenseBitUploadRequestEventArgs : EventArgs
	{
		public string ExtBinaryFileName { get; private set; }
		public string[] ArgumentsArray { get; private set; }
		public string LicenseFileName { get; private set; }
		public string LicenseFileExt { get; private set; }
		/// <summary>True when the files are added to the device's licences rather than replacing them.</summary>
		public bool IncrementalInstall { get; private set; }

		public LicenseBitUploadRequestEventArgs(string extBinaryFileName, string[] argumentsArray, string licenseFileName,
			string licenseFileExt, bool incrementalInstall)
		{
			ExtBinaryFileName = extBinaryFileName;
			ArgumentsArray = argumentsArray;
			LicenseFileName = licenseFileName;
			LicenseFileExt = licenseFileExt;
			IncrementalInstall = incrementalInstall;
		}
	}

	public delegate void LicenseBitUploadRequestHandler(object sender, LicenseBitUploadRequestEventArgs e);

	#endregion

	#region Training and trigger state

	/// <summary>Event data carrying one bool.</summary>
	public class BooleanEventArgs : EventArgs
	{
		public bool Value { get; private set; }

		public BooleanEventArgs(bool value)
		{
			Value = value;
		}
	}

	public delegate void BooleanHandler(object sender, BooleanEventArgs e);

	/// <summary>Whether code and image training are possible now.</summary>
	public class CanTrainChangedEventArgs : EventArgs
	{
		public bool CanTrainCode { get; private set; }
		public bool CanTrainImage { get; private set; }

		public CanTrainChangedEventArgs(bool canTrainCode, bool canTrainImage)
		{
			CanTrainCode = canTrainCode;
			CanTrainImage = canTrainImage;
		}
	}

	public delegate void CanTrainChangedEventHandler(object sender, CanTrainChangedEventArgs e);

	/// <summary>The text describing what the device is trained on.</summary>
	public class TrainedStateChangedEventArgs : EventArgs
	{
		public string TrainStateText { get; private set; }

		public TrainedStateChangedEventArgs(string trainStateText)
		{
			TrainStateText = trainStateText;
		}
	}

	public delegate void TrainedStateChangedEventHandler(object sender, TrainedStateChangedEventArgs eventArgs);

	/// <summary>The new value of the trigger type parameter.</summary>
	public class TriggerTypeChangedEventArgs : EventArgs
	{
		public int TriggerType { get; private set; }

		public TriggerTypeChangedEventArgs(int triggerType)
		{
			TriggerType = triggerType;
		}
	}

	public delegate void TriggerTypeChangedHandler(object sender, TriggerTypeChangedEventArgs e);

	#endregion
}
