namespace ZenmeDor.Web
{
    using System;
    using Elmerio.Product.IdentityBroker;
    using System.Web.Mvc;
    using System.Web.Routing;

    /// <summary>
    /// Builds controllers and hands every <see cref="ElmerioController"/> the branding, the service
    /// endpoint address and the service client before its <see cref="ElmerioController.Initialize"/> runs.
    /// </summary>
    public class ElmerioControllerFactory : DefaultControllerFactory
    {
        private readonly IElmerioBranding _Branding;

        private readonly string _ServiceAddress;

        private readonly object _Client;

        /// <summary>
        /// Initializes a new instance of the <see cref="ElmerioControllerFactory"/> class.
        /// </summary>
        /// <param name="branding">The product branding.</param>
        /// <param name="serviceAddress">The address of the service endpoint.</param>
        /// <param name="client">The service client.</param>
        public ElmerioControllerFactory(IElmerioBranding branding, string serviceAddress, object client)
        {
            if (branding == null)
            {
                throw new ArgumentNullException("branding");
            }

            _Branding = branding;
            _ServiceAddress = serviceAddress;
            _Client = client;
        }

        /// <inheritdoc/>
        protected override IController GetControllerInstance(RequestContext requestContext, Type controllerType)
        {
            var controller = base.GetControllerInstance(requestContext, controllerType);
            var elmerioController = controller as ElmerioController;
            if (elmerioController != null)
            {
                elmerioController.Branding = _Branding;
                elmerioController.ServiceAddress = _ServiceAddress;
                elmerioController.Client = _Client;
                elmerioController.Initialize();
            }

            return controller;
        }
    }
}
