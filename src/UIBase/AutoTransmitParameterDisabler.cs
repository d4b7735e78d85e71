using System;

namespace Cognex.GalnoRia.DataMan.UIBase
{
	/// <summary>
	/// Stops the manager from sending values set on this side to the device until disposed, so a
	/// group of changes can be sent together by a worker. Disposing more than once resumes once.
	/// </summary>
	public sealed class AutoTransmitParameterDisabler : IDisposable
	{
		private ManagerBase mManager;

		public AutoTransmitParameterDisabler(ManagerBase manager)
		{
			mManager = manager;
			if (mManager != null)
				mManager.SuspendAutoTransmit();
		}

		public void Dispose()
		{
			ManagerBase manager = mManager;
			mManager = null;
			if (manager != null)
				manager.ResumeAutoTransmit();
		}
	}
}
