using System.Collections.Generic;

namespace Cognex.GalnoRia.DataMan.Utils
{
	/// <summary>Map from a key to the list of values added under it, in the order added.</summary>
	public class MultiMap<TKey, TValue>
	{
		private readonly Dictionary<TKey, List<TValue>> mMap = new Dictionary<TKey, List<TValue>>();

		/// <summary>The keys that have at least one value.</summary>
		public Dictionary<TKey, List<TValue>>.KeyCollection Keys
		{
			get { return mMap.Keys; }
		}

		/// <summary>Adds a value under a key.</summary>
		public void Add(TKey key, TValue value)
		{
			List<TValue> values;
			if (!mMap.TryGetValue(key, out values))
			{
				values = new List<TValue>();
				mMap.Add(key, values);
			}
			values.Add(value);
		}

		/// <summary>Removes every key and value.</summary>
		public void Clear()
		{
			mMap.Clear();
		}
	}
}
