namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The counters of an adapter report.</summary>
    public enum RequestHandlerAdapterReportStatistics
    {
        /// <summary>Operations counted at validation.</summary>
        OperationCount,
        /// <summary>Entities returned by searches.</summary>
        SearchCount,
        /// <summary>Failed reads.</summary>
        TotalReadFailed,
        /// <summary>Successful reads.</summary>
        TotalReadSucceeded,
        /// <summary>Deletes confirmed.</summary>
        ConfirmedDelete,
        /// <summary>Deletes.</summary>
        Deleted,
        /// <summary>Failures.</summary>
        TotalFailures,
        /// <summary>Renames.</summary>
        TotalRenamed,
        /// <summary>Successes.</summary>
        TotalSuccessful,
        /// <summary>Errors.</summary>
        Error,
        /// <summary>Entities added.</summary>
        AddEntity,
        /// <summary>Entities modified.</summary>
        ModifyEntity,
        /// <summary>Entities renamed.</summary>
        RenameEntity,
        /// <summary>Entities deleted.</summary>
        DeleteEntity,
        /// <summary>Failures of grouped operations.</summary>
        Fail
    }
}
