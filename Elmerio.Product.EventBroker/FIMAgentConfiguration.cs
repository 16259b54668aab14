/*
 * Settings for one FIM agent, filled by the FIM factory from XML and written back by the FIM
 * adapter.
 */
using System.Collections.Generic;

namespace Elmerio.Product.EventBroker
{
    public class FIMAgentConfiguration
    {
        public FIMAgentConfiguration()
        {
            IsLocalInstance = false;
        }
        
        public System.Guid Id { get; set; }
        public string Name { get; set; }
        public bool UseStandardView { get; set; }
        public string ConnectionString { get; set; }
        public string ServerName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// These are the status names split from the successStatus attribute; when the list is null
        /// or empty, the adapter writes its default list instead.
        /// </summary>
        public IEnumerable<string> SuccessStatuses { get; set; }
        public bool IsLocalInstance { get; set; }
    }
}
