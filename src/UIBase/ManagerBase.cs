using System;
using System.Threading;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.Business.Wire;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UIBase
{
	/// <summary>
	/// One connected device as the user interface sees it: the connection, the device's identity,
	/// its parameter trees and the workers that run every device operation through the business
	/// layer's wire client. Events that callers answer by touching controls are raised on the
	/// thread that created the manager (the UI thread). The class is split over the
	/// ManagerBase.*.cs files by subject.
	/// </summary>
	public partial class ManagerBase : IDisposable
	{
		#region Nested types

		/// <summary>
		/// A worker of this manager: runs the given work on its own thread and counts as busy
		/// while it runs. The named workers below only give the work a type the callers can name.
		/// </summary>
		public class DeviceWorker : WorkerThreadBase
		{
			private readonly ManagerBase mManager;
			private readonly Action<DeviceWorker> mWork;

			internal DeviceWorker(ManagerBase manager, Action<DeviceWorker> work)
			{
				mManager = manager;
				mWork = work;
			}

			protected override void DoWork()
			{
				mManager.ChangeBusyCount(1);
				try
				{
					mWork(this);
				}
				finally
				{
					mManager.ChangeBusyCount(-1);
				}
			}

			/// <summary>Ends the work as Cancelled when Cancel was called.</summary>
			internal void CheckCancel()
			{
				ThrowIfCancelled();
			}

			internal bool IsCancelRequested
			{
				get { return CancelRequested; }
			}

			internal void Progress(int minimum, int maximum, int value, string message)
			{
				ReportProgress(minimum, maximum, value, message);
			}

			/// <summary>Runs the action on the UI thread and waits for it.</summary>
			internal void OnCallerThread(Action action)
			{
				RaiseOnCallerThread(action, true);
			}
		}

		/// <summary>Why the device was last rebooted (or is about to be).</summary>
		public enum RebootReason
		{
			Unknown,
			NoReboot,
			NormalReboot,
			APPLICATION_CHANGES_DETECTED,
			ApplyChanges,
			DataManPortalLaunch,
			EraseConfig,
			FeatureKeyUpload,
			FirmwareUpdate,
			FirmwareUpgrade,
			FwUpdateDmcc,
			LicenseUpgrade,
			ProfilerUpdate,
			Reset
		}

		#endregion

		#region Fields

		private readonly SynchronizationContext mContext;
		private SetupToolBusinessLayer mBusinessLayer;
		private int mBusyCount;
		private bool mDisposed;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates a manager with no connection. Create it on the UI thread: its events are raised there.
		/// </summary>
		public ManagerBase()
		{
			mContext = SynchronizationContext.Current as WindowsFormsSynchronizationContext;
		}

		#endregion

		#region Properties

		/// <summary>True while one of the manager's workers runs.</summary>
		public bool Busy
		{
			get { return mBusyCount > 0; }
		}

		#endregion

		#region Public methods

		/// <summary>Closes the connection and drops the device's trees.</summary>
		public void Dispose()
		{
			if (mDisposed)
				return;
			mDisposed = true;
			CloseConnection(false);
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Runs the action on the UI thread without waiting, or right here when the manager was
		/// not created on a thread with a message loop.
		/// </summary>
		private void RaiseOnUiThread(Action action)
		{
			if (mContext == null)
				action();
			else
				mContext.Post(delegate { action(); }, null);
		}

		private void ChangeBusyCount(int delta)
		{
			int count = Interlocked.Add(ref mBusyCount, delta);
			if ((delta > 0 && count == 1) || (delta < 0 && count == 0))
				OnBusyChanged();
		}

		/// <summary>Called when Busy changes (on a worker thread).</summary>
		partial void OnBusyChanged();

		/// <summary>Called for each event the device pushes (read results, frames ...), on the wire's event thread.</summary>
		partial void OnDeviceEventArrived(WireEventArgs e);

		#endregion
	}
}
