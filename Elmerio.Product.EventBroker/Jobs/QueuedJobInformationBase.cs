using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The XML names shared by the readers and writers of the jobs queued through the management endpoint.
    /// </summary>
    public abstract class QueuedJobInformationBase
    {
        /// <summary>
        /// The element of a queued job.
        /// </summary>
        protected static readonly XName JobName = "job";

        /// <summary>
        /// The attribute of the job element naming the job; it selects the job's handler.
        /// </summary>
        protected static readonly XName NameName = "name";

        /// <summary>
        /// The element holding the id the job acts on.
        /// </summary>
        protected static readonly XName IdName = "id";

        /// <summary>
        /// The attribute holding the value of a job's child element.
        /// </summary>
        protected static readonly XName ValueName = "value";
    }
}
