/*
 * Registers seven timing factories in the base's FactoryDictionary, each keyed by that factory's
 * public name constant. Because the generator is itself an ITimingFactory, the daily and weekly
 * exclusion factories use a new instance to build their wrapped timing from a child element.
 * Timings can therefore nest.
 */
namespace ZenmeDor
{
    public class TimingGenerator : XmlElementPlugInGeneratorBase<ITimingFactory, ITiming>, ITimingFactory
    {
        public TimingGenerator()
        {
            // Each generator creates its own factory instances, and each exclusion factory call
            // creates a new generator.
            base.FactoryDictionary.Add(RecurringTimespanTimingFactory.RecurringTimespanTimingFactoryName, new RecurringTimespanTimingFactory());
            base.FactoryDictionary.Add(NeverTimingFactory.NeverTimingFactoryName, new NeverTimingFactory());
            base.FactoryDictionary.Add(HourlyTimingFactory.HourlyTimingName, new HourlyTimingFactory());
            base.FactoryDictionary.Add(DailyExclusionTimingFactory.DailyTimingName, new DailyExclusionTimingFactory());
            base.FactoryDictionary.Add(WeeklyExclusionTimingFactory.WeeklyTimingName, new WeeklyExclusionTimingFactory());
            base.FactoryDictionary.Add(RecurringTimespanStandardTimeTimingFactory.RecurringTimespanStandardTimeTimingFactoryName, new RecurringTimespanStandardTimeTimingFactory());
            base.FactoryDictionary.Add(DailyTimingFactory.DailyTimingName, new DailyTimingFactory());
        }
    }
}
