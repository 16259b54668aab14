/*
 * Abstract attribute for classes and interfaces. Derived attributes supply the operation name, and
 * Inherited lets subtypes pick it up.
 */
using System;

namespace Elmerio.Product.EventBroker
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, Inherited = true)]
    public abstract class AgentOperationNameAttributeBase : Attribute, IAgentOperation
    {
        #region public properties

        public abstract string Name
            {
            get;
            }

        #endregion public properties
        }
    }
