namespace ZenmeDor
{
    using System;

    /// <summary>
    /// A timestamp value of an entity (a point in time the entity pages show to the second).
    /// </summary>
    public struct TimestampValue
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TimestampValue"/> struct.
        /// </summary>
        /// <param name="value">The point in time.</param>
        public TimestampValue(DateTime value)
        {
            Value = value;
        }

        /// <summary>
        /// Gets the point in time.
        /// </summary>
        public DateTime Value { get; }
    }
}
