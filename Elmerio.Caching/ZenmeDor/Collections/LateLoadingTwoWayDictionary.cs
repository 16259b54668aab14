/*
 * Two-way dictionary that fills in reverse lookups on demand. On a miss, the subclass loads the
 * forward key for a reverse key. The pair is then stored in the wrapped dictionary before the
 * lookup runs.
 */
using System.Collections.Generic;
using ZenmeDor;

namespace ZenmeDor.Collections
{
	public abstract class LateLoadingTwoWayDictionary<T1, T2>
		: LateLoadingDictionaryBase<T1, T2, ITwoWayDictionary<T1, T2>>, ITwoWayDictionary<T1, T2>
	{
		protected LateLoadingTwoWayDictionary( ITwoWayDictionary<T1, T2> twoWayDictionary )
			: base( twoWayDictionary )
		{
		}

		#region ITwoWayDictionary<T1,T2> Members

		/// <summary>
		/// Checks only what is already stored; unlike TryGetReverseValue, it never triggers a load.
		/// </summary>
		public bool ContainsReverseKey( T2 reverseKey )
		{
			return ( Dictionary.ContainsReverseKey( reverseKey ) );
		}

		public bool TryGetReverseValue( T2 reverseKey, out T1 reverseValue )
		{
			LateLoadReverseItem( reverseKey );
			return ( Dictionary.TryGetReverseValue( reverseKey, out reverseValue ) );
		}

		#endregion
		
		/// <summary>
		/// Returns true and the forward key when the subclass can resolve reverseKey.
		/// </summary>
		protected abstract bool LoadReverseItem( T2 reverseKey, out T1 reverseValue );

		private void LateLoadReverseItem( T2 reverseKey )
		{
			if ( Dictionary.ContainsReverseKey( reverseKey ) )
			{
				return;
			}

			T1 key;

			if( LoadReverseItem( reverseKey, out key ) )
			{
				// Stored through the forward indexer, mapping key to reverseKey.
				Dictionary[key] = reverseKey;
			}
		}
	}
}
