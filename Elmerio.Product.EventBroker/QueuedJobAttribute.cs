using System;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Not inherited, so each job type must carry its own name. The name is the key that links a
    /// job type to its handler.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, Inherited = false)]
    public class QueuedJobAttribute : Attribute, IQueuedOperation
    {
        ///<summary>
        /// Constructs the mapping between the named operation adapter/factory instance and the contract that is converted to
        ///</summary>
        ///<param name="name">Operation Name Mapping</param>
        public QueuedJobAttribute(string name)
        {
            // The name is stored as given, with no check for null or empty.
            _Name = name;
        }

        private readonly string _Name;

        #region Implementation of INamed

        /// <summary>
        /// Required for Generic Naming of concrete instances during plugin discovery (i.e. RuleSet Serialization)
        /// </summary>
        public string Name
        {
            get { return _Name; }
        }

        #endregion
    }
}
