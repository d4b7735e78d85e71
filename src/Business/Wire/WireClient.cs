using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Microsoft.Win32.SafeHandles;

namespace Cognex.GalnoRia.DataMan.Business.Wire
{
	/// <summary>
	/// The connection to one device. The wire protocol is plain text lines (UTF-8), each frame one
	/// header line followed by a binary payload of the length the header gives:
	/// request "&lt;id&gt; &lt;COMMAND&gt; &lt;len&gt; [text]", reply "&lt;id&gt; OK|ERR|AUTH &lt;len&gt; [text]",
	/// pushed event "* &lt;EVENT&gt; &lt;len&gt; [text]". One command gets one reply; events (read
	/// results, live frames, firmware stages) come at any time and are raised in arrival order on a
	/// thread of their own, so a handler may send commands.
	/// </summary>
	public class WireClient : IDisposable
	{
		#region Types
		/// <summary>A request waiting for its reply.</summary>
		private class Pending
		{
			public readonly ManualResetEvent Done = new ManualResetEvent(false);
			public string Status;
			public string Text;
			public byte[] Payload;
		}

		/// <summary>A descriptor to wait on with poll (Events 1: something to read).</summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct PollFd
		{
			public int Fd;
			public short Events;
			public short Revents;
		}
		#endregion

		#region Fields
		/// <summary>The port a device listens on when none is given.</summary>
		public const int DefaultPort = 80;

		private Stream mStream;
		private Stream mOutput;
		private TcpClient mTcp;
		private SerialPort mSerial;
		/// <summary>The reading end of a pseudo-terminal opened as a file (see ConnectSerial).</summary>
		private SafeFileHandle mPty;
		private Thread mReader;
		private readonly Dictionary<int, Pending> mPending = new Dictionary<int, Pending>();
		private readonly object mWriteLock = new object();
		private BlockingCollection<WireEventArgs> mEvents;
		private Timer mKeepAlive;
		/// <summary>Command ids count across connections: a late reply to an earlier connection on the same port never matches a command of this one.</summary>
		private static int mNextId;
		private volatile bool mConnected;
		private volatile bool mCloseExpected;
		private DateTime mLastTraffic;
		private string mAddress = "";
		private int mTimeout = 10000;
		private int mKeepAliveInterval = 5000;
		#endregion

		#region Events
		/// <summary>Raised for every event the device pushes.</summary>
		public event EventHandler<WireEventArgs> EventArrived;

		/// <summary>Raised once when the connection breaks without Disconnect being called.</summary>
		public event EventHandler ConnectionLost;

		/// <summary>
		/// Asked when the device wants a login for a realm; returns false when no credentials are
		/// known, and the command then fails with a <see cref="WireAuthorizationException"/>.
		/// </summary>
		public WireCredentialsHandler CredentialsRequired;
		#endregion

		#region Properties
		/// <summary>Milliseconds a command waits for its reply.</summary>
		public int Timeout
		{
			get { return mTimeout; }
			set { mTimeout = value; }
		}

		/// <summary>Milliseconds of silence after which the connection is probed with PING.</summary>
		public int KeepAliveInterval
		{
			get { return mKeepAliveInterval; }
			set { mKeepAliveInterval = value; }
		}

		public bool Connected
		{
			get { return mConnected; }
		}

		/// <summary>Host name/IP address or serial port name of the device (the key of its realm).</summary>
		public string Address
		{
			get { return mAddress; }
		}
		#endregion

		#region Connect and disconnect
		/// <summary>Opens a TCP connection to host:port.</summary>
		public void Connect(string host, int port)
		{
			TcpClient tcp = new TcpClient();
			IAsyncResult ar = tcp.BeginConnect(host, port, null, null);
			if (!ar.AsyncWaitHandle.WaitOne(mTimeout))
			{
				tcp.Close();
				throw new TimeoutException("No answer from " + host + ":" + port);
			}
			tcp.EndConnect(ar);
			tcp.NoDelay = true;
			mTcp = tcp;
			Start(tcp.GetStream(), tcp.GetStream(), host);
		}

