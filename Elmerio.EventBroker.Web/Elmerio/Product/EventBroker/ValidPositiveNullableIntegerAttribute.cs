/*
 * Works like the non-nullable check, except that blank or null input passes, so "" and " " are
 * valid while "-1" or "abc" are not.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Elmerio.Product.EventBroker
{
	public class ValidPositiveNullableIntegerAttribute : ValidationAttribute
    {
		public override bool IsValid(object value)
		{
            String positiveInteger = Convert.ToString(value);

            if (!String.IsNullOrWhiteSpace(positiveInteger))
            {
			    Int32 result;
                Boolean valid = Int32.TryParse(positiveInteger, out result);
            
                return valid && result >= 0;
            }
            return true;
		}
    }
}
