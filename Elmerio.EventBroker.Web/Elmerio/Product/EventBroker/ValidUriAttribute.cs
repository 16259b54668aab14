using System;
using System.ComponentModel.DataAnnotations;

namespace Elmerio.Product.EventBroker
{
    public class ValidUriAttribute : ValidationAttribute
	{
		public override bool IsValid(object value)
		{
            String uri = Convert.ToString(value);

			// Relative addresses and blank input fail; the message below does not include the
			// field name.
			return Uri.IsWellFormedUriString(uri, UriKind.Absolute);
		}

		public override string FormatErrorMessage(string name)
		{
            return WebStudioResources.InvalidUriMessageTemplate;
		}
	}
}
