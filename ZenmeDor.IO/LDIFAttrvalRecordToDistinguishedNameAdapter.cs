#region Using Directives

using System;

using ZenmeDor;

#endregion

namespace ZenmeDor.IO
{
    /// <summary>
    /// Adapter for converting an <see cref="ILDIFAttrvalRecord"/> to an <see
    /// cref="IDistinguishedName"/> object.
    /// </summary>
    public class LDIFAttrvalRecordToDistinguishedNameAdapter : IValueAdapter<IDistinguishedName, ILDIFAttrvalRecord>
    {
        #region IValueAdapter<IDistinguishedName,ILDIFAttrvalRecord> Members

        /// <summary>
        /// Transforms the specified source object into an <see cref="IDistinguishedName"/> if the
        /// given source object is not <c>null</c>; otherwise, raises an <see cref="ArgumentNullException"/> exception.
        /// </summary>
        /// <param name="sourceValue">The source value in the form of an instance of <see cref="ILDIFAttrvalRecord"/>.</param>
        /// <returns><see cref="IDistinguishedName"/> transformation of the source value.</returns>
        /// <exception cref="System.ArgumentNullException">Thrown if the source value is <c>null</c>.</exception>
        public IDistinguishedName Transform(ILDIFAttrvalRecord sourceValue)
        {
            if (sourceValue == null)
            {
                throw new ArgumentNullException("sourceValue");
            }

            IDistinguishedName result = null;
            // A record without a DN yields a null name instead of an exception.
            if (sourceValue.DN != null)
            {
                result = sourceValue.DN.DistinguishedName;
            }
            return result;
        }

        #endregion
    }
}
