/*
 * Connects to an identity-sync server through WMI, listing management agents, running their run
 * profiles and reading or clearing run history, and reads its SQL database for run profiles and
 * pending exports. Each operation builds its own WMI searcher or SQL connection and disposes it
 * before returning, so the agent keeps no live connection between calls. Failures pass through
 * ExceptionHandler, which matches the message prefix against a handler table; a matching handler
 * throws a translated exception, and anything unmatched is rethrown as-is. RunProfiles is filled
 * either from a stored-value cache or by RefreshAgent, which must load ManagementAgents before
 * RunProfiles.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Management;
using System.Runtime.Remoting;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
	/// <summary>
	/// Class to handle interaction with FIM.
	/// </summary>
	public class FIMAgent : IFIMAgent
	{
		/// <summary>
		/// "B" formats a Guid in braces, so the WMI filter and SQL parameter take the form
		/// {xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx}.
		/// </summary>
		private const string GuidBracketFormat = "B";
		/// <summary>
		/// Filled with the server name; for a server "fim01" it becomes
		/// \\fim01\root\MicrosoftIdentityIntegrationServer.
		/// </summary>
		private const string WinManagementSystemTemplate = "\\\\{0}\\root\\MicrosoftIdentityIntegrationServer";
		private const string DefaultExceptionMessage = "Please check the Windows event log for further details.";
		

		#region Exception handling

		private static readonly string ExceptionMessageSeperator = new string('-', 50);

		/// <summary>
		/// Declared as an enumerable of pairs so it fits ExceptionHandler's parameter type; the
		/// dictionary key is only a predicate and is never looked up.
		/// </summary>
		private static readonly IEnumerable<KeyValuePair<Func<Exception, bool>, Action<Exception>>> StandardExceptionHandlers =
			new Dictionary<Func<Exception, bool>, Action<Exception>>
			{
				{
					ex => ExceptionMessageChecker("Access is denied", ex),
					UnauthorizedAccessExceptionHandler
				}
			};

		/// <summary>
		/// Here UnauthorizedAccessExceptionHandler resolves to the ManagementException overload.
		/// Both prefixes that mean denied access, and the invalid-namespace prefix, end up as
		/// UnauthorizedAccessException with the original as the inner exception.
		/// </summary>
		private static readonly IDictionary<Func<ManagementException, bool>, Action<ManagementException>> ManagementExceptionHandlers =
			new Dictionary<Func<ManagementException, bool>, Action<ManagementException>>
			{
				{
					ex => ExceptionMessageChecker("Access denied", ex),
					UnauthorizedAccessExceptionHandler
				},
				{
					ex => ExceptionMessageChecker("Invalid namespace", ex),
					WmiNamespaceNotRegisteredException
				},
				{
					ex => ExceptionMessageChecker("User credentials cannot be used", ex),
					UnauthorizedAccessExceptionHandler
				}
			};

		/// <summary>
		/// A failed SQL login becomes an ElmerioCommunicationException; other SQL errors match
		/// nothing and are rethrown unchanged.
		/// </summary>
		private static readonly IDictionary<Func<SqlException, bool>, Action<SqlException>> SqlExceptionHandlers =
			new Dictionary<Func<SqlException, bool>, Action<SqlException>>
			{
				{
					ex => ExceptionMessageChecker("Login failed", ex),
					SQLExceptionHandler
				}
			};

		/// <summary>
		/// Every handler whose predicate matches runs in turn, and the shown handlers all throw, so
		/// the first match ends the call. With no match the default message is returned and the
		/// caller's catch rethrows the exception.
		/// </summary>
		private static string ExceptionHandler<T>(T exception, IEnumerable<KeyValuePair<Func<T, bool>, Action<T>>> exceptionHandlers)
			where T : Exception
		{
			if (exceptionHandlers == null)
			{
				throw new ArgumentNullException("exceptionHandlers");
			}

			var appendedMessage = DefaultExceptionMessage;
			foreach (var pair in exceptionHandlers)
			{
				if (pair.Key.Invoke(exception))
				{
					// The text is the default message, a newline, 50 dashes, a newline, the
					// exception message, a newline and the stack trace.
					appendedMessage = string.Format("{0}{1}{2}{1}{3}{1}{4}",
						appendedMessage,
						Environment.NewLine,
						ExceptionMessageSeperator,
						exception.Message,
						exception.StackTrace);

					pair.Value.Invoke(exception);
				}
			}

			return appendedMessage;
		}

		#endregion

		private const string ManagementIdSqlParameterName = "@managementAgentId";

		private readonly string _ConnectionString;

		/// <summary>
		/// Main constructor to take a connection for the FIM agents database, windows user credentials and authentication enumeration.
		/// </summary>
		/// <param name="connectionString">Connection string required for FIM agents database.</param>
		/// <param name="serverName">FIM server name (or IP address) :(</param>
		/// <param name="username">User's windows username.</param>
		/// <param name="password">User's windows password.</param>
		public FIMAgent(string connectionString,
			string serverName,
			string username,
			string password,
			IEnumerable<string> successStatuses)
		{
			// Server name and credentials may be empty strings but not null; an empty server name
			// falls back to localhost and empty credentials fall back to the current identity in
			// GetManagementObjectSearcher.
			if (serverName == null)
			{
				throw new ArgumentNullException("serverName");
			}
			if (username == null)
			{
				throw new ArgumentNullException("username");
			}
			if (password == null)
			{
				throw new ArgumentNullException("password");
			}
			// Any non-empty string is accepted here; a malformed connection string only fails when
			// a SqlConnection is built from it.
			if (string.IsNullOrEmpty(connectionString))
			{
				throw new ArgumentOutOfRangeException("connectionString");
			}

			ServerName = serverName;
			Username = username;
			Password = password;
			_ConnectionString = connectionString;
			SuccessStatuses = successStatuses;
		}

		/// <summary>
		/// Secondary constructor to allow local-only sql connections to be specified.
		/// </summary>
		/// <param name="connectionString">Connection string required for FIM agents database.</param>
		public FIMAgent(string connectionString, IEnumerable<string> successStatuses)
		{
			if (string.IsNullOrEmpty(connectionString))
			{
				throw new ArgumentOutOfRangeException("connectionString");
			}
			// ServerName, Username and Password stay null, so every WMI call goes to localhost
			// under the caller's own identity.
			_ConnectionString = connectionString;
			SuccessStatuses = successStatuses;
		}

		#region Properties

		public string ServerName { get; private set; }

		public string Username { get; private set; }

		public string Password { get; private set; }

		public IEnumerable<string> SuccessStatuses { get; private set; }

		#endregion

		#region Refreshable

		public void TestConnection()
		{
			const string MIISManagementAgentSpaceName = "MIIS_ManagementAgent";

			// Reading Count enumerates the collection, which forces the WMI query to run, so
			// namespace and permission errors surface here.
			using (var manageObjSearch = GetManagementObjectSearcher(MIISManagementAgentSpaceName))
			using (var manageObjColl = manageObjSearch.Get())
			{
				var managementAgentCount = manageObjColl.Count;
			}

			// Opening and closing a connection is enough to check that the database can be reached
			// and the login is accepted.
			using (var sqlConnection = new SqlConnection(_ConnectionString))
			{
				sqlConnection.Open();
			}
		}

		/// <summary>
		/// Gets a dictionary containing the Management agent name and their associated GUID
		/// </summary>
		/// <returns>Dictionary<string, Guid></returns>
		public Dictionary<string, Guid> GetManagementAgents()
		{
			const string MIISManagementAgentSpaceName = "MIIS_ManagementAgent";

			var returnDictionary = new Dictionary<string, Guid>();
			try
			{
				using (var manageObjSearch = GetManagementObjectSearcher(MIISManagementAgentSpaceName))
				using (var manageObjColl = manageObjSearch.Get())
				{
					foreach (var managementObject in manageObjColl)
					{
						using (managementObject)
						{
							// Each agent instance supplies "name" and a "Guid" string; a Guid
							// string that is not in a valid Guid format makes the constructor
							// throw.
							string name = (string)managementObject.Properties["name"].Value;

							Guid guidString = new Guid((string)managementObject.Properties["Guid"].Value);

							// Add throws on a repeated name; that lands in the general catch and
							// an unmatched message is rethrown.
							returnDictionary.Add(name, guidString);
						}
					}
					return returnDictionary;
				}
			}
			catch (ManagementException ex)
			{
				// Rethrow keeps the original stack trace when no handler throws its own exception.
				ExceptionHandler(ex, ManagementExceptionHandlers);
				throw;
			}
			catch (Exception ex)
			{
				ExceptionHandler(ex, StandardExceptionHandlers);
				throw;
			}
			// Not reached, as every caught exception is rethrown.
			return returnDictionary;
		}

		public bool ExportsPendingForManagementAgent(Guid managementAgentId)
		{
			bool isOurValueTrueBecausePendingExists = false;

			// The id is first checked against the live WMI list, which costs a full agent query on
			// every call.
			var managmentAgentIDList = GetManagementAgents().Values;
			string guidString = managementAgentId.ToString(GuidBracketFormat);
			if (managmentAgentIDList.Contains(managementAgentId))
			{
				try
				{
					using (var sqlConnection = new SqlConnection(_ConnectionString))
					{
						sqlConnection.Open();
						using (var sqlCommand = new SqlCommand(AgentResources.MAPendingExportQuery, sqlConnection))
						{
							// The id goes to SQL as a braces-format string, not as a Guid value.
							sqlCommand.Parameters.AddWithValue(ManagementIdSqlParameterName, guidString);

							using (var sqlReader = sqlCommand.ExecuteReader())
							{
								// Only whether any row exists matters; the row contents are not
								// read.
								isOurValueTrueBecausePendingExists = sqlReader.HasRows;
							}
						}
					}
				}
				catch (SqlException ex)
				{
					ExceptionHandler(ex, SqlExceptionHandlers);
					throw;
				}
				catch (Exception ex)
				{
					ExceptionHandler(ex, StandardExceptionHandlers);
					throw;
				}
			}
			else
			{
				// An id unknown to WMI is treated as a configuration error and no SQL query is
				// run.
				throw new ElmerioConfigurationException(string.Format(AgentResources.PendingExportCheckForNonExistentManagementAgentErrorTemplate, managementAgentId));
			}
			// A database error caught above is rethrown, never returned as false.
			return isOurValueTrueBecausePendingExists;
		}

		public void RefreshAgent()
		{
			// Order matters: UpdateRunProfiles walks ManagementAgents, which is null until
			// UpdateManagementAgents has run.
			UpdateManagementAgents();
			UpdateRunProfiles();
		}

		public void UpdateManagementAgents()
		{
			ManagementAgents = GetManagementAgents();
		}

		public void UpdateRunProfiles()
		{
			// One SQL query per agent, keyed by agent Guid; two agents sharing a Guid make
			// ToDictionary throw.
			RunProfiles = ManagementAgents.Select(managementAgent => new KeyValuePair<Guid, Dictionary<string, Guid>>(managementAgent.Value, GetRunProfileForMA(managementAgent.Value)))
					.ToDictionary(key => key.Key, value => value.Value);
		}

		public void ExecuteRunProfile(IStoredValueCollection storedValuesCollection, Guid agentId, Guid managementAgentId, Guid runProfileId)
		{
				// Cached profiles stored for this agentId are used as they are; only when none are
				// found are agents and profiles reloaded from WMI and SQL.
				var runProfiles = storedValuesCollection.GetValueOrDefault<Dictionary<Guid, Dictionary<string, Guid>>>(
				AgentStoredValueKeys.GetRunProfileKeyForFIMAgent(agentId));

			if (runProfiles != null)
			{
				RunProfiles = runProfiles;
			}
			else
			{
				RefreshAgent();
			}

			// Filled with the braces Guid, giving a filter such as Guid='{…}'.
			const string SelectManagementAgentByIdQuery = "select * from MIIS_ManagementAgent where Guid='{0}'";
			string runProfileName;
			try
			{
				// A missing agent key throws KeyNotFoundException and an unmatched profile id
				// makes First throw; both become the configuration exception below. If several
				// names share the profile id, the first found is used.
				Dictionary<string, Guid> runProfileHT = RunProfiles[managementAgentId];
				runProfileName = runProfileHT.Where(pair => pair.Value == runProfileId)
					.Select(pair => pair.Key)
					.First();
			}
			catch (Exception)
			{
				throw new ElmerioConfigurationException(string.Format(AgentResources.ManagementAgentOrRunProfileNotFoundMessageTemplate,
					managementAgentId,
					runProfileId.ToString(GuidBracketFormat)));
			}

			string message;
			using (var managementObjectSearcher = GetManagementObjectSearcher(string.Format(SelectManagementAgentByIdQuery, managementAgentId.ToString(GuidBracketFormat))))
			using (var managementObjectCollection = managementObjectSearcher.Get())
			{

				try
				{
					// An empty result makes First throw InvalidOperationException, reported as a
					// configuration error carrying the agent id.
					using (var selectedManagementAgent = managementObjectCollection.Cast<ManagementObject>().First())
					{
						// Execute is the WMI method on the agent instance; it takes the run
						// profile name and returns a status string.
						message = (string)selectedManagementAgent.InvokeMethod("Execute", new object[] { runProfileName });

					}
				}
				catch (InvalidOperationException ex)
				{
					throw new ElmerioConfigurationException(managementAgentId.ToString(), ex);
				}
			}

			// Any returned status not found in SuccessStatuses is reported as a ServerException
			// naming the agent, profile and status.
			if (!SuccessStatuses.Contains(message))
			{
				throw new ServerException(string.Format(AgentResources.RunProfileOperationFailedTemplate,
					managementAgentId,
					runProfileName,
					message));
			}
		}

		public XElement GetRunHistory(DateTime dateToDeleteFrom)
		{
			// Selects runs whose RunEndTime is at or before the given time, written in
			// WMIDateFormat.
			const string GetRunsQuery = @"Select * From MIIS_RunHistory Where RunEndTime <= '{0}'";
			const string RunDetailsMethodName = "RunDetails";
			var historyElement = new XElement("run-histories");
			try
			{
				using (var searcher = GetManagementObjectSearcher(string.Format(GetRunsQuery,
					dateToDeleteFrom.ToString(WMIDateFormat))))
				using (var managementObjectCollection = searcher.Get())
				{
					// Each run's RunDetails XML is appended under the run-histories root; with no
					// matching runs the root comes back empty.
					foreach (ManagementObject managementObject in managementObjectCollection)
					{
						// Each run's details must be well-formed XML; a parse failure is caught
						// below and, unless matched, is rethrown.
						historyElement.Add(XElement.Parse((string)managementObject.InvokeMethod(RunDetailsMethodName,
							new object[] { })));
					}
				}
			}
			catch (ManagementException ex)
			{
				ExceptionHandler(ex, ManagementExceptionHandlers);
				throw;
			}
			catch (Exception ex)
			{
				ExceptionHandler(ex, StandardExceptionHandlers);
				throw;
			}

			return historyElement;
		}

		/// <summary>
		/// Calls ClearRuns on the MIIS server.
		/// </summary>
		/// <param name="dateToDeleteFrom">All runs from (and including) the given date will be deleted.</param>
		public void ClearRuns(DateTime dateToDeleteFrom)
		{
			const string MIISServerNameFormat = "MIIS_SERVER";

			using (var managementObjectSearcher = GetManagementObjectSearcher(MIISServerNameFormat))
			using (var managementObjectCollection = managementObjectSearcher.Get())
			{
				var clearRunsStatus = string.Empty;
				// ClearRuns runs on every server instance returned, and only the last status is
				// kept for the outcome check.
				foreach (ManagementObject managementObject in managementObjectCollection)
				{
					clearRunsStatus = (string)managementObject.InvokeMethod(ClearRunsMethodName,
						new object[] { dateToDeleteFrom.ToString(WMIDateFormat) });
				}

				Action outcomeMethod;
				// A status missing from the table, including the empty string left when no
				// instance was found, throws the generic error.
				if (!_ResultHandlerDictionary.TryGetValue(clearRunsStatus,
					out outcomeMethod))
				{
					throw new Exception(string.Format(AgentResources.ClearRunHistoryUnspecifiedErrorMessageTemplate,
						dateToDeleteFrom));
				}

				// Success returns normally; access-denied and invalid-date statuses throw from
				// their action methods.
				outcomeMethod();
			}
		}
		
		private const string ClearRunsSuccessStatus = "success";
		private const string ClearRunsAccessDeniedStatus = "access-denied";
		private const string ClearRunsInvalidDateStatus = "invalid-date-parameter";
		private const string ClearRunsMethodName = "ClearRuns";

		/// <summary>
		/// The comparer ignores case, so "SUCCESS" or "Access-Denied" pick the same actions as the
		/// lowercase keys.
		/// </summary>
		private readonly IDictionary<string, Action> _ResultHandlerDictionary =
			new Dictionary<string, Action>(StringComparer.Create(CultureInfo.InvariantCulture, true))
			{
				{ClearRunsSuccessStatus, SuccessAction},
				{ClearRunsAccessDeniedStatus, AccessDeniedAction},
				{ClearRunsInvalidDateStatus, InvalidDateAction},
			};

		/// <summary>
		/// Twenty-four-hour clock with milliseconds; used both for the run-history filter and the
		/// ClearRuns argument.
		/// </summary>
		private const string WMIDateFormat = "yyyy-MM-dd HH:mm:ss.fff";

		#endregion

		#region IFIMAgent members

		/// <summary>
		/// Management agent by guid and <name, guid> of run profile.
		/// </summary>
		public Dictionary<Guid, Dictionary<string, Guid>> RunProfiles { get; set; }

		/// <summary>
		/// <name, guid> of management agent.
		/// </summary>
		public Dictionary<string, Guid> ManagementAgents { get; set; }

		/// <summary>
		/// Each call opens a fresh SQL connection; nothing is cached here.
		/// </summary>
		public Dictionary<string, Guid> GetRunProfileForMA(Guid managementAgentId)
		{
			return GetRunProfileList(managementAgentId);
		}

		#endregion

		#region Action methods

		/// <summary>
		/// Raised when ClearRuns reports the date argument as invalid.
		/// </summary>
		private static void InvalidDateAction()
		{
			throw new ElmerioConfigurationException(AgentResources.InvalidDateParameterStatusMessage);
		}

		private static void AccessDeniedAction()
		{
			// Raised for the access-denied ClearRuns status; it is an AccessViolationException,
			// not an UnauthorizedAccessException.
			throw new AccessViolationException(AgentResources.AccessDeniedStatusMessage);
		}

		private static void SuccessAction()
		{
			// Do nothing special here...
		}

		#endregion

		#region Private methods

		/// <summary>
		/// The caller owns the returned searcher and must dispose it; the scope connects when Get
		/// is called.
		/// </summary>
		private ManagementObjectSearcher GetManagementObjectSearcher(string queryString)
		{
			const string LocalhostServerName = "localhost";

			// PacketPrivacy asks WMI to authenticate and encrypt every packet.
			const AuthenticationLevel DefaultAuthenticationLevelUsed = AuthenticationLevel.PacketPrivacy;

			var options = new ConnectionOptions { Authentication = DefaultAuthenticationLevelUsed };

			// Credentials are set only when both are non-empty; otherwise the process identity is
			// used.
			if (!string.IsNullOrEmpty(Username) && !string.IsNullOrEmpty(Password))
			{
				options.Username = Username;
				options.Password = Password;
			}

			// A null or empty server name targets localhost.
			var managementScope = new ManagementScope(string.Format(WinManagementSystemTemplate, string.IsNullOrEmpty(ServerName) ? LocalhostServerName : ServerName),
				options);

			var query = new SelectQuery(queryString);

			return new ManagementObjectSearcher(managementScope, query);
		}

		private static bool ExceptionMessageChecker(string messageStartsWith, Exception exception)
		{
			// A prefix test ignoring case, so "ACCESS DENIED by policy" matches "Access denied".
			return exception.Message.StartsWith(messageStartsWith, StringComparison.InvariantCultureIgnoreCase);
		}

		/// <summary>
		/// Despite the name, this throws UnauthorizedAccessException with a fixed resource message,
		/// since an invalid namespace may also mean missing permission.
		/// </summary>
		private static void WmiNamespaceNotRegisteredException(ManagementException managementException)
		{
			throw new UnauthorizedAccessException(AgentResources.WMINamespaceOrPermissionException,
				managementException);
		}

		private static void UnauthorizedAccessExceptionHandler(ManagementException managementException)
		{
			throw new UnauthorizedAccessException(managementException.Message,
				managementException);
		}

		private static void UnauthorizedAccessExceptionHandler(Exception exception)
		{
			throw new UnauthorizedAccessException(exception.Message,
				exception);
		}

		private static void SQLExceptionHandler(SqlException sqlException)
		{
			throw new ElmerioCommunicationException(sqlException.Message,
				sqlException);
		}

		private Dictionary<string, Guid> GetRunProfileList(Guid managementAgentId)
		{
			try
			{
				using (var sqlConnection = new SqlConnection(_ConnectionString))
				{
					sqlConnection.Open();
					using (var sqlCommand = new SqlCommand(AgentResources.RunProfileQuery, sqlConnection))
					{
						// Unlike the pending-export query, the id is passed as a Guid value.
						sqlCommand.Parameters.AddWithValue(ManagementIdSqlParameterName, managementAgentId);
						using (var sqlReader = sqlCommand.ExecuteReader())
						{
							// Column 0 is the profile name and column 1 its Guid; a repeated name
							// makes ToDictionary throw, which reaches the general catch and is
							// rethrown.
							var dictionaryOutput = sqlReader.Cast<DbDataRecord>()
								.Select(readerRow => new { readerRow, runProfileName = sqlReader.GetString(0) })
								.Select(t => new { t, runProfileId = sqlReader.GetGuid(1) })
								.Select(t => new KeyValuePair<string, Guid>(t.t.runProfileName, t.runProfileId))
								.ToDictionary(key => key.Key, value => value.Value);

							return dictionaryOutput;
						}
					}
				}
			}
			catch (SqlException ex)
			{
				ExceptionHandler(ex, SqlExceptionHandlers);
				throw;
			}
			catch (Exception ex)
			{
				ExceptionHandler(ex, StandardExceptionHandlers);
				throw;
			}
			// Not reached, as every caught failure is rethrown.
			return new Dictionary<string, Guid>();
		}

		#endregion

		#region Dispose pattern

		/// <summary>
		/// Nothing to release, since every connection and searcher is disposed inside the method
		/// that made it.
		/// </summary>
		public void Dispose()
		{

		}

		#endregion
	}
}
