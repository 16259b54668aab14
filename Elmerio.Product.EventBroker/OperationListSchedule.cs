using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using ZenmeDor;
using ZenmeDor.Extension;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Data contract for the operation list schedule.
    /// </summary>
    [DataContract]
    public class OperationListSchedule : IOperationListSchedule
    {
        #region Properties

        /// <summary>
        /// A value indicating the timings.
        /// </summary>
        [DataMember]
        public ITimingDictionary Timings { get; private set; }

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationListSchedule"/> class.
        /// </summary>
        public OperationListSchedule()
            : this(Enumerable.Empty<ITiming>())
        {}

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationListSchedule" /> class.
        /// </summary>
        /// <param name="timings">The timings.</param>
        /// <exception cref="System.ArgumentNullException">timings</exception>
        public OperationListSchedule(IEnumerable<ITiming> timings)
        {
            if (timings == null) throw new ArgumentNullException("timings");

            // Timings are copied into a new dictionary, so the caller's sequence is not kept and
            // may be consumed only once.
            Timings = new TimingDictionary();
            timings.Visit(Timings.Add);
        }

        #endregion
    }
}
