using System;

namespace Elmerio.EventBroker.Web.Models
{
    /// <summary>
    ///     Stores information about an operation, including it's relation to an operation list.
    /// </summary>
    public class OperationDetails : IOperationDetails
    {
        /// <summary>
        /// All state is read-only and set once in the constructor, so an instance describes one
        /// fixed place of an operation in its list tree.
        /// </summary>
        private readonly OperationTreeItemType _OperationTreeItemType;

        private readonly Boolean _IsScripted;

        private readonly Boolean _IsLeaf;

        private readonly Boolean _IsRoot;

        private readonly Boolean _IsTopLevel;

        private readonly Boolean _IsFirstChild;

        private readonly Boolean _HasNext;

        private readonly Guid _OperationId;

        private readonly Guid _OperationListId;

        private readonly Guid _ParentOperationId;

        private readonly Guid _PreviousOperationId;

        /// <summary>
        ///     Creates the operation model.
        /// </summary>
        /// <param name="operationListId">The operation list id.</param>
        /// <param name="operationId">The operation id.</param>
        /// <param name="isScripted">Signifies whether the operation is scripts related or a built-in operation type.</param>
        /// <param name="isLeaf">Is the the final operation on that node of the operation list.</param>
        /// <param name="isRoot">Is this operation the root operation in the operation list.</param>
        /// <param name="isTopLevel">Is this operations parent the root operation in the operation list.</param>
        /// <param name="parentOperationId">The parent operation id.</param>
        /// <param name="operationTreeItemType">The operation tree item type.</param>
        /// <param name="hasNext">Signifies whether this operation has another operation after it.</param>
        /// <param name="previousOperationId">The id of the operation prior to this one.</param>
        /// <param name="isFirstChild">Signifies whether the operation is the first child of its parent</param>
        public OperationDetails(Guid operationListId,
                                Guid operationId,
                                Boolean isScripted,
                                Boolean? isLeaf,
                                Boolean isRoot,
                                Boolean isTopLevel,
                                Guid parentOperationId,
                                OperationTreeItemType operationTreeItemType,
                                Boolean hasNext,
                                Guid previousOperationId,
                                Boolean? isFirstChild)
        {
            _OperationListId = operationListId;
            _PreviousOperationId = previousOperationId;
            // A null isFirstChild counts as true, so callers that don't know the answer get
            // first-child treatment, not false.
            _IsFirstChild = object.Equals(isFirstChild, null) || isFirstChild.Value;
            _HasNext = hasNext;
            _OperationTreeItemType = operationTreeItemType;
            _ParentOperationId = parentOperationId;
            _IsTopLevel = isTopLevel;
            _OperationId = operationId;
            _IsScripted = isScripted;
            // A null isLeaf counts as true in the same way. A node is treated as a leaf unless the
            // caller passes false explicitly.
            _IsLeaf = object.Equals(isLeaf, null) || isLeaf.Value;
            _IsRoot = isRoot;
        }

        #region Implementation of IOperationDetails

        /// <summary>
        ///     The id of the operation list the operation belongs to.
        /// </summary>
        public Guid OperationListId
        {
            get { return _OperationListId; }
        }

        /// <summary>
        ///     The id of the operation.
        /// </summary>
        public Guid OperationId
        {
            get { return _OperationId; }
        }

        /// <summary>
        ///     Signifies whether the operation is scripts related or a built-in operation type.
        /// </summary>
        public Boolean IsScripted
        {
            get { return _IsScripted; }
        }

        /// <summary>
        ///     The id of the operation prior to this one.
        /// </summary>
        public Guid PreviousOperationId
        {
            get { return _PreviousOperationId; }
        }

        /// <summary>
        ///     Signifies whether the operation is the last node on that branch of the tree.
        /// </summary>
        public Boolean IsLeaf
        {
            get { return _IsLeaf; }
        }

        /// <summary>
        ///     Signifies whether the operation is the root operation in the operation list.
        /// </summary>
        public Boolean IsRoot
        {
            get { return _IsRoot; }
        }

        /// <summary>
        ///     Signifies whether this operations parent is the root operation in the operation list.
        /// </summary>
        public Boolean IsTopLevel
        {
            get { return _IsTopLevel; }
        }

        /// <summary>
        ///     Signifies whether this operation has another operation after it.
        /// </summary>
        public Boolean HasNext
        {
            get { return _HasNext; }
        }

        /// <summary>
        ///     Signifies whether the operation is the first child of its parent.
        /// </summary>
        public Boolean IsFirstChild
        {
            get { return _IsFirstChild; }
        }

        /// <summary>
        ///     The id of this operations parent operation.
        /// </summary>
        public Guid ParentOperationId
        {
            get { return _ParentOperationId; }
        }

        /// <summary>
        ///     The type of the operation when rendering it in the view.
        /// </summary>
        public OperationTreeItemType OperationTreeItemType
        {
            get { return _OperationTreeItemType; }
        }

        #endregion
    }
}
