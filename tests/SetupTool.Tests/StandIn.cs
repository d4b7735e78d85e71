using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.Data;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UI;
using Cognex.GalnoRia.DataMan.UIBase;
using Xunit;

// The test classes run one after another: Mono's WinForms deadlocks when controls are made and pumped
// on several threads at once, and the tests share the user's registry and the UI language.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SetupTool.Tests
{
	/// <summary>
	/// Runs the device stand-in (Reader.exe beside the tests) on free loopback ports until disposed and
	/// connects managers to it (they are disposed with it); holds the wait and pump helpers of the tests.
	/// While it runs, this thread has the window's synchronization context, as the program's window
	/// thread has it: the managers and panes made here get the device's events on this thread, which
	/// pumps the window messages in WaitFor. A fault on this thread fails the next wait or the disposal.
	/// </summary>
	public sealed class StandIn : IDisposable
	{
		public readonly IPAddress Address;
		public readonly int Port;
		public readonly int DiscoveryPort;
		private readonly Process mProcess;
		private readonly string mCodes = Path.GetTempFileName();
		private readonly List<ManagerBase> mManagers = new List<ManagerBase>();
		private readonly SynchronizationContext mContext = SynchronizationContext.Current;
		private readonly System.Windows.Forms.Timer mBoxes = new System.Windows.Forms.Timer();
		private List<Form> mOpenBoxes = new List<Form>();
		private static Exception sFault;

		/// <summary>A DM8600 that reads the codes ABC123 and XYZ789 in turn.</summary>
		public StandIn() : this("DM8600", "", "ABC123", "XYZ789")
		{
		}

		/// <summary>
		/// A stand-in of the device type with more command-line arguments (e.g. "--name line-7"), reading
		/// the codes in turn (with none, every read misses); it answers discovery on DiscoveryPort.
		/// </summary>
		public StandIn(string deviceType, string options, params string[] codes) : this(IPAddress.Loopback, deviceType, options, codes)
		{
		}

		/// <summary>A stand-in as above that listens on the given loopback address (e.g. 127.0.0.2).</summary>
		public StandIn(IPAddress address, string deviceType, string options, params string[] codes)
		{
			Address = address;
			Port = FreeTcpPort(address);
			File.WriteAllLines(mCodes, codes);
			using (UdpClient udp = new UdpClient(new IPEndPoint(address, 0)))
				DiscoveryPort = ((IPEndPoint)udp.Client.LocalEndPoint).Port;
			string exe = Path.Combine(Path.GetDirectoryName(typeof(StandIn).Assembly.Location), "Reader.exe");
			string arguments = "--port " + Port + " --address " + address + " --type " + deviceType + " --codes \"" + mCodes + "\" --discovery-port " + DiscoveryPort + " " + options;
			bool mono = Type.GetType("Mono.Runtime") != null;
			ProcessStartInfo psi = new ProcessStartInfo(mono ? "mono" : exe, mono ? "\"" + exe + "\" " + arguments : arguments);
			psi.UseShellExecute = false;
			psi.RedirectStandardOutput = true;
			mProcess = Process.Start(psi);
			Assert.StartsWith("reader listening", mProcess.StandardOutput.ReadLine());
			// Discovery is answered on a thread of its own that may not listen yet: wait until it answers.
			byte[] discover = Encoding.UTF8.GetBytes("DISCOVER");
			using (UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
			{
				udp.Client.ReceiveTimeout = 100;
				for (int i = 0; ; i++)
				{
					udp.Send(discover, discover.Length, new IPEndPoint(address, DiscoveryPort));
					try
					{
						IPEndPoint from = null;
						udp.Receive(ref from);
						break;
					}
					catch (SocketException)
					{
						if (i == 100)
							Dispose();
						Assert.True(i < 100, "the stand-in does not answer discovery");
						Thread.Sleep(50);
					}
				}
			}
			SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
			Application.ThreadException += Fault;
			// A modal window still open at two ticks (such as the program's box telling of a fault on
			// this thread) is closed, so that a wait ends within its limit.
			mBoxes.Interval = 30000;
			mBoxes.Tick += delegate
			{
				List<Form> open = new List<Form>();
				foreach (Form form in Application.OpenForms)
					if (form.Modal)
						open.Add(form);
				foreach (Form form in open)
					if (mOpenBoxes.Contains(form))
						form.Close();
				mOpenBoxes = open;
			};
			mBoxes.Start();
		}

		/// <summary>Sets a value on the device directly, as another program would.</summary>
		public void Set(string path, string value)
		{
			using (SetupToolBusinessLayer layer = new SetupToolBusinessLayer())
			{
				layer.Connect(Address.ToString(), Port);
				layer.SetParameter(path, value);
			}
		}

		/// <summary>
		/// Makes the program's shipped configuration (beside the tests; the runner's own is the one a
		/// main window reads here) the one read from now on, its discovery pointed at this stand-in.
		/// </summary>
		public void PointConfiguration()
		{
			System.Configuration.Configuration shipped = ConfigurationManager.OpenExeConfiguration(typeof(FormMain).Assembly.Location);
			shipped.AppSettings.Settings["DiscoveryAddress"].Value = Address.ToString();
			shipped.AppSettings.Settings["DiscoveryPort"].Value = DiscoveryPort.ToString();
			object system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
			system.GetType().GetField("cfg", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(system, shipped);
		}

		/// <summary>Connects the manager (a new one when none is given) and waits until it has the device's trees.</summary>
		public ManagerBase Connect(ManagerBase manager = null)
		{
			manager = manager ?? new ManagerBase();
			Assert.Null(TryConnect(manager));
			Assert.True(manager.Connected);
			return manager;
		}

		/// <summary>Connects the manager and waits for the end: null when it connected, else the failure (see Run).</summary>
		public string TryConnect(ManagerBase manager)
		{
			mManagers.Add(manager);
			ConnectionParameters cp = new ConnectionParameters();
			cp.ConnectionMethod = ConnectionMethod.Network;
			cp.IPAddress = Address;
			cp.HttpPortNumber = Port;
			return Run(manager.GetConnectAndDownloadWorker(cp, DeviceConnectionType.nothingSpecial));
		}

		/// <summary>The values the device holds for the paths, as a fresh connection reads them.</summary>
		public string[] OnDevice(params string[] paths)
		{
			ManagerBase fresh = Connect();
			string[] values = new string[paths.Length];
			for (int i = 0; i < paths.Length; i++)
				values[i] = fresh.CurrentParameter(paths[i]).ValueString;
			fresh.Dispose();
			return values;
		}

		/// <summary>Applies the manager's changes and returns the values as a fresh connection reads them.</summary>
		public string[] ApplyAndReadBack(ManagerBase manager, params string[] paths)
		{
			// Window messages still queued (a late activation or focus change of a shown form)
			// are handled first: a value they set would otherwise come after the apply.
			for (int i = 0; i < 5; i++)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			Apply(manager);
			return OnDevice(paths);
		}

		/// <summary>Ends the stand-in's process, as a device that goes away.</summary>
		public void Kill()
		{
			if (!mProcess.HasExited)
			{
				mProcess.Kill();
				mProcess.WaitForExit(5000);
			}
		}

		public void Dispose()
		{
			foreach (ManagerBase manager in mManagers)
				manager.Dispose();
			Kill();
			File.Delete(mCodes);
			mBoxes.Dispose();
			Application.ThreadException -= Fault;
			SynchronizationContext.SetSynchronizationContext(mContext);
			CheckFault();
		}

		/// <summary>Keeps a fault this thread reported (Application.ThreadException) for the next check.</summary>
		private static void Fault(object sender, ThreadExceptionEventArgs e)
		{
			sFault = e.Exception;
		}

		/// <summary>Fails with the fault this thread reported since the last check, if any.</summary>
		private static void CheckFault()
		{
			Exception fault = sFault;
			sFault = null;
			Assert.True(fault == null, "a fault on the window's thread: " + fault);
		}

		/// <summary>A free TCP port of the loopback address (127.0.0.1 unless given).</summary>
		public static int FreeTcpPort(IPAddress address = null)
		{
			TcpListener listener = new TcpListener(address ?? IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		/// <summary>
		/// Runs the worker and waits for its end; null when it completed, else the Failed message (or
		/// "cancelled"). Its events run on its own thread: under Mono every WinForms context posts to one
		/// shared thread, which another test class may be holding.
		/// </summary>
		public static string Run(WorkerThreadBase worker)
		{
			string outcome = "no end";
			bool ended = false;
			worker.Completed += delegate { outcome = null; ended = true; };
			worker.Cancelled += delegate { outcome = "cancelled"; ended = true; };
			worker.Failed += delegate(object sender, TaskMessageArgs e) { outcome = e.Message ?? ""; ended = true; };
			SynchronizationContext context = SynchronizationContext.Current;
			SynchronizationContext.SetSynchronizationContext(null);
			worker.StartWorker();
			SynchronizationContext.SetSynchronizationContext(context);
			WaitFor(delegate { return ended; });
			return outcome;
		}

		/// <summary>Applies the manager's changes and waits until the worker has ended.</summary>
		public static void Apply(ManagerBase manager)
		{
			Assert.Null(Run(manager.GetApplyWorker()));
			Assert.False(manager.AnyParameterChanges);
		}

		/// <summary>
		/// Pumps the message loop until the condition holds (at most 60 s: on a slow or shared machine a
		/// connection that builds the main window's panes takes more than 20 s).
		/// </summary>
		public static void WaitFor(Func<bool> condition)
		{
			DateTime end = DateTime.Now.AddSeconds(60);
			while (!condition() && DateTime.Now < end)
			{
				Application.DoEvents();
				CheckFault();
				Thread.Sleep(20);
			}
			Assert.True(condition(), "timed out");
		}

		public static T Find<T>(Control parent, string name) where T : Control
		{
			Control[] found = parent.Controls.Find(name, true);
			Assert.True(found.Length > 0, name);
			return (T)found[0];
		}

		/// <summary>Leaves a control, as moving the focus away does.</summary>
		public static void Leave(Control control)
		{
			typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
		}

		/// <summary>Shows a pane or dialog in a window of its own, as the main window hosts it.</summary>
		public static Form Host(Control content)
		{
			Form host = new Form();
			host.Controls.Add(content);
			host.Show();
			Application.DoEvents();
			return host;
		}
	}
}
