/*
 * Checks that a value forms a usable file path by constructing a FileInfo; the file need not
 * exist.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.IO;

namespace Elmerio.Product.EventBroker
{
    public class ValidFileAttribute : ValidationAttribute
    {
        public override bool IsValid(object value)
        {
            String fileName = Convert.ToString(value);
            
            try
            {
                new FileInfo(fileName);
                return true;
            }
            catch (Exception)
            {
                // Malformed paths or invalid characters make the constructor throw, which gives
                // false.
                return false;
            }
        }
    }
}