		/// <summary>
		/// Opens a serial connection. A pseudo-terminal (which refuses the line-signal settings of a
		/// serial port) is opened as a plain file.
		/// </summary>
		public void ConnectSerial(string portName, int baudRate)
		{
			SerialPort serial = new SerialPort(portName, baudRate);
			// Reads return now and then so that the read loop sees a close (see ReadSome).
			serial.ReadTimeout = 200;
			try
			{
				serial.Open();
			}
			catch (IOException)
			{
				if (!File.Exists(portName))
				{
					throw;
				}
				// One stream each way: a file stream takes no read and write at once. Its handle, once
				// taken, leaves the reading one unbuffered, so a wait on the handle sees every byte not read.
				FileStream input = new FileStream(portName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
				mPty = input.SafeFileHandle;
				Start(input, new FileStream(portName, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1), portName);
				return;
			}
			mSerial = serial;
			Start(serial.BaseStream, serial.BaseStream, portName);
		}

		/// <summary>Opens a connection to a HID device by its path; the frames travel in its reports (see HidStream).</summary>
		public void ConnectHid(string path)
		{
			HidStream device = new HidStream(path);
			Start(device, device, path);
		}

		private void Start(Stream input, Stream output, string address)
		{
			mStream = input;
			mOutput = output;
			mAddress = address;
			mLastTraffic = DateTime.Now;
			mConnected = true;
			mCloseExpected = false;
			mEvents = new BlockingCollection<WireEventArgs>();
			mReader = new Thread(ReadLoop) { IsBackground = true, Name = "wire reader" };
			mReader.Start();
			new Thread(DispatchLoop) { IsBackground = true, Name = "wire events" }.Start();
			mKeepAlive = new Timer(KeepAlive, null, mKeepAliveInterval, mKeepAliveInterval);
		}

		/// <summary>Closes the connection; ConnectionLost is not raised.</summary>
		public void Disconnect()
		{
			Close(false);
		}

		public void Dispose()
		{
			Close(false);
		}

		private void Close(bool lost)
		{
			lock (mPending)
			{
				if (!mConnected)
				{
					return;
				}
				mConnected = false;
				foreach (Pending p in mPending.Values)
				{
					p.Done.Set();
				}
				mPending.Clear();
			}
			mKeepAlive.Dispose();
			mEvents.CompleteAdding();
			// A serial port or pseudo-terminal is closed by the read loop once its read has returned:
			// closed under a blocked read, that read would still take what comes next, and its
			// descriptor could be given to another connection. A close waits for that, so that the
			// next connection to the port is its only reader.
			if ((mSerial != null || mPty != null) && Thread.CurrentThread != mReader)
			{
				mReader.Join(1000);
			}
			if (mSerial == null && mPty == null)
			{
				try
				{
					mStream.Close();
					mOutput.Close();
				}
				catch (IOException)
				{
				}
			}
			if (mTcp != null)
			{
				mTcp.Close();
			}
			if (lost && !mCloseExpected && ConnectionLost != null)
			{
				ConnectionLost(this, EventArgs.Empty);
			}
		}
		#endregion

		#region Commands
		/// <summary>
		/// Sends one command and waits for its reply. Throws <see cref="WireCommandException"/> when
		/// the device rejects it, <see cref="TimeoutException"/> when no reply comes in time and
		/// <see cref="IOException"/> when the connection is closed or lost.
		/// </summary>
		public WireReply Send(string command, string text, byte[] payload)
		{
			Pending reply = Exchange(command, text, payload);
			if (reply.Status == "AUTH")
			{
				string user, password;
				if (CredentialsRequired == null || !CredentialsRequired(reply.Text, out user, out password) ||
					Exchange("LOGIN", user + "\t" + password, null).Status != "OK")
				{
					// A refused login forgets the credentials, so that the next try asks for others.
					Utils.Authorization.Unauthorize(mAddress, reply.Text);
					throw new WireAuthorizationException(command, reply.Text);
				}
				reply = Exchange(command, text, payload);
			}
			if (reply.Status == "ERR")
			{
				throw new WireCommandException(command, reply.Text);
			}
			if (reply.Status != "OK")
			{
				throw new WireAuthorizationException(command, reply.Text);
			}
			return new WireReply(reply.Text, reply.Payload);
		}

		/// <summary>
		/// Sends a command after which the device closes the connection (reboot, firmware), then
		/// disconnects; the close does not count as a lost connection. A command the device refuses
		/// leaves the connection open.
		/// </summary>
		public WireReply SendLast(string command, string text, byte[] payload)
		{
			mCloseExpected = true;
			bool refused = false;
			try
			{
				return Send(command, text, payload);
			}
			catch (WireCommandException)
			{
				refused = true;
				mCloseExpected = false;
				throw;
			}
			finally
			{
				if (!refused)
				{
					Close(false);
				}
			}
		}

		/// <summary>Sends a command without payload and returns the text of its reply.</summary>
		public string Send(string command, string text)
		{
			return Send(command, text, null).Text;
		}

		private Pending Exchange(string command, string text, byte[] payload)
		{
			Pending pending = new Pending();
			int id = Interlocked.Increment(ref mNextId);
			lock (mPending)
			{
				if (!mConnected)
				{
					throw new IOException("Not connected");
				}
				mPending[id] = pending;
			}
			payload = payload ?? new byte[0];
			byte[] head = Encoding.UTF8.GetBytes(id + " " + command + " " + payload.Length + (string.IsNullOrEmpty(text) ? "" : " " + text) + "\n");
			try
			{
				lock (mWriteLock)
				{
					mOutput.Write(head, 0, head.Length);
					mOutput.Write(payload, 0, payload.Length);
					mOutput.Flush();
				}
				mLastTraffic = DateTime.Now;
			}
			catch (Exception ex)
			{
				if (ex is IOException || ex is ObjectDisposedException || ex is InvalidOperationException)
				{
					Close(true);
					throw new IOException("Connection lost", ex);
				}
				throw;
			}
			bool answered = pending.Done.WaitOne(mTimeout);
			lock (mPending)
			{
				mPending.Remove(id);
			}
			if (!answered)
			{
				throw new TimeoutException("No reply to " + command);
			}
			if (pending.Status == null)
			{
				throw new IOException("Connection lost");
			}
			return pending;
		}

		private void KeepAlive(object state)
		{
			if (mConnected && (DateTime.Now - mLastTraffic).TotalMilliseconds >= mKeepAliveInterval)
			{
				try
				{
					Send("PING", null);
				}
				catch (TimeoutException)
				{
					Close(true);
				}
				catch (IOException)
				{
				}
			}
		}
		#endregion

		#region Reading
		private void ReadLoop()
		{
			try
			{
				while (true)
				{
					string line = ReadLine();
					string[] head = line.Split(new char[] { ' ' }, 4);
					byte[] payload = ReadBytes(int.Parse(head[2]));
					string text = head.Length > 3 ? head[3] : "";
					mLastTraffic = DateTime.Now;
					if (head[0] == "*")
					{
						mEvents.Add(new WireEventArgs(head[1], text, payload));
						continue;
					}
					lock (mPending)
					{
						Pending pending;
						if (mPending.TryGetValue(int.Parse(head[0]), out pending))
						{
							pending.Text = text;
							pending.Payload = payload;
							pending.Status = head[1];
							pending.Done.Set();
						}
					}
				}
			}
			catch (Exception)
			{
				// End of stream, a broken socket or a garbled frame: the connection is gone.
			}
			if (mSerial != null)
			{
				mSerial.Close();
			}
			else if (mPty != null)
			{
				mStream.Close();
				mOutput.Close();
			}
			ThreadPool.QueueUserWorkItem(delegate { Close(true); });
		}

		private void DispatchLoop()
		{
			foreach (WireEventArgs e in mEvents.GetConsumingEnumerable())
			{
				if (EventArrived != null)
				{
					EventArrived(this, e);
				}
			}
		}

		private string ReadLine()
		{
			MemoryStream line = new MemoryStream();
			byte[] one = new byte[1];
			while (true)
			{
				int b = ReadSome(one, 0, 1) > 0 ? one[0] : -1;
				if (b < 0)
				{
					throw new IOException("Connection closed");
				}
				if (b == '\n')
				{
					return Encoding.UTF8.GetString(line.ToArray()).TrimEnd('\r');
				}
				line.WriteByte((byte)b);
			}
		}

		/// <summary>
		/// Reads what has come; a serial read that times out, or a pseudo-terminal that has had
		/// nothing to read for 200 ms, is tried again while connected.
		/// </summary>
		private int ReadSome(byte[] buffer, int offset, int count)
		{
			while (true)
			{
				try
				{
					if (mPty != null && !Readable(mPty))
					{
						throw new TimeoutException();
					}
					return mStream.Read(buffer, offset, count);
				}
				catch (TimeoutException)
				{
					if (!mConnected)
					{
						return 0;
					}
				}
			}
		}

		/// <summary>Whether the handle has something to read (or is hung up) within 200 ms.</summary>
		private static bool Readable(SafeFileHandle handle)
		{
			PollFd[] fds = { new PollFd { Fd = (int)handle.DangerousGetHandle(), Events = 1 } };
			return poll(fds, (UIntPtr)1, 200) > 0;
		}

		[DllImport("libc")]
		private static extern int poll([In, Out] PollFd[] fds, UIntPtr count, int timeout);

		private byte[] ReadBytes(int count)
		{
			byte[] data = new byte[count];
			int done = 0;
			while (done < count)
			{
				int n = ReadSome(data, done, count - done);
				if (n <= 0)
				{
					throw new IOException("Connection closed");
				}
				done += n;
			}
			return data;
		}
		#endregion
	}

