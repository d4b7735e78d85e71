namespace Cognex.GalnoRia.DataMan.Utils
{
	/// <summary>State of a monitored task.</summary>
	public enum TaskState
	{
		Running,
		Completed,
		Cancelled
	}

	/// <summary>
	/// Handed to the receiver of a long task's step: it tells whether the task was asked to stop
	/// (<see cref="Cancel"/>) and takes the state the receiver leaves the task in.
	/// </summary>
	public class TaskProgressMonitor
	{
		private volatile bool mCancel;
		private volatile TaskState mState = TaskState.Running;

		/// <summary>True once the task was asked to stop.</summary>
		public bool Cancel
		{
			get { return mCancel; }
			set { mCancel = value; }
		}

		/// <summary>State of the task, set by whoever runs or handles it.</summary>
		public TaskState State
		{
			get { return mState; }
			set { mState = value; }
		}
	}
}
