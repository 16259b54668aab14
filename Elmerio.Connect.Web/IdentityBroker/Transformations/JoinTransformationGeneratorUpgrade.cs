namespace Elmerio.Product.IdentityBroker
{
    using System.Collections.Generic;

    /// <summary>
    /// The window and selection types of the join transformations stored before they had their own: by the
    /// transformation type (factory name) they were stored under.
    /// </summary>
    public static class JoinTransformationGeneratorUpgrade
    {
        /// <summary>
        /// The selection type of each older join transformation type.
        /// </summary>
        public static readonly IDictionary<string, string> LegacyTransformationFactoryNameToSelection = LegacyTypes(
            "Elmerio.Selections.Default", "Elmerio.Selections.Default", "Elmerio.Selections.Recent", "Elmerio.Selections.Relevant", "Elmerio.Selections.NextPlacement");

        /// <summary>
        /// The window type of each older join transformation type.
        /// </summary>
        public static readonly IDictionary<string, string> LegacyTransformationFactoryNameToWindow = LegacyTypes(
            "Elmerio.Windows.Default", "Elmerio.Windows.SlidingDate", "Elmerio.Windows.Recent", "Elmerio.Windows.Relevant", "Elmerio.Windows.NextPlacement");

        private static IDictionary<string, string> LegacyTypes(string relational, string dateRelational, string recent, string relevant, string nextPlacement)
        {
            var types = new Dictionary<string, string>();
            foreach (var suffix in new[] { string.Empty, ".dn" })
            {
                types["Relational" + suffix] = relational;
                types["Relational.Compare.String" + suffix] = relational;
                types["DateRelational" + suffix] = dateRelational;
                types["DateRelational.Compare.String" + suffix] = dateRelational;
                types["DateRelational.Recent" + suffix] = recent;
                types["DateRelational.Relevant" + suffix] = relevant;
                types["NextPlacement" + suffix] = nextPlacement;
            }

            types["Relational.Composite"] = relational;
            types["Relational.Composite.Filter.String"] = relational;
            return types;
        }
    }
}