	/// <summary>The text and payload of a device's reply.</summary>
	public class WireReply
	{
		private readonly string mText;
		private readonly byte[] mPayload;

		public WireReply(string text, byte[] payload)
		{
			mText = text;
			mPayload = payload;
		}

		public string Text
		{
			get { return mText; }
		}

		public byte[] Payload
		{
			get { return mPayload; }
		}
	}

	/// <summary>An event pushed by the device: its name, text and payload.</summary>
	public class WireEventArgs : EventArgs
	{
		private readonly string mName;
		private readonly string mText;
		private readonly byte[] mPayload;

		public WireEventArgs(string name, string text, byte[] payload)
		{
			mName = name;
			mText = text;
			mPayload = payload;
		}

		public string Name
		{
			get { return mName; }
		}

		public string Text
		{
			get { return mText; }
		}

		public byte[] Payload
		{
			get { return mPayload; }
		}
	}

	/// <summary>Supplies the credentials for a realm; false when there are none.</summary>
	public delegate bool WireCredentialsHandler(string realm, out string user, out string password);

	/// <summary>The device rejected a command; the message is the device's own reason.</summary>
	public class WireCommandException : Exception
	{
		private readonly string mCommand;

		public WireCommandException(string command, string message)
			: base(message)
		{
			mCommand = command;
		}

		/// <summary>The command the device rejected.</summary>
		public string Command
		{
			get { return mCommand; }
		}
	}

	/// <summary>The device asked for a login to its realm and none was given or accepted.</summary>
	public class WireAuthorizationException : WireCommandException
	{
		public WireAuthorizationException(string command, string realm)
			: base(command, realm)
		{
		}

		/// <summary>The realm the device named.</summary>
		public string Realm
		{
			get { return Message; }
		}
	}
}
