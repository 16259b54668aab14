namespace Elmerio.Connectors
{
    using System;

    using Elmerio.Communicators;
    using ZenmeDor;

    /// <summary>
    /// The Property Name adapter.
    /// </summary>
    public class PropertyDataNameAdapter : IValueAdapter<string, IPropertyData>
    {
        /// <summary>
        /// Transforms the source value.
        /// </summary>
        /// <param name="sourceValue">
        /// The source Value.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string Transform(IPropertyData sourceValue)
        {
            // A null source is rejected here so the caller gets an ArgumentNullException naming
            // the parameter rather than a failure when Name is read.
            if (sourceValue == null)
            {
                throw new ArgumentNullException("sourceValue");
            }

            return sourceValue.Name;
        }
    }
}
