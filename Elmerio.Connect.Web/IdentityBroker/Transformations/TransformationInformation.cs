namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using ZenmeDor;

    /// <summary>
    /// A field read and the field written from it.
    /// </summary>
    public class AttributeMappingInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AttributeMappingInformation"/> class.
        /// </summary>
        public AttributeMappingInformation()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AttributeMappingInformation"/> class.
        /// </summary>
        /// <param name="sourceColumn">The field read.</param>
        /// <param name="targetColumn">The field written.</param>
        public AttributeMappingInformation(GroupedNameValueCollectionKey sourceColumn, GroupedNameValueCollectionKey targetColumn)
        {
            SourceColumn = sourceColumn;
            TargetColumn = targetColumn;
        }

        /// <summary>Gets or sets the field read.</summary>
        public GroupedNameValueCollectionKey SourceColumn { get; set; }

        /// <summary>Gets or sets the field written.</summary>
        public GroupedNameValueCollectionKey TargetColumn { get; set; }
    }

    /// <summary>
    /// A field of the adapter entity and the field of a related entity it matches.
    /// </summary>
    public class AttributeRelationshipsInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AttributeRelationshipsInformation"/> class.
        /// </summary>
        public AttributeRelationshipsInformation()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AttributeRelationshipsInformation"/> class.
        /// </summary>
        /// <param name="sourceColumn">The adapter entity's field.</param>
        /// <param name="relationshipColumn">The related entity's field.</param>
        public AttributeRelationshipsInformation(GroupedNameValueCollectionKey sourceColumn, GroupedNameValueCollectionKey relationshipColumn)
        {
            SourceColumn = sourceColumn;
            RelationshipColumn = relationshipColumn;
        }

        /// <summary>Gets or sets the adapter entity's field.</summary>
        public GroupedNameValueCollectionKey SourceColumn { get; set; }

        /// <summary>Gets or sets the related entity's field.</summary>
        public GroupedNameValueCollectionKey RelationshipColumn { get; set; }
    }

    /// <summary>
    /// The configuration of a constant value transformation.
    /// </summary>
    public interface IConstantTransformationInformation
    {
        /// <summary>Gets the field written.</summary>
        GroupedNameValueCollectionKey TargetKey { get; }

        /// <summary>Gets the type of the value.</summary>
        ZenmeDor.ValueType ValueType { get; }

        /// <summary>Gets the value.</summary>
        string Value { get; }
    }

    /// <summary>
    /// The configuration of a constant value transformation.
    /// </summary>
    public class ConstantTransformationInformation : IConstantTransformationInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConstantTransformationInformation"/> class.
        /// </summary>
        public ConstantTransformationInformation(string value, ZenmeDor.ValueType valueType, GroupedNameValueCollectionKey targetKey)
        {
            Value = value;
            ValueType = valueType;
            TargetKey = targetKey;
        }

        /// <inheritdoc/>
        public GroupedNameValueCollectionKey TargetKey { get; private set; }

        /// <inheritdoc/>
        public ZenmeDor.ValueType ValueType { get; private set; }

        /// <inheritdoc/>
        public string Value { get; private set; }
    }

    /// <summary>
    /// The configuration of a business day offset flag transformation.
    /// </summary>
    public class BusinessDayOffsetTransformationInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BusinessDayOffsetTransformationInformation"/> class.
        /// </summary>
        public BusinessDayOffsetTransformationInformation(AttributeMappingInformation attributeMapping, int offset, string lesserValue, string greaterValue, string equalValue, string nullValue)
        {
            AttributeMapping = attributeMapping ?? new AttributeMappingInformation();
            Offset = offset;
            LesserValue = lesserValue;
            GreaterValue = greaterValue;
            EqualValue = equalValue;
            NullValue = nullValue;
        }

        /// <summary>Gets the date field read and the field written.</summary>
        public AttributeMappingInformation AttributeMapping { get; private set; }

        /// <summary>Gets the offset, in business days.</summary>
        public int Offset { get; private set; }

        /// <summary>Gets the value written when the date is before the offset day.</summary>
        public string LesserValue { get; private set; }

        /// <summary>Gets the value written when the date is after the offset day.</summary>
        public string GreaterValue { get; private set; }

        /// <summary>Gets the value written when the date is the offset day.</summary>
        public string EqualValue { get; private set; }

        /// <summary>Gets the value written when there is no date.</summary>
        public string NullValue { get; private set; }
    }

    /// <summary>
    /// The configuration of a copy transformation.
    /// </summary>
    public interface ICopyFieldsTransformationInformation
    {
        /// <summary>Gets the fields copied and where to.</summary>
        IEnumerable<AttributeMappingInformation> AttributeMappings { get; }

        /// <summary>
        /// Checks the mappings: no field is copied twice.
        /// </summary>
        /// <returns>True when no two mappings read the same field.</returns>
        bool Validate();
    }

    /// <summary>
    /// The configuration of a copy transformation.
    /// </summary>
    public class CopyFieldsTransformationInformation : ICopyFieldsTransformationInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CopyFieldsTransformationInformation"/> class.
        /// </summary>
        public CopyFieldsTransformationInformation(IEnumerable<AttributeMappingInformation> attributeMappings)
        {
            AttributeMappings = (attributeMappings ?? Enumerable.Empty<AttributeMappingInformation>()).ToList();
        }

        /// <inheritdoc/>
        public IEnumerable<AttributeMappingInformation> AttributeMappings { get; private set; }

        /// <inheritdoc/>
        public bool Validate()
        {
            return AttributeMappings.Select(mapping => mapping.SourceColumn).Distinct().Count() == AttributeMappings.Count();
        }
    }

    /// <summary>
    /// The configuration of a rename (move) transformation.
    /// </summary>
    public interface IRenameFieldsTransformationInformation
    {
        /// <summary>Gets the fields renamed and their new names.</summary>
        IEnumerable<AttributeMappingInformation> ColumnMappings { get; }
    }

    /// <summary>
    /// The configuration of a rename (move) transformation.
    /// </summary>
    public class RenameFieldsTransformationInformation : IRenameFieldsTransformationInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RenameFieldsTransformationInformation"/> class.
        /// </summary>
        public RenameFieldsTransformationInformation(IEnumerable<AttributeMappingInformation> columnMappings)
        {
            ColumnMappings = (columnMappings ?? Enumerable.Empty<AttributeMappingInformation>()).ToList();
        }

        /// <inheritdoc/>
        public IEnumerable<AttributeMappingInformation> ColumnMappings { get; private set; }
    }

    /// <summary>
    /// The configuration of a distinguished name generator transformation.
    /// </summary>
    public interface IDistinguishedNameGeneratorTransformationInformation
    {
        /// <summary>Gets the field read.</summary>
        GroupedNameValueCollectionKey InputKey { get; }

        /// <summary>Gets the field written.</summary>
        GroupedNameValueCollectionKey GroupedTarget { get; }

        /// <summary>Gets a value indicating whether one value is written instead of many.</summary>
        bool FlattenToSingleValue { get; }

        /// <summary>Gets a value indicating whether entities without the field are skipped.</summary>
        bool SkipMissingData { get; }

        /// <summary>Gets the template of the names.</summary>
        string DistinguishedNameTemplate { get; }

        /// <summary>Gets the adapter whose names are generated.</summary>
        Guid? DistinguishedNameAdapterId { get; }
    }

    /// <summary>
    /// The configuration of a distinguished name generator transformation.
    /// </summary>
    public class DistinguishedNameGeneratorTransformationInformation : IDistinguishedNameGeneratorTransformationInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DistinguishedNameGeneratorTransformationInformation"/> class.
        /// </summary>
        public DistinguishedNameGeneratorTransformationInformation(GroupedNameValueCollectionKey inputKey, GroupedNameValueCollectionKey groupedTarget, bool flattenToSingleValue, bool skipMissingData, string distinguishedNameTemplate, Guid? distinguishedNameAdapterId)
        {
            InputKey = inputKey;
            GroupedTarget = groupedTarget;
            FlattenToSingleValue = flattenToSingleValue;
            SkipMissingData = skipMissingData;
            DistinguishedNameTemplate = distinguishedNameTemplate;
            DistinguishedNameAdapterId = distinguishedNameAdapterId;
        }

        /// <inheritdoc/>
        public GroupedNameValueCollectionKey InputKey { get; private set; }

        /// <inheritdoc/>
        public GroupedNameValueCollectionKey GroupedTarget { get; private set; }

        /// <inheritdoc/>
        public bool FlattenToSingleValue { get; private set; }

        /// <inheritdoc/>
        public bool SkipMissingData { get; private set; }

        /// <inheritdoc/>
        public string DistinguishedNameTemplate { get; private set; }

        /// <inheritdoc/>
        public Guid? DistinguishedNameAdapterId { get; private set; }
    }

    /// <summary>
    /// The configuration of an is operative transformation.
    /// </summary>
    public interface IIsOperativeTransformationInformation
    {
        /// <summary>Gets the start date field.</summary>
        GroupedNameValueCollectionKey Start { get; }

        /// <summary>Gets the end date field.</summary>
        GroupedNameValueCollectionKey End { get; }

        /// <summary>Gets the field written.</summary>
        GroupedNameValueCollectionKey Destination { get; }

        /// <summary>Gets the value written when operative.</summary>
        string IsOperativeFlag { get; }

        /// <summary>Gets the value written when not operative.</summary>
        string IsNotOperativeFlag { get; }

        /// <summary>Gets a value indicating whether the dates are compared in local time.</summary>
        bool AdjustForLocal { get; }

        /// <summary>Gets a value indicating whether the end date itself is operative.</summary>
        bool Inclusive { get; }

        /// <summary>Gets a value indicating whether no end date means operative.</summary>
        bool NullEndDateValid { get; }
    }

    /// <summary>
    /// The configuration of an is operative transformation.
    /// </summary>
    public class IsOperativeTransformationInformation : IIsOperativeTransformationInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IsOperativeTransformationInformation"/> class.
        /// </summary>
        public IsOperativeTransformationInformation(GroupedNameValueCollectionKey start, GroupedNameValueCollectionKey end, GroupedNameValueCollectionKey destination, string isOperativeFlag, string isNotOperativeFlag, bool adjustForLocal, bool inclusive, bool nullEndDateValid)
        {
            Start = start;
            End = end;
            Destination = destination;
            IsOperativeFlag = isOperativeFlag;
            IsNotOperativeFlag = isNotOperativeFlag;
            AdjustForLocal = adjustForLocal;
            Inclusive = inclusive;
            NullEndDateValid = nullEndDateValid;
        }

        /// <inheritdoc/>
        public GroupedNameValueCollectionKey Start { get; private set; }

        /// <inheritdoc/>
        public GroupedNameValueCollectionKey End { get; private set; }

        /// <inheritdoc/>
        public GroupedNameValueCollectionKey Destination { get; private set; }

        /// <inheritdoc/>
        public string IsOperativeFlag { get; private set; }

        /// <inheritdoc/>
        public string IsNotOperativeFlag { get; private set; }

        /// <inheritdoc/>
        public bool AdjustForLocal { get; private set; }

        /// <inheritdoc/>
        public bool Inclusive { get; private set; }

        /// <inheritdoc/>
        public bool NullEndDateValid { get; private set; }
    }

    /// <summary>
    /// The configuration of a merge collections transformation.
    /// </summary>
    public interface IMergeCollectionsTransformationInformation
    {
        /// <summary>Gets the field written.</summary>
        GroupedNameValueCollectionKey TargetColumn { get; }

        /// <summary>Gets a value indicating whether duplicate members are removed.</summary>
        bool MembersDistinct { get; }

        /// <summary>Gets the fields merged.</summary>
        IEnumerable<GroupedNameValueCollectionKey> SourceColumns { get; }
    }

    /// <summary>
    /// The configuration of a merge collections transformation.
    /// </summary>
    public class MergeCollectionsTransformationInformation : IMergeCollectionsTransformationInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MergeCollectionsTransformationInformation"/> class.
        /// </summary>
        public MergeCollectionsTransformationInformation(GroupedNameValueCollectionKey targetColumn, bool membersDistinct, IEnumerable<GroupedNameValueCollectionKey> sourceColumns)
        {
            TargetColumn = targetColumn;
            MembersDistinct = membersDistinct;
            SourceColumns = (sourceColumns ?? Enumerable.Empty<GroupedNameValueCollectionKey>()).ToList();
        }

        /// <inheritdoc/>
        public GroupedNameValueCollectionKey TargetColumn { get; private set; }

        /// <inheritdoc/>
        public bool MembersDistinct { get; private set; }

        /// <inheritdoc/>
        public IEnumerable<GroupedNameValueCollectionKey> SourceColumns { get; private set; }
    }

    /// <summary>
    /// The configuration of a PowerShell transformation.
    /// </summary>
    public interface IPowerShellTransformationInformation
    {
        /// <summary>Gets the script run on the entities read.</summary>
        string TransformationScript { get; }

        /// <summary>Gets the script run on the entities written.</summary>
        string ReverseTransformationScript { get; }

        /// <summary>Gets the script that gives the fields the transformation adds.</summary>
        string SchemaScript { get; }
    }

    /// <summary>
    /// The configuration of a PowerShell transformation.
    /// </summary>
    public class PowerShellTransformationInformation : IPowerShellTransformationInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PowerShellTransformationInformation"/> class.
        /// </summary>
        public PowerShellTransformationInformation(string transformationScript, string reverseTransformationScript, string schemaScript)
        {
            TransformationScript = transformationScript;
            ReverseTransformationScript = reverseTransformationScript;
            SchemaScript = schemaScript;
        }

        /// <inheritdoc/>
        public string TransformationScript { get; private set; }

        /// <inheritdoc/>
        public string ReverseTransformationScript { get; private set; }

        /// <inheritdoc/>
        public string SchemaScript { get; private set; }
    }

    /// <summary>
    /// Reads the configuration of a PowerShell transformation from its extended configuration element.
    /// </summary>
    public class PowerShellTransformationInformationFactory : IPlugInFactory<IPowerShellTransformationInformation, XElement>
    {
        /// <summary>
        /// Reads the configuration: the scripts are the elements named as its properties.
        /// </summary>
        public IPowerShellTransformationInformation CreateComponent(XElement factoryInformation)
        {
            if (factoryInformation == null)
            {
                throw new ArgumentNullException("factoryInformation");
            }

            return new PowerShellTransformationInformation(
                (string)factoryInformation.Element("TransformationScript"),
                (string)factoryInformation.Element("ReverseTransformationScript"),
                (string)factoryInformation.Element("SchemaScript"));
        }
    }

    /// <summary>
    /// Writes the configuration of a PowerShell transformation as its extended configuration element.
    /// </summary>
    public class PowerShellTransformationInformationAdapter : IValueAdapter<XElement, IPowerShellTransformationInformation>
    {
        /// <summary>
        /// Writes the configuration: the scripts become the elements named as its properties.
        /// </summary>
        public XElement Transform(IPowerShellTransformationInformation sourceValue)
        {
            if (sourceValue == null)
            {
                throw new ArgumentNullException("sourceValue");
            }

            return new XElement("Extended",
                new XElement("TransformationScript", sourceValue.TransformationScript ?? string.Empty),
                new XElement("ReverseTransformationScript", sourceValue.ReverseTransformationScript ?? string.Empty),
                new XElement("SchemaScript", sourceValue.SchemaScript ?? string.Empty));
        }
    }

    /// <summary>
    /// The configuration of a time offset transformation.
    /// </summary>
    public interface ITimeOffsetTransformationInformation
    {
        /// <summary>Gets the offset.</summary>
        TimeSpan TimeOffset { get; }

        /// <summary>Gets the date field read and the field written.</summary>
        AttributeMappingInformation ColumnMapping { get; }

        /// <summary>Gets a value indicating whether the offset applies to local time.</summary>
        bool LocalTime { get; }
    }

    /// <summary>
    /// The configuration of a time offset transformation.
    /// </summary>
    public class TimeOffsetTransformationInformation : ITimeOffsetTransformationInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TimeOffsetTransformationInformation"/> class.
        /// </summary>
        public TimeOffsetTransformationInformation(TimeSpan timeOffset, AttributeMappingInformation columnMapping, bool localTime)
        {
            TimeOffset = timeOffset;
            ColumnMapping = columnMapping ?? new AttributeMappingInformation();
            LocalTime = localTime;
        }

        /// <inheritdoc/>
        public TimeSpan TimeOffset { get; private set; }

        /// <inheritdoc/>
        public AttributeMappingInformation ColumnMapping { get; private set; }

        /// <inheritdoc/>
        public bool LocalTime { get; private set; }
    }

    /// <summary>
    /// The configuration of a time offset flag transformation.
    /// </summary>
    public interface ITimeOffsetFlagTransformationInformation : ITimeOffsetTransformationInformation
    {
        /// <summary>Gets the value written when the date is before now plus the offset.</summary>
        string LesserValue { get; }

        /// <summary>Gets the value written when the date is now plus the offset.</summary>
        string EqualValue { get; }

        /// <summary>Gets the value written when the date is after now plus the offset.</summary>
        string GreaterValue { get; }

        /// <summary>Gets the value written when there is no date.</summary>
        string NullValue { get; }
    }

    /// <summary>
    /// The configuration of a time offset flag transformation.
    /// </summary>
    public class TimeOffsetFlagTransformationInformation : TimeOffsetTransformationInformation, ITimeOffsetFlagTransformationInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TimeOffsetFlagTransformationInformation"/> class.
        /// </summary>
        public TimeOffsetFlagTransformationInformation(TimeSpan timeOffset, AttributeMappingInformation columnMapping, string lesserValue, string equalValue, string greaterValue, string nullValue, bool localTime)
            : base(timeOffset, columnMapping, localTime)
        {
            LesserValue = lesserValue;
            EqualValue = equalValue;
            GreaterValue = greaterValue;
            NullValue = nullValue;
        }

        /// <inheritdoc/>
        public string LesserValue { get; private set; }

        /// <inheritdoc/>
        public string EqualValue { get; private set; }

        /// <inheritdoc/>
        public string GreaterValue { get; private set; }

        /// <inheritdoc/>
        public string NullValue { get; private set; }
    }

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

    /// <summary>
    /// The configuration of an adapter's transformation as the service stores it: its type and extended configuration.
    /// </summary>
    public interface IAdapterEntityTransformationConfiguration
    {
        /// <summary>Gets the transformation id.</summary>
        Guid Key { get; }

        /// <summary>Gets the transformation type (its factory name).</summary>
        string TransformationType { get; }

        /// <summary>Gets the type's part of the configuration.</summary>
        XElement ExtendedConfiguration { get; }
    }
}

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Reads the configuration of a group transformation (the group transformation controller keeps one).
    /// </summary>
    public class GroupTransformationInformationFactory
    {
    }

    /// <summary>
    /// Reads the configuration of a membership list (multivalue group) transformation (the multivalue group controllers keep one).
    /// </summary>
    public class MembershipListEntityTransformationInformationFactory
    {
    }

    /// <summary>
    /// Writes the configuration of a membership list (multivalue group) transformation (the multivalue group controller keeps one).
    /// </summary>
    public class MembershipListEntityTransformationInformationAdapter
    {
    }

    /// <summary>
    /// Writes the configuration of a rename transformation (the rename transformation controller keeps one).
    /// </summary>
    public class RenameFieldsTransformationInformationAdapter
    {
    }
}
