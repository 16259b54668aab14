// Stand-in for the run step and result types of Microsoft.MetadirectoryServices (MIM ECMA2): what the host passes
// to each call of an import or export run, and what the management agent hands back.
namespace Microsoft.MetadirectoryServices
{
    using System.Collections.Generic;

    /// <summary>
    /// Opens an import run.
    /// </summary>
    public class OpenImportConnectionRunStep
    {
        /// <summary>
        /// Initialises the run step.
        /// </summary>
        public OpenImportConnectionRunStep(OperationType importType, int pageSize, string customData, IList<HierarchyNode> inclusionHierarchyNodes, IList<HierarchyNode> exclusionHierarchyNodes)
        {
            ImportType = importType;
            PageSize = pageSize;
            CustomData = customData;
            InclusionHierarchyNodes = inclusionHierarchyNodes;
            ExclusionHierarchyNodes = exclusionHierarchyNodes;
        }

        /// <summary>
        /// Gets whether the import is full or delta.
        /// </summary>
        public OperationType ImportType { get; }

        /// <summary>
        /// Gets the number of entries per page.
        /// </summary>
        public int PageSize { get; }

        /// <summary>
        /// Gets the watermark the agent handed back on its last run.
        /// </summary>
        public string CustomData { get; }

        /// <summary>
        /// Gets the containers to import.
        /// </summary>
        public IList<HierarchyNode> InclusionHierarchyNodes { get; }

        /// <summary>
        /// Gets the containers to leave out.
        /// </summary>
        public IList<HierarchyNode> ExclusionHierarchyNodes { get; }
    }

    /// <summary>
    /// The agent's answer to an open import.
    /// </summary>
    public class OpenImportConnectionResults
    {
        /// <summary>
        /// Initialises the results.
        /// </summary>
        public OpenImportConnectionResults(string customData)
        {
            CustomData = customData;
        }

        /// <summary>
        /// Gets the watermark.
        /// </summary>
        public string CustomData { get; }
    }

    /// <summary>
    /// Asks for the next page of an import.
    /// </summary>
    public class GetImportEntriesRunStep
    {
        /// <summary>
        /// Initialises the run step.
        /// </summary>
        public GetImportEntriesRunStep(string customData)
        {
            CustomData = customData;
        }

        /// <summary>
        /// Gets the watermark of the run.
        /// </summary>
        public string CustomData { get; }
    }

    /// <summary>
    /// One page of imported entries.
    /// </summary>
    public class GetImportEntriesResults
    {
        /// <summary>
        /// Initialises the results.
        /// </summary>
        public GetImportEntriesResults(string customData, bool moreToImport, IList<CSEntryChange> csentries)
        {
            CustomData = customData;
            MoreToImport = moreToImport;
            CSEntries = csentries;
        }

        /// <summary>
        /// Gets the watermark to keep.
        /// </summary>
        public string CustomData { get; }

        /// <summary>
        /// Gets whether the host should ask for another page.
        /// </summary>
        public bool MoreToImport { get; }

        /// <summary>
        /// Gets the entries of this page.
        /// </summary>
        public IList<CSEntryChange> CSEntries { get; }
    }

    /// <summary>
    /// Closes an import run.
    /// </summary>
    public class CloseImportConnectionRunStep
    {
        /// <summary>
        /// Initialises the run step.
        /// </summary>
        public CloseImportConnectionRunStep(string customData)
        {
            CustomData = customData;
        }

        /// <summary>
        /// Gets the watermark of the run.
        /// </summary>
        public string CustomData { get; }
    }

    /// <summary>
    /// The agent's answer to a close import.
    /// </summary>
    public class CloseImportConnectionResults
    {
        /// <summary>
        /// Initialises the results.
        /// </summary>
        public CloseImportConnectionResults(string customData)
        {
            CustomData = customData;
        }

        /// <summary>
        /// Gets the watermark the host stores for the next run.
        /// </summary>
        public string CustomData { get; }
    }

    /// <summary>
    /// Opens an export run.
    /// </summary>
    public class OpenExportConnectionRunStep
    {
        /// <summary>
        /// Initialises the run step.
        /// </summary>
        public OpenExportConnectionRunStep(int batchSize)
        {
            BatchSize = batchSize;
        }

        /// <summary>
        /// Gets the number of entries the host passes per call.
        /// </summary>
        public int BatchSize { get; }
    }

    /// <summary>
    /// One batch of export results.
    /// </summary>
    public class PutExportEntriesResults
    {
        /// <summary>
        /// Initialises the results.
        /// </summary>
        public PutExportEntriesResults(IList<CSEntryChangeResult> csentryChangeResults)
        {
            CSEntryChangeResults = csentryChangeResults;
        }

        /// <summary>
        /// Gets the result of each exported entry.
        /// </summary>
        public IList<CSEntryChangeResult> CSEntryChangeResults { get; }
    }

    /// <summary>
    /// Closes an export run.
    /// </summary>
    public class CloseExportConnectionRunStep
    {
    }
}
