/*
 * Carries an IDirectoryEntryOperation as event data, so handlers of
 * DirectoryEntryCreatedEventHandler can read the operation that was created.
 */
using System;

namespace ZenmeDor.IO
{
    public class DirectoryEntryOperationCreatedEventArgs : EventArgs
    {
        private readonly IDirectoryEntryOperation _DirectoryEntryOperation;

        public DirectoryEntryOperationCreatedEventArgs(IDirectoryEntryOperation directoryEntryOperation)
        {
            // The reference is stored as given, with no null check, and the property hands back
            // this same reference.
            _DirectoryEntryOperation = directoryEntryOperation;
        }

        public IDirectoryEntryOperation DirectoryEntryOperation
        {
            get
            {
                return _DirectoryEntryOperation;
            }
        }
    }
}
