/*
 * Typed property bag that maps GroupedNameValueCollectionKey values to items of one base type,
 * with generic accessors that cast to a derived type on read. All state lives in one dictionary
 * field marked for data-contract serialization. Cloning copies that dictionary. Equality and
 * hashing both compare dictionaries through DictionaryDifferenceEqualityComparer, so equal
 * collections agree on hash codes. A missing key or a wrong-type read surfaces as this
 * collection's own exception types.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZenmeDor
{
  [DataContract]
  public sealed class GroupedNameValueCollection<TBaseValue>
    : IEquatable<GroupedNameValueCollection<TBaseValue>>,
    IGroupedNameValueCollection<TBaseValue>
  {
    #region Construction

    public GroupedNameValueCollection()
    {
      ValueStore =
        new Dictionary<GroupedNameValueCollectionKey, TBaseValue>();
    }

    private GroupedNameValueCollection(
      GroupedNameValueCollection<TBaseValue> clone)
    {
      if (clone == null)
      {
        throw new ArgumentNullException("clone");
      }

      // The entries go into a new dictionary, so adding or removing on the clone leaves the
      // original untouched. Reference-type values are still shared between the two.
      ValueStore =
        new Dictionary<GroupedNameValueCollectionKey, TBaseValue>(
        clone.ValueStore);
    }

    #endregion

    #region Data members

    /// <summary>
    /// The only serialized member; the data-contract serializer fills it directly without running
    /// either constructor.
    /// </summary>
    [DataMember]
    private IDictionary<GroupedNameValueCollectionKey, TBaseValue> _ValueStore;

    #endregion

    #region Internal members

    private IDictionary<GroupedNameValueCollectionKey, TBaseValue> ValueStore
    {
      get { return _ValueStore; }
      set { _ValueStore = value; }
    }

    #endregion

    #region IGroupedNameValueCollection Members

    public IGroupedNameValueCollection<TBaseValue> Clone()
    {
      return (new GroupedNameValueCollection<TBaseValue>(this));
    }

    public Boolean Equals(GroupedNameValueCollection<TBaseValue> other)
    {
      if (other == null)
      {
        return (false);
      }

      IEqualityComparer<IDictionary<GroupedNameValueCollectionKey, TBaseValue>> comparer =
        new DictionaryDifferenceEqualityComparer
        <GroupedNameValueCollectionKey, TBaseValue>();

      return (comparer.Equals(ValueStore, other.ValueStore));
    }

    public Int32 Count
    {
      get { return (ValueStore.Count); }
    }

    public T GetValue<T>(GroupedNameValueCollectionKey key)
      where T : TBaseValue
    {
      TBaseValue baseValue;
      Boolean ret = ValueStore.TryGetValue(key, out baseValue);

      // A missing key always throws here. GetValueOrDefault checks Contains first to avoid this
      // exception.
      if (ret == false)
      {
        throw new GroupedNameValueCollectionMissingFieldException(
          "Value not found");
      }

      try
      {
        // A stored value of a different type makes this cast throw. The catch rewraps it with a
        // message naming the key, the value, and both type names. For example, reading a stored
        // Int32 5 as String reports value 5 of type Int32 where String was expected.
        return ((T)baseValue);
      }
      catch (InvalidCastException ex)
      {
        String keyValue = key.ToString();
        String found = baseValue.ToString();
        String foundType = baseValue.GetType().Name;
        String expectedTypeName = typeof(T).Name;
        String message = String.Format(
          GetValueInvalidFormatTemplate, keyValue, found,
          foundType, expectedTypeName);

        throw new GroupedNameValueCollectionInvalidTypeException(
          message, ex);
      }
    }

    public T GetValueOrDefault<T>(GroupedNameValueCollectionKey key)
      where T : TBaseValue
    {
      // An absent key yields default(T), such as null or 0, which callers cannot tell apart from a
      // stored default. A present value of the wrong type still throws.
      T ret = default(T);

      if (Contains(key))
      {
        ret = GetValue<T>(key);
      }

      return (ret);
    }

    public void RemoveValue(GroupedNameValueCollectionKey key)
    {
      // Removing a key that is absent does nothing.
      ValueStore.Remove(key);
    }

    public void SetValue<T>(
      GroupedNameValueCollectionKey key, T value)
      where T : TBaseValue
    {
      // The indexer adds or overwrites, so setting an existing key replaces its value.
      ValueStore[key] = value;
    }

    public Boolean Contains(GroupedNameValueCollectionKey key)
    {
      return (ValueStore.ContainsKey(key));
    }

    public void ClearAllValues()
    {
      ValueStore.Clear();
    }

    public override Boolean Equals(Object obj)
    {
      // Null, or an object of another type, becomes null through "as" and so compares unequal.
      return (Equals(obj as GroupedNameValueCollection<TBaseValue>));
    }

    public override Int32 GetHashCode()
    {
      IEqualityComparer<IDictionary<GroupedNameValueCollectionKey, TBaseValue>> comparer =
        new DictionaryDifferenceEqualityComparer
        <GroupedNameValueCollectionKey, TBaseValue>();

      return (comparer.GetHashCode(ValueStore));
    }
    #endregion

    #region Format strings
    private const String GetValueInvalidFormatTemplate =
      "The field {0} was value {1} of type {2}.  Type {3} was expected.";
    #endregion
  }
}
