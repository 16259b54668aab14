/*
 * Declares attributes that tag code with a plug-in name: a shared base checks and stores the name
 * and exposes it through INamed, and two subclasses, one for check operations and one for ordinary
 * ones, only forward it.
 */
using System;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class EventBrokerPlugInOperationAttributeBase : ElmerioPlugInFactoryAttributeBase
        , INamed
    {
        private readonly string _Name;

        protected EventBrokerPlugInOperationAttributeBase(string plugInName) : base(plugInName)
        {
            // The base constructor has already received the value, so null or empty is rejected
            // only after it runs.
            if (String.IsNullOrEmpty(plugInName))
                throw new ArgumentOutOfRangeException("plugInName");

            _Name = plugInName;
        }

        /// <summary>
        /// Explicit implementation: the name can be read only through an INamed reference.
        /// </summary>
        string INamed.Name { get { return _Name; } }
    }

    public class EventBrokerPlugInCheckOperationAttribute : EventBrokerPlugInOperationAttributeBase
    {
        public EventBrokerPlugInCheckOperationAttribute(string plugInName)
            : base(plugInName)
        {

        }
    }

    public class EventBrokerPlugInOperationAttribute : EventBrokerPlugInOperationAttributeBase
    {
        public EventBrokerPlugInOperationAttribute(string plugInName)
            : base(plugInName)
        {

        }
    }
}
