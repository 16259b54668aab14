using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
	/// <summary>
	/// Adapts an <see cref="ICheckOperationConfigurationInformation"/> to an XML <see cref="XElement"/>.
	/// </summary>
	public class CheckOperationInformationAdapter
        : OperationInformationAdapterBase<ICheckOperationConfigurationInformation>, ICheckOperationInformationAdapter
	{
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public CheckOperationInformationAdapter() 
            : base(CheckOperationElementName)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adapts an <see cref="ICheckOperationFactoryInformation"/> XML element to an IOperation.
        /// </summary>
        /// <param name="sourceValue">Information needed to create an IOperation.</param>
        /// <returns>An XML element to create an IOperation.</returns>
        public XElement Transform(ICheckOperationFactoryInformation sourceValue)
        {
            // Forwards to the base transform, so the output is a CheckOperation element built the
            // same way as any other.
            return base.Transform(sourceValue);
        }

        #endregion

    }
}
