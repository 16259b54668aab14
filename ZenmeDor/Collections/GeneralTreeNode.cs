namespace ZenmeDor
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// This class is a node of a <see cref="GeneralTree{TKey,TValue}"/>: its child nodes by key,
    /// its parent, and its value.
    /// </summary>
    /// <typeparam name="TKey">The type of the key of each level.</typeparam>
    /// <typeparam name="TValue">The type of the values.</typeparam>
    public class GeneralTreeNode<TKey, TValue> : IGeneralTreeNode<TKey, TValue>
    {
        #region Fields

        private readonly DictionaryList<TKey, IGeneralTreeNode<TKey, TValue>> _Nodes;

        private readonly IGeneralTree<TKey, TValue> _Tree;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// This constructor initializes a new node of the specified tree.
        /// </summary>
        /// <param name="tree">The tree the node belongs to.</param>
        public GeneralTreeNode(IGeneralTree<TKey, TValue> tree)
        {
            if (tree == null)
            {
                throw new ArgumentNullException("tree");
            }

            this._Tree = tree;
            this._Nodes = new DictionaryList<TKey, IGeneralTreeNode<TKey, TValue>>();
        }

        #endregion

        #region IGeneralTreeNodeBase Members

        /// <summary>
        /// This property returns the tree the node belongs to.
        /// </summary>
        public IGeneralTree<TKey, TValue> Tree
        {
            get
            {
                return this._Tree;
            }
        }

        /// <summary>
        /// This property gets or sets the key of the node within its parent.
        /// </summary>
        public TKey Key
        {
            get;
            set;
        }

        /// <summary>
        /// This property returns the keys from the root down to this node.
        /// </summary>
        public TKey[] KeyPath
        {
            get
            {
                var path = new List<TKey>();
                for (IGeneralTreeNode<TKey, TValue> node = this; node != null; node = node.Parent)
                {
                    path.Insert(0, node.Key);
                }

                return path.ToArray();
            }
        }

        /// <summary>
        /// This property gets or sets the parent node; null for a root node.
        /// </summary>
        public IGeneralTreeNode<TKey, TValue> Parent
        {
            get;
            set;
        }

        /// <summary>
        /// This property gets or sets the value held by the node.
        /// </summary>
        public TValue ObjectValue
        {
            get;
            set;
        }

        /// <summary>
        /// This property returns the depth of the node, 0 for a root node.
        /// </summary>
        public int Depth
        {
            get
            {
                return this.Parent == null ? 0 : this.Parent.Depth + 1;
            }
        }

        /// <summary>
        /// This property returns a read-only view of the child nodes.
        /// </summary>
        public IDictionary<TKey, IGeneralTreeNode<TKey, TValue>> Nodes
        {
            get
            {
                return new ReadOnlyDictionaryDecorator<TKey, IGeneralTreeNode<TKey, TValue>>(this._Nodes);
            }
        }

        /// <summary>
        /// This method returns the writable dictionary of the child nodes, for the tree's own use.
        /// </summary>
        /// <returns>The child nodes.</returns>
        public IDictionary<TKey, IGeneralTreeNode<TKey, TValue>> __internalNodes()
        {
            return this._Nodes;
        }

        #endregion

        #region IDictionary<TKey,IGeneralTreeNode<TKey,TValue>> Members

        /// <summary>
        /// This indexer gets the child node of a key, or null when there is none, and sets the
        /// child node of a key.
        /// </summary>
        /// <param name="key">The key.</param>
        public IGeneralTreeNode<TKey, TValue> this[TKey key]
        {
            get
            {
                return this._Nodes[key];
            }

            set
            {
                this._Nodes[key] = value;
            }
        }

        /// <summary>
        /// This property returns the keys of the child nodes.
        /// </summary>
        public ICollection<TKey> Keys
        {
            get
            {
                return this._Nodes.Keys;
            }
        }

        /// <summary>
        /// This property returns the child nodes.
        /// </summary>
        public ICollection<IGeneralTreeNode<TKey, TValue>> Values
        {
            get
            {
                return this._Nodes.Values;
            }
        }

        /// <summary>
        /// This property returns the number of values held by this node and the nodes below it.
        /// </summary>
        public int Count
        {
            get
            {
                int count = this.ObjectValue != null ? 1 : 0;
                return count + this._Nodes.Values.Sum(node => node.Count);
            }
        }

        /// <summary>
        /// This property returns false.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// This method adds a child node.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The child node.</param>
        public void Add(TKey key, IGeneralTreeNode<TKey, TValue> value)
        {
            this._Nodes.Add(key, value);
        }

        /// <summary>
        /// This method adds a child node.
        /// </summary>
        /// <param name="item">The key and child node.</param>
        public void Add(KeyValuePair<TKey, IGeneralTreeNode<TKey, TValue>> item)
        {
            this._Nodes.Add(item.Key, item.Value);
        }

        /// <summary>
        /// This method removes every child node.
        /// </summary>
        public void Clear()
        {
            this._Nodes.Clear();
        }

        /// <summary>
        /// This method returns whether a child node is present.
        /// </summary>
        /// <param name="item">The key and child node.</param>
        /// <returns>True when present.</returns>
        public bool Contains(KeyValuePair<TKey, IGeneralTreeNode<TKey, TValue>> item)
        {
            return ((ICollection<KeyValuePair<TKey, IGeneralTreeNode<TKey, TValue>>>)this._Nodes).Contains(item);
        }

        /// <summary>
        /// This method returns whether a child key is present.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>True when present.</returns>
        public bool ContainsKey(TKey key)
        {
            return this._Nodes.ContainsKey(key);
        }

        /// <summary>
        /// This method copies the child nodes to an array.
        /// </summary>
        /// <param name="array">The destination array.</param>
        /// <param name="arrayIndex">The first index written.</param>
        public void CopyTo(KeyValuePair<TKey, IGeneralTreeNode<TKey, TValue>>[] array, int arrayIndex)
        {
            ((ICollection<KeyValuePair<TKey, IGeneralTreeNode<TKey, TValue>>>)this._Nodes).CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// This method removes the child node of a key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>True when a node was removed.</returns>
        public bool Remove(TKey key)
        {
            return this._Nodes.Remove(key);
        }

        /// <summary>
        /// This method removes a child node.
        /// </summary>
        /// <param name="item">The key and child node.</param>
        /// <returns>True when a node was removed.</returns>
        public bool Remove(KeyValuePair<TKey, IGeneralTreeNode<TKey, TValue>> item)
        {
            return ((ICollection<KeyValuePair<TKey, IGeneralTreeNode<TKey, TValue>>>)this._Nodes).Remove(item);
        }

        /// <summary>
        /// This method gets the child node of a key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The child node found, or null.</param>
        /// <returns>True when present.</returns>
        public bool TryGetValue(TKey key, out IGeneralTreeNode<TKey, TValue> value)
        {
            return this._Nodes.TryGetValue(key, out value);
        }

        /// <summary>
        /// This method returns an enumerator over the child nodes.
        /// </summary>
        /// <returns>The enumerator.</returns>
        public IEnumerator<KeyValuePair<TKey, IGeneralTreeNode<TKey, TValue>>> GetEnumerator()
        {
            return this._Nodes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion
    }
}
