/*
 * Holds the id, name, comment and two flags of an operation list as a data contract that can be
 * serialized. Outside code can only read the values, because the setters are protected: they are
 * set by the constructor or by derived types.
 */
using System;
using System.Runtime.Serialization;

namespace Elmerio.Product.EventBroker
{
    [DataContract]
    public class BasicOperationListInformation : IBasicOperationListInformation
    {
        /// <summary>
        /// Stores each argument as given and performs no checks, so a null name or comment is kept
        /// as null.
        /// </summary>
        public BasicOperationListInformation(Guid id, string name, string comment, bool queueMissed, bool runOnStartup)
        {
            Id = id;
            Name = name;
            Comment = comment;
            QueueMissed = queueMissed;
            RunOnStartup = runOnStartup;
        }

        [DataMember]
        public Guid Id { get; protected set; }

        [DataMember]
        public string Name { get; protected set; }

        [DataMember]
        public string Comment { get; protected set; }

        [DataMember]
        public bool QueueMissed { get; protected set; }

        [DataMember]
        public bool RunOnStartup { get; protected set; }
    }
}
