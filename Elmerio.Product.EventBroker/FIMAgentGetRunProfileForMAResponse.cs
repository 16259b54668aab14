/*
 * Holds one management agent's run profiles, keyed by name with their identifiers, as picked out
 * of the engine's cache and written to XML by the response adapter.
 */
using System;
using System.Collections.Generic;

namespace Elmerio.Product.EventBroker
{
    public class FIMAgentGetRunProfileForMAResponse : IFIMAgentGetRunProfileForMAResponse
    {
        #region fields

        private readonly Dictionary<string, Guid> _RunProfileNames;

        #endregion fields

        #region constructors

        public FIMAgentGetRunProfileForMAResponse (Dictionary<string, Guid> runProfileNames)
            {
            // Null is rejected. An empty map is valid and is what the engine returns while the
            // cache is still empty.
            if (runProfileNames == null)
                {
                throw new ArgumentNullException("runProfileNames");
                }

            _RunProfileNames = runProfileNames;
            }

        #endregion constructors

        #region public properties

        /// <summary>
        /// Gets the internal list of RunProfile names.
        /// </summary>
        public Dictionary<string, Guid> RunProfileNames
            {
            get
                {
                return _RunProfileNames;
                }
            }

        #endregion public properties
        }
    }
