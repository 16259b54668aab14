using ZenmeDor.IO.LDAP;
using System.IO;

namespace ZenmeDor.IO.LDAP
{
    /// <summary>
    /// Implementations must emit a complete filter string that opens with "(".
    /// </summary>
    public interface ILdapQuery
    {
        /// <summary>
        /// Gets the query as a valid Ldap query string starting with "(".
        /// </summary>
        /// <returns></returns>
        string GetQueryString();

        /// <summary>
        /// Writes the Ldap query to the supplied TextWriter in a string starting with "(".
        /// </summary>
        /// <param name="writer"></param>
        void WriteLdapQuery(TextWriter writer);
    }

    /// <summary>
    /// Comparison used by a simple filter item; Greater and Less map to the inclusive LDAP
    /// operators.
    /// </summary>
    public enum LdapFilterType
    {
        Equal,
        Approx,
        Greater,
        Less
    }

    /// <summary>
    /// Represents the component type of an Ldap filter.
    /// </summary>
    public interface ILdapFilterComp
    {
        /// <summary>
        /// Writes this component directly to the writer instead of returning a string, so nested
        /// parts can share one writer.
        /// </summary>
        void WriteFilterComp(TextWriter textWriter);
    }

    /// <summary>
    /// A whole filter, including its surrounding parentheses.
    /// </summary>
    public interface ILdapFilter
    {
        void WriteFilter(TextWriter textWriter);
    }

    /// <summary>
    /// Represents a value part of an Ldap Filter.
    /// </summary>
    public interface ILdapValuePart
    {
        /// <summary>
        /// Values are written as they are given; escaping special characters is left to the
        /// implementation.
        /// </summary>
        void WriteValuePart(TextWriter textWriter);
    }

    /// <summary>
    /// Represents an Ldap value.
    /// </summary>
    public interface ILdapValue
    {
        void WriteValue(TextWriter textWriter);
    }

    /// <summary>
    /// Represents an Ldap Matching Rule.
    /// </summary>
    public interface ILdapMatchingRule
    {
        void WriteMatchingRule(TextWriter textWriter);
    }
}
