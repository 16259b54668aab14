namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// The kind of work a decoded request asks for; selects the handler factory.
    /// </summary>
    public enum LogicalRequestType
    {
        /// <summary>No request (start of a bulk group).</summary>
        None,
        /// <summary>Abandon request.</summary>
        Abandon,
        /// <summary>Add request.</summary>
        Add,
        /// <summary>Add request that sets the password of an existing entry.</summary>
        AddSetPassword,
        /// <summary>Bind request.</summary>
        Bind,
        /// <summary>Search of the change log (cn=changelog).</summary>
        Changelog,
        /// <summary>Compare request.</summary>
        Compare,
        /// <summary>Delete request.</summary>
        Delete,
        /// <summary>Modify DN request.</summary>
        ModifyDn,
        /// <summary>Modify DN request (the bulk handlers' spelling).</summary>
        ModifyDN = ModifyDn,
        /// <summary>Modify request.</summary>
        Modify,
        /// <summary>Search of the root DSE.</summary>
        RootDse,
        /// <summary>Search of the subschema entry (cn=schema).</summary>
        Schema,
        /// <summary>Search request.</summary>
        Search,
        /// <summary>StartTLS extended request.</summary>
        StartTLS,
        /// <summary>LBURP start extended request.</summary>
        BulkStart,
        /// <summary>LBURP update extended request.</summary>
        BulkUpdate,
        /// <summary>LBURP end extended request.</summary>
        BulkEnd,
        /// <summary>Password modify extended request (RFC 3062).</summary>
        PasswordModify,
        /// <summary>Modify request that only sets or changes userPassword.</summary>
        ModifySetOrChangePassword,
        /// <summary>Unbind request.</summary>
        Unbind,
        /// <summary>Any other extended request.</summary>
        Extended
    }
}
