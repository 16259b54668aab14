/*
 * Accepts text that parses as a 32-bit integer of zero or more; null, blank, negative or
 * out-of-range input is invalid.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Elmerio.Product.EventBroker
{
	public class ValidPositiveIntegerAttribute : ValidationAttribute
	{
		public override bool IsValid(object value)
		{
            String positiveInteger = Convert.ToString(value);

			Int32 result;
            Boolean valid = Int32.TryParse(positiveInteger, out result);
            
            return valid && result >= 0;
		}
	}
}
