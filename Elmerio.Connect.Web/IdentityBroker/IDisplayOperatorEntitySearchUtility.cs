namespace Elmerio.Connect.Web
{
    using ValueType = ZenmeDor.ValueType;

    /// <summary>
    /// An operator of a search: what it is shown as and the type of value it takes.
    /// </summary>
    public interface IDisplayOperatorEntitySearchUtility
    {
        /// <summary>Gets the operator as the API's search takes it.</summary>
        string Operator { get; }

        /// <summary>Gets the type of the value the operator compares with.</summary>
        ValueType ValueType { get; }
    }
}
