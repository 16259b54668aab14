/*
 * Holds an operation factory's plug-in name, full name and description as read-only strings set
 * once in the constructor, with none of them checked, so any may be null.
 */
namespace Elmerio.Product.EventBroker
{
    public class OperationFactoryDetails : IOperationFactoryDetails
    {
        private readonly string _PlugInName;

        private readonly string _FullName;

        private readonly string _Description;

        /// <summary>
        /// Nulls are accepted; OperationFactoryDetailsAdapter later writes them as empty
        /// attributes.
        /// </summary>
        public OperationFactoryDetails(string plugInName, string fullName, string description)
        {
            _PlugInName = plugInName;
            _FullName = fullName;
            _Description = description;

        }

        public string PlugInName
        {
            get { return _PlugInName; }
        }

        public string FullName
        {
            get { return _FullName; }
        }

        public string Description
        {
            get { return _Description; }
        }
    }
}
