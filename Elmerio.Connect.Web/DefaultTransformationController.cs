using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using System.Xml.Linq;
using Elmerio.Connect.Web.Extensions.SiteMap;
using ZenmeDor.Web;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
	
	/// <summary>
	/// Provides methods that respond to HTTP requests for an transformation.
	/// </summary>
	public class DefaultTransformationController
		: TransformationControllerBase
	{
		
		/// <summary>
		/// Responds to an HTTP GET request to get the specified transformation.
		/// </summary>
		/// <param name="createInformation">The create transformation information.</param>
		[ElmerioSiteNode("DefaultTransformationCreate", typeof(IdentityBrokerSiteMapResources), "AdapterChooseTransformationSource")]
		public override async Task<ActionResult> Create(CreateTransformationInformation createInformation)
		{
			// The descriptions are fetched on every request and never cached, so a newly available
			// type shows up at once.
			var descriptions = await AdapterClient.GetTransformationDescriptionsAsync();
			// Pairs each transformation's Name with its display name for the type list. Create,
			// Edit and Display each build the same list so every view shows the same choices.
			var transformationFactories = descriptions.Select(desc => new KeyValuePair<string, string>(desc.Name, desc.TransformationDisplayName)).ToArray();

			// Create and Edit share the CreateOrEdit view. Only the KnownTransformations callback
			// differs from the base pattern.
			return createInformation.NavigateToCreate<DefaultTransformationViewInformation>(AdapterClient, Populate, view => view.KnownTransformations = transformationFactories, view => View("CreateOrEdit", view));
		}
		
		/// <summary>
		/// Responds to an HTTP GET request to edit the specified transformation.
		/// </summary>
		/// <param name="editInformation">The edit transformation information.</param>
		[ElmerioSiteNode("DefaultTransformationEdit", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
		public override async Task<ActionResult> Edit(EditTransformationInformation editInformation)
		{
			var descriptions = await AdapterClient.GetTransformationDescriptionsAsync();
			var transformationFactories = descriptions.Select(desc => new KeyValuePair<string, string>(desc.Name, desc.TransformationDisplayName)).ToArray();
			
			// Passes a null task instead of a loader for the stored XML, so no element is fetched
			// for this transformation. The lambda cast keeps the generic parameter typed as
			// XElement.
			return await editInformation.NavigateToEdit<XElement, DefaultTransformationViewInformation>(AdapterClient, Populate, client => (Task<XElement>)null, (element, view) => view.KnownTransformations = transformationFactories, view => View("CreateOrEdit", view));
		}
		
		/// <summary>
		/// Responds to an HTTP GET request to display the specified transformation.
		/// </summary>
		/// <param name="displayInformation">The display transformation information.</param>
		[HandleErrorPartialView]
		public override async Task<PartialViewResult> Display(DisplayTransformationInformation displayInformation)
		{
			var descriptions = await AdapterClient.GetTransformationDescriptionsAsync();
			var transformationFactories = descriptions.Select(desc => new KeyValuePair<string, string>(desc.Name, desc.TransformationDisplayName)).ToArray();
			
			// The view-setup callback here returns a Task, unlike in Edit, so the synchronous
			// assignment is wrapped in a completed task.
			return await displayInformation.NavigateToDisplay<XElement, DefaultTransformationViewInformation>(AdapterClient, Populate, client => (Task<XElement>)null, (element, view) => {
				view.KnownTransformations = transformationFactories;
				return Task.FromResult(0);
			}, view => PartialView("Display", view));
		}
	}
}
