using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Provides a value adapter for AgentRequests and AgentResponses.
    /// </summary>
    /// <typeparam name="TRequest">The type to adapt.</typeparam>
    public abstract class AgentRequestAndResponseAdapterBase<TRequest> : AgentRequestResponseAttributeBase, IAgentOperation, IValueAdapter<XElement, TRequest>
        {
        #region fields

        /// <summary>
        /// This is AgentRequest for requests or AgentResponse for responses, as chosen by the
        /// derived base class.
        /// </summary>
        private readonly XName _ParentAttributeName;

        // The request name is constant so cache it. 
        private readonly string _RequestName;

        #endregion fields

        #region constructors

        protected AgentRequestAndResponseAdapterBase (XName parentAttributeName)
            {
            if (parentAttributeName == null)
                {
                throw new ArgumentNullException("parentAttributeName");
                }

            _ParentAttributeName = parentAttributeName;

            // Fixed per TRequest, so it is read once here rather than on every Transform.
            _RequestName = typeof(TRequest).GetAttributeName<AgentOperationNameAttributeBase>();
            }

        #endregion constructors

        #region public properties

        /// <summary>
        /// The name of the operation.
        /// </summary>
        public string Name
            {
            get
                {
                return _RequestName;
                }
            }

        #endregion public properties

        #region methods

        /// <summary>
        /// Converts the passed in item into an XElement.
        /// </summary>
        /// <param name="sourceValue">Item to convert.</param>
        /// <returns>The XElement.</returns>
        public XElement Transform (TRequest sourceValue)
            {
            // The output is the root element with requestName first, followed by any child
            // elements from the subclass.
            var content = new List<object>();
            content.Add(new XAttribute(RequestNameAttributeName, Name));
            content.Add(CreateChildElements(sourceValue));

            return new XElement(_ParentAttributeName, content);
            }

        /// <summary>
        /// By default no children are added, for requests or responses that carry only their name.
        /// </summary>
        protected virtual IEnumerable<XElement> CreateChildElements (TRequest sourceValue)
            {
            return Enumerable.Empty<XElement>();
            }

        #endregion methods
        }
    }
