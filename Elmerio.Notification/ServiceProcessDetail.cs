/*
 * Data contract describing a service process by title, description and two ids. ProcessScope
 * assigns a new ProcessId when it is empty and may copy ServiceComponentId from an enclosing
 * scope.
 */
using System;
using System.Runtime.Serialization;
using ZenmeDor;

namespace Elmerio.Notification
{
    [DataContract]
    public class ServiceProcessDetail : IServiceProcessDetail
    {
        [DataMember]
        public string Title { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public Guid ProcessId { get; set; }
        [DataMember]
        public Guid ServiceComponentId { get; set; }
    }
}
