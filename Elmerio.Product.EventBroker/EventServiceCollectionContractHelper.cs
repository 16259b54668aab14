/*
 * Supplies a fixed list of types for serialization, in the form of a static method that takes an
 * ICustomAttributeProvider. The provider argument is never read, so every caller gets the same
 * list.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Linq;
using ZenmeDor;
using Elmerio.Notification;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Extension Components.EventServices
    /// Helper Class for the Collection Interface to aid in resolving static knowntype declarations
    /// </summary>
    public static class EventServiceCollectionContractHelper
    {
        /// <summary>
        /// A new array is built on each call. Generic dictionaries appear as closed types, one
        /// entry for Dictionary&lt;string, Guid&gt; and one for a dictionary keyed by Guid whose
        /// values are such dictionaries.
        /// </summary>
        public static IEnumerable<Type> KnownTypes(ICustomAttributeProvider provider)
        {
            return new[]
                       {
                           typeof (ServiceProcessDetail), 
                           typeof (String[]),
                           typeof (XElement), 
                           typeof (Group), 
                           typeof (GroupInformation),
                           typeof (GroupContents),
                           typeof (LoggingEngineConfigurationInformation),
                           typeof (LogEntry),
                           typeof (SeverityType),
                           typeof (LoggingLevel),
                           typeof (EventBrokerLicenseSummary),
                           typeof(LicenseStatus),
                           typeof (AlertLevel),
                           typeof (AlertInformation),
                           typeof (OperationListLastExecutionStatus),
                           typeof (BasicOperationListInformation),

                           typeof (Dictionary<string, Guid>),
                           typeof(Dictionary<Guid, Dictionary<string, Guid>>)
                       };
        }
    }
}
