/*
 * Holds the editable minimum and maximum durations of a time schema field, each paired with a flag
 * that says whether that bound is used.
 */
using System;
using ZenmeDor.Web;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Defines the mutable values for the <see cref="TimeSchemaFieldDefinitionAdapter"/> class.
    /// </summary>
    public class TimeSchemaFieldDefinitionInformation :
        SchemaFieldDefinitionInformation,
        IRangedSchemaFieldDefinitionInformation<TimeSpan?>
    {
        /// <summary>
        /// Both bounds start at zero rather than null, so a new model has values of 00:00:00 while
        /// both flags are still false.
        /// </summary>
        public TimeSchemaFieldDefinitionInformation()
		{
			this.MinValue = TimeSpan.Zero;
            this.MaxValue = TimeSpan.Zero;
		}

        [RequiredIfTrue("EnableMinValueFlag")]
        public TimeSpan? MinValue
        {
            get;
            set;
        }

        public bool EnableMinValueFlag
        {
            get;
            set;
        }

        [RequiredIfTrue("EnableMaxValueFlag")]
        public TimeSpan? MaxValue
        {
            get;
            set;
        }

        public bool EnableMaxValueFlag
        {
            get;
            set;
        }
    }
}
