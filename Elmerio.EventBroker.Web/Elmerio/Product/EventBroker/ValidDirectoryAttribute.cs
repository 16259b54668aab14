/*
 * Accepts text with no invalid path characters; existence is not checked, and null, read as an
 * empty string, passes.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.IO;

namespace Elmerio.Product.EventBroker
{
    public class ValidDirectoryAttribute : ValidationAttribute
    {
        #region Methods

        public override bool IsValid(object value)
        {
            String directory = Convert.ToString(value);

            return directory.IndexOfAny(Path.GetInvalidPathChars()) < 0;
        }

        #endregion Methods
    }
}
