/*
 * Reads one Timing element into a timing-id and status pair, the counterpart of
 * TimingStatusAdapter. The timingId Guid becomes the key. The nextRun, running and timeToNextRun
 * attributes, parsed by the date-time, boolean and time-span helpers, become a TimingClientStatus.
 * OperationListStatusFactory calls it once for each Timing child.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
    using ZenmeDor;

    public class TimingStatusFactory : IPlugInFactory<KeyValuePair<Guid, ZenmeDor.Extension.ITimingStatus>, XElement>
    {
        public KeyValuePair<Guid, ZenmeDor.Extension.ITimingStatus> CreateComponent(XElement factoryInformation)
        {
            var timingId = factoryInformation.AttributeGuidValue(OperationStatusAttributes.TimingIdAttributeName);
            var timingNextRun = factoryInformation.AttributeDateTimeValue(OperationStatusAttributes.TimingNextRunAttributeName);
            // Unlike the list's enabled flag, no fallback argument is passed when reading the
            // running flag.
            var timingRunning = factoryInformation.AttributeBooleanValue(OperationStatusAttributes.TimingRunningAttributeName);
            var timingTimeToNextRun = factoryInformation.AttributeTimeSpanValue(OperationStatusAttributes.TimeToNextRunAttributeName);

            return new KeyValuePair<Guid, ZenmeDor.Extension.ITimingStatus>(timingId, new ZenmeDor.Extension.TimingClientStatus(timingNextRun, timingRunning, timingTimeToNextRun));
        }
    }
}
