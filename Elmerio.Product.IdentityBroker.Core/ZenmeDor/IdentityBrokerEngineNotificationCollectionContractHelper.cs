/*
 * Supplies the extra types that the notification collector's service contract must know about,
 * through the ServiceKnownType attribute that names KnownTypes on this class. It lists the
 * concrete classes behind the contract's interface-typed results, plus string arrays, and then
 * appends the types that EntityBase reports as supported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ZenmeDor;
using Elmerio.Notification;

using Elmerio.Product.IdentityBroker;

namespace ZenmeDor
{
    /// <summary>
    ///     A helper for defining known types on the contract.
    /// </summary>
    public static class IdentityBrokerEngineNotificationCollectionContractHelper
    {
        /// <summary>
        ///     Returns a list of known types to be included in the serialized collection.
        /// </summary>
        /// <param name="provider">The runtime specified ICustomAttributeProvider that lets you see attributes applied to the type. 
        /// May be null.</param>
        /// <returns>The collection of types to be serialized to the consumer supplied stream.</returns>
        public static IEnumerable<Type> KnownTypes(ICustomAttributeProvider provider)
        {
            // The provider argument is never read, so every attribute provider receives the same
            // list.
            List<Type> types = new List<Type>
                                   {
                                       typeof(AdapterRemotingConfiguration),
                                       typeof(AdapterEntity),
                                       typeof(ServiceProcessDetail),
                                       typeof(string[])
                                   };
            // Appends EntityBase's SupportedTypes for this key, entity and interface combination;
            // AddRange does not remove types that are already in the list.
            types.AddRange(EntityBase<AdapterEntityValueCollectionKey, AdapterEntity, IAdapterEntity>.SupportedTypes);
            // Select wraps the list in a new enumerable, so callers receive a projection rather
            // than the List itself.
            return types.Select(x => x);
        }
    }
}
