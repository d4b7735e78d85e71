using System;
using System.IO;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UIBase
{
	/// <summary>
	/// The application-wide manager behind the main window: the manager of the current
	/// connection, device discovery, message boxes (which can be muted while a device reboots),
	/// the reconnect timers, the string table in use and the settings folder. Create it on the UI
	/// thread; the main window handles the timers' Tick events.
	/// </summary>
	public class MainGuiManager : IMainGuiManager, IDisposable
	{
		#region Fields

		private readonly DiscoveryManager mDiscoveryManager;
		private readonly Timer mTimerReconnect = new Timer();
		private readonly Timer mTimerReconnectProgressDialog = new Timer();
		private ManagerBase mManager;
		private ManagerBase mSelectedManager;
		private string mCurrentResourceBase = string.Empty;
		private volatile bool mShowMessageBoxesEnabled = true;
		private int mMessageBoxesShowing;
		private bool mAllPanes;
		private bool mUploadMultipleFiles;

		#endregion

		#region Constructors

		/// <summary>A manager using the given discovery (made from the program's settings).</summary>
		public MainGuiManager(DiscoveryManager discoveryManager)
		{
			mDiscoveryManager = discoveryManager;
		}

		#endregion

		#region Events

		public event ProgressReportHandler IncomingDataProgressChanged;

		/// <summary>CreateNewConnection made a new manager (Manager).</summary>
		public event EventHandler ManagerCreated;

		#endregion

		#region Properties

		public DiscoveryManager DiscoveryManager
		{
			get { return mDiscoveryManager; }
		}

		/// <summary>The manager of the current (or last) connection; null before the first.</summary>
		public ManagerBase Manager
		{
			get { return mManager; }
		}

		/// <summary>The device the window shows (see SelectDevice); null while none.</summary>
		public ManagerBase SelectedDevice
		{
			get { return mSelectedManager; }
		}

		public bool AllPanes
		{
			get { return mAllPanes; }
			set { mAllPanes = value; }
		}

		/// <summary>True when several image files dropped on the window are uploaded one after another.</summary>
		public bool UploadMultipleFiles
		{
			get { return mUploadMultipleFiles; }
			set { mUploadMultipleFiles = value; }
		}

		/// <summary>While false, ShowMessageBox shows nothing and returns DialogResult.None.</summary>
		public bool ShowMessageBoxesEnabled
		{
			get { return mShowMessageBoxesEnabled; }
			set { mShowMessageBoxesEnabled = value; }
		}

		/// <summary>True while a box of ShowMessageBox is open.</summary>
		public bool ShowingAMessageBox
		{
			get { return mMessageBoxesShowing > 0; }
		}

		public string CurrentResourceBase
		{
			get { return mCurrentResourceBase; }
		}

		/// <summary>The settings folder of this program version, below the user's application data.</summary>
		public string VersionSpecificAppSettingsFolder
		{
			get
			{
				string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
					CompanySpecificResources.ApplicationDataFolder.Replace('\\', Path.DirectorySeparatorChar));
				return Path.Combine(folder, Application.ProductVersion);
			}
		}

		/// <summary>Ticks once when the time of StartTimerReconnect is up.</summary>
		public Timer TimerReconnect
		{
			get { return mTimerReconnect; }
		}

		/// <summary>Ticks once when the time of StartTimerReconnectProgressDialog is up.</summary>
		public Timer TimerReconnectProgressDialog
		{
			get { return mTimerReconnectProgressDialog; }
		}

		#endregion

		#region Public methods

		/// <summary>Disposes the last manager and makes a new one (told by ManagerCreated).</summary>
		public void CreateNewConnection()
		{
			CloseConnection();
			mManager = new ManagerBase();
			EventHandler handler = ManagerCreated;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		/// <summary>Closes the current manager's connection and lets go of it.</summary>
		public void CloseConnection()
		{
			ManagerBase manager = mManager;
			if (manager == null)
				return;
			if (manager == mSelectedManager)
				SelectDevice(null);
			manager.Dispose();
		}

		/// <summary>Makes manager the device the window shows: its incoming data progress is passed on, discovery lists it as connected.</summary>
		public void SelectDevice(ManagerBase manager)
		{
			if (mSelectedManager != null)
				mSelectedManager.GeneralProgressChanged -= manager_GeneralProgressChanged;
			mSelectedManager = manager;
			if (manager == null)
				return;
			manager.GeneralProgressChanged += manager_GeneralProgressChanged;
			if (mDiscoveryManager != null)
				mDiscoveryManager.UpdateConnectedDeviceInfo(manager);
		}

		public void SetResourceBase(string resourceBase)
		{
			mCurrentResourceBase = resourceBase;
		}

		/// <summary>Starts the reconnect timer; TimerReconnect ticks after ms milliseconds.</summary>
		public void StartTimerReconnect(int ms)
		{
			StartTimer(mTimerReconnect, ms);
		}

		/// <summary>Starts the timer that reconnects while the progress dialog is open; it ticks after ms milliseconds.</summary>
		public void StartTimerReconnectProgressDialog(int ms)
		{
			StartTimer(mTimerReconnectProgressDialog, ms);
		}

		/// <summary>Stops both reconnect timers.</summary>
		public void CancelReconnect()
		{
			mTimerReconnect.Stop();
			mTimerReconnectProgressDialog.Stop();
		}

		public DialogResult ShowMessageBox(string text)
		{
			return ShowMessageBox(null, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
		}

		public DialogResult ShowMessageBox(string text, string caption)
		{
			return ShowMessageBox(null, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
		}

		public DialogResult ShowMessageBox(IWin32Window owner, string text)
		{
			return ShowMessageBox(owner, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
		}

		public DialogResult ShowMessageBox(IWin32Window owner, string text, string caption)
		{
			return ShowMessageBox(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
		}

		public DialogResult ShowMessageBox(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return ShowMessageBox(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
		}

		/// <summary>
		/// Shows a message box (on the owner's thread when called from another); shows nothing and
		/// returns DialogResult.None while ShowMessageBoxesEnabled is false.
		/// </summary>
		public DialogResult ShowMessageBox(IWin32Window owner, string text, string caption, MessageBoxButtons buttons,
			MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
		{
			if (!mShowMessageBoxesEnabled)
				return DialogResult.None;
			Control control = owner as Control;
			if (control != null && control.InvokeRequired)
			{
				return (DialogResult)control.Invoke(new Func<DialogResult>(delegate
				{
					return ShowMessageBox(owner, text, caption, buttons, icon, defaultButton);
				}));
			}
			System.Threading.Interlocked.Increment(ref mMessageBoxesShowing);
			try
			{
				return owner == null
					? MessageBox.Show(text, caption, buttons, icon, defaultButton)
					: MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
			}
			finally
			{
				System.Threading.Interlocked.Decrement(ref mMessageBoxesShowing);
			}
		}

		public void Dispose()
		{
			CancelReconnect();
			mTimerReconnect.Dispose();
			mTimerReconnectProgressDialog.Dispose();
			SelectDevice(null);
			if (mDiscoveryManager != null)
				mDiscoveryManager.StopSearchingAvailableComPorts();
		}

		#endregion

		#region Private methods

		private static void StartTimer(Timer timer, int ms)
		{
			timer.Stop();
			timer.Interval = Math.Max(1, ms);
			timer.Start();
		}

		private void manager_GeneralProgressChanged(object sender, TaskProgressArgs e)
		{
			ProgressReportHandler handler = IncomingDataProgressChanged;
			if (handler != null)
				handler(sender, e);
		}

		#endregion
	}
}
