/*
 * Holds the locker's id and name, the adapters offered for applying a schema, and the chosen
 * adapter's id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
	public class LockerApplySchemaProviderViewInformation
	{
		public System.Guid LockerId { get; set; }

		public string LockerName { get; set; }

		public AdapterRemotingConfigurationInformation[] AvailableAdapters
		{
			get;set;
		}

		public System.Guid AdapterId
		{
			get;set;
		}
	}
}
