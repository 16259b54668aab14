using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
	/// <summary>
	/// Base class for an <see cref="IOperationConfigurationInformation"/>.
	/// </summary>
    public abstract class OperationConfigurationInformationBase
        : IOperationConfigurationInformationBase
    {
        #region Constants

        /// <summary>
        /// Retries stays at zero unless a caller or factory sets it, so an operation built directly
        /// runs once with no retry.
        /// </summary>
        private const int DefaultRetryCount = 0;
        /// <summary>
        /// Ten seconds here differs from the five-second default the factories use when a Failure
        /// element lacks retryWaitPeriod; objects built directly and objects read from XML can
        /// therefore wait differently.
        /// </summary>
        private static readonly TimeSpan DefaultRetryWaitPeriod = new TimeSpan(0, 0, 0, 10);

        #endregion

        #region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="operationListId">The id of the operation list that this check operation is associated with.</param>
		/// <param name="operationId">Id of the operation.</param>
		/// <param name="plugInName">Fully qualified type name of the plug-in for component instance to permit or deny the action.</param>
		/// <param name="xmlConfiguration">XML for the control permit or deny component.</param>
        protected OperationConfigurationInformationBase(Guid operationListId, Guid operationId, string plugInName, XElement xmlConfiguration)
        {
            // The plug-in name and configuration XML are written out by the adapters, so both must
            // be present from construction onward.
            if (plugInName == null)
            {
                throw new ArgumentNullException("plugInName");
            }
            if (xmlConfiguration == null)
            {
                throw new ArgumentNullException("xmlConfiguration");
            }

            OperationListId = operationListId;
            OperationId = operationId;
            PlugInName = plugInName;
            XmlConfiguration = xmlConfiguration;

            // Agents starts empty and is never replaced; callers fill it through the dictionary,
            // and a duplicate key there throws.
            Agents = new Dictionary<string, Guid>();
            Retries = DefaultRetryCount;
            RetryWait = DefaultRetryWaitPeriod;
        }

        #endregion

        #region Properties

		/// <summary>
		/// The id of the operation list component that this check operation is associated with.
		/// </summary>
        public Guid OperationListId { get; private set; }

		/// <summary>
		/// Id of the operation.
		/// </summary>
        public Guid OperationId { get; set; }
       
		/// <see cref="IOperationConfigurationInformation.PlugInName"/>
        public string PlugInName { get; private set; }

		/// <see cref="IOperationConfigurationInformation.XmlConfiguration"/>
        public XElement XmlConfiguration { get; private set; }

		/// <see cref="IOperationConfigurationInformation.Agents"/>
        public IDictionary<string, Guid> Agents { get; private set; }

		/// <see cref="IOperationConfigurationInformation.Retries"/>
        public int Retries { get; set; }

		/// <see cref="IOperationConfigurationInformation.RetryWait"/>
        public TimeSpan RetryWait { get; set; }

        #endregion
    }
}
