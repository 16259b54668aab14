/*
 * Holds a locker's fields for display and for create or edit forms, with its schema configuration,
 * group ids and a free-text comment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
	public class LockerViewInformation
	{
		public bool EditMode { get; set; } 

		public IEntitySchemaConfiguration SchemaConfiguration { get; set; }

		/// <summary>
		/// ClassName, DisplayName and Key each carry Required, and each points to its own message
		/// in LockerResources, so a failure names the missing field.
		/// </summary>
		[Required(ErrorMessageResourceType = typeof(LockerResources), ErrorMessageResourceName = "LockerRequiresDisplayClassNameValidationText"),]
		public string ClassName { get; set; }

		[Required(ErrorMessageResourceType = typeof(LockerResources), ErrorMessageResourceName = "LockerRequiresDisplayNameValidationText")]
		public string DisplayName { get; set; }

		[Required(ErrorMessageResourceType = typeof(LockerResources), ErrorMessageResourceName = "LockerRequiresLockerIdValidationText")]
		public System.Guid Key { get; set; }

		/// <summary>
		/// Group membership is a list of Guids, and neither it nor Comment has any validation
		/// attribute.
		/// </summary>
		public IList<System.Guid> LockerGroups { get; set; }

		public string Comment { get; set; }
	}
}
