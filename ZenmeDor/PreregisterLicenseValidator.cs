/*
 * Allows a license only within a set period after the license's first activation time.
 * ValidateLicense copies license.FirstActivationTime into a field and compares the elapsed UTC
 * time with the period. Description and RemainingPeriod read that cached field, so their output
 * depends on the most recent ValidateLicense call. The period is stored in XML as a tick count;
 * the activation time is never written.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ZenmeDor
{
    public class PreregisterLicenseValidator<T> : ILicenseValidator<T>, IXmlSerializable
        where T : ElmerioLicenseBase<T>
    {


        private const string _PreRegistrationExpiredMessage = "Pre-registration period of {0} days (expired)";
        private const string _PreRegistrationMessage = "Pre-registration period of {0} days.";
        private const string _PreRegistrationPeriodMessage = "Pre-registration period has elapsed.";
        private const string _PreRegistrationPeriodSerializationName = "period";
        private const string _PreRegistrationRemainingDescription = "Pre-registration period of {0} days ({1} remaining)";
        public const string LicenseTypeName = "Preregistration";
        [NonSerialized]
        private DateTime _FirstActivationTime;
        private TimeSpan _PreRegistrationPeriod;

        public PreregisterLicenseValidator(TimeSpan preRegistrationPeriod)
        {
            // Negative periods are rejected. With a zero period, any activation time at or before
            // now fails.
            if (preRegistrationPeriod < TimeSpan.Zero)
            {
                throw new ArgumentOutOfRangeException("preRegistrationPeriod");
            }
            _PreRegistrationPeriod = preRegistrationPeriod;
            // DateTime.MinValue means "not yet validated", and Description checks for it. The
            // parameterless constructor leaves the same default.
            _FirstActivationTime = DateTime.MinValue;
        }

        public PreregisterLicenseValidator()
        {
        }

        #region Implementation of ILicenseValidator<TLicense>

        public string TypeName
        {
            get { return LicenseTypeName; }
        }

        public void ValidateLicense(T license, Type type, object instance)
        {
            _FirstActivationTime = license.FirstActivationTime;
            DateTime currentTime = DateTime.UtcNow;
            // Example: with a 30-day period, an activation 10 days 6 hours ago passes. An
            // activation exactly 30 days ago throws.
            TimeSpan timeActivated = currentTime.Subtract(_FirstActivationTime);
            if (timeActivated >= PreRegistrationPeriod)
            {
                throw new ElmerioLicenseException(type, instance, _PreRegistrationPeriodMessage);
            }
        }

        public string Description
        {
            get
            {
                string preRegistrationPeriodMessage;
                // Days counts whole days only, so a period of 30 days 12 hours prints as 30.
                int preRegistrationPeriodDays = PreRegistrationPeriod.Days;
                if (_FirstActivationTime != DateTime.MinValue)
                {
                    DateTime currentTime = DateTime.UtcNow;
                    TimeSpan timeActivated = currentTime.Subtract(_FirstActivationTime);
                    if (timeActivated < PreRegistrationPeriod)
                    {
                        TimeSpan remainingPeriod = GetRemainingPeriod(timeActivated);
                        // Example: a 30-day period with 10 days 6 hours elapsed leaves 19 days 18
                        // hours, shown as "30 days (19 remaining)".
                        int numberOfDaysLeft = remainingPeriod.Days;
                        preRegistrationPeriodMessage = string.Format(_PreRegistrationRemainingDescription,
                            preRegistrationPeriodDays, numberOfDaysLeft);
                    }
                    else
                    {
                        preRegistrationPeriodMessage = string.Format(_PreRegistrationExpiredMessage,
                            preRegistrationPeriodDays);
                    }
                }
                else
                {
                    // This branch is reached before ValidateLicense has run on this instance.
                    preRegistrationPeriodMessage = string.Format(_PreRegistrationMessage, preRegistrationPeriodDays);
                }
                return preRegistrationPeriodMessage;
            }
        }

        private TimeSpan GetRemainingPeriod(TimeSpan activationDifference)
        {
            TimeSpan remainingPeriod = PreRegistrationPeriod.Subtract(activationDifference);
            return remainingPeriod;
        }

        #endregion

        public TimeSpan PreRegistrationPeriod
        {
            get { return _PreRegistrationPeriod; }
        }

        public TimeSpan RemainingPeriod
        {
            get
            {
                DateTime currentTime = DateTime.UtcNow;
                // Before any validation, the field is DateTime.MinValue, so the elapsed time spans
                // the whole calendar and the result is a large negative TimeSpan.
                TimeSpan timeActivated = currentTime.Subtract(_FirstActivationTime);
                return GetRemainingPeriod(timeActivated);
            }
        }

        #region Implementation of IXmlSerializable

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            reader.ReadStartElement();
            reader.ReadStartElement(_PreRegistrationPeriodSerializationName);
            // The element text must be a whole number of ticks, at 10,000,000 ticks per second.
            // One day is 864,000,000,000.
            long periodTicks = reader.ReadContentAsLong();
            _PreRegistrationPeriod = new TimeSpan(periodTicks);
            reader.ReadEndElement();
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(_PreRegistrationPeriodSerializationName);
            // Ticks keep the full precision of the period, so reading it back restores the exact
            // value.
            long periodTicks = PreRegistrationPeriod.Ticks;
            writer.WriteValue(periodTicks);
            writer.WriteEndElement();
        }

        #endregion
    }
}
