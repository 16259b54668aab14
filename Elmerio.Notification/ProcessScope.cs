/*
 * Scope over a service process detail. It fills in missing ids on the detail and records each live
 * detail in a static dictionary keyed by process id. CurrentDetails therefore lists the details of
 * every scope that has not yet been disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenmeDor;

namespace Elmerio.Notification
{
    public class ProcessScope : Scope<IServiceProcessDetail>
    {
        private static readonly IThreadsafeDictionary<Guid, IServiceProcessDetail> CurrentDetailsDictionary = new ThreadsafeDictionary<Guid, IServiceProcessDetail>();

        private readonly IServiceProcessDetail _ScopeValue;
        public ProcessScope(IServiceProcessDetail scopeValue)
            : base(scopeValue)
        {
            if (scopeValue == null) throw new ArgumentNullException("scopeValue");

            // An empty component id takes the component id of the last detail in CurrentScope.
            if (scopeValue.ServiceComponentId == Guid.Empty && CurrentScope.Count() > 0)
            {
                scopeValue.ServiceComponentId = CurrentScope.Last().ServiceComponentId;
            }

            if (scopeValue.ProcessId == Guid.Empty)
            {
                scopeValue.ProcessId = Guid.NewGuid();
            }

            // The detail is changed in place, so the caller sees the ids assigned here, and a
            // detail with a duplicate process id overwrites the earlier entry.
            CurrentDetailsDictionary[scopeValue.ProcessId] = scopeValue;

            _ScopeValue = scopeValue;
        }

        public static IEnumerable<IServiceProcessDetail> CurrentDetails
        {
            get { return CurrentDetailsDictionary.GetValuesArray(); }
        }

        public override void Dispose()
        {
            base.Dispose();
            // Removal is by process id, so when two scopes share an id, the first one disposed
            // removes the entry for both.
            CurrentDetailsDictionary.Remove(_ScopeValue.ProcessId);
        }
    }
}
