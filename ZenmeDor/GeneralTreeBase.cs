/*
 * Stores values under key paths (arrays of keys) as a tree of nodes: the first key picks a root
 * node in an internal dictionary, and each further key picks a child one level deeper. Lookups,
 * Remove and the indexer start from FindDeepestNodeAtPath, which walks down a path as far as nodes
 * exist. FindNodeAtPath then keeps that node only when its depth matches the path length. Add
 * builds any missing nodes from that point using the subclass's CreateNode. A running entry count
 * is kept beside the tree; it sizes the Keys and Values arrays and bounds CopyTo.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ZenmeDor
{
    /// <summary>
    /// A general purpose base class for making trees in container classes that
    /// are subject to a generic key type.  Defines a basic - general language
    /// of tree management.
    /// </summary>
    public abstract partial class GeneralTreeBase<TKey, TValue, TNode> : IDictionary<TKey[], TValue>, IGeneralTreeBase<TKey, TValue, TNode>
        where TNode : IGeneralTreeNodeBase<TKey, TValue, TNode>
    {
        #region standard routines

        /// <summary>
        /// Root nodes keyed by the first element of each key path; deeper nodes hang off these and
        /// are reached only through them.
        /// </summary>
        private readonly DictionaryList<TKey, TNode> _BaseList;

        protected GeneralTreeBase()
        {
            this._BaseList = new DictionaryList<TKey, TNode>();
        }

        #endregion


        /// <summary>
        /// Supplies each new node for Add; the subclass decides the node type and what it is bound
        /// to.
        /// </summary>
        protected abstract TNode CreateNode();

        /// <summary>
        /// An implementing subclass may implement validation in the Add function
        /// that might validate the value being added as viable given the 
        /// keys and the object tree state.  This function needs to be overridden
        /// in the implementing subclass to have any functional effect.  By
        /// default it does nothing and has no effect on the system
        /// behavior.
        /// </summary>
        /// <param name="keys"></param>
        /// <param name="newValue"></param>
        /// <param name="parentNode"></param>
        protected virtual void Validate(TKey[] keys, TValue newValue, TNode parentNode) { }

        /// <summary>
        /// Gets the node at the key path, or the default if there is none.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public TNode GetNode(TKey[] key)
        {
            // A null path gets the default node here, rather than the exception KeyPathCheck would
            // raise.
            if (key == null)
            {
                return default(TNode);
            }

            KeyPathCheck(key);
            // Returns a node only on an exact depth match, so a path that runs past the existing
            // nodes gives the default.
            return FindNodeAtPath(key);
        }

        public IDictionary<TKey, TNode> BaseNodes
        {
            get
            {
                // A new read-only wrapper is built on each read, so callers see the live root
                // nodes but cannot add or remove them.
                return new ReadOnlyDictionaryDecorator<TKey, TNode>(this._BaseList);
            }
        }

        public TNode NearestNode(TKey[] key)
        {
            KeyPathCheck(key);
            // Unlike GetNode, this returns the last node that exists along the path: for {a, x}
            // where only a exists it returns a. It gives the default only when no root matches the
            // first key.
            return FindDeepestNodeAtPath(key);
        }

        #region IDictionary<TKey[],TValue> Members

        public void Add(TKey[] key, TValue value)
        {
            KeyPathCheck(key);
            // Starting from the deepest existing node means only the missing tail of the path is
            // created.
            TNode testNode = FindDeepestNodeAtPath(key);
            // Depth counts from 0 at a root, so the loop ends on the node for the last key.
            // Example: with only a present, adding {a, b, c} creates b at depth 1, then c at depth
            // 2, and stops.
            while (testNode == null || testNode.Depth < key.Length -1)
            {
                if (testNode == null)
                {
                    // No root matches key[0], so one is created and registered before descending.
                    testNode = CreateNode();
                    testNode.Key = key[0];
                    this._BaseList[key[0]] = testNode;
                }
                else
                {
                    TKey keyAtLevel = key[testNode.Depth + 1];
                    // An existing child is reused, so sibling paths share their common prefix.
                    TNode tmpNode = testNode[keyAtLevel];
                    if (tmpNode != null)
                    {
                        testNode = tmpNode;
                    }
                    else
                    {
                        tmpNode = CreateNode();
                        tmpNode.Key = keyAtLevel;
                        testNode[keyAtLevel] = tmpNode;
                        // The parent link is set so that Depth, Remove and Validate can see the
                        // node's place in the tree.
                        tmpNode.Parent = testNode;
                        testNode = tmpNode;
                    }
                }
            }

            // A step node created earlier for a deeper key holds no value and can be filled here;
            // only a node with a non-null value counts as an existing entry.
            if (testNode.ObjectValue != null)
            {
                throw new ArgumentException("Dictionary entry already exists", "key");
            }

            // Check that the new value adheres to the ruleset presented by the
            // node.
            Validate(key, value, testNode.Parent);
            // The value is stored only after Validate returns, so a Validate that throws leaves
            // the value unset and the count unchanged.
            testNode.ObjectValue = value;
            this._Count++;
        }

        public bool ContainsKey(TKey[] key)
        {
            KeyPathCheck(key);
            // Any node at the exact path counts, including a step node that holds no value.
            TNode node = FindNodeAtPath(key);
            return node != null;
        }

        public ICollection<TKey[]> Keys
        {
            get 
            {
                // Sized from the entry count and filled in enumeration order.
                TKey[][] keyArray = new TKey[this._Count][];
                int i = 0;
                IEnumerator<KeyValuePair<TKey[], TValue>> iter = this.GetEnumerator();
                iter.Reset();
                while (iter.MoveNext())
                {
                    keyArray[i] = iter.Current.Key;
                    ++i;
                }

                return keyArray;
            }
        }

        public bool Remove(TKey[] key)
        {
            KeyPathCheck(key);
            TNode node = FindNodeAtPath(key);
            if (node == null)
            {
                return false;
            }
            // Depth 0 marks a root, which lives in _BaseList rather than under a parent.
            if (node.Depth > 0)
            {
                // The node is detached from its parent by the last path key, and every node
                // beneath it leaves the tree with it.
                node.Parent.__internalNodes().Remove(key[key.Length - 1]);
            }
            else
            {
                this._BaseList.Remove(key[0]);
            }
            // The total drops by node.Count for the detached node.
            this._Count -= node.Count;
            return true;
        }

        public bool TryGetValue(TKey[] key, out TValue value)
        {
            bool ret = false;
            KeyPathCheck(key);
            // A step node with no value still returns true, with value set to its ObjectValue.
            TNode node = FindNodeAtPath(key);
            if (node != null)
            {
                ret = true;
                value = node.ObjectValue;
            }
            else
            {
                value = default(TValue);
            }

            return ret;
        }

        public ICollection<TValue> Values
        {
            get 
            {
                // Built the same way as Keys: sized from the entry count and filled in enumeration
                // order.
                TValue[] valueArray = new TValue[this._Count];
                int i = 0;
                IEnumerator<KeyValuePair<TKey[], TValue>> iter = this.GetEnumerator();
                iter.Reset();
                while (iter.MoveNext())
                {
                    valueArray[i] = iter.Current.Value;
                    ++i;
                }

                return valueArray;
            }
        }

        public TValue this[TKey[] key]
        {
            get
            {
                KeyPathCheck(key);
                TNode node = this.FindNodeAtPath(key);
                if (node == null)
                {
                    // A missing path reads as the default value instead of throwing.
                    return default(TValue);
                }
                return node.ObjectValue;
            }
            // Replacing an existing value runs Validate but leaves Count unchanged, since the node
            // is already counted; a step node that takes its first value is counted here.
            set
            {
                KeyPathCheck(key);
                TNode node = this.FindNodeAtPath(key);
                if (node != null)
                {
                    // Check that the new value adheres to the ruleset presented by the
                    // node.
                    Validate(key, value, node.Parent);
                    bool wasEmpty = node.ObjectValue == null;
                    node.ObjectValue = value;
                    if (wasEmpty && node.ObjectValue != null)
                    {
                        this._Count++;
                    }
                }
                else
                {
                    // A missing path goes through Add, which builds the intermediate nodes and
                    // counts the entry.
                    Add(key, value);
                }
            }
        }

        #endregion



        #region ICollection<KeyValuePair<TKey[],TValue>> Members

        public void Add(KeyValuePair<TKey[], TValue> item)
        {
            Add(item.Key, item.Value);
        }

        public void Clear()
        {
            // Dropping the roots drops every node, since deeper nodes are reachable only through
            // them.
            this._BaseList.Clear();
            this._Count = 0;
        }

        public bool Contains(KeyValuePair<TKey[], TValue> item)
        {
            // Only the key path is checked; the value in item is ignored.
            return ContainsKey(item.Key);
        }

        public void CopyTo(KeyValuePair<TKey[], TValue>[] array, int arrayIndex)
        {
            if (array == null)
            {
                throw new ArgumentNullException("array");
            }
            if (arrayIndex < 0)
            {
                throw new ArgumentOutOfRangeException("arrayIndex");
            }
            if (array.Rank > 1)
            {
                throw new ArgumentException("Is multidimensional array", "array");
            }

            // Example: with Count 5 and arrayIndex 3, an array of length 7 is rejected because 3 +
            // 5 = 8 exceeds 7.
            if (arrayIndex + this._Count > array.Length)
            {
                throw new ArgumentException("index + Count of array is too long for dest", "arrayIndex");
            }

            int index = arrayIndex;
            foreach (KeyValuePair<TKey[], TValue> item in this)
            {
                array.SetValue(item, index);
                ++index;
            }
        }

        public int Count
        {
            get
            {
                return this._Count;
            }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(KeyValuePair<TKey[], TValue> item)
        {
            TValue stored;
            // The pair is removed only when the stored value equals item.Value under the default
            // comparer for TValue.
            if (!TryGetValue(item.Key, out stored) || !EqualityComparer<TValue>.Default.Equals(stored, item.Value))
            {
                return false;
            }
            return Remove(item.Key);
        }

        #endregion

        /// <summary>
        /// Entry count. Add raises it, and so does the indexer when an empty node takes a value;
        /// Remove lowers it and Clear resets it.
        /// </summary>
        private int _Count;

        #region IEnumerable<KeyValuePair<TKey[],TValue>> Members

        public IEnumerator<KeyValuePair<TKey[], TValue>> GetEnumerator()
        {
            // A fresh enumerator walks from the root nodes on each call.
            return new GeneralTreeEnumerator(this);
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion

        private TNode FindNodeAtPath(TKey[] keyPath)
        {
            TNode node = FindDeepestNodeAtPath(keyPath);
            int keyPathLength = keyPath.Length;
            if (node == null)
            {
                return default(TNode);
            }
            // Example: for {a, b, c} with only a and b present, the deepest node b has depth 1,
            // which differs from 2, so the default is returned.
            if ((keyPathLength - 1) == node.Depth)
            {
                return (TNode)node;
            }
            return default(TNode);
        }

        private static void KeyPathCheck(TKey[] key)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }
            // An empty path would leave no first key to look up in _BaseList.
            if (key.Length < 1)
            {
                throw new ArgumentException("Key path array must have at least one element", "key");
            }
        }

        private TNode FindDeepestNodeAtPath(TKey[] keyPath)
        {
            TNode previousNode = default(TNode);
            TNode node;
            // When no root matches, node stays the default and the loop is skipped, so
            // previousNode is returned while it is still the default.
            this._BaseList.TryGetValue(keyPath[0], out node);
            int keyPathLength = keyPath.Length;
            for (int i = 1; (node != null) && (i < keyPathLength); i++)
            {
                previousNode = node;
                // TryGetValue sets node to the default on a miss, which ends the loop with
                // previousNode holding the last node found.
                node.Nodes.TryGetValue(keyPath[i], out node);
            }
            if (node != null)
            {
                return node;
            }
            return (TNode)previousNode;
        }

        private partial class GeneralTreeEnumerator : System.Collections.Generic.IEnumerator<KeyValuePair<TKey[], TValue>>
        {
            public GeneralTreeEnumerator(IGeneralTreeBase<TKey, TValue, TNode> tree)
            {
                _Tree = tree;
                // The root enumerator is taken once here; Reset rewinds it rather than replacing
                // it.
                _TopListEnumerator = _Tree.BaseNodes.GetEnumerator();
                this.Reset();
            }

            #region IEnumerator Members

            public void Reset()
            {
                // Clearing _CurEnum puts the enumerator before its first entry, where Current
                // throws.
                this._CurEnum = null;
                this._TopListEnumerator.Reset();
            }

            public KeyValuePair<TKey[], TValue> Current
            {
                get
                {
                    this.CheckEnum();
                    // Each pair is rebuilt from the node, taking the node's KeyPath as the key.
                    TNode currentNode = (TNode)this._CurEnum.Current.Value;
                    return new KeyValuePair<TKey[], TValue>(currentNode.KeyPath, currentNode.ObjectValue);
                }
            }

            /// <summary>
            /// Holds nothing that needs releasing.
            /// </summary>
            public void Dispose()
            {
            }

            object System.Collections.IEnumerator.Current
            {
                get
                {
                    return Current;
                }
            }
            #endregion

            private void CheckEnum()
            {
                if (this._CurEnum == null)
                {
                    throw new InvalidOperationException("Before first entry");
                }
            }

            /// <summary>
            /// Enumerator over the tree's root nodes.
            /// </summary>
            private readonly IEnumerator<KeyValuePair<TKey, TNode>> _TopListEnumerator;

            private readonly IGeneralTreeBase<TKey, TValue, TNode> _Tree;

            /// <summary>
            /// Enumerator at the current position; it is null before the first entry and after
            /// Reset.
            /// </summary>
            private IEnumerator<KeyValuePair<TKey, TNode>> _CurEnum;
        }
    }
}
