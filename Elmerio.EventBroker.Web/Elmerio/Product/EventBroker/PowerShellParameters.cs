/*
 * Converts between a "key:value;key:value" parameter string and a dictionary, and offers a
 * validation attribute that accepts a value only when that parse succeeds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Elmerio.Product.EventBroker
{
    public static class PowerShellExtensions
    {
        #region Fields

        private const char FunctionParameterSeparator = ':';
        private const char FunctionParameterPairSeparator = ';';
        
        #endregion Fields

        public static Dictionary<String, String> GetPowerShellParametersDictionary(this String sourceValue)
        {
            if (!String.IsNullOrWhiteSpace(sourceValue))
            {
                try
                {
                    // Splits on ';' and then on ':', dropping empty pieces, so "a:1;;b:2" gives
                    // a→"1" and b→"2", and "a::1" still gives a→"1"; in "a:1:2" everything after
                    // "1" is ignored.
                    return
                        sourceValue.Split(new Char[] { FunctionParameterPairSeparator }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(item => new
                        {
                            item, parameterPair = item.Split(new Char[] { FunctionParameterSeparator }, StringSplitOptions.RemoveEmptyEntries)
                        })
                        .Select(z => new { z.parameterPair, key = z.parameterPair[0] })
                        .Select(z => new { z.key, value = z.parameterPair[1] })
                        .Select(z => new KeyValuePair<String, String>(z.key, z.value))
                        .ToDictionary(pair => pair.Key, pair => pair.Value);
                }
                catch (Exception)
                {
                    // A pair with no value, such as "a", fails the [1] index, and a repeated key
                    // fails ToDictionary; both reach the caller as this one generic exception.
                    throw new Exception("Incorrectly formatted parameters");
                }
            }
            
            // Null, empty or whitespace input gives an empty dictionary rather than an error.
            return new Dictionary<String, String>();
        }

        public static String GetPowerShellParametersString(this Dictionary<String, String> configuration)
        {
            IEnumerable<String> parameterPairs = configuration.Select(keyValuePair => String.Format("{0}{1}{2}", keyValuePair.Key, FunctionParameterSeparator, keyValuePair.Value));
            // Writes each pair as key:value joined by ';'; a ':' or ';' inside a key or value is
            // written as it is.
            return String.Join(FunctionParameterPairSeparator.ToString(), parameterPairs);
        }
    }

	public class PowerShellParametersAttribute : ValidationAttribute
	{
		public override bool IsValid(object value)
		{
			try
			{
                String connectionString = Convert.ToString(value);
                // Null becomes an empty string, so blank values count as valid.
                PowerShellExtensions.GetPowerShellParametersDictionary(connectionString);
				return true;
			}
			catch(Exception) 
            {
                return false;
            }
		}
	}
}
