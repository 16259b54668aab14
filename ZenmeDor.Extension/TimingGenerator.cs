/*
 * Fills the inherited FactoryDictionary with one factory per timing kind, each under a text key.
 * The generator itself also implements ITimingFactory. The assembly is marked CLS-compliant.
 */
[assembly:System.CLSCompliant(true)]
namespace ZenmeDor.Extension
{
    /// <summary>
    /// A generator that creates instances of <see cref="ITiming" /> instances.
    /// </summary>
    public class TimingGenerator : XmlElementPlugInGeneratorBase<ITimingFactory, ITiming>, ITimingFactory
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public TimingGenerator()
        {
            this.FactoryDictionary.Add("RecurringTimespan", new RecurringTimespanTimingFactory());
            this.FactoryDictionary.Add("Never", new NeverTimingFactory());
            this.FactoryDictionary.Add("Hourly", new HourlyTimingFactory());
            // The exclusion, inclusion and expiry factories registered here each build their own
            // inner timing through an XmlElementPlugInFactory, reading it from a nested element.
            this.FactoryDictionary.Add("DailyExclusion", new DailyExclusionTimingFactory());
            this.FactoryDictionary.Add("DayExclusion", new DayExclusionTimingFactory());
            this.FactoryDictionary.Add("RecurringTimespanStandardTime", new RecurringTimespanStandardTimeTimingFactory());
            this.FactoryDictionary.Add("Daily", new DailyTimingFactory());
            this.FactoryDictionary.Add("Weekly", new WeeklyTimingFactory());
            this.FactoryDictionary.Add("DatesExclusion", new DatesExclusionTimingFactory());
            this.FactoryDictionary.Add("DayInclusion", new DayInclusionTimingFactory());
            this.FactoryDictionary.Add("OnceOff", new OnceOffTimingFactory());
            this.FactoryDictionary.Add("Expiry", new ExpiryTimingDecoratorFactory());
        }
    }
}
