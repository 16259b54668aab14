using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Writes a queued job as the element the management endpoint's QueueJob reads: a job element named by the
    /// <see cref="QueuedJobAttribute"/> of <typeparamref name="TJobInformation"/>, holding the job's own child elements.
    /// </summary>
    /// <typeparam name="TJobInformation">The job information written.</typeparam>
    public abstract class QueuedJobInformationAdapter<TJobInformation> : QueuedJobInformationBase, IValueAdapter<XElement, TJobInformation>
    {
        /// <summary>
        /// Writes the given job.
        /// </summary>
        /// <param name="sourceValue">The job to write.</param>
        /// <returns>The job element.</returns>
        /// <exception cref="ArgumentNullException">Thrown when <paramref name="sourceValue"/> is null.</exception>
        public XElement Transform(TJobInformation sourceValue)
        {
            if (sourceValue == null)
            {
                throw new ArgumentNullException("sourceValue");
            }

            string jobName = typeof(TJobInformation).GetAttributeName<QueuedJobAttribute>();
            return new XElement(JobName, new XAttribute(NameName, jobName), CreateChildElements(sourceValue));
        }

        /// <summary>
        /// Creates the child elements that carry the job's values.
        /// </summary>
        /// <param name="sourceValue">The job to write.</param>
        /// <returns>The child elements.</returns>
        protected abstract IEnumerable<XElement> CreateChildElements(TJobInformation sourceValue);
    }
}
