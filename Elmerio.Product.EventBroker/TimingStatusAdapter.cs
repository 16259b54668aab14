/*
 * Serialises one timing status into a Timing element, the reverse of TimingStatusFactory. The
 * pair's key and the status's next run, running flag and time to next run become attributes named
 * by OperationStatusAttributes. XAttribute's own conversion formats each value as text.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
    using ZenmeDor;
    using ZenmeDor.Extension;

    public class TimingStatusAdapter : IValueAdapter<XElement, KeyValuePair<Guid, ITimingStatus>>
    {
        public XElement Transform(KeyValuePair<Guid, ITimingStatus> sourceValue)
        {
            XElement returnValue = new XElement(OperationStatusAttributes.TimingElementName,
                    new XAttribute(OperationStatusAttributes.TimingIdAttributeName, sourceValue.Key),
                    new XAttribute(OperationStatusAttributes.TimingNextRunAttributeName, sourceValue.Value.NextRun),
                    new XAttribute(OperationStatusAttributes.TimingRunningAttributeName, sourceValue.Value.Running),
                    new XAttribute(OperationStatusAttributes.TimeToNextRunAttributeName, sourceValue.Value.TimeToNextRun)
                                            );

            return returnValue;
    }
}
}
