/*
 * Compares key/value pairs by key alone, ignoring values, so two entries with the same key are
 * equal and hash alike.
 */
using System;
using System.Collections.Generic;

namespace ZenmeDor
{
  public class KeyValueEqualityComparer<TKey, TItem> :
    IEqualityComparer<KeyValuePair<TKey, TItem>>
  {
    public bool Equals(KeyValuePair<TKey, TItem> x, KeyValuePair<TKey, TItem> y)
    {
      return (Object.Equals(x.Key, y.Key));
    }

    public int GetHashCode(KeyValuePair<TKey, TItem> obj)
    {
      return (obj.Key.GetHashCode());
    }
  }
}
