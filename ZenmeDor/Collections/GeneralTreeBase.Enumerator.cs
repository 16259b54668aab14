namespace ZenmeDor
{
    using System.Collections.Generic;

    public abstract partial class GeneralTreeBase<TKey, TValue, TNode>
        where TNode : IGeneralTreeNodeBase<TKey, TValue, TNode>
    {
        private partial class GeneralTreeEnumerator
        {
            /// <summary>
            /// This field stores the enumerators of the levels above the current one, so that
            /// enumeration goes back up once a level is finished.
            /// </summary>
            private readonly Stack<IEnumerator<KeyValuePair<TKey, TNode>>> _ParentEnumerators = new Stack<IEnumerator<KeyValuePair<TKey, TNode>>>();

            /// <summary>
            /// This field is true while the current entry is a node that was returned, whose
            /// children are to be visited next.
            /// </summary>
            private bool _OnValueNode;

            /// <summary>
            /// This method moves to the next node that holds a value, depth first: a node comes
            /// before its children, and the children before the node's next sibling.
            /// </summary>
            /// <returns>True when there is a next entry.</returns>
            public bool MoveNext()
            {
                if (this._CurEnum == null)
                {
                    // First call, or first call after Reset: start from the root nodes.
                    this._ParentEnumerators.Clear();
                    this._CurEnum = this._TopListEnumerator;
                }
                else if (this._OnValueNode)
                {
                    this.Descend(this._CurEnum.Current.Value);
                }

                this._OnValueNode = false;
                while (true)
                {
                    if (this._CurEnum.MoveNext())
                    {
                        TNode node = this._CurEnum.Current.Value;
                        if (node.ObjectValue != null)
                        {
                            this._OnValueNode = true;
                            return true;
                        }

                        // A step node with no value is not returned, but its children are.
                        this.Descend(node);
                    }
                    else if (this._ParentEnumerators.Count > 0)
                    {
                        this._CurEnum = this._ParentEnumerators.Pop();
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            private void Descend(TNode node)
            {
                this._ParentEnumerators.Push(this._CurEnum);
                this._CurEnum = node.Nodes.GetEnumerator();
            }
        }
    }
}
