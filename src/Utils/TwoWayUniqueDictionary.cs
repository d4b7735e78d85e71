using System.Collections;
using System.Collections.Generic;

namespace Cognex.GalnoRia.DataMan.Utils
{
	/// <summary>
	/// One-to-one map that can be read both ways: every key and every value occurs once, so a
	/// value leads back to exactly one key. Enumerating gives the pairs key → value in the order
	/// added; <see cref="GetValueEnumerator"/> gives them value → key.
	/// </summary>
	public class TwoWayUniqueDictionary<TKey, TValue> : IEnumerable<KeyValuePair<TKey, TValue>>
	{
		#region Fields

		private readonly Dictionary<TKey, TValue> mByKey = new Dictionary<TKey, TValue>();
		private readonly Dictionary<TValue, TKey> mByValue = new Dictionary<TValue, TKey>();
		private readonly List<TKey> mOrder = new List<TKey>();

		#endregion

		#region Members

		/// <summary>The value of a key.</summary>
		/// <exception cref="KeyNotFoundException">The key is not in the map.</exception>
		public TValue this[TKey key]
		{
			get { return mByKey[key]; }
		}

		/// <summary>
		/// Adds a pair. Returns false and changes nothing when the key or the value is already in
		/// the map.
		/// </summary>
		public bool Add(TKey key, TValue value)
		{
			if (mByKey.ContainsKey(key) || mByValue.ContainsKey(value))
			{
				return false;
			}
			mByKey.Add(key, value);
			mByValue.Add(value, key);
			mOrder.Add(key);
			return true;
		}

		/// <summary>Removes every pair.</summary>
		public void Clear()
		{
			mByKey.Clear();
			mByValue.Clear();
			mOrder.Clear();
		}

		/// <summary>Looks a key up; the value is the default when the key is absent.</summary>
		public bool TryGetValue(TKey key, out TValue value)
		{
			return mByKey.TryGetValue(key, out value);
		}

		/// <summary>Looks a value up; the key is the default when the value is absent.</summary>
		public bool TryGetKey(TValue value, out TKey key)
		{
			return mByValue.TryGetValue(value, out key);
		}

		/// <summary>The pairs turned round (value → key), in the order added.</summary>
		public IEnumerator<KeyValuePair<TValue, TKey>> GetValueEnumerator()
		{
			foreach (TKey key in mOrder)
			{
				yield return new KeyValuePair<TValue, TKey>(mByKey[key], key);
			}
		}

		/// <summary>The pairs key → value, in the order added.</summary>
		public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
		{
			foreach (TKey key in mOrder)
			{
				yield return new KeyValuePair<TKey, TValue>(key, mByKey[key]);
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion
	}
}
