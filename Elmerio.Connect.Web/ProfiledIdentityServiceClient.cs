/*
 * Wraps an identity broker client so that calls made through it are timed in MiniProfiler. Each
 * forwarding member opens a step named by a string literal and calls the same member on the
 * wrapped client with the same arguments. The step closes when control leaves that member. The
 * only state is the wrapped client, set once in the constructor; the request's profiler is looked
 * up again on each call. No forwarding member depends on another having been called first, and
 * none calls another forwarding member. Most members are timed, but GetNonUniqueFieldNames and
 * GetIllegalFieldNames forward without a step, and several overloads share one label.
 */
using StackExchange.Profiling;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using ZenmeDor;
using ZenmeDor.Auditing;
using ZenmeDor.Collections;
using ZenmeDor.Configuration;
using ZenmeDor.Logging;
using ZenmeDor.Notification;
using ZenmeDor.Web;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Wraps another IIdentityServiceClient and times each call to it as a named MiniProfiler step.
    /// Arguments, return values and exceptions pass through unchanged. The step label is the only
    /// thing added, so no argument value reaches the profiler output.
    /// </summary>
    public class ProfiledIdentityServiceClient : IIdentityServiceClient
    {
        /// <summary>
        /// Every member forwards to this instance. The constructor guarantees it is never null, so
        /// no member checks it again.
        /// </summary>
        private readonly IIdentityServiceClient _DecoratedClient;
        /// <summary>
        /// This reads MiniProfiler.Current again on each access instead of caching it, because one
        /// instance of this wrapper may serve many requests. Each call is then timed under
        /// whichever profiler belongs to the request running at that moment. When no profiler has
        /// been started, Current is null. MiniProfiler's Step extension returns null in that case,
        /// and a using block over null is legal in C#, so calls still go through untimed.
        /// </summary>
        private MiniProfiler Profiler => MiniProfiler.Current;

        /// <summary>
        /// Fails at construction rather than on the first forwarded call, so a misconfigured wiring
        /// surfaces where the wrapper is built.
        /// </summary>
        public ProfiledIdentityServiceClient(IIdentityServiceClient decoratedClient)
        {
            // The check runs before the field is assigned, so a failed construction never yields a
            // half-built wrapper. The parameter name is a string literal and has to be changed by
            // hand if the parameter is ever renamed.
            if (decoratedClient == null) throw new ArgumentNullException("decoratedClient");
            // This is the only assignment, and the field is readonly, so the wrapped client stays
            // fixed for the wrapper's lifetime. Pointing at a different client means building a
            // new wrapper.
            _DecoratedClient = decoratedClient;
        }

        public Byte[][] CollectRemotingNotifications(Guid remotingClientId)
        {
            // This shows the pattern every member follows. The step opens before the forwarded
            // call and is disposed when the block exits. Because the exit happens through using,
            // the step is closed even when the call throws, and the exception reaches the caller
            // unchanged after the elapsed time has been recorded.
            using (Profiler.Step("CollectRemotingNotifications"))
            { 
                // The return expression is evaluated first, then the step is disposed, and only
                // then does the value reach the caller. The recorded time covers the whole inner
                // call but none of the caller's later use of the result.
                return _DecoratedClient.CollectRemotingNotifications(remotingClientId);
            }
        }

        /// <summary>
        /// The boolean comes straight from the inner client. If the inner call throws rather than
        /// returning false, the step still closes and the exception reaches the caller, so a failed
        /// test shows up as a timed step.
        /// </summary>
        public bool TestConnection()
        {
            // The label is a plain string literal rather than nameof, so renaming this method
            // would leave the old label in profiler output until the literal is edited as well.
            using (Profiler.Step("TestConnection"))
            {
                return _DecoratedClient.TestConnection();
            }
        }

        /// <summary>
        /// The caller receives the very sequence instance the inner client produced, with no copy
        /// or snapshot taken here.
        /// </summary>
        public IEnumerable<IServiceProcessDetail> GetCurrentServiceProcesses()
        {
            using (Profiler.Step("GetCurrentServiceProcesses"))
            {
                // When the inner client returns a deferred sequence, only the call itself is
                // timed. Enumeration happens after the step has closed, so any work done while
                // iterating is not part of this step.
                return _DecoratedClient.GetCurrentServiceProcesses();
            }
        }

        /// <summary>
        /// StartScheduler and StopScheduler use separate labels, so a start followed by a stop in
        /// one request appears as two distinct steps in the order they ran.
        /// </summary>
        public void StartScheduler()
        {
            using (Profiler.Step("StartScheduler"))
            {
                _DecoratedClient.StartScheduler();
            }
        }

        /// <summary>
        /// No scheduler state is tracked here between calls. Calling stop twice reaches the inner
        /// client twice and is timed twice.
        /// </summary>
        public void StopScheduler()
        {
            using (Profiler.Step("StopScheduler"))
            {
                _DecoratedClient.StopScheduler();
            }
        }

        /// <summary>
        /// The SchedulerState value is returned exactly as the inner client produced it. Nothing is
        /// cached, so each call reaches the inner client again.
        /// </summary>
        public SchedulerState GetSchedulerState()
        {
            using (Profiler.Step("GetSchedulerState"))
            {
                return _DecoratedClient.GetSchedulerState();
            }
        }

        /// <summary>
        /// The label matches the method name, which keeps this step apart from
        /// GetNonServicePlugInInformations below even though both return the same element type.
        /// </summary>
        public IEnumerable<PlugInInformationRemotingInformation> GetAllPlugInInformations()
        {
            using (Profiler.Step("GetAllPlugInInformations"))
            {
                return _DecoratedClient.GetAllPlugInInformations();
            }
        }

        /// <summary>
        /// Any selection of plug-ins is done by the inner client; this method adds only the step
        /// around the call.
        /// </summary>
        public IEnumerable<PlugInInformationRemotingInformation> GetNonServicePlugInInformations()
        {
            using (Profiler.Step("GetNonServicePlugInInformations"))
            {
                return _DecoratedClient.GetNonServicePlugInInformations();
            }
        }

        /// <summary>
        /// The XML request and response go through as the same objects. Only the time spent in the
        /// call is attributed to the "Message" step.
        /// </summary>
        public XElement Message(string registeredPlugInKey, XElement request)
        {
            // The plug-in key is forwarded without validation. An unknown or null key reaches the
            // inner client, and any exception it throws closes the step on its way out.
            using (Profiler.Step("Message"))
            {
                return _DecoratedClient.Message(registeredPlugInKey, request);
            }
        }

        /// <summary>
        /// Each connector statistics getter from here down takes one connector id and opens its own
        /// step. Loading five kinds of statistics for one connector therefore records five steps.
        /// </summary>
        public IConnectorStatistics GetConnectorStatistics(Guid connectorId)
        {
            using (Profiler.Step("GetConnectorStatistics"))
            {
                return _DecoratedClient.GetConnectorStatistics(connectorId);
            }
        }

        /// <summary>
        /// The connector id is forwarded unchanged. Because the label equals the method name, this
        /// timing can be found by searching profiler output for that name.
        /// </summary>
        public IConnectorOperationStatistics GetConnectorOperationStatistics(Guid connectorId)
        {
            using (Profiler.Step("GetConnectorOperationStatistics"))
            {
                return _DecoratedClient.GetConnectorOperationStatistics(connectorId);
            }
        }

        /// <summary>
        /// The step covers only the inner call. The returned information object is not read here,
        /// so any work its members do when read later falls outside this step.
        /// </summary>
        public IConnectorImportAllInformation GetConnectorImportAllStatistics(Guid connectorId)
        {
            using (Profiler.Step("GetConnectorImportAllStatistics"))
            {
                return _DecoratedClient.GetConnectorImportAllStatistics(connectorId);
            }
        }

        /// <summary>
        /// Built the same way as the import-all getter above but with its own label, so the two
        /// kinds of import statistics are timed separately.
        /// </summary>
        public IConnectorImportChangesInformation GetConnectorImportChangesStatistics(Guid connectorId)
        {
            using (Profiler.Step("GetConnectorImportChangesStatistics"))
            {
                return _DecoratedClient.GetConnectorImportChangesStatistics(connectorId);
            }
        }

        /// <summary>
        /// The returned object belongs to the inner client's result, and the wrapper holds no
        /// reference to it after returning.
        /// </summary>
        public IConnectorSaveEntitiesInformation GetConnectorSaveEntitiesStatistics(Guid connectorId)
        {
            using (Profiler.Step("GetConnectorSaveEntitiesStatistics"))
            {
                return _DecoratedClient.GetConnectorSaveEntitiesStatistics(connectorId);
            }
        }

        /// <summary>
        /// The wrapper neither checks that the connector exists nor substitutes a default. Whatever
        /// the inner client returns or throws for an unknown id is what the caller gets.
        /// </summary>
        public IConnectorDeleteEntitiesInformation GetConnectorDeleteEntitiesStatistics(Guid connectorId)
        {
            using (Profiler.Step("GetConnectorDeleteEntitiesStatistics"))
            {
                return _DecoratedClient.GetConnectorDeleteEntitiesStatistics(connectorId);
            }
        }

        /// <summary>
        /// One step is added per call, so a page that reads this getter three times in one request
        /// records three steps.
        /// </summary>
        public IConnectorClearEntitiesInformation GetConnectorClearEntitiesStatistics(Guid connectorId)
        {
            using (Profiler.Step("GetConnectorClearEntitiesStatistics"))
            {
                return _DecoratedClient.GetConnectorClearEntitiesStatistics(connectorId);
            }
        }

        /// <summary>
        /// Forwards to the inner getter of the same name and returns its result interface without
        /// conversion.
        /// </summary>
        public IChangeDetectionJobInformation GetConnectorChangeDetectionStatistics(Guid connectorId)
        {
            using (Profiler.Step("GetConnectorChangeDetectionStatistics"))
            {
                return _DecoratedClient.GetConnectorChangeDetectionStatistics(connectorId);
            }
        }

        /// <summary>
        /// Pairs with GetRunningConnectorStatistics below under a different label, so the full list
        /// and the running subset are timed apart.
        /// </summary>
        public IEnumerable<IConnectorStatistics> GetAllConnectorStatistics()
        {
            using (Profiler.Step("GetAllConnectorStatistics"))
            {
                // This returns a sequence, so the same rule as above applies: a lazily produced
                // result is enumerated outside the timed step.
                return _DecoratedClient.GetAllConnectorStatistics();
            }
        }

        /// <summary>
        /// The running-only list is requested afresh on every call; nothing from an earlier call is
        /// remembered.
        /// </summary>
        public IEnumerable<IConnectorStatistics> GetRunningConnectorStatistics()
        {
            using (Profiler.Step("GetRunningConnectorStatistics"))
            {
                return _DecoratedClient.GetRunningConnectorStatistics();
            }
        }

        /// <summary>
        /// An array is already fully built when the inner call returns. Unlike the sequence
        /// results, whatever the inner client does to produce it therefore lies inside this step.
        /// </summary>
        public DateTime[] GetAvailableLogFileDates()
        {
            using (Profiler.Step("GetAvailableLogFileDates"))
            {
                return _DecoratedClient.GetAvailableLogFileDates();
            }
        }

        /// <summary>
        /// The id sequence is handed back without being copied, so its contents and how often it
        /// can be enumerated depend entirely on the inner client's result.
        /// </summary>
        public IEnumerable<Guid> GetAllConnectorIds()
        {
            using (Profiler.Step("GetAllConnectorIds"))
            {
                return _DecoratedClient.GetAllConnectorIds();
            }
        }

        /// <summary>
        /// The adapter statistics getters mirror the connector ones above. Each takes an adapter id
        /// and uses its own method name as the label.
        /// </summary>
        public IAdapterStatistics GetAdapterStatistics(Guid adapterId)
        {
            using (Profiler.Step("GetAdapterStatistics"))
            {
                return _DecoratedClient.GetAdapterStatistics(adapterId);
            }
        }

        /// <summary>
        /// The adapter id passes through unchanged, and the result is returned without being read.
        /// </summary>
        public IAdapterOperationStatistics GetAdapterOperationStatistics(Guid adapterId)
        {
            using (Profiler.Step("GetAdapterOperationStatistics"))
            {
                return _DecoratedClient.GetAdapterOperationStatistics(adapterId);
            }
        }

        /// <summary>
        /// This has a separate label from the connector import-all getter, so adapter and connector
        /// import timings do not mix in profiler output.
        /// </summary>
        public IAdapterImportAllInformation GetAdapterImportAllStatistics(Guid adapterId)
        {
            using (Profiler.Step("GetAdapterImportAllStatistics"))
            {
                return _DecoratedClient.GetAdapterImportAllStatistics(adapterId);
            }
        }

        /// <summary>
        /// This has the same shape as the import-all getter above but a different label and result
        /// type, so the two adapter import kinds are timed apart.
        /// </summary>
        public IAdapterImportChangesInformation GetAdapterImportChangesStatistics(Guid adapterId)
        {
            using (Profiler.Step("GetAdapterImportChangesStatistics"))
            {
                return _DecoratedClient.GetAdapterImportChangesStatistics(adapterId);
            }
        }

        /// <summary>
        /// The adapter id is forwarded as is. An id the inner client does not know is handled, or
        /// rejected, there and not here.
        /// </summary>
        public IAdapterDeleteEntitiesInformation GetAdapterDeleteEntitiesStatistics(Guid adapterId)
        {
            using (Profiler.Step("GetAdapterDeleteEntitiesStatistics"))
            {
                return _DecoratedClient.GetAdapterDeleteEntitiesStatistics(adapterId);
            }
        }

        /// <summary>
        /// Only the time until the inner call returns is recorded.
        /// </summary>
        public IAdapterUpdateEntitiesInformation GetAdapterUpdateEntitiesStatistics(Guid adapterId)
        {
            using (Profiler.Step("GetAdapterUpdateEntitiesStatistics"))
            {
                return _DecoratedClient.GetAdapterUpdateEntitiesStatistics(adapterId);
            }
        }

        /// <summary>
        /// Each of the add, update, delete and clear statistics getters for adapters is a separate
        /// call and a separate step, so reading all four costs four steps.
        /// </summary>
        public IAdapterAddEntitiesInformation GetAdapterAddEntitiesStatistics(Guid adapterId)
        {
            using (Profiler.Step("GetAdapterAddEntitiesStatistics"))
            {
                return _DecoratedClient.GetAdapterAddEntitiesStatistics(adapterId);
            }
        }

        /// <summary>
        /// The last per-adapter statistics getter. Its result passes through without inspection.
        /// </summary>
        public IAdapterClearEntitiesInformation GetAdapterClearEntitiesStatistics(Guid adapterId)
        {
            using (Profiler.Step("GetAdapterClearEntitiesStatistics"))
            {
                return _DecoratedClient.GetAdapterClearEntitiesStatistics(adapterId);
            }
        }

        /// <summary>
        /// Pairs with GetRunningAdapterStatistics below under a different label, so the full list
        /// and the running subset can be compared by name.
        /// </summary>
        public IEnumerable<IAdapterStatistics> GetAllAdapterStatistics()
        {
            using (Profiler.Step("GetAllAdapterStatistics"))
            {
                return _DecoratedClient.GetAllAdapterStatistics();
            }
        }

        /// <summary>
        /// A fresh request on every call. The running subset is not derived here from the full list
        /// above.
        /// </summary>
        public IEnumerable<IAdapterStatistics> GetRunningAdapterStatistics()
        {
            using (Profiler.Step("GetRunningAdapterStatistics"))
            {
                return _DecoratedClient.GetRunningAdapterStatistics();
            }
        }

        /// <summary>
        /// Read half of the LDAP settings pair. It and SetAdapterEngineLdapSettings have different
        /// labels, so a read, change and write sequence shows as two steps.
        /// </summary>
        public IAdapterEngineLdapSettings GetAdapterEngineLdapSettings()
        {
            using (Profiler.Step("GetAdapterEngineLdapSettings"))
            {
                return _DecoratedClient.GetAdapterEngineLdapSettings();
            }
        }

        /// <summary>
        /// Returns nothing, so the only observable effects are those of the inner client plus the
        /// recorded step.
        /// </summary>
        public void SetAdapterEngineLdapSettings(IAdapterEngineLdapSettings settings)
        {
            using (Profiler.Step("SetAdapterEngineLdapSettings"))
            {
                // The settings object is handed on as received. A null value goes to the inner
                // client, and whatever that client does with it applies here too.
                _DecoratedClient.SetAdapterEngineLdapSettings(settings);
            }
        }

        /// <summary>
        /// The adapter counterpart of GetAllConnectorIds. The sequence comes back uncopied.
        /// </summary>
        public IEnumerable<Guid> GetAllAdapterIds()
        {
            using (Profiler.Step("GetAllAdapterIds"))
            {
                return _DecoratedClient.GetAllAdapterIds();
            }
        }

        /// <summary>
        /// Fetches one adapter's configuration information. The id is not checked here, so any
        /// failure for an unknown id comes from the inner client.
        /// </summary>
        public AdapterRemotingConfigurationInformation GetAdapter(Guid adapterId)
        {
            using (Profiler.Step("GetAdapter"))
            {
                return _DecoratedClient.GetAdapter(adapterId);
            }
        }

        /// <summary>
        /// Returns an array, so the inner client's work to build the full adapter list falls inside
        /// this step.
        /// </summary>
        public AdapterRemotingConfigurationInformation[] GetAllAdapters()
        {
            using (Profiler.Step("GetAllAdapters"))
            {
                return _DecoratedClient.GetAllAdapters();
            }
        }

        /// <summary>
        /// The schema configuration is returned as the inner client gave it. This wrapper does
        /// nothing with it after returning.
        /// </summary>
        public EntitySchemaConfiguration GetAdapterSchemaConfiguration(Guid adapterId)
        {
            using (Profiler.Step("GetAdapterSchemaConfiguration"))
            {
                return _DecoratedClient.GetAdapterSchemaConfiguration(adapterId);
            }
        }

        /// <summary>
        /// The dictionary is returned as the inner client built it, so its contents and key
        /// comparison are whatever that client chose.
        /// </summary>
        public Dictionary<GroupedNameValueCollectionKey, ValueType> GetAdapterSchemaTypes(Guid adapterId)
        {
            using (Profiler.Step("GetAdapterSchemaTypes"))
            {
                return _DecoratedClient.GetAdapterSchemaTypes(adapterId);
            }
        }

        /// <summary>
        /// Both ids are forwarded in the same order they arrive, adapter first and then
        /// transformation. Swapping them here would make the inner client query the wrong pair.
        /// </summary>
        public Dictionary<GroupedNameValueCollectionKey, ValueType> GetAdapterSchemaTypesAtTransformation(Guid adapterId, Guid transformationId)
        {
            using (Profiler.Step("GetAdapterSchemaTypesAtTransformation"))
            {
                return _DecoratedClient.GetAdapterSchemaTypesAtTransformation(adapterId, transformationId);
            }
        }

        /// <summary>
        /// This takes an IdMessage rather than a Guid and forwards it unchanged. The returned
        /// ContentTypeStream is passed back without being read, so only the time to obtain it is
        /// recorded.
        /// </summary>
        public ContentTypeStream GetAdapterImage(IdMessage adapterId)
        {
            using (Profiler.Step("GetAdapterImage"))
            {
                return _DecoratedClient.GetAdapterImage(adapterId);
            }
        }

        /// <summary>
        /// The getter for the text that SetAdapterComment writes. The two are timed under separate
        /// labels.
        /// </summary>
        public string GetAdapterComment(Guid adapterId)
        {
            using (Profiler.Step("GetAdapterComment"))
            {
                return _DecoratedClient.GetAdapterComment(adapterId);
            }
        }

        /// <summary>
        /// A boolean status read that reaches the inner client on each call; the wrapper never
        /// answers from a stored value.
        /// </summary>
        public bool GetAdapterEnabled(Guid adapterId)
        {
            using (Profiler.Step("GetAdapterEnabled"))
            {
                return _DecoratedClient.GetAdapterEnabled(adapterId);
            }
        }

        /// <summary>
        /// The comment string goes through without trimming, null checks or length checks.
        /// </summary>
        public void SetConnectorComment(Guid connectorId, string comment)
        {
            using (Profiler.Step("SetConnectorComment"))
            {
                _DecoratedClient.SetConnectorComment(connectorId, comment);
            }
        }

        public ContentTypeStream GetConnectorImage(IdMessage id)
        {
            using (Profiler.Step("GetConnectorImage"))
            {
                // Both GetConnectorImage overloads record under the same label. Their timings
                // therefore appear together in profiler output and cannot be told apart by name.
                return _DecoratedClient.GetConnectorImage(id);
            }
        }

        public ContentTypeStream GetConnectorImage(string type)
        {
            using (Profiler.Step("GetConnectorImage"))
            {
                // This uses the same step label as the IdMessage overload above.
                return _DecoratedClient.GetConnectorImage(type);
            }
        }

        /// <summary>
        /// The display name, type and comment getters that follow each take the connector id and
        /// open a separate step, so reading all three costs three steps.
        /// </summary>
        public string GetConnectorDisplayName(Guid connectorId)
        {
            using (Profiler.Step("GetConnectorDisplayName"))
            {
                return _DecoratedClient.GetConnectorDisplayName(connectorId);
            }
        }

        /// <summary>
        /// The type string comes back untouched. No mapping between type names happens in this
        /// wrapper.
        /// </summary>
        public string GetConnectorType(Guid connectorId)
        {
            using (Profiler.Step("GetConnectorType"))
            {
                return _DecoratedClient.GetConnectorType(connectorId);
            }
        }

        /// <summary>
        /// The read half of SetConnectorComment, timed under its own label.
        /// </summary>
        public string GetConnectorComment(Guid connectorId)
        {
            using (Profiler.Step("GetConnectorComment"))
            {
                return _DecoratedClient.GetConnectorComment(connectorId);
            }
        }

        /// <summary>
        /// The adapter counterpart of SetConnectorComment. The argument order is id first, then
        /// comment, matching the inner call.
        /// </summary>
        public void SetAdapterComment(Guid adapterId, string comment)
        {
            using (Profiler.Step("SetAdapterComment"))
            {
                _DecoratedClient.SetAdapterComment(adapterId, comment);
            }
        }

        /// <summary>
        /// The configuration argument is handed on as received, so any validation of a new
        /// adapter's settings is up to the inner client.
        /// </summary>
        public void AddAdapter(AdapterRemotingConfiguration adapterRemotingConfiguration)
        {
            using (Profiler.Step("AddAdapter"))
            {
                _DecoratedClient.AddAdapter(adapterRemotingConfiguration);
            }
        }

        /// <summary>
        /// The three arguments keep their order: adapter id, previous transformation id, then
        /// configuration. Reordering them here would feed the inner client mismatched values.
        /// </summary>
        public void AddTransformation(Guid adapterId, Guid previousTransformation, AdapterEntityTransformationConfiguration configuration)
        {
            using (Profiler.Step("AddTransformation"))
            {
                _DecoratedClient.AddTransformation(adapterId, previousTransformation, configuration);
            }
        }

        /// <summary>
        /// This takes only the adapter id and configuration. Which transformation is updated is
        /// determined by the inner client from those two values.
        /// </summary>
        public void UpdateTransformation(Guid adapterId, AdapterEntityTransformationConfiguration configuration)
        {
            using (Profiler.Step("UpdateTransformation"))
            {
                _DecoratedClient.UpdateTransformation(adapterId, configuration);
            }
        }

        /// <summary>
        /// This replaces adapter settings through the inner client. The step records the time of
        /// that single call.
        /// </summary>
        public void UpdateAdapter(AdapterRemotingConfiguration adapterRemotingConfiguration)
        {
            using (Profiler.Step("UpdateAdapter"))
            {
                _DecoratedClient.UpdateAdapter(adapterRemotingConfiguration);
            }
        }

        /// <summary>
        /// The removal is forwarded without any existence check. A second removal of the same id
        /// reaches the inner client and is timed again.
        /// </summary>
        public void RemoveAdapter(Guid adapterId)
        {
            using (Profiler.Step("RemoveAdapter"))
            {
                _DecoratedClient.RemoveAdapter(adapterId);
            }
        }

        /// <summary>
        /// The read half of the DN template pair. The template string is returned as the inner
        /// client gives it.
        /// </summary>
        public string GetAdapterDNTemplate(Guid adapterId)
        {
            using (Profiler.Step("GetAdapterDNTemplate"))
            {
                return _DecoratedClient.GetAdapterDNTemplate(adapterId);
            }
        }

        /// <summary>
        /// The template string is forwarded unparsed. Any syntax check of the template belongs to
        /// the inner client.
        /// </summary>
        public void SetAdapterDNTemplate(Guid adapterId, string distinguishedNameTemplate)
        {
            using (Profiler.Step("SetAdapterDNTemplate"))
            {
                _DecoratedClient.SetAdapterDNTemplate(adapterId, distinguishedNameTemplate);
            }
        }

        /// <summary>
        /// Group membership changes take the connector id then the group id, forwarded in that
        /// order.
        /// </summary>
        public void AddConnectorToGroup(Guid connectorId, Guid groupId)
        {
            using (Profiler.Step("AddConnectorToGroup"))
            {
                _DecoratedClient.AddConnectorToGroup(connectorId, groupId);
            }
        }

        /// <summary>
        /// The counterpart to AddConnectorToGroup, with its own label, so adding and removing in
        /// one request show as separate steps.
        /// </summary>
        public void RemoveConnectorFromGroup(Guid connectorId, Guid groupId)
        {
            using (Profiler.Step("RemoveConnectorFromGroup"))
            {
                _DecoratedClient.RemoveConnectorFromGroup(connectorId, groupId);
            }
        }

        public IEnumerable<ConnectorEngineConfiguration> GetAllConnectors()
        {
            // The label recorded here is "GetConnectors", which GetConnectors(IEnumerable<Guid>)
            // also uses. Both calls show up under that one name in profiler output.
            using (Profiler.Step("GetConnectors"))
            {
                return _DecoratedClient.GetAllConnectors();
            }
        }
        
        /// <summary>
        /// A group-scoped list of connectors, timed under its own label rather than the shared
        /// GetConnectors label.
        /// </summary>
        public IEnumerable<ConnectorEngineConfiguration> GetConnectorsInGroup(Guid groupId)
        {
            using (Profiler.Step("GetConnectorsInGroup"))
            {
                return _DecoratedClient.GetConnectorsInGroup(groupId);
            }
        }

        /// <summary>
        /// The label GetConnector is a prefix of GetConnectors, so a text search of profiler output
        /// for the shorter name also matches the list calls.
        /// </summary>
        public ConnectorEngineConfiguration GetConnector(Guid connectorId)
        {
            using (Profiler.Step("GetConnector"))
            {
                return _DecoratedClient.GetConnector(connectorId);
            }
        }

        public IEnumerable<ConnectorEngineConfiguration> GetConnectors(IEnumerable<Guid> connectorIds)
        {
            using (Profiler.Step("GetConnectors"))
            {
                // The id sequence goes through as given. If it is a lazily produced sequence, any
                // cost of enumerating it falls inside this step only if the inner client
                // enumerates it before returning.
                return _DecoratedClient.GetConnectors(connectorIds);
            }
        }

        /// <summary>
        /// The timing dictionary for full entity loads is returned without reading its entries.
        /// </summary>
        public ITimingDictionary GetConnectorGetAllEntitiesTimings(Guid connectorId)
        {
            using (Profiler.Step("GetConnectorGetAllEntitiesTimings"))
            {
                return _DecoratedClient.GetConnectorGetAllEntitiesTimings(connectorId);
            }
        }

        /// <summary>
        /// A per-call enabled check that is never answered from a stored value.
        /// </summary>
        public bool GetConnectorEnabled(Guid connectorId)
        {
            using (Profiler.Step("GetConnectorEnabled"))
            {
                return _DecoratedClient.GetConnectorEnabled(connectorId);
            }
        }

        /// <summary>
        /// The polling timings come back as the inner client's dictionary, with separate labels
        /// from the get-all-entities timings.
        /// </summary>
        public ITimingDictionary GetConnectorPollingTimings(Guid connectorId)
        {
            using (Profiler.Step("GetConnectorPollingTimings"))
            {
                return _DecoratedClient.GetConnectorPollingTimings(connectorId);
            }
        }

        /// <summary>
        /// Looks up one schema row, forwarding connector id and row key in that order.
        /// </summary>
        public EntitySchemaFieldDefinitionConfiguration GetSchemaRow(Guid connectorId, Guid rowKey)
        {
            using (Profiler.Step("GetSchemaRow"))
            {
                return _DecoratedClient.GetSchemaRow(connectorId, rowKey);
            }
        }

        /// <summary>
        /// Returns the whole connector schema, while GetSchemaRow above returns a single row. Each
        /// is a separate inner call and step.
        /// </summary>
        public EntitySchemaConfiguration GetConnectorSchema(Guid connectorId)
        {
            using (Profiler.Step("GetConnectorSchema"))
            {
                return _DecoratedClient.GetConnectorSchema(connectorId);
            }
        }

        /// <summary>
        /// The connector counterpart of GetAdapterSchemaTypes. The dictionary is not inspected.
        /// </summary>
        public Dictionary<GroupedNameValueCollectionKey, ValueType> GetConnectorSchemaTypes(Guid connectorId)
        {
            using (Profiler.Step("GetConnectorSchemaTypes"))
            {
                return _DecoratedClient.GetConnectorSchemaTypes(connectorId);
            }
        }

        /// <summary>
        /// The new connector configuration is forwarded as received and nothing is returned, so the
        /// caller learns of failures only through exceptions from the inner client.
        /// </summary>
        public void AddConnector(ConnectorEngineConfiguration connectorEngineConfiguration)
        {
            using (Profiler.Step("AddConnector"))
            {
                _DecoratedClient.AddConnector(connectorEngineConfiguration);
            }
        }

        /// <summary>
        /// Adds a polling timing. Both the connector id and the timing object pass through
        /// unchanged.
        /// </summary>
        public void AddConnectorPollingTiming(Guid connectorId, ITiming timing)
        {
            using (Profiler.Step("AddConnectorPollingTiming"))
            {
                _DecoratedClient.AddConnectorPollingTiming(connectorId, timing);
            }
        }

        /// <summary>
        /// The get-all-entities counterpart of AddConnectorPollingTiming, with a different label.
        /// </summary>
        public void AddConnectorGetAllEntitiesTiming(Guid connectorId, ITiming timing)
        {
            using (Profiler.Step("AddConnectorGetAllEntitiesTiming"))
            {
                _DecoratedClient.AddConnectorGetAllEntitiesTiming(connectorId, timing);
            }
        }

        /// <summary>
        /// Replaces connector settings through the inner client in one call and one step.
        /// </summary>
        public void UpdateConnector(ConnectorEngineConfiguration connectorEngineConfiguration)
        {
            using (Profiler.Step("UpdateConnector"))
            {
                _DecoratedClient.UpdateConnector(connectorEngineConfiguration);
            }
        }

        /// <summary>
        /// The display name string is forwarded without checks. GetConnectorDisplayName reads it
        /// back under its own label.
        /// </summary>
        public void UpdateConnectorDisplayName(Guid connectorId, string displayName)
        {
            using (Profiler.Step("UpdateConnectorDisplayName"))
            {
                _DecoratedClient.UpdateConnectorDisplayName(connectorId, displayName);
            }
        }

        /// <summary>
        /// Changes the factory name through a single forwarded call. This wrapper does not check
        /// that the name matches any registered factory.
        /// </summary>
        public void UpdateConnectorFactoryName(Guid connectorId, string factoryName)
        {
            using (Profiler.Step("UpdateConnectorFactoryName"))
            {
                _DecoratedClient.UpdateConnectorFactoryName(connectorId, factoryName);
            }
        }

        /// <summary>
        /// The boolean flag is forwarded exactly, so false reaches the inner client as false rather
        /// than being skipped.
        /// </summary>
        public void UpdateConnectorQueueMissed(Guid connectorId, bool queueMissed)
        {
            using (Profiler.Step("UpdateConnectorQueueMissed"))
            {
                _DecoratedClient.UpdateConnectorQueueMissed(connectorId, queueMissed);
            }
        }

        /// <summary>
        /// Updates a get-all-entities timing. Which timing is changed is decided by the inner
        /// client from the timing object.
        /// </summary>
        public void UpdateConnectorGetAllEntitiesTiming(Guid connectorId, ITiming timing)
        {
            using (Profiler.Step("UpdateConnectorGetAllEntitiesTiming"))
            {
                _DecoratedClient.UpdateConnectorGetAllEntitiesTiming(connectorId, timing);
            }
        }

        /// <summary>
        /// The polling counterpart of the update above, forwarded in the same id then timing order.
        /// </summary>
        public void UpdateConnectorPollingTiming(Guid connectorId, ITiming timing)
        {
            using (Profiler.Step("UpdateConnectorPollingTiming"))
            {
                _DecoratedClient.UpdateConnectorPollingTiming(connectorId, timing);
            }
        }

        /// <summary>
        /// Replaces the whole schema in one call, unlike the per-row update methods further down,
        /// which each make their own call and step.
        /// </summary>
        public void UpdateConnectorSchema(Guid connectorId, EntitySchemaConfiguration schema)
        {
            using (Profiler.Step("UpdateConnectorSchema"))
            {
                _DecoratedClient.UpdateConnectorSchema(connectorId, schema);
            }
        }

        /// <summary>
        /// The extended configuration XElement is passed on as the same object. It is neither
        /// cloned nor validated here.
        /// </summary>
        public void UpdateConnectorExtendedConfiguration(Guid connectorId, XElement configuration)
        {
            using (Profiler.Step("UpdateConnectorExtendedConfiguration"))
            {
                _DecoratedClient.UpdateConnectorExtendedConfiguration(connectorId, configuration);
            }
        }

        /// <summary>
        /// Removal is forwarded without a running check; whether a running connector may be removed
        /// is left to the inner client.
        /// </summary>
        public void RemoveConnector(Guid connectorId)
        {
            using (Profiler.Step("RemoveConnector"))
            {
                _DecoratedClient.RemoveConnector(connectorId);
            }
        }

        /// <summary>
        /// The step lasts until the inner call returns, which is all this wrapper can observe of
        /// the detection run.
        /// </summary>
        public void RunChangesDetection(Guid connectorId)
        {
            using (Profiler.Step("RunChangesDetection"))
            {
                _DecoratedClient.RunChangesDetection(connectorId);
            }
        }

        /// <summary>
        /// Cancellation is forwarded once. Whether it waits for the import to stop is up to the
        /// inner client, and the step length reflects only that wait.
        /// </summary>
        public void CancelConnectorImport(Guid connectorId)
        {
            using (Profiler.Step("CancelConnectorImport"))
            {
                _DecoratedClient.CancelConnectorImport(connectorId);
            }
        }

        public void ImportAll(Guid connectorId)
        {
            using (Profiler.Step("ImportAll"))
            {
                // Both ImportAll overloads, the one for a single connector and the one for all
                // connectors, share the "ImportAll" label.
                _DecoratedClient.ImportAll(connectorId);
            }
        }

        /// <summary>
        /// This overload takes no id and forwards nothing but the call itself.
        /// </summary>
        public void ImportAll()
        {
            using (Profiler.Step("ImportAll"))
            {
                _DecoratedClient.ImportAll();
            }
        }

        /// <summary>
        /// Running status is read from the inner client on each call, so two checks in one request
        /// record two steps.
        /// </summary>
        public bool IsConnectorRunning(Guid connectorId)
        {
            using (Profiler.Step("IsConnectorRunning"))
            {
                return _DecoratedClient.IsConnectorRunning(connectorId);
            }
        }

        /// <summary>
        /// Clears a single connector, while ClearConnectors and ClearAllConnectors below each do
        /// their work as one call and one step.
        /// </summary>
        public void ClearConnector(Guid connectorId)
        {
            using (Profiler.Step("ClearConnector"))
            {
                _DecoratedClient.ClearConnector(connectorId);
            }
        }

        /// <summary>
        /// This takes no arguments, and its label differs from ClearConnectors by the word All.
        /// </summary>
        public void ClearAllConnectors()
        {
            using (Profiler.Step("ClearAllConnectors"))
            {
                _DecoratedClient.ClearAllConnectors();
            }
        }

        /// <summary>
        /// The array is forwarded as is. Duplicates, an empty array or null are left for the inner
        /// client. Clearing three connectors here records one step, where three ClearConnector
        /// calls would record three.
        /// </summary>
        public void ClearConnectors(Guid[] connectorsToClear)
        {
            using (Profiler.Step("ClearConnectors"))
            {
                _DecoratedClient.ClearConnectors(connectorsToClear);
            }
        }

        /// <summary>
        /// The enabled flag passes through exactly, and the label does not record whether it was
        /// true or false.
        /// </summary>
        public void ToggleConnectorEnabled(Guid connectorId, bool enabled)
        {
            using (Profiler.Step("ToggleConnectorEnabled"))
            {
                _DecoratedClient.ToggleConnectorEnabled(connectorId, enabled);
            }
        }

        /// <summary>
        /// The adapter counterpart of ToggleConnectorEnabled, with the same id then flag argument
        /// order.
        /// </summary>
        public void ToggleAdapterEnabled(Guid adapterId, bool enabled)
        {
            using (Profiler.Step("ToggleAdapterEnabled"))
            {
                _DecoratedClient.ToggleAdapterEnabled(adapterId, enabled);
            }
        }

        /// <summary>
        /// Log count for one date. A count call and the page reads that follow it are separate
        /// steps.
        /// </summary>
        public int GetLogCount(DateTime date)
        {
            using (Profiler.Step("GetLogCount"))
            {
                return _DecoratedClient.GetLogCount(date);
            }
        }

        public LogEntry[] ReadLogSkipTake(DateTime date, int skip, int take)
        {
            using (Profiler.Step("ReadLogSkipTake"))
            {
                // skip and take pass through unchecked. Any range rules are applied by the inner
                // client.
                return _DecoratedClient.ReadLogSkipTake(date, skip, take);
            }
        }

        /// <summary>
        /// The search text is forwarded unaltered, so matching rules such as case handling belong
        /// to the inner client.
        /// </summary>
        public int GetLogSearchCount(DateTime date, string search)
        {
            using (Profiler.Step("GetLogSearchCount"))
            {
                return _DecoratedClient.GetLogSearchCount(date, search);
            }
        }

        public LogEntry[] ReadLogSearchSkipTake(DateTime date, string search, int skip, int take)
        {
            using (Profiler.Step("ReadLogSearchSkipTake"))
            {
                // The search text and the paging values pass through unchecked. Each call is timed
                // separately, so a count call and a page read for the same search appear as two
                // steps.
                return _DecoratedClient.ReadLogSearchSkipTake(date, search, skip, take);
            }
        }

        /// <summary>
        /// The connector configuration XML is returned as the inner client's XElement, without
        /// copying it.
        /// </summary>
        public XElement RetrieveConnectorConfigurationXml()
        {
            using (Profiler.Step("RetrieveConnectorConfigurationXml"))
            {
                return _DecoratedClient.RetrieveConnectorConfigurationXml();
            }
        }

        /// <summary>
        /// The adapter counterpart of the call above, under its own label.
        /// </summary>
        public XElement RetrieveAdapterConfigurationXml()
        {
            using (Profiler.Step("RetrieveAdapterConfigurationXml"))
            {
                return _DecoratedClient.RetrieveAdapterConfigurationXml();
            }
        }

        /// <summary>
        /// Reads the logging engine configuration. The result object is returned without
        /// inspection.
        /// </summary>
        public LoggingEngineConfigurationInformation GetLoggingEngineConfiguration()
        {
            using (Profiler.Step("GetLoggingEngineConfiguration"))
            {
                return _DecoratedClient.GetLoggingEngineConfiguration();
            }
        }

        /// <summary>
        /// Saves the configuration object as received. Calling the getter afterwards is a new inner
        /// call and a new step.
        /// </summary>
        public void SaveLoggingEngineConfiguration(LoggingEngineConfigurationInformation configurationInformation)
        {
            using (Profiler.Step("SaveLoggingEngineConfiguration"))
            {
                _DecoratedClient.SaveLoggingEngineConfiguration(configurationInformation);
            }
        }

        /// <summary>
        /// Takes the plug-in id as a string and forwards it without format checks.
        /// </summary>
        public string GetConnectorDescription(string connectorPlugInId)
        {
            using (Profiler.Step("GetConnectorDescription"))
            {
                return _DecoratedClient.GetConnectorDescription(connectorPlugInId);
            }
        }

        /// <summary>
        /// Both the post data and the response object pass through unchanged, and no field of
        /// either is sent to the profiler.
        /// </summary>
        public StandardPostResponse AcceptPost(StandardPostData postData)
        {
            using (Profiler.Step("AcceptPost"))
            {
                return _DecoratedClient.AcceptPost(postData);
            }
        }

        /// <summary>
        /// The key is forwarded unchanged, and the XElement result comes back as the inner client's
        /// object.
        /// </summary>
        public XElement AcceptConstantPost(ControllerActionIdKey postKey)
        {
            using (Profiler.Step("AcceptConstantPost"))
            {
                return _DecoratedClient.AcceptConstantPost(postKey);
            }
        }

        /// <summary>
        /// Only obtaining the stream is timed. The returned ContentTypeStream is not read here.
        /// </summary>
        public ContentTypeStream RetrieveStream(ControllerActionIdKey streamKey)
        {
            using (Profiler.Step("RetrieveStream"))
            {
                return _DecoratedClient.RetrieveStream(streamKey);
            }
        }

        /// <summary>
        /// The three strings are forwarded in the order factory, action, controller, which is not
        /// the same order as RetrieveControllerActions further down.
        /// </summary>
        public IEnumerable<ControllerActionIdKey> RetrieveVisibleFactoryKeysForAction(string factoryName, string actionName, string controllerName)
        {
            using (Profiler.Step("RetrieveVisibleFactoryKeysForAction"))
            {
                return _DecoratedClient.RetrieveVisibleFactoryKeysForAction(factoryName, actionName, controllerName);
            }
        }

        /// <summary>
        /// The sequence of type names is returned uncopied.
        /// </summary>
        public IEnumerable<string> RequiredSystemTypes()
        {
            using (Profiler.Step("RequiredSystemTypes"))
            { 
                return _DecoratedClient.RequiredSystemTypes();
            }
        }


        public Stream RetrieveDefaultTransformedConnectorConfiguration()
        {
            using (Profiler.Step("RetrieveDefaultTransformedConnectorConfiguration"))
            { 
                // The stream is returned as soon as the inner call completes. Reading it happens
                // after the step has closed, so transfer time spent by the caller is not included.
                return _DecoratedClient.RetrieveDefaultTransformedConnectorConfiguration();
            }
        }

        /// <summary>
        /// This shares its step label with the parameterless overload above.
        /// </summary>
        public Stream RetrieveDefaultTransformedConnectorConfiguration(Guid connectorId)
        {
            using (Profiler.Step("RetrieveDefaultTransformedConnectorConfiguration"))
            { 
                return _DecoratedClient.RetrieveDefaultTransformedConnectorConfiguration(connectorId);
            }
        }

        /// <summary>
        /// The transformation file name is passed on as a string, with no path checks or
        /// normalisation here.
        /// </summary>
        public Stream RetrieveTransformedConnectorConfiguration(string transformationFile)
        {
            using (Profiler.Step("RetrieveTransformedConnectorConfiguration"))
            { 
                return _DecoratedClient.RetrieveTransformedConnectorConfiguration(transformationFile);
            }
        }

        /// <summary>
        /// This shares its step label with the single-argument overload above.
        /// </summary>
        public Stream RetrieveTransformedConnectorConfiguration(string transformationFile, Guid connectorId)
        {
            using (Profiler.Step("RetrieveTransformedConnectorConfiguration"))
            { 
                return _DecoratedClient.RetrieveTransformedConnectorConfiguration(transformationFile, connectorId);
            }
        }

        /// <summary>
        /// This shares its label with the Guid overload below, so the two XML variants merge by
        /// name in profiler output.
        /// </summary>
        public XElement RetrieveDefaultTransformedConnectorConfigurationXml()
        {
            using (Profiler.Step("RetrieveDefaultTransformedConnectorConfigurationXml"))
            { 
                return _DecoratedClient.RetrieveDefaultTransformedConnectorConfigurationXml();
            }
        }

        /// <summary>
        /// This uses the same label as the parameterless XML overload above.
        /// </summary>
        public XElement RetrieveDefaultTransformedConnectorConfigurationXml(Guid connectorId)
        {
            using (Profiler.Step("RetrieveDefaultTransformedConnectorConfigurationXml"))
            { 
                return _DecoratedClient.RetrieveDefaultTransformedConnectorConfigurationXml(connectorId);
            }
        }

        /// <summary>
        /// This shares a label with its Guid overload. The returned Stream is read by the caller
        /// after the step closes.
        /// </summary>
        public Stream RetrieveDefaultTransformedAdapterConfiguration()
        {
            using (Profiler.Step("RetrieveDefaultTransformedAdapterConfiguration"))
            { 
                return _DecoratedClient.RetrieveDefaultTransformedAdapterConfiguration();
            }
        }

        /// <summary>
        /// This has the same label as the parameterless adapter stream overload above.
        /// </summary>
        public Stream RetrieveDefaultTransformedAdapterConfiguration(Guid adapterId)
        {
            using (Profiler.Step("RetrieveDefaultTransformedAdapterConfiguration"))
            { 
                return _DecoratedClient.RetrieveDefaultTransformedAdapterConfiguration(adapterId);
            }
        }

        /// <summary>
        /// The file name is forwarded unchecked, and the label is shared with the two-argument
        /// overload below.
        /// </summary>
        public Stream RetrieveTransformedAdapterConfiguration(string transformationFile)
        {
            using (Profiler.Step("RetrieveTransformedAdapterConfiguration"))
            { 
                return _DecoratedClient.RetrieveTransformedAdapterConfiguration(transformationFile);
            }
        }

        /// <summary>
        /// The arguments keep their order, file name then adapter id, and the label matches the
        /// one-argument overload.
        /// </summary>
        public Stream RetrieveTransformedAdapterConfiguration(string transformationFile, Guid adapterId)
        {
            using (Profiler.Step("RetrieveTransformedAdapterConfiguration"))
            { 
                return _DecoratedClient.RetrieveTransformedAdapterConfiguration(transformationFile, adapterId);
            }
        }

        /// <summary>
        /// This shares its label with the Guid overload below.
        /// </summary>
        public XElement RetrieveTransformedAdapterConfigurationXml()
        {
            using (Profiler.Step("RetrieveTransformedAdapterConfigurationXml"))
            { 
                return _DecoratedClient.RetrieveTransformedAdapterConfigurationXml();
            }
        }

        /// <summary>
        /// This uses the same label as the parameterless overload above.
        /// </summary>
        public XElement RetrieveTransformedAdapterConfigurationXml(Guid adapterId)
        {
            using (Profiler.Step("RetrieveTransformedAdapterConfigurationXml"))
            { 
                return _DecoratedClient.RetrieveTransformedAdapterConfigurationXml(adapterId);
            }
        }

        /// <summary>
        /// This shares its label with the Guid overload that follows.
        /// </summary>
        public XElement RetrieveDefaultTransformedAdapterConfigurationXml()
        {
            using (Profiler.Step("RetrieveDefaultTransformedAdapterConfigurationXml"))
            { 
                return _DecoratedClient.RetrieveDefaultTransformedAdapterConfigurationXml();
            }
        }

        /// <summary>
        /// This has the same label as the parameterless overload just above.
        /// </summary>
        public XElement RetrieveDefaultTransformedAdapterConfigurationXml(Guid adapterId)
        {
            using (Profiler.Step("RetrieveDefaultTransformedAdapterConfigurationXml"))
            { 
                return _DecoratedClient.RetrieveDefaultTransformedAdapterConfigurationXml(adapterId);
            }
        }

        /// <summary>
        /// The adapter field names come back as the inner client's sequence, without being copied.
        /// </summary>
        public IEnumerable<string> GetAdapterSchemaFieldNames(Guid adapterId)
        {
            using (Profiler.Step("GetAdapterSchemaFieldNames"))
            { 
                return _DecoratedClient.GetAdapterSchemaFieldNames(adapterId);
            }
        }

        /// <summary>
        /// The connector counterpart of GetAdapterSchemaFieldNames, under its own label.
        /// </summary>
        public IEnumerable<string> GetConnectorSchemaFieldNames(Guid connectorId)
        {
            using (Profiler.Step("GetConnectorSchemaFieldNames"))
            { 
                return _DecoratedClient.GetConnectorSchemaFieldNames(connectorId);
            }
        }


        /// <summary>
        /// The adapter id is forwarded as is. The RDN field selection is done by the inner client.
        /// </summary>
        public IEnumerable<string> GetSchemaRDNFieldNames(Guid adapterId)
        {
            using (Profiler.Step("GetSchemaRDNFieldNames"))
            { 
                return _DecoratedClient.GetSchemaRDNFieldNames(adapterId);
            }
        }

        /// <summary>
        /// Clears changes for one adapter. ClearContext and ClearAdapter are separate calls with
        /// separate labels.
        /// </summary>
        public void ClearChanges(Guid adapterId)
        {
            using (Profiler.Step("ClearChanges"))
            { 
                _DecoratedClient.ClearChanges(adapterId);
            }
        }

        /// <summary>
        /// A single forwarded call, with no check of the adapter's state beforehand.
        /// </summary>
        public void ClearContext(Guid adapterId)
        {
            using (Profiler.Step("ClearContext"))
            { 
                _DecoratedClient.ClearContext(adapterId);
            }
        }

        /// <summary>
        /// The step ends when the inner call returns, whatever the inner client does afterwards.
        /// </summary>
        public void SimulateChanges(Guid adapterId)
        {
            using (Profiler.Step("SimulateChanges"))
            { 
                _DecoratedClient.SimulateChanges(adapterId);
            }
        }

        /// <summary>
        /// An array result, so whatever the inner client does to build it is inside the step.
        /// </summary>
        public EntitySchemaFieldDefinitionFactoryDescription[] AvailableConnectorFieldDefinitions()
        {
            using (Profiler.Step("AvailableConnectorFieldDefinitions"))
            { 
                return _DecoratedClient.AvailableConnectorFieldDefinitions();
            }
        }

        /// <summary>
        /// The component names come back as an array, without filtering.
        /// </summary>
        public string[] AvailableAdapterPreparationComponents()
        {
            using (Profiler.Step("AvailableAdapterPreparationComponents"))
            { 
                return _DecoratedClient.AvailableAdapterPreparationComponents();
            }
        }


        /// <summary>
        /// Replaces one whole schema row. The per-property updates below each change a single field
        /// of a row through a separate call.
        /// </summary>
        public void UpdateConnectorSchemaRow(Guid connectorId, EntitySchemaFieldDefinitionConfiguration entitySchemaRowConfiguration)
        {
            using (Profiler.Step("UpdateConnectorSchemaRow"))
            { 
                _DecoratedClient.UpdateConnectorSchemaRow(connectorId, entitySchemaRowConfiguration);
            }
        }

        /// <summary>
        /// Three arguments are forwarded in order: connector id, row id and the new name key.
        /// </summary>
        public void UpdateConnectorSchemaRowName(Guid connectorId, Guid rowId, GroupedNameValueCollectionKey updatedName)
        {
            using (Profiler.Step("UpdateConnectorSchemaRowName"))
            { 
                _DecoratedClient.UpdateConnectorSchemaRowName(connectorId, rowId, updatedName);
            }
        }

        /// <summary>
        /// Each of the row flag updates for required, read-only and key is one call and one step,
        /// so setting all three on a row records three steps.
        /// </summary>
        public void UpdateConnectorSchemaRowRequired(Guid connectorId, Guid rowId, bool required)
        {
            using (Profiler.Step("UpdateConnectorSchemaRowRequired"))
            { 
                _DecoratedClient.UpdateConnectorSchemaRowRequired(connectorId, rowId, required);
            }
        }

        /// <summary>
        /// The read-only flag passes through exactly; false is forwarded, not skipped.
        /// </summary>
        public void UpdateConnectorSchemaRowReadOnly(Guid connectorId, Guid rowId, bool readOnly)
        {
            using (Profiler.Step("UpdateConnectorSchemaRowReadOnly"))
            { 
                _DecoratedClient.UpdateConnectorSchemaRowReadOnly(connectorId, rowId, readOnly);
            }
        }

        /// <summary>
        /// The factory name string is forwarded without checking it against the registered
        /// factories.
        /// </summary>
        public void UpdateConnectorSchemaRowFactoryName(Guid connectorId, Guid rowId, string rowFactoryName)
        {
            using (Profiler.Step("UpdateConnectorSchemaRowFactoryName"))
            { 
                _DecoratedClient.UpdateConnectorSchemaRowFactoryName(connectorId, rowId, rowFactoryName);
            }
        }

        /// <summary>
        /// The key flag is forwarded in the same connector, row, value order as the other row
        /// updates.
        /// </summary>
        public void UpdateConnectorSchemaRowKey(Guid connectorId, Guid rowId, bool key)
        {
            using (Profiler.Step("UpdateConnectorSchemaRowKey"))
            { 
                _DecoratedClient.UpdateConnectorSchemaRowKey(connectorId, rowId, key);
            }
        }

        /// <summary>
        /// Adds a row from a full row configuration. Whether a duplicate row is allowed is decided
        /// by the inner client.
        /// </summary>
        public void AddConnectorSchemaRow(Guid connectorId, EntitySchemaFieldDefinitionConfiguration entitySchemaRowConfiguration)
        {
            using (Profiler.Step("AddConnectorSchemaRow"))
            { 
                _DecoratedClient.AddConnectorSchemaRow(connectorId, entitySchemaRowConfiguration);
            }
        }

        /// <summary>
        /// The name for the copy is forwarded without a uniqueness check here.
        /// </summary>
        public void CopyConnector(Guid connectorId, string name)
        {
            using (Profiler.Step("CopyConnector"))
            { 
                _DecoratedClient.CopyConnector(connectorId, name);
            }
        }


        /// <summary>
        /// Adds one transformation through a single inner call, and its label names the kind of
        /// transformation added.
        /// </summary>
        public void AddLegalFieldNameMoveTransformation(Guid adapterId)
        {
            using (Profiler.Step("AddLegalFieldNameMoveTransformation"))
            { 
                _DecoratedClient.AddLegalFieldNameMoveTransformation(adapterId);
            }
        }


        public IEnumerable<string> GetNonUniqueFieldNames(Guid adapterId)
        {
            // The call is forwarded without a profiler step, so it never appears in profiler
            // output.
            return _DecoratedClient.GetNonUniqueFieldNames(adapterId);
        }

        public IEnumerable<string> GetIllegalFieldNames(Guid adapterId)
        {
            // The call is forwarded without a profiler step, so it never appears in profiler
            // output.
            return _DecoratedClient.GetIllegalFieldNames(adapterId);
        }

        /// <summary>
        /// The adapter counterpart of CopyConnector, forwarding the id then the new name.
        /// </summary>
        public void CopyAdapter(Guid adapterId, string name)
        {
            using (Profiler.Step("CopyAdapter"))
            {
                _DecoratedClient.CopyAdapter(adapterId, name);
            }
        }

        /// <summary>
        /// Forwards the connector id, the row key to copy and the new field name key, in that
        /// order.
        /// </summary>
        public void CopyConnectorSchemaRow(Guid connectorId, Guid schemaRowKey, GroupedNameValueCollectionKey fieldName)
        {
            using (Profiler.Step("CopyConnectorSchemaRow"))
            { 
                _DecoratedClient.CopyConnectorSchemaRow(connectorId, schemaRowKey, fieldName);
            }
        }

        /// <summary>
        /// The factory details sequence is returned uncopied.
        /// </summary>
        public IEnumerable<RemotingConnectorFactoryDetails> GetRegisteredConnectorFactories()
        {
            using (Profiler.Step("GetRegisteredConnectorFactories"))
            { 
                return _DecoratedClient.GetRegisteredConnectorFactories();
            }
        }

        /// <summary>
        /// Looks up one factory by type string. An unknown type is handled by the inner client.
        /// </summary>
        public RemotingConnectorFactoryDetails GetRegisteredConnectorFactory(string connectorType)
        {
            using (Profiler.Step("GetRegisteredConnectorFactory"))
            { 
                return _DecoratedClient.GetRegisteredConnectorFactory(connectorType);
            }
        }

        /// <summary>
        /// Deletes one schema row per call and records one step per row.
        /// </summary>
        public void DeleteConnectorSchemaRow(Guid connectorId, Guid schemaKey)
        {
            using (Profiler.Step("DeleteConnectorSchemaRow"))
            { 
                _DecoratedClient.DeleteConnectorSchemaRow(connectorId, schemaKey);
            }
        }

        /// <summary>
        /// One step covers the whole batch whatever its size. Deleting three rows here records one
        /// step, while three DeleteConnectorSchemaRow calls would record three.
        /// </summary>
        public void DeleteConnectorSchemaRows(Guid connectorId, IEnumerable<Guid> schemaKeys)
        {
            using (Profiler.Step("DeleteConnectorSchemaRows"))
            { 
                _DecoratedClient.DeleteConnectorSchemaRows(connectorId, schemaKeys);
            }
        }

        /// <summary>
        /// The connector id and timing id are forwarded in that order.
        /// </summary>
        public void DeleteConnectorPollingTiming(Guid connectorId, Guid timingId)
        {
            using (Profiler.Step("DeleteConnectorPollingTiming"))
            { 
                _DecoratedClient.DeleteConnectorPollingTiming(connectorId, timingId);
            }
        }

        /// <summary>
        /// The get-all-entities counterpart of the polling timing deletion, with its own label.
        /// </summary>
        public void DeleteConnectorGetAllEntitiesTiming(Guid connectorId, Guid timingId)
        {
            using (Profiler.Step("DeleteConnectorGetAllEntitiesTiming"))
            { 
                _DecoratedClient.DeleteConnectorGetAllEntitiesTiming(connectorId, timingId);
            }
        }

        public Stream DownloadLogFile(DateTime date)
        {
            using (Profiler.Step("DownloadLogFile"))
            { 
                // Only the call that opens the stream is timed. The caller's reads of the log data
                // happen after the step ends.
                return _DecoratedClient.DownloadLogFile(date);
            }
        }

        /// <summary>
        /// The argument order here is provider name first, then connector id, unlike most methods
        /// in this wrapper, which take the id first.
        /// </summary>
        public void ApplySchemaProvider(string providerName, Guid connectorId)
        {
            using (Profiler.Step("ApplySchemaProvider"))
            { 
                _DecoratedClient.ApplySchemaProvider(providerName, connectorId);
            }
        }

        /// <summary>
        /// Forwards only the connector id. Which fixed schema is used is decided by the inner
        /// client.
        /// </summary>
        public void RevertToFixedSchema(Guid connectorId)
        {
            using (Profiler.Step("RevertToFixedSchema"))
            { 
                _DecoratedClient.RevertToFixedSchema(connectorId);
            }
        }

        /// <summary>
        /// Takes a factory type string and returns the schema object without inspecting it.
        /// </summary>
        public EntitySchemaConfiguration FixedSchema(string factoryType)
        {
            using (Profiler.Step("FixedSchema"))
            { 
                return _DecoratedClient.FixedSchema(factoryType);
            }
        }

        /// <summary>
        /// This shares a label with the Guid overload below.
        /// </summary>
        public SchemaProviderDescription[] GetSchemaProviders(string factoryName)
        {
            using (Profiler.Step("GetSchemaProviders"))
            { 
                return _DecoratedClient.GetSchemaProviders(factoryName);
            }
        }

        public SchemaProviderDescription[] GetSchemaProviders(Guid connectorId)
        {
            using (Profiler.Step("GetSchemaProviders"))
            { 
                // Both GetSchemaProviders overloads, keyed by factory name and by connector id,
                // record under one label.
                return _DecoratedClient.GetSchemaProviders(connectorId);
            }
        }

        /// <summary>
        /// Uses the same provider name then connector id order as ApplySchemaProvider. The result
        /// schema comes back untouched.
        /// </summary>
        public EntitySchemaConfiguration SchemaProviderApplicationResult(string providerName, Guid connectorId)
        {
            using (Profiler.Step("SchemaProviderApplicationResult"))
            { 
                return _DecoratedClient.SchemaProviderApplicationResult(providerName, connectorId);
            }
        }

        /// <summary>
        /// The connector group list is returned uncopied.
        /// </summary>
        public IEnumerable<ConnectorGroup> GetConnectorGroups()
        {
            using (Profiler.Step("GetConnectorGroups"))
            { 
                return _DecoratedClient.GetConnectorGroups();
            }
        }

        /// <summary>
        /// Looks up one group by id. An unknown id is left to the inner client.
        /// </summary>
        public ConnectorGroup GetConnectorGroup(Guid id)
        {
            using (Profiler.Step("GetConnectorGroup"))
            { 
                return _DecoratedClient.GetConnectorGroup(id);
            }
        }

        /// <summary>
        /// The group object is forwarded as received.
        /// </summary>
        public void AddConnectorGroup(ConnectorGroup connectorGroup)
        {
            using (Profiler.Step("AddConnectorGroup"))
            { 
                _DecoratedClient.AddConnectorGroup(connectorGroup);
            }
        }

        /// <summary>
        /// Removal by id, forwarded without checking whether the group still has members.
        /// </summary>
        public void RemoveConnectorGroup(Guid id)
        {
            using (Profiler.Step("RemoveConnectorGroup"))
            { 
                _DecoratedClient.RemoveConnectorGroup(id);
            }
        }

        /// <summary>
        /// Replaces group settings through one forwarded call.
        /// </summary>
        public void UpdateConnectorGroup(ConnectorGroup connectorGroup)
        {
            using (Profiler.Step("UpdateConnectorGroup"))
            { 
                _DecoratedClient.UpdateConnectorGroup(connectorGroup);
            }
        }

        /// <summary>
        /// The adapter counterpart of GetConnectorGroups.
        /// </summary>
        public IEnumerable<AdapterGroup> GetAdapterGroups()
        {
            using (Profiler.Step("GetAdapterGroups"))
            { 
                return _DecoratedClient.GetAdapterGroups();
            }
        }

        /// <summary>
        /// Reads a single adapter group by id under its own label.
        /// </summary>
        public AdapterGroup GetAdapterGroup(Guid id)
        {
            using (Profiler.Step("GetAdapterGroup"))
            { 
                return _DecoratedClient.GetAdapterGroup(id);
            }
        }

        /// <summary>
        /// The adapter group object is forwarded unchanged.
        /// </summary>
        public void AddAdapterGroup(AdapterGroup adapterGroup)
        {
            using (Profiler.Step("AddAdapterGroup"))
            { 
                _DecoratedClient.AddAdapterGroup(adapterGroup);
            }
        }

        /// <summary>
        /// Removal by id, one call and one step.
        /// </summary>
        public void RemoveAdapterGroup(Guid id)
        {
            using (Profiler.Step("RemoveAdapterGroup"))
            { 
                _DecoratedClient.RemoveAdapterGroup(id);
            }
        }

        /// <summary>
        /// Updates an adapter group through a single forwarded call.
        /// </summary>
        public void UpdateAdapterGroup(AdapterGroup adapterGroup)
        {
            using (Profiler.Step("UpdateAdapterGroup"))
            { 
                _DecoratedClient.UpdateAdapterGroup(adapterGroup);
            }
        }
        /// <summary>
        /// The log writer configuration passes through unchanged. Add, update and delete each carry
        /// their own label.
        /// </summary>
        public void UpdateLogWriter(LogWriterRemotingConfiguration configuration)
        {
            using (Profiler.Step("UpdateLogWriter"))
            {
                _DecoratedClient.UpdateLogWriter(configuration);
            }
        }

        /// <summary>
        /// Adds a log writer from the configuration object as received.
        /// </summary>
        public void AddLogWriter(LogWriterRemotingConfiguration configuration)
        {
            using (Profiler.Step("AddLogWriter"))
            { 
                _DecoratedClient.AddLogWriter(configuration);
            }
        }

        /// <summary>
        /// Deletes by id without an existence check here.
        /// </summary>
        public void DeleteLogWriter(Guid logWriterId)
        {
            using (Profiler.Step("DeleteLogWriter"))
            { 
                _DecoratedClient.DeleteLogWriter(logWriterId);
            }
        }

        /// <summary>
        /// Reads one log writer's configuration. The list version further down is a separate call.
        /// </summary>
        public LogWriterRemotingConfiguration GetLogWriterConfiguration(Guid logWriterId)
        {
            using (Profiler.Step("GetLogWriterConfiguration"))
            { 
                return _DecoratedClient.GetLogWriterConfiguration(logWriterId);
            }
        }

        /// <summary>
        /// Adapter id then group id, matching the order used by AddConnectorToGroup.
        /// </summary>
        public void AddAdapterToGroup(Guid adapterId, Guid groupId)
        {
            using (Profiler.Step("AddAdapterToGroup"))
            { 
                _DecoratedClient.AddAdapterToGroup(adapterId, groupId);
            }
        }

        /// <summary>
        /// An array of transformation configurations, built by the inner client before the step
        /// closes.
        /// </summary>
        public AdapterEntityTransformationConfiguration[] GetTransformationConfigurations(Guid adapterId)
        {
            using (Profiler.Step("GetTransformationConfigurations"))
            { 
                return _DecoratedClient.GetTransformationConfigurations(adapterId);
            }
        }

        /// <summary>
        /// The counterpart of AddAdapterToGroup, with a separate label.
        /// </summary>
        public void RemoveAdapterFromGroup(Guid adapterId, Guid groupId)
        {
            using (Profiler.Step("RemoveAdapterFromGroup"))
            { 
                _DecoratedClient.RemoveAdapterFromGroup(adapterId, groupId);
            }
        }

        /// <summary>
        /// The array of adapters in the group is returned as the inner client built it.
        /// </summary>
        public AdapterRemotingConfigurationInformation[] GetAllAdaptersInGroup(Guid groupId)
        {
            using (Profiler.Step("GetAllAdaptersInGroup"))
            { 
                return _DecoratedClient.GetAllAdaptersInGroup(groupId);
            }
        }

        /// <summary>
        /// The sequence of times comes back uncopied, so no ordering or filtering is applied here.
        /// </summary>
        public IEnumerable<DateTime> FutureAdapterChangeTimes(Guid adapterId)
        {
            using (Profiler.Step("FutureAdapterChangeTimes"))
            {
                return _DecoratedClient.FutureAdapterChangeTimes(adapterId);
            }
        }

        /// <summary>
        /// The uniqueness answer comes from the inner client, and the wrapper keeps no list of
        /// names to check against.
        /// </summary>
        public bool IsContainerNameUnique(string containerName, Guid adapterId)
        {
            using (Profiler.Step("IsContainerNameUnique"))
            {
                return _DecoratedClient.IsContainerNameUnique(containerName, adapterId);
            }
        }

        /// <summary>
        /// Forwards the object class then the adapter id, matching the argument order of
        /// IsContainerNameUnique.
        /// </summary>
        public bool IsObjectClassUnique(string objectClass, Guid adapterId)
        {
            using (Profiler.Step("IsObjectClassUnique"))
            {
                return _DecoratedClient.IsObjectClassUnique(objectClass, adapterId);
            }
        }

        /// <summary>
        /// The array of all log writer configurations comes back without filtering.
        /// </summary>
        public LogWriterRemotingConfiguration[] GetLogWriterConfigurations()
        {
            using (Profiler.Step("GetLogWriterConfigurations"))
            { 
                return _DecoratedClient.GetLogWriterConfigurations();
            }
        }

        /// <summary>
        /// The enabled flag is forwarded exactly, under a label that does not include the flag
        /// value.
        /// </summary>
        public void ToggleWriterEnabled(Guid logWriterId, bool enabled)
        {
            using (Profiler.Step("ToggleWriterEnabled"))
            { 
                _DecoratedClient.ToggleWriterEnabled(logWriterId, enabled);
            }
        }
        /// <summary>
        /// Updates a scheduled log job from the configuration object as received.
        /// </summary>
        public void UpdateLogJob(ScheduledLogTaskConfiguration configuration)
        {
            using (Profiler.Step("UpdateLogJob"))
            {
                _DecoratedClient.UpdateLogJob(configuration);
            }
        }

        /// <summary>
        /// Adds a log job. Any duplicate-id handling is done by the inner client.
        /// </summary>
        public void AddLogJob(ScheduledLogTaskConfiguration configuration)
        {
            using (Profiler.Step("AddLogJob"))
            {
                _DecoratedClient.AddLogJob(configuration);
            }
        }

        /// <summary>
        /// Deletes a job by id. Deleting its timings first is not done here.
        /// </summary>
        public void DeleteLogJob(Guid jobId)
        {
            using (Profiler.Step("DeleteLogJob"))
            {
                _DecoratedClient.DeleteLogJob(jobId);
            }
        }

        /// <summary>
        /// Returns the job's timing dictionary without reading it.
        /// </summary>
        public ITimingDictionary GetLogJobTimings(Guid jobId)
        {
            using (Profiler.Step("GetLogJobTimings"))
            {
                return _DecoratedClient.GetLogJobTimings(jobId);
            }
        }

        /// <summary>
        /// Job id then timing object, the same order as the connector timing methods.
        /// </summary>
        public void AddLogJobTiming(Guid jobId, ITiming timing)
        {
            using (Profiler.Step("AddLogJobTiming"))
            {
                _DecoratedClient.AddLogJobTiming(jobId, timing);
            }
        }

        /// <summary>
        /// Updates a job timing through one forwarded call.
        /// </summary>
        public void UpdateLogJobTiming(Guid jobId, ITiming timing)
        {
            using (Profiler.Step("UpdateLogJobTiming"))
            {
                _DecoratedClient.UpdateLogJobTiming(jobId, timing);
            }
        }

        /// <summary>
        /// Job id then timing id, forwarded in that order.
        /// </summary>
        public void DeleteLogJobTiming(Guid jobId, Guid timingId)
        {
            using (Profiler.Step("DeleteLogJobTiming"))
            {
                _DecoratedClient.DeleteLogJobTiming(jobId, timingId);
            }
        }

        /// <summary>
        /// Reads one job configuration. The list variant below is a separate step.
        /// </summary>
        public ScheduledLogTaskConfiguration GetLogJobConfiguration(Guid jobId)
        {
            using (Profiler.Step("GetLogJobConfiguration"))
            {
                return _DecoratedClient.GetLogJobConfiguration(jobId);
            }
        }

        /// <summary>
        /// All job configurations come back as an array built by the inner client.
        /// </summary>
        public ScheduledLogTaskConfiguration[] GetLogJobConfigurations()
        {
            using (Profiler.Step("GetLogJobConfigurations"))
            {
                return _DecoratedClient.GetLogJobConfigurations();
            }
        }

        /// <summary>
        /// Each of the three capability checks is a separate inner call and step, so checking
        /// polling, deleting and saving for one connector records three steps.
        /// </summary>
        public bool ConnectorSupportsPolling(Guid connectorId)
        {
            using (Profiler.Step("ConnectorSupportsPolling"))
            { 
                return _DecoratedClient.ConnectorSupportsPolling(connectorId);
            }
        }

        /// <summary>
        /// The boolean comes from the inner client on every call and is never cached.
        /// </summary>
        public bool ConnectorSupportsDeleting(Guid connectorId)
        {
            using (Profiler.Step("ConnectorSupportsDeleting"))
            { 
                return _DecoratedClient.ConnectorSupportsDeleting(connectorId);
            }
        }

        /// <summary>
        /// The last capability check, forwarded with the connector id unchanged.
        /// </summary>
        public bool ConnectorSupportsSaving(Guid connectorId)
        {
            using (Profiler.Step("ConnectorSupportsSaving"))
            { 
                return _DecoratedClient.ConnectorSupportsSaving(connectorId);
            }
        }

        /// <summary>
        /// Controller then action, forwarded in that order. This shares a label with the
        /// one-argument overload below.
        /// </summary>
        public IEnumerable<ControllerActionIdKey> RetrieveControllerActions(string controller, string action)
        {
            using (Profiler.Step("RetrieveControllerActions"))
            { 
                return _DecoratedClient.RetrieveControllerActions(controller, action);
            }
        }

        public IEnumerable<ControllerActionIdKey> RetrieveControllerActions(string controller)
        {
            using (Profiler.Step("RetrieveControllerActions"))
            {
                // This shares the "RetrieveControllerActions" label with the two-argument
                // overload.
                return _DecoratedClient.RetrieveControllerActions(controller);
            }
        }

        /// <summary>
        /// The sink key sequence is returned uncopied.
        /// </summary>
        public IEnumerable<ControllerActionIdKey> AvailableSinkKeys()
        {
            using (Profiler.Step("AvailableSinkKeys"))
            {
                return _DecoratedClient.AvailableSinkKeys();
            }
        }

        /// <summary>
        /// The stream key counterpart of AvailableSinkKeys, under its own label.
        /// </summary>
        public IEnumerable<ControllerActionIdKey> AvailableStreamKeys()
        {
            using (Profiler.Step("AvailableStreamKeys"))
            {
                return _DecoratedClient.AvailableStreamKeys();
            }
        }

        /// <summary>
        /// Adapter id then transformation id, the same order as
        /// GetAdapterSchemaTypesAtTransformation.
        /// </summary>
        public EntitySchemaConfiguration GetAdapterSchemaAfterTransformation(Guid adapterId, Guid transformationId)
        {
            using (Profiler.Step("GetAdapterSchemaAfterTransformation"))
            { 
                return _DecoratedClient.GetAdapterSchemaAfterTransformation(adapterId, transformationId);
            }
        }

        /// <summary>
        /// The controller name sequence comes back as the inner client produced it.
        /// </summary>
        public IEnumerable<string> RetrieveKnownControllers()
        {
            using (Profiler.Step("RetrieveKnownControllers"))
            { 
                return _DecoratedClient.RetrieveKnownControllers();
            }
        }

        /// <summary>
        /// Deletes a transformation by adapter and transformation id, with no check here that it
        /// exists.
        /// </summary>
        public void DeleteTransformation(Guid adapterId, Guid transformationId)
        {
            using (Profiler.Step("DeleteTransformation"))
            { 
                _DecoratedClient.DeleteTransformation(adapterId, transformationId);
            }
        }

        /// <summary>
        /// Each move is one inner call and one step, so moving a transformation two places up takes
        /// two calls and records two steps.
        /// </summary>
        public void MoveTransformationUp(Guid adapterId, Guid transformationId)
        {
            using (Profiler.Step("MoveTransformationUp"))
            { 
                _DecoratedClient.MoveTransformationUp(adapterId, transformationId);
            }
        }

        /// <summary>
        /// Same shape as MoveTransformationUp with its own label, so up and down moves are counted
        /// separately.
        /// </summary>
        public void MoveTransformationDown(Guid adapterId, Guid transformationId)
        {
            using (Profiler.Step("MoveTransformationDown"))
            { 
                _DecoratedClient.MoveTransformationDown(adapterId, transformationId);
            }
        }

        /// <summary>
        /// The schema contribution sequence is returned uncopied.
        /// </summary>
        public IEnumerable<IAdapterEntityTransformationSchemaContribution> GetTransformationSchemaContributions(Guid adapterId)
        {
            using (Profiler.Step("GetTransformationSchemaContributions"))
            { 
                return _DecoratedClient.GetTransformationSchemaContributions(adapterId);
            }
        }

        /// <summary>
        /// Reads one transformation configuration by adapter and transformation id.
        /// </summary>
        public AdapterEntityTransformationConfiguration GetTransformationConfiguration(Guid adapterId, Guid transformationId)
        {
            using (Profiler.Step("GetTransformationConfiguration"))
            { 
                return _DecoratedClient.GetTransformationConfiguration(adapterId, transformationId);
            }
        }

        /// <summary>
        /// Returns the Guid the inner client reports, with no further interpretation here.
        /// </summary>
        public Guid GetPreviousTransformationId(Guid adapterId, Guid transformationId)
        {
            using (Profiler.Step("GetPreviousTransformationId"))
            { 
                return _DecoratedClient.GetPreviousTransformationId(adapterId, transformationId);
            }
        }

        /// <summary>
        /// Looks up one description by type string and returns the inner client's object.
        /// </summary>
        public IAdapterEntityTransformationGeneratorDescription GetTransformationDescription(string transformationType)
        {
            using (Profiler.Step("GetTransformationDescription"))
            { 
                return _DecoratedClient.GetTransformationDescription(transformationType);
            }
        }

        /// <summary>
        /// All descriptions come back as an array, built before the step closes.
        /// </summary>
        public AdapterEntityTransformationGeneratorDescription[] GetTransformationDescriptions()
        {
            using (Profiler.Step("GetTransformationDescriptions"))
            { 
                return _DecoratedClient.GetTransformationDescriptions();
            }
        }

        /// <summary>
        /// Alerts are requested afresh on every call, so polling this getter records one step per
        /// poll.
        /// </summary>
        public AlertInformation[] GetCurrentAlerts()
        {
            using (Profiler.Step("GetCurrentAlerts"))
            { 
                return _DecoratedClient.GetCurrentAlerts();
            }
        }

        /// <summary>
        /// Adds one transformation of the kind the label names, through a single forwarded call.
        /// </summary>
        public void AddLdapCompliantMoveTransformation(Guid adapterId)
        {
            using (Profiler.Step("AddLdapCompliantMoveTransformation"))
            { 
                _DecoratedClient.AddLdapCompliantMoveTransformation(adapterId);
            }
        }

        /// <summary>
        /// Same pattern as the two other move-transformation adders: one adapter id in, nothing
        /// returned.
        /// </summary>
        public void AddUniqueFieldNameMoveTransformation(Guid adapterId)
        {
            using (Profiler.Step("AddUniqueFieldNameMoveTransformation"))
            { 
                _DecoratedClient.AddUniqueFieldNameMoveTransformation(adapterId);
            }
        }

        /// <summary>
        /// The boolean answer comes from the inner client each time and is not cached.
        /// </summary>
        public bool ChangesAvailableForAdapter(Guid adapterId)
        {
            using (Profiler.Step("ChangesAvailableForAdapter"))
            { 
                return _DecoratedClient.ChangesAvailableForAdapter(adapterId);
            }
        }

        /// <summary>
        /// Clears one adapter. ClearChanges and ClearContext above are separate calls.
        /// </summary>
        public void ClearAdapter(Guid adapterId)
        {
            using (Profiler.Step("ClearAdapter"))
            { 
                _DecoratedClient.ClearAdapter(adapterId);
            }
        }

        /// <summary>
        /// The label is the single word Test, so this step is identified in profiler output only by
        /// that word.
        /// </summary>
        public void Test(Guid agentId)
        {
            using (Profiler.Step("Test"))
            { 
                _DecoratedClient.Test(agentId);
            }
        }

        /// <summary>
        /// The agent configuration is forwarded as received.
        /// </summary>
        public void AddAgent(AgentRemotingConfiguration agent)
        {
            using (Profiler.Step("AddAgent"))
            {
                _DecoratedClient.AddAgent(agent);
            }
        }

        /// <summary>
        /// Updates an agent through one forwarded call.
        /// </summary>
        public void UpdateAgent(AgentRemotingConfiguration agent)
        {
            using (Profiler.Step("UpdateAgent"))
            { 
                _DecoratedClient.UpdateAgent(agent);
            }
        }

        /// <summary>
        /// Deletes by id without an existence check here.
        /// </summary>
        public void DeleteAgent(Guid agentId)
        {
            using (Profiler.Step("DeleteAgent"))
            {
                _DecoratedClient.DeleteAgent(agentId);
            }
        }

        /// <summary>
        /// Reads one agent configuration by id.
        /// </summary>
        public AgentRemotingConfiguration GetAgent(Guid agentId)
        {
            using (Profiler.Step("GetAgent"))
            {
                return _DecoratedClient.GetAgent(agentId);
            }
        }

        /// <summary>
        /// The array of all agents comes back as the inner client built it.
        /// </summary>
        public AgentRemotingConfiguration[] GetAllAgents()
        {
            using (Profiler.Step("GetAllAgents"))
            {
                return _DecoratedClient.GetAllAgents();
            }
        }

        /// <summary>
        /// The dictionary is returned as the inner client built it and is not read here.
        /// </summary>
        public Dictionary<string, string> AgentFactories()
        {
            using (Profiler.Step("AgentFactories"))
            {
                return _DecoratedClient.AgentFactories();
            }
        }

        /// <summary>
        /// Takes the agent type string and returns the display name unchanged.
        /// </summary>
        public string GetAgentFactoryDisplayName(string agentType)
        {
            using (Profiler.Step("GetAgentFactoryDisplayName"))
            {
                return _DecoratedClient.GetAgentFactoryDisplayName(agentType);
            }
        }

        /// <summary>
        /// An array result, so the inner client's work to produce it falls inside this step.
        /// </summary>
        public EngineDescription[] GetRegisteredEngines()
        {
            using (Profiler.Step("GetRegisteredEngines"))
            {
                return _DecoratedClient.GetRegisteredEngines();
            }
        }

        /// <summary>
        /// The registered file names come back as an array, without filtering.
        /// </summary>
        public string[] RetrieveRegisteredConfigurationTransformationFiles()
        {
            using (Profiler.Step("RetrieveRegisteredConfigurationTransformationFiles"))
            {
                return _DecoratedClient.RetrieveRegisteredConfigurationTransformationFiles();
            }
        }

        /// <summary>
        /// The upload object is forwarded as received, and any content check belongs to the inner
        /// client.
        /// </summary>
        public void AddConfigurationTransformationFile(UploadConfigurationTransformationFile transformationFile)
        {
            using (Profiler.Step("AddConfigurationTransformationFile"))
            {
                _DecoratedClient.AddConfigurationTransformationFile(transformationFile);
            }
        }

        /// <summary>
        /// This replaces an existing transformation file through one forwarded call.
        /// </summary>
        public void UpdateConfigurationTransformationFile(UploadConfigurationTransformationFile transformationFile)
        {
            using (Profiler.Step("UpdateConfigurationTransformationFile"))
            {
                _DecoratedClient.UpdateConfigurationTransformationFile(transformationFile);
            }
        }

        /// <summary>
        /// The current name then the new name are forwarded in that order. Swapping them here would
        /// rename in the wrong direction.
        /// </summary>
        public void RenameConfigurationTransformationFile(string currentTransformationFileName, string newTransformationFileName)
        {
            using (Profiler.Step("RenameConfigurationTransformationFile"))
            {
                _DecoratedClient.RenameConfigurationTransformationFile(currentTransformationFileName, newTransformationFileName);
            }
        }

        /// <summary>
        /// Deletes by file name, with no check here that the file is registered.
        /// </summary>
        public void DeleteConfigurationTransformationFile(string transformationFileName)
        {
            using (Profiler.Step("DeleteConfigurationTransformationFile"))
            {
                _DecoratedClient.DeleteConfigurationTransformationFile(transformationFileName);
            }
        }

        /// <summary>
        /// The label is the bare word Contains, and the answer comes from the inner client on each
        /// call.
        /// </summary>
        public bool Contains(ControllerActionIdKey key)
        {
            using (Profiler.Step("Contains"))
            {
                return _DecoratedClient.Contains(key);
            }
        }

        /// <summary>
        /// A property getter is timed as well, so every read of ExecutingLifetime adds a step.
        /// Reading it repeatedly within one request produces one step per read.
        /// </summary>
        public Guid ExecutingLifetime
        {
            get
            {
                // The using block wraps the getter body in the same way it wraps the methods, so
                // the step closes on return or on exception.
                using (Profiler.Step("ExecutingLifetime"))
                {
                    return _DecoratedClient.ExecutingLifetime;
                }
            }
        }

        /// <summary>
        /// Reads the certificate configuration. No part of it is passed to the profiler.
        /// </summary>
        public CertificateRemotingConfiguration GetCertificate()
        {
            using (Profiler.Step("GetCertificate"))
            {
                return _DecoratedClient.GetCertificate();
            }
        }

        /// <summary>
        /// The certificate configuration object is forwarded as received.
        /// </summary>
        public void UpdateCertificate(CertificateRemotingConfiguration certificate)
        {
            using (Profiler.Step("UpdateCertificate"))
            {
                _DecoratedClient.UpdateCertificate(certificate);
            }
        }

        /// <summary>
        /// The user configuration is forwarded whole, and the label carries no user name.
        /// </summary>
        public void AddLDAPUser(LDAPUserRemotingConfiguration ldapUser)
        {
            using (Profiler.Step("AddLDAPUser"))
            {
                _DecoratedClient.AddLDAPUser(ldapUser);
            }
        }

        /// <summary>
        /// Only the username string is forwarded. The label does not include it.
        /// </summary>
        public void DeleteLDAPUser(string username)
        {
            using (Profiler.Step("DeleteLDAPUser"))
            {
                _DecoratedClient.DeleteLDAPUser(username);
            }
        }

        /// <summary>
        /// Updates an LDAP user from the configuration object as received.
        /// </summary>
        public void UpdateLDAPUser(LDAPUserRemotingConfiguration ldapUser)
        {
            using (Profiler.Step("UpdateLDAPUser"))
            {
                _DecoratedClient.UpdateLDAPUser(ldapUser);
            }
        }

        public void ChangeLDAPPassword(string username, string newPassword, string oldPassword)
        {
            using (Profiler.Step("ChangeLDAPPassword"))
            {
                // Only the method name is recorded as the step label. Neither password argument is
                // passed to the profiler.
                _DecoratedClient.ChangeLDAPPassword(username, newPassword, oldPassword);
            }
        }

        public void SetLDAPPassword(string username, string password)
        {
            using (Profiler.Step("SetLDAPPassword"))
            {
                // The password is forwarded to the inner client and is not included in the step
                // label.
                _DecoratedClient.SetLDAPPassword(username, password);
            }
        }

        /// <summary>
        /// Looks up one user by name. An unknown name is handled by the inner client.
        /// </summary>
        public LDAPUserRemotingConfiguration GetLDAPUser(string username)
        {
            using (Profiler.Step("GetLDAPUser"))
            {
                return _DecoratedClient.GetLDAPUser(username);
            }
        }

        /// <summary>
        /// The user list comes back as the inner client's sequence, without being copied.
        /// </summary>
        public IEnumerable<LDAPUserRemotingConfiguration> GetLDAPUsers()
        {
            using (Profiler.Step("GetLDAPUsers"))
            {
                return _DecoratedClient.GetLDAPUsers();
            }
        }

        /// <summary>
        /// The audit writer configuration is forwarded unchanged.
        /// </summary>
        public void AddAuditLogWriter(IAuditWriterEngineConfiguration configuration)
        {
            using (Profiler.Step("AddAuditLogWriter"))
            {
                _DecoratedClient.AddAuditLogWriter(configuration);
            }
        }

        /// <summary>
        /// Removes an audit writer by id through one forwarded call.
        /// </summary>
        public void RemoveAuditLogWriter(Guid writerId)
        {
            using (Profiler.Step("RemoveAuditLogWriter"))
            {
                _DecoratedClient.RemoveAuditLogWriter(writerId);
            }
        }

        /// <summary>
        /// Updates an audit writer from the configuration object as received.
        /// </summary>
        public void UpdateAuditLogWriter(IAuditWriterEngineConfiguration configuration)
        {
            using (Profiler.Step("UpdateAuditLogWriter"))
            {
                _DecoratedClient.UpdateAuditLogWriter(configuration);
            }
        }

        /// <summary>
        /// Reads one audit writer configuration by id.
        /// </summary>
        public IAuditWriterEngineConfiguration GetAuditLogWriterConfiguration(Guid writerId)
        {
            using (Profiler.Step("GetAuditLogWriterConfiguration"))
            {
                return _DecoratedClient.GetAuditLogWriterConfiguration(writerId);
            }
        }

        /// <summary>
        /// The configuration sequence is returned uncopied.
        /// </summary>
        public IEnumerable<IAuditWriterEngineConfiguration> GetAllAuditLogWriterConfigurations()
        {
            using (Profiler.Step("GetAllAuditLogWriterConfigurations"))
            {
                return _DecoratedClient.GetAllAuditLogWriterConfigurations();
            }
        }

        /// <summary>
        /// The key object is forwarded unchanged, and the origin record comes back as the inner
        /// client's result.
        /// </summary>
        public EntityValueOriginRemotingRecord GetKeysOriginRecords(OriginRemotingKey valueKey)
        {
            using (Profiler.Step("GetKeysOriginRecords"))
            {
                return _DecoratedClient.GetKeysOriginRecords(valueKey);
            }
        }

        /// <summary>
        /// The three lookup values go through unchanged. A null field string is passed on to the
        /// inner client rather than rejected here.
        /// </summary>
        public EntityValueOriginRemotingRecord GetOriginRecords(Guid entityId, Guid partitionId, string field)
        {
            using (Profiler.Step("GetOriginRecords"))
            {
                return _DecoratedClient.GetOriginRecords(entityId, partitionId, field);
            }
        }

        /// <summary>
        /// The entity id and partition id are forwarded in that order, the same order
        /// GetOriginRecords uses.
        /// </summary>
        public PlugInEntityDisplayInformation GetPlugInEntityDisplayInformation(Guid entityId, Guid partitionId)
        {
            using (Profiler.Step("GetPlugInEntityDisplayInformation"))
            {
                return _DecoratedClient.GetPlugInEntityDisplayInformation(entityId, partitionId);
            }
        }
    }
}
