using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using Cognex.GalnoRia.DataMan.Business.Wire;
using Authorization = Cognex.GalnoRia.DataMan.Utils.Authorization;

namespace Cognex.GalnoRia.DataMan.Business
{
	/// <summary>
	/// The program's side of the wire to one device: ManagerBase's workers call these operations.
	/// Every operation sends one command over a <see cref="WireClient"/> and waits for its reply;
	/// a rejected command throws <see cref="WireCommandException"/> (with the device's reason), a
	/// missing reply <see cref="TimeoutException"/>, a broken connection <see cref="System.IO.IOException"/>.
	/// Read results, images, live frames and firmware messages come as events. Credentials for a
	/// realm come from <see cref="Authorization"/>; when none are stored <see cref="AskForCredentials"/>
	/// is asked first. The nested event types live in SetupToolBusinessLayerEvents.cs.
	/// </summary>
	public partial class SetupToolBusinessLayer : IDisposable
	{
		#region Fields
		private static readonly object mSetupContainerLockObject = new object();
		private WireClient mWire = new WireClient();
		#endregion

		#region Events
		/// <summary>Every event the device pushes (RESULT, FRAME, FIRMWARE ...), raw.</summary>
		public event EventHandler<WireEventArgs> DeviceEventArrived;

		/// <summary>Raised when the connection breaks without Disconnect.</summary>
		public event EventHandler ConnectionLost;

		/// <summary>
		/// Asked with (address, realm) when the device wants a login and no credentials are stored;
		/// returns true once the user stored some with Authorization.Authorize.
		/// </summary>
		public Func<string, string, bool> AskForCredentials;
		#endregion

		#region Construction
		public SetupToolBusinessLayer()
		{
			mWire.CredentialsRequired = mWire_CredentialsRequired;
			mWire.ConnectionLost += mWire_ConnectionLost;
			mWire.EventArrived += mWire_EventArrived;
		}
		#endregion

		#region Properties
		/// <summary>Guards the setup container against the worker threads that fill it.</summary>
		public static object SetupContainerLockObject
		{
			get { return mSetupContainerLockObject; }
		}

		public bool Connected
		{
			get { return mWire.Connected; }
		}

		/// <summary>Milliseconds a command waits for its reply.</summary>
		public int Timeout
		{
			get { return mWire.Timeout; }
			set { mWire.Timeout = value; }
		}

		/// <summary>The wire connection itself.</summary>
		public WireClient Wire
		{
			get { return mWire; }
		}
		#endregion

		#region Connection
		/// <summary>Opens a TCP connection to host:port.</summary>
		public void Connect(string host, int port)
		{
			mWire.Connect(host, port);
		}

		/// <summary>Opens a serial connection.</summary>
		public void ConnectSerial(string portName, int baudRate)
		{
			mWire.ConnectSerial(portName, baudRate);
		}

		public void Disconnect()
		{
			mWire.Disconnect();
		}

		public void Dispose()
		{
			mWire.Disconnect();
		}

		/// <summary>Sends a raw command line ("COMMAND [text]") and returns the text of the reply.</summary>
		public string SendCommand(string commandLine)
		{
			int space = commandLine.IndexOf(' ');
			return space < 0 ? mWire.Send(commandLine, null) : mWire.Send(commandLine.Substring(0, space), commandLine.Substring(space + 1));
		}

		/// <summary>The realm the device asks logins for.</summary>
		public string GetRealm()
		{
			return mWire.Send("REALM", null);
		}
		#endregion

		#region Identity and parameters
		/// <summary>
		/// The device's identity: keys model, name, firmware, serial, mac, ip, port and featurekeys
		/// (the feature keys the device reports, comma-separated).
		/// </summary>
		public Dictionary<string, string> GetIdentity()
		{
			return ParsePairs(mWire.Send("IDENTITY", null), '\t');
		}

		/// <summary>One parameter's value by path; "unknown" when the device has never been given it.</summary>
		public string GetParameter(string path)
		{
			return mWire.Send("GET", path);
		}

		public void SetParameter(string path, string value)
		{
			mWire.Send("SET", path + "\t" + value);
		}

		/// <summary>Every parameter the device holds a value for, by path.</summary>
		public Dictionary<string, string> GetAll()
		{
			return ParsePairs(Encoding.UTF8.GetString(mWire.Send("GETALL", null, null).Payload), '\n');
		}

		/// <summary>Stores the current values so they survive a reboot.</summary>
		public void Apply()
		{
			mWire.Send("APPLY", null);
		}

		/// <summary>Resets every parameter to its default.</summary>
		public void Reset()
		{
			mWire.Send("RESET", null);
		}

		/// <summary>Reboots the device; the connection closes.</summary>
		public void Reboot()
		{
			mWire.SendLast("REBOOT", null, null);
		}
		#endregion

		#region Reading and images
		/// <summary>Trigger on or off; a read arrives as a RESULT event.</summary>
		public void Trigger(bool on)
		{
			mWire.Send("TRIGGER", on ? "ON" : "OFF");
		}

		/// <summary>One trigger; its read arrives as a RESULT event.</summary>
		public void TriggerSingle()
		{
			mWire.Send("TRIGGER", "SINGLE");
		}

