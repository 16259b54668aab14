/*
 * Accepts values whose text parses as a Guid in any format Guid.TryParse knows.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Elmerio.Product.EventBroker
{
	public class ValidGuidAttribute : ValidationAttribute
	{
        public override bool IsValid(object value)
		{
            String guid = Convert.ToString(value);

			Guid result;
			return Guid.TryParse(guid, out result);
		}

        public override string FormatErrorMessage(string name)
        {
            // Returns the resource text as it is, ignoring the display name.
            return WebStudioResources.InvalidGuidErrorMessage;
        }
    }
}
