/*
 * Backs the form that creates or edits a locker schema field, offering validator factory choices
 * and holding the chosen factory name.
 */
using System;
using System.Web;
using System.ComponentModel.DataAnnotations;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
	public class LockerSchemaCreateOrEditFieldViewInformation
	{
		public bool IsEditMode { get; set; }
		public System.Guid LockerId { get; set; }
		public System.Guid? FieldId { get; set; }

		/// <summary>
		/// Required rejects null, empty or whitespace-only names, and this property reuses the
		/// display-name message from LockerResources.
		/// </summary>
		[Required(ErrorMessageResourceType = typeof(LockerResources), ErrorMessageResourceName = "LockerRequiresDisplayNameValidationText")]
		public string FieldName { get; set; }

		public EntitySchemaFieldDefinitionFactoryDescription[] AvailableValidatorFactoryName
		{
			get;
			set;
		}

		public string ValidatorFactoryName
		{
			get; set;
		}
	}
}
