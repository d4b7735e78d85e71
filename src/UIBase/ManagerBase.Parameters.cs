using System;
using System.Collections.Generic;
using System.Threading;

using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UIBase
{
	/// <summary>
	/// The parameter model of the connected device: its trees, the Show/State expressions, and
	/// the workers that get, set, store and default values on the device. A value set on this side
	/// is sent to the device at once (in order, on a background thread) unless automatic
	/// transmission is suspended; Apply then stores the values on the device.
	/// </summary>
	public partial class ManagerBase
	{
		#region Nested types

		/// <summary>Level of a table view row: a parameter or a heading.</summary>
		public enum TableViewParameterTypes
		{
			Parameter,
			Header
		}

		public class ApplyWorker : DeviceWorker
		{
			internal ApplyWorker(ManagerBase manager, Action<DeviceWorker> work) : base(manager, work) { }
		}

		public class DefaultWorker : DeviceWorker
		{
			internal DefaultWorker(ManagerBase manager, Action<DeviceWorker> work) : base(manager, work) { }
		}

		public class ParameterValueUpdateWorker : DeviceWorker
		{
			internal ParameterValueUpdateWorker(ManagerBase manager, Action<DeviceWorker> work) : base(manager, work) { }
		}

		public class ParameterValueUpdateWorkerM : DeviceWorker
		{
			internal ParameterValueUpdateWorkerM(ManagerBase manager, Action<DeviceWorker> work) : base(manager, work) { }
		}

		public class FilterUpdateWorker : DeviceWorker
		{
			internal FilterUpdateWorker(ManagerBase manager, Action<DeviceWorker> work) : base(manager, work) { }
		}

		#endregion

		#region Fields

		private const string FilterMethodPathId = "/Decoder/Filter/Filter {0}/Method";
		private const string FilterValuePathId = "/Decoder/Filter/Filter {0}/Value {1}";

		private SetupContainer mSetupContainer;
		private SetupTree mCurrentSetup;
		private bool mAnyParameterChanges;
		private int mAutoTransmitSuspended;
		private readonly List<ContentParameter> mSubscribedParameters = new List<ContentParameter>();
		private readonly Queue<KeyValuePair<ContentParameter, string>> mTransmitQueue = new Queue<KeyValuePair<ContentParameter, string>>();
		private bool mTransmitting;
		private readonly object mTransmitLock = new object();

		#endregion

		#region Properties

		/// <summary>All trees of the connected device (null before the first connect).</summary>
		public SetupContainer SetupContainer
		{
			get { return mSetupContainer; }
		}

		/// <summary>The active read setup; the main setup unless another was made active.</summary>
		public SetupTree CurrentSetup
		{
			get { return mCurrentSetup ?? (mSetupContainer == null ? null : mSetupContainer.MainSetup); }
		}

		/// <summary>True while values were changed on the device but not stored there by Apply.</summary>
		public bool AnyParameterChanges
		{
			get { return mAnyParameterChanges; }
			set { mAnyParameterChanges = value; }
		}

		#endregion

		#region Public methods

		/// <summary>
		/// The parameter with this path in the active setup, else in the main setup; null when the
		/// device has no such parameter.
		/// </summary>
		public ContentParameter CurrentParameter(string pathId)
		{
			SetupTree setup = CurrentSetup;
			if (setup == null)
				return null;
			ContentParameter p = setup.ContentDataObject(pathId);
			if (p == null && setup != mSetupContainer.MainSetup)
				p = mSetupContainer.MainSetup.ContentDataObject(pathId);
			return p;
		}

		/// <summary>Evaluates a Show or State expression of owner; "" is true. A malformed expression counts as true.</summary>
		public bool EvaluateExpression(string expression, ContentParameter owner)
		{
			try
			{
				return ParameterExpression.Evaluate(expression, owner);
			}
			catch (FormatException ex)
			{
				Debug.print(this, Debug.DebugLevel.Error, ex);
				return true;
			}
		}

		/// <summary>The parameters a Show or State expression of owner reads.</summary>
		public HashSet<ContentParameter> ExpressionDependsOn(string expression, ContentParameter owner)
		{
			try
			{
				return ParameterExpression.DependsOn(expression, owner);
			}
			catch (FormatException ex)
			{
				Debug.print(this, Debug.DebugLevel.Error, ex);
				return new HashSet<ContentParameter>();
			}
		}

		/// <summary>As above, and adds the parameters to into.</summary>
		public HashSet<ContentParameter> ExpressionDependsOn(string expression, ContentParameter owner, ContentParameterCollection into)
		{
			HashSet<ContentParameter> dependencies = ExpressionDependsOn(expression, owner);
			foreach (ContentParameter p in dependencies)
			{
				if (into[p.ParameterPathIdentifier] == null)
					into.Add(p);
			}
			return dependencies;
		}

		/// <summary>Reads the device's current values again (status included), here and now.</summary>
		public void UpdateSetupStatus()
		{
			SetupToolBusinessLayer layer = mBusinessLayer;
			if (layer == null || !layer.Connected)
				return;
			try
			{
				TakeValues(layer.GetAll());
			}
			catch (Exception ex)
			{
				Debug.print(this, Debug.DebugLevel.Error, ex);
			}
		}

		/// <summary>Stores the values on the device so they survive a reboot.</summary>
		public ApplyWorker GetApplyWorker()
		{
			return new ApplyWorker(this, delegate(DeviceWorker worker)
			{
				FlushTransmitQueue();
				RequireConnection().Apply();
				mAnyParameterChanges = false;
			});
		}

		/// <summary>Gets every value from the device.</summary>
		public WorkerThreadBase GetGetAllWorker()
		{
			return new DeviceWorker(this, delegate(DeviceWorker worker)
			{
				Dictionary<string, string> values = RequireConnection().GetAll();
				worker.OnCallerThread(delegate { TakeValues(values); });
			});
		}

		/// <summary>Gets one value from the device; the RealmRequired handlers are then told the device's realm.</summary>
		public WorkerThreadBase GetGetOneWorker(string parameterPathIdentifier)
		{
			return new DeviceWorker(this, delegate(DeviceWorker worker)
			{
				SetupToolBusinessLayer layer = RequireConnection();
				Dictionary<string, string> values = new Dictionary<string, string>();
				try
				{
					values[parameterPathIdentifier] = layer.GetParameter(parameterPathIdentifier);
				}
				finally
				{
					RaiseRealmRequired(layer);
				}
				worker.OnCallerThread(delegate { TakeValues(values); });
			});
		}

		/// <summary>
		/// Restores the definition defaults: of the whole device for an empty setupId, else of the
		/// read setup with that id.
		/// </summary>
		public DefaultWorker GetDefaultWorker(string setupId)
		{
			return new DefaultWorker(this, delegate(DeviceWorker worker)
			{
				SetupToolBusinessLayer layer = RequireConnection();
				List<ContentParameter> parameters = new List<ContentParameter>();
				if (string.IsNullOrEmpty(setupId))
				{
					FlushTransmitQueue();
					layer.Reset();
					foreach (ParameterTree tree in AllTrees())
						parameters.AddRange(tree.ContentDataObjects.ToArray());
				}
				else
				{
					SetupTree setup = mSetupContainer.SearchPublicSetupsById(int.Parse(setupId));
					if (setup == null)
						throw new ArgumentException("No read setup " + setupId);
					parameters.AddRange(setup.ContentDataObjects.ToArray());
					foreach (ContentParameter p in parameters)
					{
						if (p.HasDefault)
							layer.SetParameter(WirePrefix(setup) + p.ParameterPathIdentifier, p.DefaultValueString);
					}
				}
				worker.OnCallerThread(delegate
				{
					foreach (ContentParameter p in parameters)
					{
						if (p.HasDefault)
							p.SetValueFromDevice(p.DefaultValueString);
					}
				});
				mAnyParameterChanges = true;
			});
		}

		/// <summary>Sends the parameter's value to the device.</summary>
		public ParameterValueUpdateWorker GetParameterValueUpdateWorker(BooleanParameter parameter)
		{
			return new ParameterValueUpdateWorker(this, delegate(DeviceWorker worker)
			{
				Transmit(RequireConnection(), new ContentParameter[] { parameter });
			});
		}

		/// <summary>
		/// Sends the values of the collection to the device. doPauseAndUnpause is accepted for the
		/// callers; the device takes the values without a pause.
		/// </summary>
		public ParameterValueUpdateWorkerM GetParameterValueUpdateWorkerM(ContentParameterCollection values, bool doPauseAndUnpause = true)
		{
			return new ParameterValueUpdateWorkerM(this, delegate(DeviceWorker worker)
			{
				Transmit(RequireConnection(), values.ToArray());
			});
		}

		/// <summary>
		/// Sets the filter stack of paramTree to the given methods and values (the filter with the
		/// one-based id filterIdToReset gets its default values) and sends it to the device.
		/// </summary>
		public FilterUpdateWorker GetFilterUpdateWorker(int[] newStackedMethods, int[,] newFilterValues, ParameterTree paramTree, int filterIdToReset)
		{
			return new FilterUpdateWorker(this, delegate(DeviceWorker worker)
			{
				List<ContentParameter> changed = new List<ContentParameter>();
				worker.OnCallerThread(delegate
				{
					SuspendAutoTransmit();
					try
					{
						for (int i = 0; i < newStackedMethods.Length; i++)
						{
							EnumerationParameter method = paramTree.ContentDataObject(string.Format(FilterMethodPathId, i + 1)) as EnumerationParameter;
							if (method == null)
								continue;
							method.Value = newStackedMethods[i];
							changed.Add(method);
							for (int j = 0; j < newFilterValues.GetLength(1); j++)
							{
								IntegerParameter value = paramTree.ContentDataObject(string.Format(FilterValuePathId, i + 1, j + 1)) as IntegerParameter;
								if (value == null)
									continue;
								if (i + 1 == filterIdToReset && value.HasDefault)
									value.ValueString = value.DefaultValueString;
								else
									value.Value = newFilterValues[i, j];
								changed.Add(value);
							}
						}
					}
					finally
					{
						ResumeAutoTransmit();
					}
				});
				Transmit(RequireConnection(), changed.ToArray());
			});
		}

		/// <summary>
		/// Stops sending values set on this side to the device until ResumeAutoTransmit; the
		/// calls nest.
		/// </summary>
		public void SuspendAutoTransmit()
		{
			Interlocked.Increment(ref mAutoTransmitSuspended);
		}

		public void ResumeAutoTransmit()
		{
			Interlocked.Decrement(ref mAutoTransmitSuspended);
		}

		#endregion

		#region Private methods

		/// <summary>Builds the trees for the device type and fills them with the values the device holds.</summary>
		private void Download(SetupToolBusinessLayer layer)
		{
			TakeIdentity(layer.GetIdentity(), mConnectionParameters);
			SetupContainer container = new SetupContainer(ParameterDefinitions.Load(), mDeviceID.ToString());
			Dictionary<string, string> values = layer.GetAll();
			lock (SetupToolBusinessLayer.SetupContainerLockObject)
			{
				mSetupContainer = container;
				mCurrentSetup = null;
				TakeValues(values);
			}
		}

		/// <summary>The trees that hold values of the device.</summary>
		private List<ParameterTree> AllTrees()
		{
			List<ParameterTree> trees = new List<ParameterTree>();
			if (mSetupContainer == null)
				return trees;
			trees.Add(mSetupContainer.MainSetup);
			foreach (SetupTree setup in mSetupContainer.AdditionalSetups)
				trees.Add(setup);
			foreach (SetupTree setup in mSetupContainer.SecretSetups)
				trees.Add(setup);
			if (mSetupContainer.DeviceInfo != null)
				trees.Add(mSetupContainer.DeviceInfo);
			return trees;
		}

		/// <summary>
		/// Puts the values the device reported into every tree that has their paths, those of an
		/// additional read setup (keys "#id/path") into that setup only; a value the device never got
		/// ("unknown") leaves the definition default.
		/// </summary>
		private void TakeValues(Dictionary<string, string> values)
		{
			foreach (string key in values.Keys)
			{
				// "#<id>/<path>" is a value of additional read setup <id>: the device has that setup.
				int slash = key.IndexOf('/');
				int id;
				if (key.StartsWith("#") && slash > 1 && int.TryParse(key.Substring(1, slash - 1), out id) && mSetupContainer.SearchPublicSetupsById(id) == null)
					mSetupContainer.AddSetup(id);
			}
			foreach (ParameterTree tree in AllTrees())
			{
				string prefix = WirePrefix(tree) + "/";
				foreach (KeyValuePair<string, string> pair in values)
				{
					ContentParameter p = pair.Key.StartsWith(prefix) ? tree.ContentDataObject(pair.Key.Substring(prefix.Length - 1)) : null;
					if (p != null)
						p.SetValueFromDevice(pair.Value);
				}
			}
		}

		/// <summary>What the wire puts before the paths of a tree: "#id" for an additional read setup, else nothing.</summary>
		private string WirePrefix(ParameterTree tree)
		{
			SetupTree setup = tree as SetupTree;
			return setup != null && mSetupContainer.AdditionalSetups.Contains(setup) ? "#" + setup.Id : "";
		}

		/// <summary>Follows the values set on this side; the list is locked, as a lost connection unsubscribes from another thread.</summary>
		private void SubscribeParameters()
		{
			lock (mSubscribedParameters)
			{
				foreach (ParameterTree tree in AllTrees())
				{
					foreach (ContentParameter p in tree.ContentDataObjects.ToArray())
					{
						p.ValueChanged += parameter_ValueChanged;
						mSubscribedParameters.Add(p);
					}
				}
			}
		}

		/// <summary>
		/// Stops following the values. A connection can be closed from a worker (or Dispose) and from
		/// the connection-lost event at the same time, so the list is locked.
		/// </summary>
		private void UnsubscribeParameters()
		{
			lock (mSubscribedParameters)
			{
				foreach (ContentParameter p in mSubscribedParameters)
					p.ValueChanged -= parameter_ValueChanged;
				mSubscribedParameters.Clear();
			}
			lock (mTransmitQueue)
				mTransmitQueue.Clear();
		}

		/// <summary>A value set on this side: queue it for the device unless transmission is suspended.</summary>
		private void parameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			ContentParameter p = sender as ContentParameter;
			if (p == null || !e.TransmitValueToDevice || mAutoTransmitSuspended > 0 || !mConnected)
				return;
			mAnyParameterChanges = true;
			lock (mTransmitQueue)
			{
				mTransmitQueue.Enqueue(new KeyValuePair<ContentParameter, string>(p, p.ValueString));
				if (mTransmitting)
					return;
				mTransmitting = true;
			}
			ThreadPool.QueueUserWorkItem(delegate { FlushTransmitQueue(); });
		}

		/// <summary>Sends the queued values in order; returns once the queue is empty and the last value is sent.</summary>
		private void FlushTransmitQueue()
		{
			lock (mTransmitLock)
			{
				while (true)
				{
					KeyValuePair<ContentParameter, string> item;
					lock (mTransmitQueue)
					{
						if (mTransmitQueue.Count == 0)
						{
							mTransmitting = false;
							return;
						}
						item = mTransmitQueue.Dequeue();
					}
					try
					{
						RequireConnection().SetParameter(WirePrefix(item.Key.ParameterTree) + item.Key.ParameterPathIdentifier, item.Value);
						RaiseOnUiThread(item.Key.RaiseValueTransmitComplete);
					}
					catch (Exception ex)
					{
						Debug.print(this, Debug.DebugLevel.Error, ex);
					}
				}
			}
		}

		/// <summary>Sends the current values of the parameters and tells each one when it is on the device.</summary>
		private void Transmit(SetupToolBusinessLayer layer, ContentParameter[] parameters)
		{
			foreach (ContentParameter p in parameters)
			{
				layer.SetParameter(WirePrefix(p.ParameterTree) + p.ParameterPathIdentifier, p.ValueString);
				RaiseOnUiThread(p.RaiseValueTransmitComplete);
			}
			mAnyParameterChanges = true;
		}

		#endregion
	}
}
