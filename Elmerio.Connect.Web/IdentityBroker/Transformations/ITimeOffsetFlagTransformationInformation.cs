namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// The configuration of a time offset flag transformation.
    /// </summary>
    public interface ITimeOffsetFlagTransformationInformation : ITimeOffsetTransformationInformation
    {
        /// <summary>Gets the value written when the date is before now plus the offset.</summary>
        string LesserValue { get; }

        /// <summary>Gets the value written when the date is now plus the offset.</summary>
        string EqualValue { get; }

        /// <summary>Gets the value written when the date is after now plus the offset.</summary>
        string GreaterValue { get; }

        /// <summary>Gets the value written when there is no date.</summary>
        string NullValue { get; }
    }
}
