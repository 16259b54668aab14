/*
 * Builds a WeeklyExclusionTimingDecorator from an element whose daysToExclude attribute lists days
 * separated by commas. The element's first child configures the wrapped timing through a new
 * TimingGenerator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace ZenmeDor
{
    public class WeeklyExclusionTimingFactory : ITimingFactory
    {
        public const string WeeklyTimingName = @"WeeklyExclusion";

        private const string MissingAttributeExceptionMessageTemplate = @"Missing {0} attribute from {1}{2}";
        private const string ExclusionStartAttributeName = @"start";
        private const string ExclusionDaysAttributeName = @"daysToExclude";
        
        private const string DayValueNotValidException = @"Value {0} is invalid for the {1} attribute";

        public ITiming CreateComponent(XElement factoryInformation)
        {
            if (factoryInformation == null)
                throw new ArgumentNullException(@"factoryInformation");

            XAttribute ExclusionDaysAttribute = factoryInformation.Attribute(ExclusionDaysAttributeName);
            if (ExclusionDaysAttribute == null)
                throw new TimingConfigurationException(string.Format(MissingAttributeExceptionMessageTemplate, ExclusionDaysAttributeName, Environment.NewLine, factoryInformation));

            // Empty pieces are dropped, so "Saturday,,Sunday" gives two days. An empty attribute
            // gives an empty list, which excludes no day, and duplicate days do no harm.
            var ExclusionDays = ExclusionDaysAttribute.Value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            List<DayOfWeek> ExclusionDaysValue = new List<DayOfWeek>();
            foreach(var item in ExclusionDays)
            {
                // Only an ArgumentException from ConvertToEnum becomes a
                // TimingConfigurationException naming the bad piece; any other exception passes
                // through.
                try
                {
                    ExclusionDaysValue.Add(item.ConvertToEnum<DayOfWeek>());
                }
                catch (ArgumentException)
                {
                    throw new TimingConfigurationException(string.Format(DayValueNotValidException, item, ExclusionDaysAttributeName));
                }
            }

            // First() throws InvalidOperationException when there is no child element. No UseLocal
            // attribute is read for the decorator.
            var Result = new WeeklyExclusionTimingDecorator(ExclusionDaysValue, (new TimingGenerator()).CreateComponent(factoryInformation.Elements().First()));

            return Result;
        }
    }
}
