/*
 * Converts batches of connector-space changes into LDAP add, delete, modify and modify-DN
 * requests, sends them as one bulk request over its own LDAP connection, and maps each result back
 * to an export result. Callers must call Open before Export, because the batch size comes from the
 * stored run step, and must call Close afterwards to dispose the connection. Container entries are
 * filtered out before any conversion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.MetadirectoryServices;
using System.Collections.ObjectModel;

namespace Elmerio.Product.IdentityBroker
{
    using System.Security;

    public class ExportProxy
    {
        private readonly LdapConnectionProxy _LdapConnectionProxy;
        /// <summary>
        /// Stays null until Open is called; BulkExportEntries reads its BatchSize, so Export before
        /// Open throws a NullReferenceException.
        /// </summary>
        private OpenExportConnectionRunStep  _ExportRunStep;

        private static readonly Dictionary<ObjectModificationType, Func<CSEntryChange, ILdapRequestObject>>
            EntryToRequestConverters =
                new Dictionary<ObjectModificationType, Func<CSEntryChange, ILdapRequestObject>>
                    {
                        {
                            ObjectModificationType.Add, EntryToAddRequest
                        },
                        {
                            ObjectModificationType.Delete, EntryToDeleteRequest
                        },
                        {
                            ObjectModificationType.Update, EntryToModifyRequest
                        },
                        {
                            ObjectModificationType.Replace, EntryToModifyDNRequest
                        }
                    };

        private static readonly Dictionary<ResultCode, MAExportError> ResultCodeToMaExportError =
            new Dictionary<ResultCode, MAExportError>
                {
                    {
                        ResultCode.Success, MAExportError.Success
                    },
                    {
                        ResultCode.EntryAlreadyExists, MAExportError.DuplicateObject
                    },
                    {
                        ResultCode.NoSuchObject, MAExportError.ObjectNotFound
                    }
                };

        private static readonly Dictionary<ValueModificationType, LdapAttributeChangeType> ValueToDirectoryAttributeModification =
                new Dictionary<ValueModificationType, LdapAttributeChangeType>
                    {
                        {
                            ValueModificationType.Add, LdapAttributeChangeType.Add
                        },
                        {
                            ValueModificationType.Delete, LdapAttributeChangeType.Delete
                        }
                    };

        /// <summary>
        /// Update is absent on purpose, because AttributeChangeToModifyAttributes handles Update
        /// before this map is consulted.
        /// </summary>
        private static readonly Dictionary<AttributeModificationType, LdapAttributeChangeType> ModificationTypeToAttributeChangeType =
                new Dictionary<AttributeModificationType, LdapAttributeChangeType>
                    {
                        {
                            AttributeModificationType.Add, LdapAttributeChangeType.Add
                        },
                        {
                            AttributeModificationType.Delete, LdapAttributeChangeType.Delete
                        },
                        {
                            AttributeModificationType.Replace, LdapAttributeChangeType.Replace
                        }
                    };

        public ExportProxy(KeyedCollection<string, ConfigParameter> configParameters)
        {
            _LdapConnectionProxy = new LdapConnectionProxy(configParameters);
        }

        public void Open(OpenExportConnectionRunStep exportRunStep)
        {
            _ExportRunStep = exportRunStep;
        }

        public PutExportEntriesResults Export(IList<CSEntryChange> csentries)
        {
            // Filtering happens before conversion, so both the requests and the later Zip use the
            // same reduced list and stay aligned.
            csentries = csentries.Where(entry => !IsContainer(entry.ObjectType))
                                .ToList();
            IEnumerable<CSEntryChangeResult> results = BulkExportEntries(csentries);
            return new PutExportEntriesResults(results.ToList());
        }

        public void Close()
        {
            _LdapConnectionProxy.Dispose();
        }

        /// <summary>
        /// Used only for Add requests, so every value is taken regardless of its value modification
        /// type. Binary values are cast to byte arrays and Boolean values to bool, and all others
        /// are turned into strings. A value whose runtime type does not match throws
        /// InvalidCastException when the values are enumerated.
        /// </summary>
        private static LdapAttribute AttributeChangeToLdapAttribute(AttributeChange change)
        {
            IEnumerable<object> values = change.ValueChanges.Select(value => value.Value);
            switch(change.DataType)
            {
                case AttributeType.Binary:
                    return new LdapAttribute(change.Name, values.Cast<byte[]>());
                case AttributeType.Boolean:
                    return new LdapAttribute(change.Name, values.Cast<bool>());
                default:
                    return new LdapAttribute(change.Name, values.Select(value => value.ToString()));
            }
        }

        private static LdapAttributeChange AttributeChangeToLdapAttributeChange(AttributeChange change, LdapAttributeChangeType changeType, IEnumerable<ValueChange> valueChanges)
        {
            // Values that are themselves IList<object> are flattened, so a change holding the list
            // {"a","b"} next to one holding "c" yields "a", "b", "c".
            IEnumerable<object> values = valueChanges.SelectMany(value => value.Value as IList<object> ?? new[] 
            {
                value.Value
            });

            // Non-binary values, including booleans, are sent as strings from ToString, so true
            // becomes "True".
            return change.DataType == AttributeType.Binary
                    ? new LdapAttributeChange(changeType, change.Name, values.Cast<byte[]>())
                    : new LdapAttributeChange(changeType, change.Name, values.Select(value => value.ToString()));
        }

        private static IEnumerable<LdapAttributeChange> AttributeChangeToModifyAttributes(AttributeChange change)
        {
            if(change.ModificationType == AttributeModificationType.Update)
            {
                // A single-valued update with exactly two value changes, normally the old value
                // removed and the new one added, becomes one Replace carrying the added value.
                // Single throws unless exactly one of the two is an Add.
                if(change.IsMultiValued == false && change.ValueChanges.Count == 2)
                {
                    return new[]
                        {
                            AttributeChangeToLdapAttributeChange(change, LdapAttributeChangeType.Replace, new[]
                                {
                                    change.ValueChanges.Single(value => value.ModificationType == ValueModificationType.Add)
                                })
                        };
                }

                // Otherwise produces one change per value modification type. Example: two adds and
                // one delete give an Add with two values and a Delete with one.
                return change.ValueChanges.GroupBy(value => value.ModificationType)
                            .Select(group => ValueChangesToDirectoryAttributeModification(change, group));
            }

            return new[]
                {
                    AttributeChangeToLdapAttributeChange(change, ModificationTypeToAttributeChangeType[change.ModificationType], change.ValueChanges)
                };
        }

        private IEnumerable<CSEntryChangeResult> BulkExportEntries(IList<CSEntryChange> csentries)
        {
            var request          = new BulkUpdateRequest(csentries.Select(EntryToRequest), _ExportRunStep.BatchSize);
            IEnumerable<ILdapResult> results = GetBulkRequestResult(request);
            // Zip pairs the n-th result with the n-th entry, so results are assumed to come back
            // in request order. If the counts differ, Zip stops at the shorter sequence.
            return results.Zip(csentries.Select(entry => entry.Identifier), BulkResponseToExportResult);
        }

        private static CSEntryChangeResult BulkResponseToExportResult(ILdapResult result, Guid id)
        {
            MAExportError exportResult;
            if(ResultCodeToMaExportError.TryGetValue(result.ResultCode, out exportResult) == false) exportResult = MAExportError.UnexpectedError;
            // Returns no attribute changes; the result code's name and the server message become
            // the error name and detail.
            return CSEntryChangeResult.Create(id, new List<AttributeChange>(), exportResult, result.ResultCode.ToString(), result.ErrorMessage);
        }

        private static AddRequest EntryToAddRequest(CSEntryChange entry)
        {
            return new AddRequest(entry.DN,
                                entry.AttributeChanges.Select(AttributeChangeToLdapAttribute));
        }

        private static DeleteRequest EntryToDeleteRequest(CSEntryChange entry)
        {
            return new DeleteRequest(entry.DN);
        }

        private static ModifyDNRequest EntryToModifyDNRequest(CSEntryChange entry)
        {
            // Each attribute must carry exactly one value change (Single) and a unique name
            // (ToDictionary). The new superior and new RDN attributes must both be present, or the
            // indexer throws KeyNotFoundException.
            Dictionary<string, string> attrChanges = entry.AttributeChanges.ToDictionary(attr => attr.Name, attr => attr.ValueChanges.Single().Value.ToString());
            return new ModifyDNRequest(entry.DN,
                                    attrChanges[AttributeResources.ChangeLogNewSuperiorAttribute],
                                    attrChanges[AttributeResources.ChangeLogNewRDNAttribute],
                                    true);
        }

        private static ModifyRequest EntryToModifyRequest(CSEntryChange entry)
        {
            return new ModifyRequest(entry.DN,
                                    entry.AttributeChanges.SelectMany(AttributeChangeToModifyAttributes));
        }

        private static ILdapRequestObject EntryToRequest(CSEntryChange entry)
        {
            return EntryToRequestConverters[entry.ObjectModificationType](entry);
        }

        private IEnumerable<ILdapResult> GetBulkRequestResult(BulkUpdateRequest request)
        {
            // The cast assumes the connection returns a BulkUpdateResponse for a bulk request; any
            // other response type throws InvalidCastException.
            var response = (BulkUpdateResponse) _LdapConnectionProxy.SendRequest(request);
            return response.Results;
        }

        private static bool IsContainer(string objectClass)
        {
            return objectClass == AttributeResources.ContainerTypeName;
        }

        private static LdapAttributeChange ValueChangesToDirectoryAttributeModification(AttributeChange change, IGrouping<ValueModificationType, ValueChange> changes)
        {
            return AttributeChangeToLdapAttributeChange(change, ValueToDirectoryAttributeModification[changes.Key], changes);
        }
    }
}
