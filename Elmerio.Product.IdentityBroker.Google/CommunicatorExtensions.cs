using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ZenmeDor;
using ZenmeDor.Collections;
using Elmerio.IdentityBroker.Entity;
using Elmerio.IdentityBroker.Entity.Interfaces;
using Elmerio.IdentityBroker.Entity.Schema.Interfaces;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Extension functions to simplify communicator code
    /// </summary>
    public static class CommunicatorExtensions
    {
        #region Fields

        /// <summary>
        /// Separator inside a flattened contact external-id value name. A value name of "acct+1"
        /// splits into key "acct" and secondary key "1".
        /// </summary>
        private const char ExternalIdKeySplitCharacter = '+';
        
        #endregion

        #region CheckSetValue

        /// <summary>
        /// Check if the schema contains the field, if it isn't read only 
        /// and the entity contains the field
        /// Use the entity value if it has one, otherwise remove the value
        /// </summary>
        /// <typeparam name="TValue"></typeparam>
        /// <param name="schema">The schema to check for the field</param>
        /// <param name="entity">The entity to check for the field</param>
        /// <param name="fieldName">The name of the field to check</param>
        /// <param name="setValue">Function to set the value if it exists</param>
        /// <param name="removeValue">Function to remove the value</param>
        [ContractAnnotation("schema:null => halt; entity:null => halt; setValue:null => halt; removeValue:null => halt")]
        public static void CheckSetValue<TValue>(this IEntitySchema schema, IConnectorEntity entity, GroupedNameValueCollectionKey fieldName, Action<TValue> setValue, Action removeValue)
            where TValue : IValue
        {
            // Fields missing from the schema, or marked read only, are left alone. Neither
            // setValue nor removeValue runs for them.
            if (schema.ContainsKey(fieldName) 
                && !schema[fieldName].ReadOnly)
            {
                // A field that is present but holds no values counts as empty. In that case the
                // value is removed rather than set.
                if (entity.Contains(fieldName) 
                    && entity.GetMultiValues(fieldName).Any())
                    setValue(entity.GetValue<TValue>(fieldName));
                else
                    removeValue();
            }
        }
        #endregion

        #region CheckPatchValue

        /// <summary>
        /// Check if the schema contains the field, if it isn't read only 
        /// and the changed entity contains the field, set the value if it is 
        /// different from the original entity.
        /// If changed entity doesn't have the value but the original entity does, 
        /// then remove the value.
        /// Return if a change has been made
        /// </summary>
        /// <typeparam name="TValue"></typeparam>
        /// <param name="schema">The schema that contains the field</param>
        /// <param name="originalEntity">The original entity to compare to</param>
        /// <param name="changedEntity">The entity that contains the changed values to check for</param>
        /// <param name="fieldName">The name of the field to check for</param>
        /// <param name="setValue">Function to set the value if it has changed</param>
        /// <param name="removeValue">Function to remove the value</param>
        /// <returns>True is a change has been made</returns>
        [ContractAnnotation("schema:null => halt; originalEntity:null => halt; changedEntity:null => halt; setValue:null => halt; removeValue:null => halt")]
        public static bool CheckPatchValue<TValue>(this IEntitySchema schema, IEntity originalEntity, IConnectorEntity changedEntity, GroupedNameValueCollectionKey fieldName, Action<TValue> setValue, Action removeValue)
            where TValue : IValue
        {
            // Reports whether any set or remove action ran, so the caller can tell if the object
            // needs sending.
            var ret = false;
            if (schema.ContainsKey(fieldName) 
                && !schema[fieldName].ReadOnly)
            {
                // Same emptiness rule as CheckSetValue: the field must be present and hold at
                // least one value to count as set.
                if (changedEntity.Contains(fieldName) && changedEntity.GetMultiValues(fieldName).Any())
                {
                    var newValue = changedEntity.GetValue<TValue>(fieldName);
                    if (originalEntity.Contains(fieldName))
                    {
                        // Uses the value type's Equals. An equal value causes no set call and
                        // leaves the result false.
                        if (!originalEntity.GetValue<TValue>(fieldName).Equals(newValue))
                        {
                            setValue(newValue);
                            ret = true;
                        }
                    }
                    else
                    {
                        // A field that only the changed entity has is always set, with no
                        // comparison.
                        setValue(newValue);
                        ret = true;
                    }
                }
                else if (originalEntity.Contains(fieldName))
                {
                    // Removal happens only when the original had the field. A field missing from
                    // both entities is not a change.
                    removeValue();
                    ret = true;
                }
            }
            return ret;
        }

        #endregion

        #region SetValue

        /// <summary>
        /// Check if the entity schema contains the given field name and that the value exists, 
        /// and if it does set the value
        /// </summary>
        /// <typeparam name="TValue"></typeparam>
        /// <param name="entity">Entity to set the value to</param>
        /// <param name="schema">Schema to check for the field in</param>
        /// <param name="fieldName">Field to check for</param>
        /// <param name="hasValue">If the value to be checked exists</param>
        /// <param name="getValue">Function to get the value to set</param>
        [ContractAnnotation("entity:null => halt; schema:null => halt; getValue:null => halt")]
        public static void SetValue<TValue>(this IConnectorEntity entity, IEntitySchema schema, GroupedNameValueCollectionKey fieldName, bool hasValue, Func<TValue> getValue)
            where TValue : IValue
        {
            // getValue runs only when both conditions hold. This lets hasValue guard reads such as
            // Nullable.Value that would throw on an absent source value.
            if (schema.ContainsKey(fieldName) & hasValue)
                entity.SetValue(fieldName, getValue());
        }

        /// <summary>
        /// Check if the entity schema contains the given field name and that the value exists and matches a certain value, 
        /// and if it does set the value
        /// </summary>
        /// <typeparam name="TValue"></typeparam>
        /// <param name="entity">Entity to set the value to</param>
        /// <param name="schema">Schema to check for the field in</param>
        /// <param name="fieldName">Field to check for</param>
        /// <param name="hasValue">If the value to be checked exists</param>
        /// <param name="isValue">Function to check if the value is one that we're looking for</param>
        /// <param name="getValue">Function to get the value to set</param>
        [ContractAnnotation("entity:null => halt; schema:null => halt; isValue:null => halt; getValue:null => halt")]
        public static void SetValue<TValue>(this IConnectorEntity entity, IEntitySchema schema, GroupedNameValueCollectionKey fieldName, bool hasValue, Func<TValue, bool> isValue, Func<TValue> getValue)
            where TValue : IValue
        {
            if (schema.ContainsKey(fieldName) & hasValue)
            {
                // The filter sees the converted value, so a converted list with no items can be
                // skipped even when the source list was non-null.
                var resultValue = getValue();
                if (isValue(resultValue))
                    entity.SetValue(fieldName, resultValue);
            }
        }
        #endregion

        #region XElement

        /// <summary>
        /// Add an attribute if the value isn't null
        /// </summary>
        /// <typeparam name="TValue"></typeparam>
        /// <param name="element">The element to add it to</param>
        /// <param name="name">The name of the attribute</param>
        /// <param name="value">The value if it isn't null</param>
        public static void AddCheckAttribute<TValue>(this XElement element, XName name, TValue value)
        {
            if (element == null) throw new ArgumentNullException("element");
            if (name == null) throw new ArgumentNullException("name");
            // Equals(value, null) works for any TValue. A non-nullable value type is never null,
            // so its attribute is always added.
            if (!Equals(value, null))
                element.Add(new XAttribute(name, value));
        }

        /// <summary>
        /// Add an attribute if the value isn't null
        /// </summary>
        /// <typeparam name="TValue"></typeparam>
        /// <param name="element">The element to add it to</param>
        /// <param name="name">The name of the attribute</param>
        /// <param name="value">The value if it isn't null</param>
        public static void AddCheckAttribute<TValue>(this XElement element, XName name, TValue? value)
            where TValue : struct
        {
            if (element == null) throw new ArgumentNullException("element");
            if (name == null) throw new ArgumentNullException("name");
            // An empty Nullable adds no attribute, instead of writing an empty one.
            if (value.HasValue)
                element.Add(new XAttribute(name, value.Value));
        }

        /// <summary>
        /// Set the string attribute of a given name in the element to the given setValue action
        /// </summary>
        /// <param name="element">The element to get the attribute from</param>
        /// <param name="name">The name of the attribute to get</param>
        /// <param name="setValue">The action to perform on the value</param>
        [ContractAnnotation("element:null => halt; name:null => halt; setValue:null => halt")]
        public static void SetBusinessStringValue(this XElement element, XName name, Action<string> setValue)
        {
            if (element == null) throw new ArgumentNullException("element");
            if (name == null) throw new ArgumentNullException("name");
            if (setValue == null) throw new ArgumentNullException("setValue");

            // A null result leaves the target's current value untouched.
            var attributeString = element.AttributeValue(name, null);
            if (attributeString != null)
                setValue(attributeString);
        }

        /// <summary>
        /// Set the bool attribute of a given name in the element to the given setValue action
        /// </summary>
        /// <param name="element">The element to get the attribute from</param>
        /// <param name="name">The name of the attribute to get</param>
        /// <param name="setValue">The action to perform on the value</param>
        [ContractAnnotation("element:null => halt; name:null => halt; setValue:null => halt")]
        public static void SetBusinessBooleanValue(this XElement element, XName name, Action<bool> setValue)
        {
            if (element == null) throw new ArgumentNullException("element");
            if (name == null) throw new ArgumentNullException("name");
            if (setValue == null) throw new ArgumentNullException("setValue");

            // Presence is checked first, so a missing attribute leaves the target unchanged and is
            // never read as a boolean.
            if (element.Attribute(name) != null)
                setValue(element.AttributeBooleanValue(name));
        }

        #endregion

        #region GroupedNameValueCollectionKey

        /// <summary>
        /// Try and get the external id key of the given key
        /// </summary>
        /// <param name="key">The key to get the external id key from</param>
        /// <param name="externalIdKey">The result of getting the key, will be null if not found</param>
        /// <returns>True if the section was found</returns>
        public static bool TryGetExternalIdKey(this GroupedNameValueCollectionKey key, out ContactExternalIdKey externalIdKey)
        {
            // Only keys grouped under "FlattenedExternalId" are parsed. Any other key returns
            // false with a null out value.
            if (!String.IsNullOrEmpty(key.GroupName) && key.GroupName == "FlattenedExternalId")
            {
                // The value name must contain exactly one '+'. "abc" and "a+b+c" both throw rather
                // than guess which part is the key.
                var splitKey = key.ValueName.Split(ExternalIdKeySplitCharacter);
                if (splitKey.Length != 2)
                    throw new Exception(String.Format(GoogleCommunicatorResources.ExternalIdKeySplitCountWrongTemplate, key));
                externalIdKey = new ContactExternalIdKey(splitKey[0], splitKey[1]);
                return true;
            }

            externalIdKey = null;
            return false;
        }

        /// <summary>
        /// Try and get the external id key of the given key
        /// </summary>
        /// <param name="key">The key to get the external id key from</param>
        /// <param name="externalIdKey">The result of getting the key, will be null if not found</param>
        /// <returns>True if the section was found</returns>
        public static bool TryGetExternalIdKey(this GroupedNameValueCollectionKey key, out UserExternalIdKey externalIdKey)
        {
            if (!String.IsNullOrEmpty(key.GroupName) && key.GroupName == "FlattenedExternalId")
            {
                // The user form keeps the whole value name as the key, with no split.
                externalIdKey = new UserExternalIdKey(key.ValueName);
                return true;
            }

            externalIdKey = null;
            return false;
        }
        /// <summary>
        /// Try and get the email id key of the given key
        /// </summary>
        /// <param name="key">The key to get the external id key from</param>
        /// <param name="emailKey">The result of getting the key, will be null if not found</param>
        /// <returns>True if the section was found</returns>
        public static bool TryGetEmailKey(this GroupedNameValueCollectionKey key, out UserEmailKey emailKey)
        {
            // Only keys grouped under "FlattenedEmail" are parsed. Any other key returns false
            // with a null out value.
            if (!String.IsNullOrEmpty(key.GroupName) && key.GroupName == "FlattenedEmail")
            {
                emailKey = new UserEmailKey(key.ValueName);
                return true;
            }

            emailKey = null;
            return false;
        }
        #endregion

        #region Nullable Collections

        /// <summary>
        /// Check if the collection is null
        /// </summary>
        /// <typeparam name="TCollection">The type of the collection</typeparam>
        /// <param name="collection">The collection to check</param>
        /// <param name="attachCollection">Action to attach the correctly created collection</param>
        public static void FixNullCollection<TCollection>(this IList<TCollection> collection, Action<IList<TCollection>> attachCollection)
        {
            // Replaces a null list with a new empty one through the callback. A non-null list,
            // even an empty one, is kept as is.
            if (Equals(collection, null))
                attachCollection(new List<TCollection>());
        }

        /// <summary>
        /// Clear the collection of items if the collection isn't null
        /// </summary>
        /// <typeparam name="TType">The type of the collection</typeparam>
        /// <param name="collection">The collection to clear</param>
        public static void ClearNullableCollection<TType>(this Google.GData.Extensions.ExtensionCollection<TType> collection)
            where TType : class, Google.GData.Client.IExtensionElementFactory, new()
        {
            // A null collection is tolerated and left null.
            if (collection != null)
                collection.Clear();
        }

        /// <summary>
        /// Check if the collection is null, if it is, return an empty collection
        /// </summary>
        /// <typeparam name="TCollection"></typeparam>
        /// <param name="collection">The collection to check</param>
        /// <returns>Empty collection if</returns>
        public static IEnumerable<TCollection> ReturnNonNullCollection<TCollection>(this IEnumerable<TCollection> collection)
        {
            // Lets callers enumerate or use LINQ on a possibly null list without a separate check.
            if (Equals(collection, null))
                return Enumerable.Empty<TCollection>();
            return collection;
        }

        #endregion

        #region Strings

        /// <summary>
        /// Check if a string contains another string
        /// </summary>
        /// <param name="source">Source string to search through</param>
        /// <param name="value">Value to look for</param>
        /// <param name="comparisonType">The type of comparison, e.g. is the string case sensitive</param>
        /// <returns>True if source contains value, false otherwise</returns>
        [ContractAnnotation("source:null => halt; value:null => halt")]
        public static bool Contains(this string source, string value, StringComparison comparisonType)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (value == null) throw new ArgumentNullException("value");
            // IndexOf with an empty value returns 0, so an empty value always counts as contained.
            return source.IndexOf(value, comparisonType) >= 0;
        }
        #endregion

        #region Concurrent Bag

        /// <summary>
        /// Reuses a pooled item when one is available. getItem runs only when the bag is empty.
        /// Taken items are not put back here.
        /// </summary>
        public static T TryTakeOrCreate<T>(this ConcurrentBag<T> items, Func<T> getItem)
        {
            T item;
            if (!items.TryTake(out item))
                item = getItem();
            return item;
        }
        #endregion
    }
}
