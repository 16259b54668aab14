namespace Elmerio.Connect.Web.Client
{
    using System = global::System;

    /// <summary>
    /// HTTP/JSON client of the Identity Broker API "Provisioning" operations: each operation is a POST to
    /// <c>{apiAddress}/api/Provisioning/{operation}</c> whose body holds the named arguments.
    /// </summary>
    public partial class ProvisioningClient : ApiClientBase, IProvisioningClient
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProvisioningClient"/> class.
        /// </summary>
        /// <param name="baseUrl">The base address of the Identity Broker API.</param>
        public ProvisioningClient(string baseUrl)
            : base(baseUrl, "Provisioning")
        {
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.ProvisioningTaskFactoryDescriptionRemotingInformation>> GetProvisioningTaskFactoryDescriptionInformationAsync()
        {
            return GetProvisioningTaskFactoryDescriptionInformationAsync(System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.ProvisioningTaskFactoryDescriptionRemotingInformation>> GetProvisioningTaskFactoryDescriptionInformationAsync(System.Threading.CancellationToken cancellationToken)
        {
            return InvokeAsync<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.ProvisioningTaskFactoryDescriptionRemotingInformation>>("GetProvisioningTaskFactoryDescriptionInformation", new System.Collections.Generic.Dictionary<string, object>(), cancellationToken);
        }
    }
}
