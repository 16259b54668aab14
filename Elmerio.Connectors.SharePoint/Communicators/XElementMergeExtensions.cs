namespace ZenmeDor
{
    using System;
    using System.Xml.Linq;

    /// <summary>
    /// Merging of configuration elements.
    /// </summary>
    public static class XElementMergeExtensions
    {
        /// <summary>
        /// Merges <paramref name="source"/> into <paramref name="target"/>: its attributes are set on the
        /// target (replacing same-named ones) and copies of its child elements are added.
        /// </summary>
        public static void MergeElements(this XElement target, XElement source)
        {
            if (target == null) throw new ArgumentNullException("target");
            if (source == null) throw new ArgumentNullException("source");

            foreach (var attribute in source.Attributes())
            {
                target.SetAttributeValue(attribute.Name, attribute.Value);
            }

            foreach (var element in source.Elements())
            {
                target.Add(new XElement(element));
            }
        }
    }
}
