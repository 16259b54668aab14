namespace ZenmeDor.Web
{
    using System;

    /// <summary>
    /// Fills a schedule form from a timing the API sends (the form opened on an existing timing).
    /// </summary>
    /// <typeparam name="T">The schedule form.</typeparam>
    public class CreateScheduleTimingToViewInformationTwoWayAdapter<T>
        where T : CreateScheduleViewInformation, new()
    {
        /// <summary>
        /// The form of <paramref name="sourceValue"/>, in edit mode: its id, state, occurrence, exclusions and expiry.
        /// </summary>
        public T Transform(ScheduleTimingInformation sourceValue)
        {
            if (sourceValue == null)
            {
                throw new ArgumentNullException("sourceValue");
            }

            var view = new CreateScheduleViewTwoWayAdapter<T>().Transform(sourceValue);
            view.EditMode = true;
            return view;
        }
    }
}
