/*
 * Turns LDAP directory contents into connector-space changes, either as a full import of every
 * entry or as a delta import read from the changelog. Open stores the run step and works out the
 * containers to search, so it must run before Import. On its first call Import chooses the full or
 * delta builder, passes the result through Repage with the run step's page size, and keeps the
 * resulting enumerator in a field. Each later call returns one page from that enumerator. The last
 * page carries the latest change number as custom data, and a later delta import parses that
 * number back. Close disposes the LDAP connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.MetadirectoryServices;
using System.Collections.ObjectModel;
using System.Globalization;
using ZenmeDor.IO;
using System.Collections;

namespace Elmerio.Product.IdentityBroker
{
    public class ImportProxy
    {
        /// <summary>
        /// Maps the changelog change-type string, read from an entry's objectClass attribute, to a
        /// modification type. A ModRDN maps to Replace, which EntryToDeltas expands into a delete
        /// and an add. Any other string makes the lookup throw KeyNotFoundException.
        /// </summary>
        static readonly Dictionary<string, ObjectModificationType> ModTypes = 
        new Dictionary<string, ObjectModificationType> 
        {
            { AttributeResources.ChangeLogAddType, ObjectModificationType.Add },
            { AttributeResources.ChangeLogModifyType, ObjectModificationType.Update },
            { AttributeResources.ChangeLogDeleteType, ObjectModificationType.Delete },
            { AttributeResources.ChangeLogModRDNType, ObjectModificationType.Replace },
        };
        
        /// <summary>
        /// Holds one factory per LDAP change type for single-valued attributes. The delete factory
        /// ignores the value it is given, because a single-valued delete has none.
        /// </summary>
        static readonly Dictionary<LdapAttributeChangeType, Func<string, object, AttributeChange>> SingleValueChanges = new Dictionary<LdapAttributeChangeType, Func<string, object,AttributeChange>>
        {
            {LdapAttributeChangeType.Add, AttributeChange.CreateAttributeAdd},
            {LdapAttributeChangeType.Replace, AttributeChange.CreateAttributeReplace},
            {LdapAttributeChangeType.Delete, (attr, _) => AttributeChange.CreateAttributeDelete(attr)}
        };
        
        /// <summary>
        /// Holds only Add and Delete, because ChangesToAttributeChange handles replace
        /// modifications before it reaches this table.
        /// </summary>
        static readonly Dictionary<LdapAttributeChangeType, Func<object, ValueChange>> MultiValueChanges = new Dictionary<LdapAttributeChangeType, Func<object, ValueChange>>
        {
            {LdapAttributeChangeType.Add, ValueChange.CreateValueAdd},
            {LdapAttributeChangeType.Delete, ValueChange.CreateValueDelete}
        };
        
        /// <summary>
        /// Holds the attribute names of each schema type. It is used to drop incoming LDAP
        /// attributes that the target type does not define.
        /// </summary>
        readonly IDictionary<string, IEnumerable<string>> _AttributeNames;
        readonly Dictionary<OperationType, Func<GetImportEntriesRunStep, IEnumerable<IEnumerable<CSEntryChange>>>> _Imports;
        readonly LdapConnectionProxy _LdapConnectionProxy;
        readonly LdapSchema _LdapSchema;
        readonly Schema _Schema;
        readonly IDictionary<string, SchemaAttribute> _SchemaAttributes;
        readonly IDictionary<string, SchemaType> _SchemaTypes;
        
        /// <summary>
        /// Open sets _Containers and _ImportRunStep, and Import depends on both.
        /// </summary>
        List<string> _Containers;
        OpenImportConnectionRunStep _ImportRunStep;
        /// <summary>
        /// Holds the paging position between Import calls. A null value means the next Import call
        /// starts a new run.
        /// </summary>
        IEnumerator<IEnumerable<CSEntryChange>> _SearchResults;
        
        public ImportProxy(KeyedCollection<string, ConfigParameter> configParameters, Schema schema)
        {
            _Schema = schema;
            _SchemaTypes = schema.Types.ToDictionary(type => type.Name, type => type);
            // Attributes shared by several types are folded by Distinct. Two attributes with the
            // same name that do not compare equal would make ToDictionary throw.
            _SchemaAttributes = schema.Types.SelectMany(type => type.Attributes).Distinct().ToDictionary(attr => attr.Name, attr => attr);
            _AttributeNames = schema.Types.ToDictionary(type => type.Name, type => type.Attributes.Select(attr => attr.Name));
            _LdapConnectionProxy = new LdapConnectionProxy(configParameters);
            _LdapSchema = _LdapConnectionProxy.LdapSchema;
            
            _Imports = new Dictionary<OperationType, Func<GetImportEntriesRunStep, IEnumerable<IEnumerable<CSEntryChange>>>>
            {
                {OperationType.Full, FullImportPaged},
                {OperationType.Delta, DeltaImportPaged}
            };            
        }
        
        public CloseImportConnectionResults Close(CloseImportConnectionRunStep importRunStep)
        {
            _LdapConnectionProxy.Dispose();            
            return new CloseImportConnectionResults(importRunStep.CustomData);
        }
        
        public GetImportEntriesResults Import(GetImportEntriesRunStep importRunStep)
        {
            if (_SearchResults == null)
            {
                var importFunc = _Imports[_ImportRunStep.ImportType];
                var results = importFunc(importRunStep);
                _SearchResults = results.Repage(_ImportRunStep.PageSize).GetEnumerator();
                
                try
                {
                    // Moves to the first page straight away, so a search under a missing container
                    // fails here. The failure is reported as a single HierarchyNotFound entry with
                    // an empty token.
                    _SearchResults.MoveNext();
                }
                catch (ObjectNotFoundException ex)
                {
                    var failEntry = CSEntryChange.Create();                    
                    failEntry.ErrorCodeImport = MAImportError.HierarchyNotFound;
                    failEntry.DN = "Import Error";
                    failEntry.ErrorName = "Import Error";
                    failEntry.ErrorDetail = ex.Message;                    
                    return new GetImportEntriesResults(string.Empty, false, new [] { failEntry });
                }
            }
            
            // Current is the page reached by the previous MoveNext. When there are no pages at
            // all, Current is null and an empty list is returned.
            var entries = _SearchResults.Current ?? Enumerable.Empty<CSEntryChange>();
            // This look-ahead both decides whether more data remains and loads the page the next
            // call will return.
            var moreToImport = _SearchResults.MoveNext();
            // Only the final page carries the change number. For example, a LastChangeNumber of
            // 1042 becomes "1042", and DeltaImportPaged parses that value on the next delta run.
            var changeNumberToken = !moreToImport ? _LdapConnectionProxy.LastChangeNumber.ToString(CultureInfo.InvariantCulture) : string.Empty;
            // Clearing the enumerator lets the next run rebuild its search from scratch.
            if (!moreToImport)
                _SearchResults = null;

            return new GetImportEntriesResults(changeNumberToken, moreToImport, entries.ToList());
        }

        public OpenImportConnectionResults Open(OpenImportConnectionRunStep importRunStep)
        {
            _ImportRunStep = importRunStep;
            _Containers = GetIncludedContainers(importRunStep);

            return new OpenImportConnectionResults(importRunStep.CustomData);
        }
        
        /// <summary>
        /// Folds every changelog modification of one attribute, already grouped by name, into a
        /// single AttributeChange. It follows one of four paths: single-valued, object add,
        /// multi-valued replace, or per-value add and delete.
        /// </summary>
        AttributeChange ChangesToAttributeChange(ObjectModificationType modType, IGrouping<string, LdapAttributeChange> changes, AttributeType desiredType)
        {
            var attrName = changes.Key;
            AttributeChange changeDelta;
            // A single-valued attribute must have exactly one modification, with exactly one value
            // unless it is a delete.
            // Anything else is rethrown with a marker message that points to which step failed.
            if (!_SchemaAttributes[attrName].IsMultiValued)
            {
                LdapAttributeChange modification;
                try
                {
                    // Single throws when the attribute has zero modifications or more than one.
                    modification = changes.Single();
                }
                catch (Exception ex)
                {
                    throw new Exception("Point 1", ex);
                }
                
                object attributeValue;
                try 
                {
                    // A delete has no value, so null is passed on. Any other change type must
                    // convert to exactly one value.
                    attributeValue = modification.ChangeType == LdapAttributeChangeType.Delete ? null : ConvertAttributeValue(modification.Attribute, desiredType).Single();
                }
                catch (Exception ex)
                {
                    throw new Exception("Point 2", ex);
                }               
                
                // For example, one Replace of a single-valued attribute with one value becomes
                // CreateAttributeReplace(name, value).
                changeDelta = SingleValueChanges[modification.ChangeType](attrName, attributeValue);
            }
            else if (modType == ObjectModificationType.Add)
            {
                // When the whole object is being added, the values of every modification are
                // pooled into one attribute add, whatever each modification's change type is.
                var values = changes.SelectMany(change => ConvertAttributeValue(change.Attribute, desiredType)).ToList();
                changeDelta = AttributeChange.CreateAttributeAdd(attrName, values);
            }
            else if (changes.Any(change => change.ChangeType == LdapAttributeChangeType.Replace))
                // A replace sets the whole value list, so the replace values become one attribute replace.
                changeDelta = AttributeChange.CreateAttributeReplace(attrName, changes.Where(change => change.ChangeType == LdapAttributeChangeType.Replace).SelectMany(change => ConvertAttributeValue(change.Attribute, desiredType)).ToList());
            else
                changeDelta = AttributeChange.CreateAttributeUpdate(attrName, changes.Select(change => {
                        object attributeValue;
                        try
                        {
                            // Each value change must carry exactly one value. Otherwise the error
                            // is wrapped with the "Point 3" marker.
                            attributeValue = ConvertAttributeValue(change.Attribute, desiredType).Single();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("Point 3", ex);
                        }                       
                        // Only Add and Delete can reach this line, because any Replace was caught
                        // by the previous branch.
                        return MultiValueChanges[change.ChangeType](attributeValue); 
                    }
                ).ToList());       
            return changeDelta;
        }
        
        /// <summary>
        /// Binary attributes use the raw bytes. Boolean attributes are parsed with Boolean.Parse,
        /// which ignores case. Other attributes stay as strings, except those whose LDAP syntax is
        /// generalized time, which are reformatted.
        /// </summary>
        IList<object> ConvertAttributeValue (LdapAttribute attribute, AttributeType desiredType)
        {
            switch (desiredType)
            {
                case AttributeType.Binary:
                    return attribute.ByteValues.Cast<object>().ToList();
                case AttributeType.Boolean:
                    return attribute.Values.Select(Boolean.Parse).Cast<object>().ToList();
                default:
                    return _LdapSchema.Attributes[attribute.Name].Syntax == AttributeResources.AttributeTypeGeneralizedTimeSyntaxOID 
                    ? attribute.Values.Select(ConvertDateTimeFormat).Cast<object>().ToList() 
                    : attribute.Values.Cast<object>().ToList();
            }
        }
        
        /// <summary>
        /// The input must be fourteen digits, a dot, exactly three fraction digits and a trailing
        /// Z, or ParseExact throws FormatException. The result is the same UTC instant written as
        /// yyyy-MM-ddTHH:mm:ss.fff without a zone.
        /// </summary>
        static string ConvertDateTimeFormat(string value)
        {
            return DateTime.ParseExact(value, "yyyyMMddHHmmss.fffZ", CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal)
                .ToString("yyyy-MM-ddTHH:mm:ss.fff");
        }

        IEnumerable<IEnumerable<CSEntryChange>> DeltaImportPaged(GetImportEntriesRunStep importRunStep)
        {
            // CustomData must hold the number from the previous run's final page. A value that is
            // not a number makes long.Parse throw.
            var lastChangeNumber = long.Parse(importRunStep.CustomData);
            var pageSize = _ImportRunStep.PageSize;
            // Each page of changelog entries is flattened into connector-space changes. A page can
            // therefore hold more changes than entries, because a rename yields two.
            return _Containers.SelectMany(dn => GetChangedEntriesPaged(dn, lastChangeNumber, pageSize))
                .Select(page => page.SelectMany(EntryToDeltas));
        }

        /// <summary>
        /// Builds an Add of the entry with the given type. Only attributes the type's schema
        /// defines are kept, and each is converted to that attribute's declared data type.
        /// </summary>
        CSEntryChange EntryToAdd(SearchResultEntry searchEntry, SchemaType objectClass)
        {
            var entry = CSEntryChange.Create();
            entry.ObjectModificationType = ObjectModificationType.Add;
            entry.ObjectType = objectClass.Name;
            entry.DN = searchEntry.DN;
            
            Func<KeyValuePair<string, LdapAttribute>, bool> isSchemaAttribute = attr => _AttributeNames[objectClass.Name].Contains(attr.Key);
            Func<KeyValuePair<string, LdapAttribute>, AttributeChange> toLdapAttribute = attr => LdapAttributeToAttributeChange(attr.Value, objectClass.Attributes[attr.Key].DataType);
            searchEntry.Attributes.Where(isSchemaAttribute).Select(toLdapAttribute).Visit(entry.AttributeChanges.Add);
            
            return entry;
        }
        
        IEnumerable<CSEntryChange> EntryToDeltas(SearchResultEntry searchEntry) 
        {
            var entry = CSEntryChange.Create();
            // The change's target DN is read from the changelog entry's DN attribute, not from the
            // changelog entry's own DN.
            entry.DN = searchEntry.Attributes[AttributeResources.ChangeLogDNAttribute].Value;

            if (ModTypes[searchEntry.Attributes[AttributeResources.ObjectClassAttribute].Value] == ObjectModificationType.Replace)
            {
                // For a rename, parentDN is built from the new RDN and new superior values through
                // the template. That DN is used both to resolve the object class and to fetch the
                // full entry, which is emitted as an Add after the Delete.
                var parentDN = string.Format (AttributeResources.RDNParentDistinguishedNameTempalte, searchEntry.Attributes[AttributeResources.ChangeLogNewRDNAttribute].Value, searchEntry.Attributes[AttributeResources.ChangeLogNewSuperiorAttribute].Value);
                var objClass = _SchemaTypes[_LdapConnectionProxy.GetObjectClass(parentDN, _Schema, new string[0])];
                
                entry.ObjectModificationType = ObjectModificationType.Delete;
                entry.ObjectType = objClass.Name;
                
                var toAdd = EntryToAdd(GetEntry(parentDN, objClass), objClass);
                
                return new [] { entry, toAdd };
            }
            else 
            {
                entry.ObjectModificationType = ModTypes[searchEntry.Attributes[AttributeResources.ObjectClassAttribute].Value];
                var adapter = new AttributeChangeAdapter(_LdapSchema);
                // The encoded modifications are decoded and grouped by attribute name. ToArray
                // lets the groups feed both the object class lookup and the conversion without
                // decoding twice.
                var changes = adapter.Transform(searchEntry.Attributes[AttributeResources.ChangeLogModificationsAttribute].ByteValues).GroupBy(change => change.Attribute.Name).ToArray();            
                var objectClass = _LdapConnectionProxy.GetObjectClass(entry.DN, _Schema, changes.Select(group => group.Key));            
                entry.ObjectType = objectClass;
                
                LdapAttribute entryUUIDAttribute;
                // entryUUID is added only for an Add, and only when the schema defines it and the
                // changelog entry itself carries it.
                if (_SchemaAttributes.ContainsKey(AttributeResources.EntryUUIDAttribute)
                    && entry.ObjectModificationType == ObjectModificationType.Add
                    && searchEntry.Attributes.TryGetValue(AttributeResources.EntryUUIDAttribute, out entryUUIDAttribute ))
                {
                    var uuid = entryUUIDAttribute.Value;
                    entry.AttributeChanges.Add(AttributeChange.CreateAttributeAdd(AttributeResources.EntryUUIDAttribute, uuid));
                }
                
                // A delete carries no attribute changes, so the modifications are ignored for it.
                if (entry.ObjectModificationType != ObjectModificationType.Delete)
                {
                    Func<IGrouping<string, LdapAttributeChange>, AttributeChange> toAttributeChange
                        = attrChanges => ChangesToAttributeChange(entry.ObjectModificationType, attrChanges, _SchemaTypes[objectClass].Attributes[attrChanges.Key].DataType);                
                    Func<IGrouping<string, LdapAttributeChange>, bool> isSchemaAttribute = attr => _AttributeNames[objectClass].Contains(attr.Key);                    
                    // Filtering comes before conversion so that the lookup in toAttributeChange
                    // only ever sees attributes the type defines.
                    changes.Where(isSchemaAttribute).Select(toAttributeChange).Visit(entry.AttributeChanges.Add);
                }
                    
                return new[] { entry };
            }
        }
        
        /// <summary>
        /// Searches every container and, inside each container, every schema type in turn. Each
        /// page of search results becomes a page of Add changes for that type. The pages are built
        /// lazily, so no search runs until Import enumerates them.
        /// </summary>
        IEnumerable<IEnumerable<CSEntryChange>> FullImportPaged(GetImportEntriesRunStep importRunStep)
        {
            var pageSize = _ImportRunStep.PageSize;
            return _Containers.SelectMany(dn => _Schema.Types
                .SelectMany(type => GetAllEntriesPaged(dn, type, pageSize)
                    .Select(page => page.Select(entry => EntryToAdd(entry, type)))));
        }

        IEnumerable<IEnumerable<SearchResultEntry>> GetAllEntriesPaged(string dn, SchemaType type, int pageSize)
       { 
            return _LdapConnectionProxy.PartitionSearchRequestPaged(dn, type, pageSize);
        }
        
        IEnumerable<IEnumerable<SearchResultEntry>> GetChangedEntriesPaged(string dn, long lastChangeNumber, int pageSize)
        { 
            return _LdapConnectionProxy.PartitionDeltaRequestPaged(dn, lastChangeNumber, pageSize);
        }
        
        SearchResultEntry GetEntry(string dn, SchemaType type)
        {
            return _LdapConnectionProxy.SingleSearchRequest(dn, type);
        }

        /// <summary>
        /// Repeatedly replaces any include that has an exclude beneath it with the DNs GetHierarchy
        /// returns for it. It then removes DNs that appear in both lists, and drops excludes no
        /// longer under any include. For example, if include dc=x has exclude ou=a,dc=x and
        /// GetHierarchy returns ou=a,dc=x and ou=b,dc=x, the result is ou=b,dc=x.
        /// </summary>
        List<string> GetIncludedContainers(OpenImportConnectionRunStep importRunStep)
        {
            var includes = importRunStep.InclusionHierarchyNodes.Select(node => node.DN).ToList();
            var excludes = importRunStep.ExclusionHierarchyNodes.Select(node => node.DN).ToList();
            // The first argument is the exclude and the second is the include.
            Func<string, string, bool> isDescendent = (excl, incl) => DistinguishedNameExtensions.IsDescendent((DistinguishedName)excl, (DistinguishedName)incl);

            while (excludes.Any())
            {
                includes = includes
                    .SelectMany(include => excludes.Any(exclude => isDescendent(exclude, include)) ? _LdapConnectionProxy.GetHierarchy(include) : (IEnumerable<string>)new[] { include })
                    .ToList();
                    
                var intersection = includes.Intersect(excludes).ToList();
                includes = includes.Except(intersection).ToList();
                excludes = excludes.Except(intersection).ToList();
                excludes = excludes.Where(exclude => includes.Any(include => isDescendent(exclude, include))).ToList();
            }
            
            return includes;
        }

        /// <summary>
        /// A single converted value is added as a scalar. Any other count, including zero, is added
        /// as a list.
        /// </summary>
        AttributeChange LdapAttributeToAttributeChange(LdapAttribute attribute, AttributeType desiredType)
        {
            var convertedValues = ConvertAttributeValue(attribute, desiredType);
            return convertedValues.Count == 1
                ? AttributeChange.CreateAttributeAdd(attribute.Name, ConvertAttributeValue(attribute, desiredType).Single())
                : AttributeChange.CreateAttributeAdd(attribute.Name, ConvertAttributeValue (attribute, desiredType)); 
        }
    }
}
