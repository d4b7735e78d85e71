using System;
using System.Threading;

namespace Cognex.GalnoRia.DataMan.Utils
{
	/// <summary>
	/// Guard against re-entering a handler: <see cref="TryLock"/> succeeds only when no one
	/// holds the lock, the same thread included, and the lock is free again when the returned
	/// locker is disposed.
	/// </summary>
	public class NonreentrantLock
	{
		/// <summary>Token of one <see cref="TryLock"/> call; releases the lock it took on dispose.</summary>
		public class NonreentrantLocker : IDisposable
		{
			private NonreentrantLock mOwner;

			internal NonreentrantLocker(NonreentrantLock owner)
			{
				mOwner = owner;
			}

			/// <summary>True when this call took the lock.</summary>
			public bool Acquired
			{
				get { return mOwner != null; }
			}

			/// <summary>Releases the lock if this call took it.</summary>
			public void Dispose()
			{
				NonreentrantLock owner = mOwner;
				mOwner = null;
				if (owner != null)
				{
					Interlocked.Exchange(ref owner.mHeld, 0);
				}
			}
		}

		private int mHeld;

		/// <summary>Takes the lock when it is free; see <see cref="NonreentrantLocker.Acquired"/>.</summary>
		public NonreentrantLocker TryLock()
		{
			bool acquired = Interlocked.CompareExchange(ref mHeld, 1, 0) == 0;
			return new NonreentrantLocker(acquired ? this : null);
		}
	}
}
