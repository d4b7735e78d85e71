using System;
using System.Threading;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.DataObjects;

namespace Cognex.GalnoRia.DataMan.UIBase
{
	/// <summary>
	/// Runs one operation on a background thread. The caller subscribes to the events, calls
	/// StartWorker and, where it must block, WaitForFinish. Completed, Cancelled, Failed and
	/// ProgressChanged are raised on the thread that started the worker when that thread runs a
	/// WinForms message loop (so the handlers may touch controls), otherwise on the worker thread.
	/// </summary>
	public abstract class WorkerThreadBase
	{
		#region Nested types

		/// <summary>
		/// How the last run ended.
		/// </summary>
		public enum ResultType
		{
			None,
			Success,
			Cancelled,
			Failed
		}

		#endregion

		#region Fields

		private Thread mThread;
		private SynchronizationContext mContext;
		private volatile bool mCancelRequested;
		private volatile ResultType mResult = ResultType.None;

		#endregion

		#region Events

		public event EventHandler Completed;
		public event EventHandler Cancelled;
		public event TaskMessageHandler Failed;
		public event ProgressReportHandler ProgressChanged;

		#endregion

		#region Properties

		/// <summary>
		/// True from StartWorker until the work has ended.
		/// </summary>
		public bool IsWorking
		{
			get
			{
				Thread thread = mThread;
				return thread != null && thread.IsAlive;
			}
		}

		public ResultType Result
		{
			get { return mResult; }
		}

		/// <summary>
		/// Set by Cancel; the work checks it between its steps.
		/// </summary>
		protected bool CancelRequested
		{
			get { return mCancelRequested; }
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Starts the work on a new background thread; does nothing while it is still working.
		/// </summary>
		public void StartWorker()
		{
			if (IsWorking)
				return;
			mCancelRequested = false;
			mResult = ResultType.None;
			mContext = SynchronizationContext.Current as WindowsFormsSynchronizationContext;
			mThread = new Thread(Run);
			mThread.IsBackground = true;
			mThread.Name = GetType().Name;
			mThread.Start();
		}

		/// <summary>
		/// Blocks until the work has ended. The end events may still be on their way to the UI thread.
		/// </summary>
		public void WaitForFinish()
		{
			Thread thread = mThread;
			if (thread != null && thread != Thread.CurrentThread)
				thread.Join();
		}

		/// <summary>
		/// Asks the work to stop at its next step; it then ends with Cancelled.
		/// </summary>
		public virtual void Cancel()
		{
			mCancelRequested = true;
		}

		#endregion

		#region Protected methods

		/// <summary>
		/// The work itself, run on the worker thread. Throwing ends it with Failed carrying the
		/// exception's message.
		/// </summary>
		protected abstract void DoWork();

		/// <summary>
		/// Throws OperationCanceledException when Cancel was called, ending the work as Cancelled.
		/// </summary>
		protected void ThrowIfCancelled()
		{
			if (mCancelRequested)
				throw new OperationCanceledException();
		}

		protected void ReportProgress(int minimum, int maximum, int value, string message)
		{
			TaskProgressArgs args = new TaskProgressArgs(minimum, maximum, value, message);
			RaiseOnCallerThread(delegate
			{
				ProgressReportHandler handler = ProgressChanged;
				if (handler != null)
					handler(this, args);
			}, false);
		}

		/// <summary>
		/// Runs the action on the thread that started the worker when it has a message loop,
		/// otherwise right here. With wait set the worker blocks until the action has run.
		/// </summary>
		protected void RaiseOnCallerThread(Action action, bool wait)
		{
			SynchronizationContext context = mContext;
			if (context == null)
				action();
			else if (wait)
				context.Send(delegate { action(); }, null);
			else
				context.Post(delegate { action(); }, null);
		}

		#endregion

		#region Private methods

		private void Run()
		{
			string failure = null;
			try
			{
				DoWork();
				mResult = mCancelRequested ? ResultType.Cancelled : ResultType.Success;
			}
			catch (OperationCanceledException)
			{
				mResult = ResultType.Cancelled;
			}
			catch (Exception ex)
			{
				Utils.Debug.print(this, Utils.Debug.DebugLevel.Error, ex);
				failure = ex.Message;
				mResult = ResultType.Failed;
			}

			ResultType result = mResult;
			RaiseOnCallerThread(delegate
			{
				if (result == ResultType.Success)
				{
					EventHandler handler = Completed;
					if (handler != null)
						handler(this, EventArgs.Empty);
				}
				else if (result == ResultType.Cancelled)
				{
					EventHandler handler = Cancelled;
					if (handler != null)
						handler(this, EventArgs.Empty);
				}
				else
				{
					TaskMessageHandler handler = Failed;
					if (handler != null)
						handler(this, new TaskMessageArgs(failure));
				}
			}, false);
		}

		#endregion
	}
}
