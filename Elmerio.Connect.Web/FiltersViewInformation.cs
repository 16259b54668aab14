/*
 * Defines the view models for listing a link's filters and for adding or editing one filter. A
 * filter value has several typed slots (text, date, date-time, time span and boolean), so a form
 * can bind whichever matches the field's ValueType. The DisplayFormat attributes fix how date and
 * time values render, including in edit inputs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Elmerio.Product.Plus;
using ValueType = ZenmeDor.ValueType;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Describes one filterable field: its name and type, the operators it supports, its source
    /// partition and direction, and a chosen operator and value.
    /// </summary>
    public class FilterTypeProviderViewInformation
    {
        public string FieldName { get; set; }

        public ValueType FieldType { get; set; }

        public IEnumerable<FilterOperatorType> SupportedFilterTypes { get; set; }

        public Guid SourcePartition { get; set; }

        public bool IsIncomingFilter { get; set; }

        public FilterOperatorType OperatorType { get; set; }

        public string FilterValue { get; set; }

        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:yyyy-MM-dd}")]
        public DateTime DateValue { get; set; }

        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:yyyy-MM-dd HH:mm:ss}")]
        public DateTime DateTimeValue { get; set; }

        /// <summary>
        /// Renders as days, a dot, then hours:minutes:seconds, so one day two and a half hours
        /// shows as 1.02:30:00.
        /// </summary>
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:d\\.hh\\:mm\\:ss}")]
        public TimeSpan TimeSpanValue { get; set; }

        public bool BooleanValue { get; set; }
    }

    public class FiltersViewInformation
    {
        public FilterViewInformationType FilterType { get; set; }

        public Guid LinkId { get; set; }

        public IEnumerable<FilterViewInformation> FilterViewInformation { get; set; }

        public bool IsLinkEnabled { get; set; }

        public IEnumerable<Guid> InvalidFilters { get; set; }
    }

    public class CreateOrEditFilterViewInformation
    {
        public bool IsAdd { get; set; }

        public FilterViewInformationType FilterType { get; set; }

        [Required]
        public Guid LinkId { get; set; }

        [Required]
        public Guid SourcePartition { get; set; }

        public string SourceName { get; set; }

        public IDictionary<string, ValueType> AvailableSourceFields { get; set; }

        public ValueType FieldType { get; set; }

        [Required]
        public string SourceField { get; set; }

        [Required]
        public FilterOperatorType OperatorType { get; set; }

        [Required]
        public Guid FilterId { get; set; }

        /// <summary>
        /// The validation attribute refers to FieldType and OperatorType by name as strings, so
        /// renaming either property means updating these strings too.
        /// </summary>
        [StringValueFilterValidation("FieldType", "OperatorType")]
        public string FilterValue { get; set; }

        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:yyyy-MM-dd}")]
        public DateTime DateValue { get; set; }

        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:yyyy-MM-dd HH:mm:ss}")]
        public DateTime DateTimeValue { get; set; }

        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:d\\.hh\\:mm\\:ss}")]
        public TimeSpan TimeSpanValue { get; set; }

        public bool BooleanValue { get; set; }
    }
}
