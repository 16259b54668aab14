namespace Elmerio.Product.IdentityBroker.ModifyRequestOperations
{
    /// <summary>The operation of a modify change (RFC 4511: add 0, delete 1, replace 2).</summary>
    public enum LDAPModifyOperation
    {
        /// <summary>An operation that is not supported.</summary>
        Unspecified = -1,
        /// <summary>add (0).</summary>
        AttributeValueAdd = 0,
        /// <summary>add (0).</summary>
        Add = 0,
        /// <summary>delete (1).</summary>
        AttributeValueDelete = 1,
        /// <summary>delete (1).</summary>
        Delete = 1,
        /// <summary>replace (2).</summary>
        AttributeValueReplace = 2,
        /// <summary>replace (2).</summary>
        Replace = 2
    }
}
