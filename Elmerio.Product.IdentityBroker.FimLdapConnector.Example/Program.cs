/*
 * Command-line driver for ElmerioLdapConnector that plays the part of the synchronization host. It
 * builds the configuration parameters from the connector's own page definitions and the
 * command-line values, validates them, then runs the one job named by the fifth argument. Imports
 * open a connection with a stored schema, page through the entries and close with the last
 * watermark. Exports send one change built here, and the password job opens a password connection
 * on the matching partition. The exit code is 0 when the job is done, 1 when an exception escaped
 * the job and 2 for a usage error.
 */
namespace Elmerio.Product.IdentityBroker.FimLdapConnector.Example
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security;
    using Microsoft.MetadirectoryServices;

    /// <summary>
    /// The host's part of the MIM Synchronization Service for the Elmerio LDAP connector: it fills in the
    /// connector's configuration pages, then makes the calls of one job the way the service does.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Printed to standard error when there are too few arguments or the job is unknown; the
        /// job arguments after the fifth follow the shapes listed here.
        /// </summary>
        private const string Usage =
            "usage: Example.exe <host> <port> <bindDN> <password> <job> [arguments]\n" +
            "  schema\n" +
            "  partitions\n" +
            "  full <containerDN> [<objectClass>[:<attribute>[*],...]]...\n" +
            "  delta <containerDN> <watermark> [<objectClass>[:<attribute>[*],...]]...\n" +
            "    (the object types the administrator selected: a type the connector reports, or one given with its\n" +
            "     attributes, * = multi-valued; none = every type the connector reports)\n" +
            "  export <entryDN> add|update|delete\n" +
            "  password <entryDN> <newPassword>";

        /// <summary>
        /// The page size requested from the connector in the import run step.
        /// </summary>
        private const int PageSize = 2;
        /// <summary>
        /// The batch size passed when an export connection opens; each export run sends only one
        /// change.
        /// </summary>
        private const int BatchSize = 10;

        /// <summary>
        /// Runs one job and prints what the connector hands back; exits 1 when the connector throws.
        /// </summary>
        public static int Main(string[] args)
        {
            // Host, port, bind DN, password and job name are all required; with fewer, the usage
            // text is shown and the program exits with 2 without touching the connector.
            if (args.Length < 5)
            {
                Console.Error.WriteLine(Usage);
                return 2;
            }

            var connector = new ElmerioLdapConnector();
            var configParameters = ConfigParameters(connector, args[0], args[1], args[2], args[3]);
            // The validation result is only printed; a failed validation does not stop the job, so
            // any errors the connector raises show up in the job below.
            var validation = connector.ValidateConfigParameters(configParameters, ConfigParameterPage.Connectivity);
            Console.WriteLine("validate: {0} {1}", validation.Code, validation.ErrorMessage);

            // Any exception in a job ends in the catch below with exit code 1, and that includes
            // an index error when a job argument read from args is missing.
            try
            {
                switch (args[4])
                {
                    case "schema":
                        foreach (var type in connector.GetSchema(configParameters).Types)
                        {
                            // Each attribute prints as name:type, with a * for a multi-valued one,
                            // which is close to the notation the full and delta jobs accept.
                            Console.WriteLine("type {0}: {1}", type.Name, string.Join(", ", type.Attributes.Select(attr => attr.Name + ":" + attr.DataType + (attr.IsMultiValued ? "*" : string.Empty))));
                        }

                        break;
                    case "partitions":
                        foreach (var partition in connector.GetPartitions(configParameters))
                        {
                            Console.WriteLine("partition {0}", partition.Name);
                        }

                        break;
                    case "full":
                        // A full import starts with an empty watermark, and its object type
                        // arguments begin at the seventh argument.
                        Import(connector, configParameters, OperationType.Full, args[5], string.Empty, args.Skip(6));
                        break;
                    case "delta":
                        // A delta import takes as its seventh argument the watermark printed by an
                        // earlier import, with the object types after it.
                        Import(connector, configParameters, OperationType.Delta, args[5], args[6], args.Skip(7));
                        break;
                    case "export":
                        Export(connector, configParameters, args[5], args[6]);
                        break;
                    case "password":
                        // The partition is the first one whose name ends the entry DN, ignoring
                        // case; dc=example,dc=test, for example, matches
                        // cn=user1,dc=example,dc=test. When nothing matches, null is passed.
                        connector.OpenPasswordConnection(configParameters, connector.GetPartitions(configParameters).FirstOrDefault(partition => args[5].EndsWith(partition.Name, StringComparison.OrdinalIgnoreCase)));
                        Console.WriteLine("security level: {0}", connector.GetConnectionSecurityLevel());
                        // The new password reaches the connector as a SecureString built by
                        // Secure.
                        connector.SetPassword(new CSEntry(args[5]), Secure(args[6]), PasswordOptions.None);
                        connector.ClosePasswordConnection();
                        Console.WriteLine("password set: {0}", args[5]);
                        break;
                    default:
                        Console.Error.WriteLine(Usage);
                        return 2;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("connector threw {0}: {1}", ex.GetType().FullName, ex.Message);
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// The values an administrator enters on the connectivity and run step pages, one per definition the
        /// connector asks for (dividers carry none).
        /// </summary>
        private static ConfigParameterKeyedCollection ConfigParameters(ElmerioLdapConnector connector, string host, string port, string user, string password)
        {
            // The values taken from the command line, keyed by the parameter names in
            // ConfigParameterResources; the two timeouts and basic authentication are fixed here.
            var values = new Dictionary<string, string>
            {
                { ConfigParameterResources.ConfigParameterHost, host },
                { ConfigParameterResources.ConfigParameterPort, port },
                { ConfigParameterResources.ConfigParameterTimeout, "30" },
                { ConfigParameterResources.ConfigParameterRunstepTimeout, "600" },
                { ConfigParameterResources.ConfigParameterAuthenticationType, ConfigParameterResources.ConfigParameterValueBasicAuthentication },
                { ConfigParameterResources.ConfigParameterUsername, user },
                { ConfigParameterResources.ConfigParameterPassword, password },
            };
            var parameters = new ConfigParameterKeyedCollection();
            var empty = new ConfigParameterKeyedCollection();
            // Asks the connector for the definitions on the connectivity and run step pages,
            // passing an empty collection as the values entered so far, and builds one parameter
            // for each definition.
            foreach (var definition in new[] { ConfigParameterPage.Connectivity, ConfigParameterPage.RunStep }.SelectMany(page => connector.GetConfigParameters(empty, page)))
            {
                string value;
                // Dividers carry no value, so they are left out of the collection.
                if (definition.Type == ConfigParameterType.Divider)
                {
                    continue;
                }

                if (!values.TryGetValue(definition.Name, out value))
                {
                    // A definition this program has no value for gets the connector's default, so
                    // every definition the connector asked for is present.
                    value = definition.DefaultValue;
                }

                // Definitions of type EncryptedString receive their value as a SecureString; all
                // others receive plain text.
                parameters.Add(definition.Type == ConfigParameterType.EncryptedString ? new ConfigParameter(definition.Name, Secure(value)) : new ConfigParameter(definition.Name, value));
            }

            return parameters;
        }

        /// <summary>
        /// Opens an import of one container, pages through it and closes it, printing each entry and the
        /// watermark the connector hands back for the next delta.
        /// </summary>
        private static void Import(ElmerioLdapConnector connector, ConfigParameterKeyedCollection configParameters, OperationType importType, string containerDN, string watermark, IEnumerable<string> typeArguments)
        {
            // Resolves the object types to import from the remaining arguments; StoredSchema
            // accepts either bare type names or types given with their attributes.
            var types = StoredSchema(connector, configParameters, typeArguments.ToList());
            // A single hierarchy node built from the container DN, which serves as both its
            // arguments; it is passed as the only container, and the second list passed is empty.
            var container = new List<HierarchyNode> { HierarchyNode.Create(containerDN, containerDN) };
            connector.OpenImportConnection(configParameters, types, new OpenImportConnectionRunStep(importType, PageSize, watermark, container, new List<HierarchyNode>()));
            GetImportEntriesResults results;
            var page = 0;
            // Requests pages until the connector reports nothing more to import, numbering them
            // from 1 for the output.
            do
            {
                // Each request carries the latest watermark, so a watermark returned with one page
                // is sent along with the next request.
                results = connector.GetImportEntries(new GetImportEntriesRunStep(watermark));
                page++;
                foreach (var entry in results.CSEntries)
                {
                    // The error code and detail are added only when the entry carries an error
                    // name; the attribute changes follow, formatted by Format and joined by '; '.
                    Console.WriteLine("page {0}: {1} {2} {3}{4} {5}", page, entry.ObjectModificationType, entry.ObjectType, entry.DN, entry.ErrorName == null ? string.Empty : " " + entry.ErrorCodeImport + " " + entry.ErrorDetail, string.Join("; ", entry.AttributeChanges.Select(Format)));
                }

                // An empty CustomData keeps the previous watermark, so pages returning w1, then
                // nothing, then w2 leave w2 in the end.
                if (!string.IsNullOrEmpty(results.CustomData))
                {
                    watermark = results.CustomData;
                }
            }
            while (results.MoreToImport);

            // The final watermark goes to the close step and is printed, ready to pass to a later
            // delta job.
            connector.CloseImportConnection(new CloseImportConnectionRunStep(watermark));
            Console.WriteLine("watermark: {0}", watermark);
        }

        /// <summary>
        /// Hands the connector one pending export of the given entry and prints its result.
        /// </summary>
        private static void Export(ElmerioLdapConnector connector, ConfigParameterKeyedCollection configParameters, string entryDN, string action)
        {
            // The export connection uses the full schema the connector reports.
            var types = connector.GetSchema(configParameters);
            var change = CSEntryChange.Create();
            change.DN = entryDN;
            // Every change is sent as a person object, whatever the DN.
            change.ObjectType = "person";
            switch (action)
            {
                case "add":
                    // Takes the value of the first RDN. For cn=user1,ou=People,dc=example,dc=test,
                    // IndexOf('=') is 2, the rest begins with user1,ou=People, and the part before
                    // the first comma is user1. A DN with no '=' gives -1 + 1 = 0, so the whole
                    // text up to the first comma is used.
                    var name = entryDN.Substring(entryDN.IndexOf('=') + 1).Split(',')[0];
                    change.ObjectModificationType = ObjectModificationType.Add;
                    change.AttributeChanges.Add(AttributeChange.CreateAttributeAdd("cn", name));
                    change.AttributeChanges.Add(AttributeChange.CreateAttributeAdd("sn", "Example"));
                    // mail gets two values, both built from the lowercased name, one at
                    // example.test and one at mail.example.test.
                    change.AttributeChanges.Add(AttributeChange.CreateAttributeAdd("mail", new List<object> { name.ToLowerInvariant() + "@example.test", name.ToLowerInvariant() + "@mail.example.test" }));
                    break;
                case "update":
                    change.ObjectModificationType = ObjectModificationType.Update;
                    // description is replaced as a whole, while mail gets an attribute update
                    // holding a single value add.
                    change.AttributeChanges.Add(AttributeChange.CreateAttributeReplace("description", "exported by the FIM LDAP connector"));
                    change.AttributeChanges.Add(AttributeChange.CreateAttributeUpdate("mail", new List<ValueChange> { ValueChange.CreateValueAdd("third@example.test") }));
                    break;
                default:
                    // Any action other than add or update, not only delete, produces a delete.
                    change.ObjectModificationType = ObjectModificationType.Delete;
                    break;
            }

            // The change is built before the connection opens, and the connection closes only
            // after the results have been printed.
            connector.OpenExportConnection(configParameters, types, new OpenExportConnectionRunStep(BatchSize));
            // Prints one line for each change result the connector returns.
            foreach (var result in connector.PutExportEntries(new List<CSEntryChange> { change }).CSEntryChangeResults)
            {
                Console.WriteLine("export {0} {1}: {2} {3} {4}", action, entryDN, result.ErrorCode, result.ErrorName, result.ErrorDetail);
            }

            connector.CloseExportConnection(new CloseExportConnectionRunStep());
        }

        /// <summary>
        /// The schema the host keeps for the management agent: the types the administrator selected, taken from
        /// the schema the connector reports or given with their attributes (objectClass:attribute,attribute*).
        /// </summary>
        private static Schema StoredSchema(ElmerioLdapConnector connector, ConfigParameterKeyedCollection configParameters, IList<string> typeArguments)
        {
            // The connector's schema is fetched only when some argument names a type without
            // attributes; types given with their attributes do not need it.
            var reported = typeArguments.All(typeArgument => typeArgument.Contains(':')) ? null : connector.GetSchema(configParameters);
            if (typeArguments.Count == 0)
            {
                return reported;
            }

            var schema = Schema.Create();
            foreach (var typeArgument in typeArguments)
            {
                // The text before the first colon is the type and the text after it is the
                // attribute list; any text after a second colon is ignored.
                var parts = typeArgument.Split(':');
                if (parts.Length == 1)
                {
                    // A bare type name is looked up by name in the schema the connector reported.
                    schema.Types.Add(reported.Types[typeArgument]);
                    continue;
                }

                // A type given with attributes is built here instead of being taken from the
                // connector: person:cn,mail* gives type person, with cn single-valued and mail
                // multi-valued, both strings used for import and export.
                var type = SchemaType.Create(parts[0], false);
                foreach (var attribute in parts[1].Split(','))
                {
                    // A trailing * marks a multi-valued attribute and is trimmed from the name.
                    type.Attributes.Add(attribute.EndsWith("*")
                        ? SchemaAttribute.CreateMultiValuedAttribute(attribute.TrimEnd('*'), AttributeType.String, AttributeOperation.ImportExport)
                        : SchemaAttribute.CreateSingleValuedAttribute(attribute, AttributeType.String, AttributeOperation.ImportExport));
                }

                schema.Types.Add(type);
            }

            return schema;
        }

        private static string Format(AttributeChange change)
        {
            // Prints the name, the modification type and the values joined by '|', with a '-'
            // before each deleted value, for example mail Update v1|-v2.
            return change.Name + " " + change.ModificationType + " " + string.Join("|", change.ValueChanges.Select(value => (value.ModificationType == ValueModificationType.Delete ? "-" : string.Empty) + value.Value));
        }

        private static SecureString Secure(string text)
        {
            // Copies the text character by character into a SecureString, for the encrypted
            // parameters and for SetPassword.
            var secure = new SecureString();
            foreach (var character in text)
            {
                secure.AppendChar(character);
            }

            return secure;
        }
    }
}
