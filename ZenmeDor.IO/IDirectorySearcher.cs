using ZenmeDor.IO;
using ZenmeDor.IO.LDAP;
using System;
using System.Collections.Generic;

namespace ZenmeDor.IO
{
    /// <summary>
    /// This controls the "depth" of traversal when querying the directory.
    /// </summary>
    public enum SearchDepth
    {
        /// <summary>
        /// Only the search root is searched.
        /// </summary>
        Base,
        /// <summary>
        /// Only the search root and the 1 level of children of the search root are searched.
        /// </summary>
        OneLevel,
        /// <summary>
        /// The hierarchy of items below the search root is progressively traversed.
        /// </summary>
        Subtree
    }

    /// <summary>
    /// Creates searchers bound to one root, filter and depth.
    /// </summary>
    public interface ISearchProvider
    {
        /// <summary>
        /// Creates the directory searcher.
        /// </summary>
        /// <param name="searchRoot">The search root.</param>
        /// <param name="searchFilter">The search filter.</param>
        /// <param name="attributesToLoad">The attributes to load.</param>
        /// <param name="searchSearchScope">The search search scope.</param>
        /// <param name="orders">The sort orders.</param>
        /// <returns></returns>
        IDirectorySearcher CreateDirectorySearcher(IDistinguishedName searchRoot, string searchFilter, IEnumerable<string> attributesToLoad, SearchDepth searchSearchScope, IEnumerable<LDAPOrder> orders);
    }

    /// <summary>
    /// Holds a connection or other resources, so dispose it once searching and writing are
    /// finished.
    /// </summary>
    public interface IDirectorySearcher : IDisposable
    {
        /// <summary>
        /// Performs the LDAP search and returns a collection of directory entries.
        /// </summary>
        /// <returns>A collection of directory entries.</returns>
        IEnumerable<IDirectoryEntry> PerformSearch();

        /// <summary>
        /// Insert/Add the specified directory entry.
        /// </summary>
        /// <param name="directoryEntry">The directory entry.</param>
        void InsertEntry(IDirectoryEntry directoryEntry);

        /// <summary>
        /// Deletes the directory entry.
        /// </summary>
        /// <param name="directoryEntry">The directory entry.</param>
        void DeleteEntry(IDirectoryEntry directoryEntry);

        /// <summary>
        /// Updates the attribute values in the store.
        /// </summary>
        /// <param name="directoryEntry">The directory entry.</param>
        /// <param name="attributeName">The attribute name.</param>
        /// <param name="attributeValues">The attribute values.</param>
        void UpdateAttributeValues(IDirectoryEntry directoryEntry, string attributeName, IEnumerable<string> attributeValues);

        /// <summary>
        /// Moves the directory entry.
        /// </summary>
        /// <param name="directoryEntry">The directory entry.</param>
        /// <param name="previousLocation">The previous distinguished name.</param>
        void MoveEntry(IDirectoryEntry directoryEntry, IDistinguishedName previousLocation);

        /// <summary>
        /// Executes the single or default.
        /// </summary>
        /// <returns></returns>
        IDirectoryEntry ExecuteSingleOrDefault();

        /// <summary>
        /// Executes the count.
        /// </summary>
        /// <returns></returns>
        int ExecuteCount();
    }
}
