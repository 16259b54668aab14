/*
 * Exposes the connector's import, export, password and configuration calls by handing each to a
 * helper object. Import, export and password work each follow an open-use-close order. The open
 * call builds a helper and keeps it in a field, the following calls reuse that field, and the
 * close call releases the helper only if it was set. Schema, hierarchy, partition and validation
 * calls instead open a fresh LDAP connection from the given parameters, read one result and
 * dispose the connection before returning. Capabilities and parameter definitions come from
 * constants without contacting the server.
 */
namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Security;
    using Microsoft.MetadirectoryServices;

public class ElmerioLdapConnectorTypeProxy
    {
        /// <summary>
        /// Only OpenImportConnection assigns this field, so GetImportEntries must follow that call
        /// on the same instance.
        /// </summary>
        private ImportProxy _ImportProxy;
        private ExportProxy _ExportProxy;
        private PasswordProxy _PasswordProxy;

        public int ImportDefaultPageSize
        {
            // Pages of 5000 entries are proposed by default, and the maximum of int.MaxValue sets
            // no practical upper limit.
            get { return 5000; }
        }

        public int ImportMaxPageSize
        {
            get { return int.MaxValue; }
        }

        public OpenImportConnectionResults OpenImportConnection(KeyedCollection<string, ConfigParameter> configParameters, Schema types, OpenImportConnectionRunStep importRunStep)
        {
            _ImportProxy = new ImportProxy(configParameters, types);
            return _ImportProxy.Open(importRunStep);
        }

        public GetImportEntriesResults GetImportEntries(GetImportEntriesRunStep importRunStep)
        {
            return _ImportProxy.Import(importRunStep);
        }

        public CloseImportConnectionResults CloseImportConnection(CloseImportConnectionRunStep importRunStep)
        {
            if (_ImportProxy != null) return _ImportProxy.Close(importRunStep);
            // When no import was opened there is nothing to close, so the run step's custom data
            // is handed back unchanged as the result.
            return new CloseImportConnectionResults(importRunStep.CustomData);
        }

        public int ExportDefaultPageSize
        {
            get { return 5000; }
        }

        public int ExportMaxPageSize
        {
            get { return int.MaxValue; }
        }

        public void OpenExportConnection(KeyedCollection<string, ConfigParameter> configParameters, Schema types, OpenExportConnectionRunStep exportRunStep)
        {
            // The schema argument is not used for export; only the parameters reach the helper.
            _ExportProxy = new ExportProxy(configParameters);
            _ExportProxy.Open(exportRunStep);
        }

        public PutExportEntriesResults PutExportEntries(IList<CSEntryChange> csentries)
        {
            return _ExportProxy.Export(csentries);
        }

        public void CloseExportConnection(CloseExportConnectionRunStep exportRunStep)
        {
            if (_ExportProxy != null) _ExportProxy.Close();
        }

        public void OpenPasswordConnection(KeyedCollection<string, ConfigParameter> configParameters, Partition partition)
        {
            // Only a new helper is stored here, and the partition argument is not used.
            _PasswordProxy = new PasswordProxy(configParameters);
        }

        public ConnectionSecurityLevel GetConnectionSecurityLevel()
        {
            return _PasswordProxy.ConnectionSecurityLevel;
        }

        public void SetPassword(CSEntry csentry, SecureString newPassword, PasswordOptions options)
        {
            // The password options are not passed on to the helper.
            _PasswordProxy.SetPassword(csentry, newPassword);
        }

        public void ChangePassword(CSEntry csentry, SecureString oldPassword, SecureString newPassword)
        {
            _PasswordProxy.ChangePassword(csentry, oldPassword, newPassword);
        }

        public void ClosePasswordConnection()
        {
            if (_PasswordProxy != null) _PasswordProxy.Close();
        }

        public Schema GetSchema(KeyedCollection<string, ConfigParameter> configParameters)
        {
            using (var conn = new LdapConnectionProxy(configParameters))
            {
                // The schema is read inside the using block, so it is built while the connection
                // is still bound, and the connection is disposed afterwards.
                return conn.Schema;
            }
        }

        public IList<HierarchyNode> GetHierarchy(KeyedCollection<string, ConfigParameter> configParameters, HierarchyNode parent)
        {
            using (var conn = new LdapConnectionProxy(configParameters))
            {
                return conn.GetHierarchy(parent);
            }
        }

        public IList<Partition> GetPartitions(KeyedCollection<string, ConfigParameter> configParameters)
        {
            using (var conn = new LdapConnectionProxy(configParameters))
            {
                // Each call gives every naming context a freshly generated Guid, so the same
                // partition gets a different identifier on each call.
                return conn.Partitions;
            }
        }
        
        public MACapabilities GetCapabilitiesEx(KeyedCollection<string, ConfigParameter> configParameters)
        {
            return ConfigConstants.MaCapabilities;
        }

        public IList<ConfigParameterDefinition> GetConfigParameters(KeyedCollection<string, ConfigParameter> configParameters, ConfigParameterPage page)
        {
            return ConfigConstants.ConfigParameters[page];
        }

        public ParameterValidationResult ValidateConfigParameters(KeyedCollection<string, ConfigParameter> configParameters, ConfigParameterPage page)
        {
            try
            {
                // Building the proxy is the whole check, because its constructor parses port and
                // timeout, optionally starts TLS and binds. Reaching the return therefore means
                // the parameters work against the server.
                using (var conn = new LdapConnectionProxy(configParameters))
                {
                    return new ParameterValidationResult();
                }
            }
            catch (LdapConnectionConfigurationException ex)
            {
                // Configuration errors carry the name of the offending parameter so the failure
                // can point at it. Any other error, such as a failed bind, is reported with an
                // empty parameter name.
                return new ParameterValidationResult(ParameterValidationResultCode.Failure, ex.Message, ex.ParameterName);
            }
            catch (Exception ex)
            {
                return new ParameterValidationResult(ParameterValidationResultCode.Failure, ex.Message, string.Empty);
            }
        }
    }
}