		/// <summary>The last image the device took (PNG or BMP bytes).</summary>
		public byte[] GetImage()
		{
			return mWire.Send("IMAGE", null, null).Payload;
		}

		/// <summary>A part of the image, placed relative to an anchor, in a format and scale.</summary>
		public byte[] GetImageArea(string anchor, int xOffset, int yOffset, int width, int height, string format, int scale)
		{
			return mWire.Send("IMAGEAREA", string.Join(" ", new string[] { anchor, xOffset.ToString(), yOffset.ToString(), width.ToString(), height.ToString(), format, scale.ToString() }), null).Payload;
		}

		/// <summary>Live mode on or off; frames arrive as FRAME events while it is on.</summary>
		public void SetLive(bool on)
		{
			mWire.Send("LIVE", on ? "ON" : "OFF");
		}

		public int GetBufferedImageCount()
		{
			return int.Parse(mWire.Send("BUFFER", "COUNT"));
		}

		public byte[] GetBufferedImage(int slot)
		{
			return mWire.Send("BUFFER", "GET " + slot, null).Payload;
		}

		public void DeleteBufferedImages()
		{
			mWire.Send("BUFFER", "DELETE");
		}
		#endregion

		#region Training, tuning, formatting
		/// <summary>Trains the code in the current image (or the given image file name).</summary>
		public void Train(string imageFileName)
		{
			mWire.Send("TRAIN", imageFileName);
		}

		/// <summary>Deletes training data ("ALL" or one symbology).</summary>
		public void DeleteTraining(string what)
		{
			mWire.Send("TRAIN", "DELETE " + what);
		}

		public void StartTuning()
		{
			mWire.Send("TUNE", "START");
		}

		public void CancelTuning()
		{
			mWire.Send("TUNE", "CANCEL");
		}

		/// <summary>Formats the last read again; the result arrives as a RESULT event.</summary>
		public void FormattingTest()
		{
			mWire.Send("FORMATTEST", null);
		}

		public string GetScript(string scriptType)
		{
			return Encoding.UTF8.GetString(mWire.Send("SCRIPT", "GET " + scriptType, null).Payload);
		}

		public void PutScript(string scriptType, string script)
		{
			mWire.Send("SCRIPT", "PUT " + scriptType, Encoding.UTF8.GetBytes(script));
		}
		#endregion

		#region Files: configuration, firmware, licences, log
		public byte[] GetConfiguration()
		{
			return mWire.Send("CONFIG", "GET", null).Payload;
		}

		public void PutConfiguration(byte[] configuration)
		{
			mWire.Send("CONFIG", "PUT", configuration);
		}

		/// <summary>
		/// Uploads a firmware file; stage messages arrive as FIRMWARE events. Returns the new version
		/// and the seconds until the device has rebooted; the device reboots and the connection closes
		/// (a file the device refuses leaves it open).
		/// </summary>
		public string UploadFirmware(string fileName, byte[] firmware, out int secondsToReboot)
		{
			string[] reply = mWire.SendLast("FIRMWARE", fileName, firmware).Text.Split(' ');
			secondsToReboot = reply.Length > 1 ? int.Parse(reply[1]) : 0;
			return reply[0];
		}

		/// <summary>Sends a licence key to the device, which decides on it.</summary>
		public void UploadLicenseKey(string licenseKey)
		{
			mWire.Send("LICENSE", "KEY " + licenseKey);
		}

		/// <summary>Sends a licence file to the device, which decides on it.</summary>
		public void UploadLicenseFile(byte[] licenseFile)
		{
			mWire.Send("LICENSE", "FILE", licenseFile);
		}

		public string GetDeviceLog()
		{
			return Encoding.UTF8.GetString(mWire.Send("LOG", "GET", null).Payload);
		}

		public void DeleteDeviceLog()
		{
			mWire.Send("LOG", "DELETE");
		}
		#endregion

		#region Handlers
		private bool mWire_CredentialsRequired(string realm, out string user, out string password)
		{
			NetworkCredential credential = Authorization.GetCredential(mWire.Address, realm);
			if (credential == null && AskForCredentials != null && AskForCredentials(mWire.Address, realm))
			{
				credential = Authorization.GetCredential(mWire.Address, realm);
			}
			user = credential == null ? null : credential.UserName;
			password = credential == null ? null : credential.Password;
			return credential != null;
		}

		private void mWire_ConnectionLost(object sender, EventArgs e)
		{
			if (ConnectionLost != null)
			{
				ConnectionLost(this, e);
			}
		}

		private void mWire_EventArrived(object sender, WireEventArgs e)
		{
			if (DeviceEventArrived != null)
			{
				DeviceEventArrived(this, e);
			}
		}

		private static Dictionary<string, string> ParsePairs(string text, char separator)
		{
			Dictionary<string, string> pairs = new Dictionary<string, string>();
			foreach (string pair in text.Split(separator))
			{
				int split = separator == '\t' ? pair.IndexOf('=') : pair.IndexOf('\t');
				if (split > 0)
				{
					pairs[pair.Substring(0, split)] = pair.Substring(split + 1);
				}
			}
			return pairs;
		}
		#endregion
	}
}
