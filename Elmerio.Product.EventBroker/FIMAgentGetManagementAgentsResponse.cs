/*
 * Holds the management agents an engine returns, keyed by name with their identifiers. The engine
 * fills it from the stored-value cache, and the response adapter writes each pair as one XML
 * element.
 */
using System;
using System.Collections.Generic;

namespace Elmerio.Product.EventBroker
{
    public class FIMAgentGetManagementAgentsResponse : IFIMAgentGetManagementAgentsResponse
    {
        #region fields

        private readonly Dictionary<string, Guid> _ManagementAgentNames;

        #endregion fields

        #region constructors

        public FIMAgentGetManagementAgentsResponse (Dictionary<string, Guid> managementAgentNames)
            {
            // A null map is rejected. An empty map is valid and produces an empty list element.
            if (managementAgentNames == null)
                {
                throw new ArgumentNullException("managementAgentNames");
                }

            _ManagementAgentNames = managementAgentNames;
            }

        #endregion constructors

        #region public properties

        /// <summary>
        /// Gets the internal list of Management Agent names.
        /// </summary>
        public Dictionary<string, Guid> ManagementAgentNames
            {
            get
                {
                return _ManagementAgentNames;
                }
            }

        #endregion public properties
        }
    }
