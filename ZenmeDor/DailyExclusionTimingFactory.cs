/*
 * Builds a DailyExclusionTimingDecorator from an XML element with start and end time-of-day
 * attributes. Both must be present, non-empty and parseable as TimeSpan, and end must not be
 * earlier than start; any failure raises TimingConfigurationException. The wrapped timing comes
 * from the element's first child, built by a new TimingGenerator, so any registered timing can be
 * nested inside.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace ZenmeDor
{
    public class DailyExclusionTimingFactory : ITimingFactory
    {
        /// <summary>
        /// TimingGenerator registers this factory under this value.
        /// </summary>
        public const string DailyTimingName = @"DailyExclusion";

        private const string MissingAttributeExceptionMessageTemplate = @"Missing {0} attribute from {1}{2}";
        private const string MissingAttributeValueTemplate = @"Attribute {0} missing from {1} timing configuration.";
        private const string ExclusionStartAttributeName = @"start";
        private const string ExclusionFinishAttributeName = @"end";
        protected const string LocalTimeAttributeName = @"UseLocal";
        private const string ExclusionTimeNotValidTimeMessageTemplate = @"Value ""{0}"" cannot be later than ""{1}"" ";

        public ITiming CreateComponent(XElement factoryInformation)
        {
            if (factoryInformation == null)
                throw new ArgumentNullException(@"factoryInformation");

            XAttribute ExclusionStartAttribute = factoryInformation.Attribute(ExclusionStartAttributeName);
            if (ExclusionStartAttribute == null)
                throw new TimingConfigurationException(string.Format(MissingAttributeExceptionMessageTemplate, ExclusionStartAttributeName, Environment.NewLine, factoryInformation));
            XAttribute ExclusionFinishAttribute = factoryInformation.Attribute(ExclusionFinishAttributeName);
            if (ExclusionFinishAttribute == null)
                throw new TimingConfigurationException(string.Format(MissingAttributeExceptionMessageTemplate, ExclusionFinishAttributeName, Environment.NewLine, factoryInformation));

            var ExclusionStartValue = ExclusionStartAttribute.Value;
            var ExclusionFinishValue = ExclusionFinishAttribute.Value;
            // XAttribute.Value is never null, so this check catches an attribute that is present
            // but empty, such as start="".
            if (string.IsNullOrEmpty(ExclusionStartValue))
                throw new TimingConfigurationException(string.Format(MissingAttributeValueTemplate, ExclusionStartAttributeName, DailyTimingName));
            if (string.IsNullOrEmpty(ExclusionFinishValue))
                throw new TimingConfigurationException(string.Format(MissingAttributeValueTemplate, ExclusionFinishAttributeName, DailyTimingName));

            TimeSpan timingOffsetValue;
            // timingOffsetValue holds the parsed start of the window. TimeSpan.TryParse reads a
            // bare number as days, so "9" means nine days, not nine o'clock.
            if (!TimeSpan.TryParse(ExclusionStartValue, out timingOffsetValue))
                throw new TimingConfigurationException(string.Format(ExclusionTimeNotValidTimeMessageTemplate, ExclusionStartValue, ExclusionStartAttributeName));
            TimeSpan exclusionFinishValue;
            if (!TimeSpan.TryParse(ExclusionFinishValue, out exclusionFinishValue))
                throw new TimingConfigurationException(string.Format(ExclusionTimeNotValidTimeMessageTemplate, ExclusionFinishValue, ExclusionFinishAttributeName));
            
            // A window that crosses midnight is rejected, for example start 22:00 with end 06:00.
            // Equal start and end pass this check but exclude nothing, because the decorator
            // compares with strict inequalities.
            if (exclusionFinishValue < timingOffsetValue)
                throw new TimingConfigurationException(string.Format(ExclusionTimeNotValidTimeMessageTemplate, ExclusionStartAttributeName, ExclusionFinishAttributeName));

            // First() throws InvalidOperationException when the element has no child element, so
            // the inner timing must be configured as the first child. UseLocal sets only the
            // decorator's clock; the inner timing reads its own configuration from that child.
            var Result = new DailyExclusionTimingDecorator(timingOffsetValue, exclusionFinishValue, (new TimingGenerator()).CreateComponent(factoryInformation.Elements().First())) {UseLocalTime = factoryInformation.AttributeBooleanValue(LocalTimeAttributeName, false) };

            return Result;
        }
    }
}
