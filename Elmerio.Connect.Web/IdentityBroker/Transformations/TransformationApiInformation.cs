namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using ZenmeDor;

    /// <summary>
    /// Identity Broker API data contract of one transformation's configuration: the part its type adds.
    /// </summary>
    /// <typeparam name="TExtended">The type's part of the configuration.</typeparam>
    public class TransformationApiInformation<TExtended>
    {
        /// <summary>Gets or sets the type's part of the configuration.</summary>
        public TExtended Extended { get; set; }
    }

    /// <summary>
    /// Identity Broker API data contract: the configuration of a constant value transformation.
    /// </summary>
    public class ConstantTransformationExtendedInformation
    {
        /// <summary>Gets or sets the field written.</summary>
        public GroupedNameValueCollectionKey TargetKey { get; set; }

        /// <summary>Gets or sets the type of the value.</summary>
        public ZenmeDor.ValueType ValueType { get; set; }

        /// <summary>Gets or sets the value.</summary>
        public string Value { get; set; }
    }

    /// <summary>
    /// Identity Broker API data contract: the configuration of a copy transformation.
    /// </summary>
    public class CopyTransformationExtendedInformation
    {
        /// <summary>Gets or sets the fields copied and where to.</summary>
        public List<AttributeMappingInformation> AttributeMappings { get; set; }
    }

    /// <summary>
    /// Identity Broker API data contract: the configuration of a rename (move) transformation.
    /// </summary>
    public class RenameTransformationExtendedInformation
    {
        /// <summary>Gets or sets the fields renamed and their new names.</summary>
        public List<AttributeMappingInformation> ColumnMappings { get; set; }
    }

    /// <summary>
    /// Identity Broker API data contract: the configuration of a time offset transformation.
    /// </summary>
    public class TimeOffsetTransformationExtendedInformation
    {
        /// <summary>Gets or sets the date field read and the field written.</summary>
        public AttributeMappingInformation ColumnMapping { get; set; }

        /// <summary>Gets or sets a value indicating whether the offset applies to local time.</summary>
        public bool LocalTime { get; set; }

        /// <summary>Gets or sets the offset, in ticks.</summary>
        public long TimeOffsetTicks { get; set; }
    }

    /// <summary>
    /// Identity Broker API data contract: the configuration of a time offset flag transformation.
    /// </summary>
    public class TimeOffsetFlagTransformationExtendedInformation : TimeOffsetTransformationExtendedInformation
    {
        /// <summary>Gets or sets the value written when the date is before now plus the offset.</summary>
        public string LesserValue { get; set; }

        /// <summary>Gets or sets the value written when the date is now plus the offset.</summary>
        public string EqualValue { get; set; }

        /// <summary>Gets or sets the value written when the date is after now plus the offset.</summary>
        public string GreaterValue { get; set; }

        /// <summary>Gets or sets the value written when there is no date.</summary>
        public string NullValue { get; set; }
    }

    /// <summary>
    /// Identity Broker API data contract: the configuration of a business day offset flag transformation.
    /// </summary>
    public class BusinessDayOffsetTransformationExtendedInformation
    {
        /// <summary>Gets or sets the date field read and the field written.</summary>
        public AttributeMappingInformation AttributeMapping { get; set; }

        /// <summary>Gets or sets the offset, in business days.</summary>
        public int Offset { get; set; }

        /// <summary>Gets or sets the value written when the date is before the offset day.</summary>
        public string LesserValue { get; set; }

        /// <summary>Gets or sets the value written when the date is after the offset day.</summary>
        public string GreaterValue { get; set; }

        /// <summary>Gets or sets the value written when the date is the offset day.</summary>
        public string EqualValue { get; set; }

        /// <summary>Gets or sets the value written when there is no date.</summary>
        public string NullValue { get; set; }
    }

    /// <summary>
    /// Identity Broker API data contract: the configuration of an is operative transformation.
    /// </summary>
    public class IsOperativeTransformationExtendedInformation
    {
        /// <summary>Gets or sets the start date field.</summary>
        public GroupedNameValueCollectionKey Start { get; set; }

        /// <summary>Gets or sets the end date field.</summary>
        public GroupedNameValueCollectionKey End { get; set; }

        /// <summary>Gets or sets the field written.</summary>
        public GroupedNameValueCollectionKey Destination { get; set; }

        /// <summary>Gets or sets the value written when operative.</summary>
        public string IsOperativeFlag { get; set; }

        /// <summary>Gets or sets the value written when not operative.</summary>
        public string IsNotOperativeFlag { get; set; }

        /// <summary>Gets or sets a value indicating whether the dates are compared in local time.</summary>
        public bool AdjustForLocal { get; set; }

        /// <summary>Gets or sets a value indicating whether the end date itself is operative.</summary>
        public bool Inclusive { get; set; }

        /// <summary>Gets or sets a value indicating whether no end date means operative.</summary>
        public bool NullEndDateValid { get; set; }
    }

    /// <summary>
    /// Identity Broker API data contract: the configuration of a merge collections transformation.
    /// </summary>
    public class MergeCollectionsTransformationExtendedInformation
    {
        /// <summary>Gets or sets the field written.</summary>
        public GroupedNameValueCollectionKey TargetColumn { get; set; }

        /// <summary>Gets or sets a value indicating whether duplicate members are removed.</summary>
        public bool MembersDistinct { get; set; }

        /// <summary>Gets or sets the fields merged.</summary>
        public List<GroupedNameValueCollectionKey> SourceColumns { get; set; }
    }

    /// <summary>
    /// Identity Broker API data contract: the configuration of a PowerShell transformation.
    /// </summary>
    public class PowerShellTransformationExtendedInformation
    {
        /// <summary>Gets or sets the script run on the entities read.</summary>
        public string TransformationScript { get; set; }

        /// <summary>Gets or sets the script run on the entities written.</summary>
        public string ReverseTransformationScript { get; set; }

        /// <summary>Gets or sets the script that gives the fields the transformation adds.</summary>
        public string SchemaScript { get; set; }
    }

    /// <summary>
    /// Identity Broker API data contract: the configuration of a distinguished name generator transformation.
    /// </summary>
    public class DistinguishedNameConverterTransformationExtendedInformation
    {
        /// <summary>Gets or sets the field read.</summary>
        public GroupedNameValueCollectionKey InputKey { get; set; }

        /// <summary>Gets or sets the field written.</summary>
        public GroupedNameValueCollectionKey GroupedTarget { get; set; }

        /// <summary>Gets or sets a value indicating whether one value is written instead of many.</summary>
        public bool FlattenToSingleValue { get; set; }

        /// <summary>Gets or sets a value indicating whether entities without the field are skipped.</summary>
        public bool SkipMissingData { get; set; }

        /// <summary>Gets or sets the template of the names.</summary>
        public string DistinguishedNameTemplate { get; set; }

        /// <summary>Gets or sets the adapter whose names are generated.</summary>
        public Guid? DistinguishedNameAdapterId { get; set; }
    }

    /// <summary>
    /// Identity Broker API data contract: the configuration of a multivalue group transformation.
    /// </summary>
    public class MultivalueGroupTransformationExtendedInformation
    {
        /// <summary>Gets or sets the connector of the related entities.</summary>
        public Guid RelationshipConnectorId { get; set; }

        /// <summary>Gets or sets the field of the adapter entity matched.</summary>
        public GroupedNameValueCollectionKey InputKey { get; set; }

        /// <summary>Gets or sets the field of the related entity matched.</summary>
        public GroupedNameValueCollectionKey RelationKey { get; set; }

        /// <summary>Gets or sets the field written.</summary>
        public GroupedNameValueCollectionKey GroupTarget { get; set; }

        /// <summary>Gets or sets the field of the related entity that references the member.</summary>
        public GroupedNameValueCollectionKey RelationReference { get; set; }

        /// <summary>Gets or sets a value indicating whether member distinguished names are generated.</summary>
        public bool GenerateDistinguishedNames { get; set; }

        /// <summary>Gets or sets the template of the names.</summary>
        public string DistinguishedNameTemplate { get; set; }

        /// <summary>Gets or sets the adapter whose names are generated.</summary>
        public Guid? DistinguishedNameAdapterId { get; set; }

        /// <summary>Gets or sets the field whose values are the members (when names are not generated).</summary>
        public GroupedNameValueCollectionKey Source { get; set; }

        /// <summary>Gets or sets a value indicating whether duplicate members are removed.</summary>
        public bool Distinct { get; set; }
    }

    /// <summary>
    /// Identity Broker API data contract: the configuration of a group transformation.
    /// </summary>
    public class GroupTransformationExtendedInformation
    {
        /// <summary>Gets or sets the connector of the related entities.</summary>
        public Guid RelationshipConnectorId { get; set; }

        /// <summary>Gets or sets the fields matched between the entities.</summary>
        public List<AttributeRelationshipsInformation> Relationships { get; set; }

        /// <summary>Gets or sets the field written.</summary>
        public GroupedNameValueCollectionKey Target { get; set; }

        /// <summary>Gets or sets a value indicating whether member distinguished names are generated.</summary>
        public bool GenerateDistinguishedNames { get; set; }

        /// <summary>Gets or sets the template of the names.</summary>
        public string DistinguishedNameTemplate { get; set; }

        /// <summary>Gets or sets the adapter whose names are generated.</summary>
        public Guid? DistinguishedNameAdapterId { get; set; }

        /// <summary>Gets or sets the field whose values are the members (when names are not generated).</summary>
        public GroupedNameValueCollectionKey Source { get; set; }

        /// <summary>Gets or sets a value indicating whether duplicate members are removed.</summary>
        public bool Distinct { get; set; }

        /// <summary>Gets or sets which related entities count.</summary>
        public WindowApiInformation Window { get; set; }

        /// <summary>Gets or sets the filter of the related entities.</summary>
        public FilterApiInformation Filter { get; set; }
    }

    /// <summary>
    /// Identity Broker API data contract: the configuration of a join transformation.
    /// </summary>
    public class JoinTransformationExtendedInformation
    {
        /// <summary>Gets or sets the connector of the related entities.</summary>
        public Guid RelationshipConnectorId { get; set; }

        /// <summary>Gets or sets a value indicating whether the related entity's distinguished name is mapped.</summary>
        public bool MapRelationshipDistinguishedName { get; set; }

        /// <summary>Gets or sets the field the distinguished name is written to.</summary>
        public GroupedNameValueCollectionKey DistinguishedNameTarget { get; set; }

        /// <summary>Gets or sets the template of the name.</summary>
        public string Template { get; set; }

        /// <summary>Gets or sets the adapter whose names are generated.</summary>
        public Guid? DnAdapterId { get; set; }

        /// <summary>Gets or sets the related fields copied and where to.</summary>
        public List<AttributeMappingInformation> Mappings { get; set; }

        /// <summary>Gets or sets the fields matched between the entities.</summary>
        public List<AttributeRelationshipsInformation> Relationships { get; set; }

        /// <summary>Gets or sets which related entities count.</summary>
        public WindowApiInformation Window { get; set; }

        /// <summary>Gets or sets which related entity is chosen.</summary>
        public SelectionApiInformation Selection { get; set; }
    }

    /// <summary>
    /// Identity Broker API data contract: which related entities a relational transformation considers.
    /// </summary>
    public class WindowApiInformation
    {
        /// <summary>Gets or sets the window type (its factory name).</summary>
        public string WindowType { get; set; }

        /// <summary>Gets or sets the date window.</summary>
        public DateRelationalInformation DateWindow { get; set; }
    }

    /// <summary>
    /// Identity Broker API data contract: which related entity a join transformation chooses.
    /// </summary>
    public class SelectionApiInformation
    {
        /// <summary>Gets or sets the selection type (its factory name).</summary>
        public string SelectionType { get; set; }

        /// <summary>Gets or sets the date selection.</summary>
        public DateRelationalInformation DateSelection { get; set; }

        /// <summary>Gets or sets the priority selection.</summary>
        public PriorityInformation PrioritySelection { get; set; }
    }

    /// <summary>
    /// Identity Broker API data contract: the filter of a group transformation's related entities.
    /// </summary>
    public class FilterApiInformation
    {
        /// <summary>Gets or sets the filter type (its factory name).</summary>
        public string FilterType { get; set; }

        /// <summary>Gets or sets the field filtered.</summary>
        public GroupedNameValueCollectionKey FilteredField { get; set; }

        /// <summary>Gets or sets the values let through.</summary>
        public List<string> SerializedWhiteList { get; set; }
    }

    /// <summary>
    /// Identity Broker API data contract: a date window between two fields of the related entities.
    /// </summary>
    public class DateRelationalInformation
    {
        /// <summary>Gets or sets a value indicating whether dates are compared in local time.</summary>
        public bool UseLocal { get; set; }

        /// <summary>Gets or sets the start date field.</summary>
        public GroupedNameValueCollectionKey Start { get; set; }

        /// <summary>Gets or sets the end date field.</summary>
        public GroupedNameValueCollectionKey End { get; set; }

        /// <summary>Gets or sets the offset of the start, in ticks.</summary>
        public long StartOffsetTicks { get; set; }

        /// <summary>Gets or sets the offset of the end, in ticks.</summary>
        public long EndOffsetTicks { get; set; }
    }

    /// <summary>
    /// Identity Broker API data contract: a priority selection by the values of one field.
    /// </summary>
    public class PriorityInformation
    {
        /// <summary>Gets or sets a value indicating whether the values are in priority order.</summary>
        public bool OrderedPriority { get; set; }

        /// <summary>Gets or sets the field whose values give the priority.</summary>
        public GroupedNameValueCollectionKey PriorityKey { get; set; }

        /// <summary>Gets or sets the values, highest priority first.</summary>
        public ObservableCollection<string> Values { get; set; }

        /// <summary>Gets or sets a value indicating whether entities without a listed value are left out.</summary>
        public bool ExcludeNonPriorityItems { get; set; }
    }

    /// <summary>
    /// Identity Broker API data contract: the answer of a relationship check.
    /// </summary>
    public class RelationshipValidationResult
    {
        /// <summary>Gets or sets a value indicating whether every relationship matches fields of one type.</summary>
        public bool Result { get; set; }

        /// <summary>Gets or sets the relationships that do not.</summary>
        public List<RelationshipValidationFailure> FailingRelationships { get; set; }
    }

    /// <summary>
    /// Identity Broker API data contract: a relationship whose fields do not match.
    /// </summary>
    public class RelationshipValidationFailure
    {
        /// <summary>Gets or sets the adapter field.</summary>
        public GroupedNameValueCollectionKey SourceColumn { get; set; }

        /// <summary>Gets or sets the adapter field's type.</summary>
        public ZenmeDor.ValueType SourceColumnType { get; set; }

        /// <summary>Gets or sets the related entity's field.</summary>
        public GroupedNameValueCollectionKey RelationshipColumn { get; set; }

        /// <summary>Gets or sets the related entity's field's type.</summary>
        public ZenmeDor.ValueType RelationshipColumnType { get; set; }
    }
}
