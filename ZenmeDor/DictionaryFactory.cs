/*
 * Factory whose CreateComponent always returns a new, empty Dictionary; the factory info argument
 * is accepted but never consulted.
 */
using System.Collections.Generic;

namespace ZenmeDor
{
  public class DictionaryFactory<TKey, TValue, TFactoryInfo> :
    IDictionaryFactory<IDictionary<TKey, TValue>, TKey, TValue, TFactoryInfo>
  {
    #region IPlugInFactory<IDictionary<TKey, TValue>,TFactoryInfo> Members

    public IDictionary<TKey, TValue> CreateComponent(
      TFactoryInfo factoryInfo)
    {
      return (new Dictionary<TKey, TValue>());
    }

    #endregion
  }
}
