namespace ZenmeDor.IO
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// A piece of an LDIF file (RFC 2849) that writes itself.
    /// </summary>
    public interface ILDIFComponent
    {
        /// <summary>
        /// Writes the LDIF text of this piece.
        /// </summary>
        void WriteComponent(TextWriter writer);
    }

    /// <summary>
    /// The version line of an LDIF file.
    /// </summary>
    public interface ILDIFVersionSpec : ILDIFComponent
    {
        /// <summary>
        /// Gets the LDIF version.
        /// </summary>
        string VersionNumber { get; }
    }

    /// <summary>
    /// The "dn:" line of a record.
    /// </summary>
    public interface ILDIFDNSpec : ILDIFComponent
    {
        /// <summary>
        /// Gets the distinguished name written.
        /// </summary>
        IDistinguishedName DistinguishedName { get; }
    }

    /// <summary>
    /// The attribute name of an attribute line.
    /// </summary>
    public interface ILdapAttributeDescription : ILDIFComponent
    {
        /// <summary>
        /// Gets the attribute name.
        /// </summary>
        string AttributeName { get; }
    }

    /// <summary>
    /// The value part of an attribute line, from the separator on.
    /// </summary>
    public interface ILDIFValueSpec : ILDIFComponent
    {
        /// <summary>
        /// Gets the value as text.
        /// </summary>
        string Value { get; }
    }

    /// <summary>
    /// A value in generalized time.
    /// </summary>
    public interface ILDIFGeneralizedTimeValueSpec : ILDIFValueSpec
    {
    }

    /// <summary>
    /// One attribute line: name and value.
    /// </summary>
    public interface ILDIFAttrvalSpec : ILDIFComponent
    {
        /// <summary>
        /// Gets the attribute name.
        /// </summary>
        ILdapAttributeDescription Description { get; }

        /// <summary>
        /// Gets the value.
        /// </summary>
        ILDIFValueSpec ValueSpec { get; }
    }

    /// <summary>
    /// A content record: a distinguished name and its attribute lines.
    /// </summary>
    public interface ILDIFAttrvalRecord : ILDIFComponent
    {
        /// <summary>
        /// Gets the distinguished name line.
        /// </summary>
        ILDIFDNSpec DN { get; }

        /// <summary>
        /// Gets the attribute lines.
        /// </summary>
        IEnumerable<ILDIFAttrvalSpec> Attributes { get; }
    }

    /// <summary>
    /// The kind of an attribute change in a modify record.
    /// </summary>
    public enum LDIFModSpecType
    {
        /// <summary>Adds values.</summary>
        Add,

        /// <summary>Deletes values, or the attribute.</summary>
        Delete,

        /// <summary>Replaces the values.</summary>
        Replace,
    }

    /// <summary>
    /// One attribute change of a modify record, ended by a "-" line.
    /// </summary>
    public interface ILDIFModSpec : ILDIFComponent
    {
        /// <summary>
        /// Gets the kind of change.
        /// </summary>
        LDIFModSpecType ModType { get; }

        /// <summary>
        /// Gets the attribute changed.
        /// </summary>
        ILdapAttributeDescription AttributeDescription { get; }

        /// <summary>
        /// Gets the values of the change.
        /// </summary>
        IEnumerable<ILDIFAttrvalSpec> Attributes { get; }
    }

    /// <summary>
    /// A change record: a distinguished name and a change type.
    /// </summary>
    public interface ILDIFChangeRecord : ILDIFComponent
    {
        /// <summary>
        /// Gets the distinguished name line.
        /// </summary>
        ILDIFDNSpec DN { get; }
    }

    /// <summary>
    /// A "changetype: add" record.
    /// </summary>
    public interface ILDIFChangeAdd : ILDIFChangeRecord
    {
        /// <summary>
        /// Gets the attribute lines of the new entry.
        /// </summary>
        IEnumerable<ILDIFAttrvalSpec> Attributes { get; }
    }

    /// <summary>
    /// A "changetype: delete" record.
    /// </summary>
    public interface ILDIFChangeDelete : ILDIFChangeRecord
    {
    }

    /// <summary>
    /// A "changetype: modify" record.
    /// </summary>
    public interface ILDIFChangeModify : ILDIFChangeRecord
    {
        /// <summary>
        /// Gets the attribute changes.
        /// </summary>
        IEnumerable<ILDIFModSpec> Modifiers { get; }
    }

    /// <summary>
    /// A "changetype: moddn" record.
    /// </summary>
    public interface ILDIFChangeModDN : ILDIFChangeRecord
    {
        /// <summary>
        /// Gets the name before the change.
        /// </summary>
        IDistinguishedName OldDistinguishedName { get; }

        /// <summary>
        /// Gets the name after the change.
        /// </summary>
        IDistinguishedName NewDistinguishedName { get; }

        /// <summary>
        /// Gets whether the old RDN value is removed.
        /// </summary>
        bool DeleteOldRDN { get; }
    }

    /// <summary>
    /// A change record as read from LDIF: its name, change type and attribute lines.
    /// </summary>
    public interface ILDIFChangeObject
    {
        /// <summary>
        /// Gets or sets the distinguished name.
        /// </summary>
        IDistinguishedName DN { get; set; }

        /// <summary>
        /// Gets or sets the change type.
        /// </summary>
        string ChangeType { get; set; }

        /// <summary>
        /// Gets or sets the attribute lines, as name and value.
        /// </summary>
        IEnumerable<KeyValuePair<string, string>> LDIFPairs { get; set; }
    }

    /// <summary>
    /// Writes change records as an LDIF file.
    /// </summary>
    public interface ILDIFChangeRecordFileGenerator
    {
        /// <summary>
        /// Writes the version line and then each record.
        /// </summary>
        void GenerateFile(TextWriter writer, IEnumerable<ILDIFChangeRecord> entries);
    }

    /// <summary>
    /// Writes LDIF components as an LDIF file.
    /// </summary>
    public interface ILDIFComponentFileGenerator<in T> where T : ILDIFComponent
    {
        /// <summary>
        /// Writes the version line and then each component.
        /// </summary>
        void GenerateFile(TextWriter writer, IEnumerable<T> entries);
    }
}
