/*
 * Extension methods that find nodes of an ITree by key and reshape the tree around them. Most of
 * them call FindItem, which compares keySelector(value) with the key through keyComparer and
 * treats a result of 0 as a match, and then apply a single Tree operation to the found node.
 * MoveUp, Promote and Demote walk the sibling chains themselves, keeping track of the previous
 * sibling or the parent, and combine Clone, RemoveNode and Insert, InsertChild or MoveNext. The
 * queries return false or null when the key is missing.
 */
namespace Elmerio.Product.EventBroker
{
	using System;
	using System.Linq;
	using System.Collections;
	using System.Collections.Generic;

	public static class TreeExtensions
	{

		#region Methods (21) 

		#region Public Methods (19) 

		/// <summary>
		/// All the key-based methods compare keySelector(value) using keyComparer, and the first
		/// match wins. A key that is not found leaves the tree unchanged.
		/// </summary>
		public static void AddNext<TKey, TItem>(this ITree<TItem> tree, TKey parentKey, TItem item, Func<TItem, TKey> keySelector, IComparer<TKey> keyComparer)
		{
			InternalTreeAction<TKey, TItem>(
				tree
				, parentKey
				, keySelector
				, keyComparer
				, treeItem =>
					{
						// Add appends after the last sibling of the found node's chain, not
						// directly after the found node; InsertNext does that.
						treeItem.Add(item);
					});
		}

		public static void Replace<TKey, TItem>(this ITree<TItem> tree, TKey itemKey, TItem item, Func<TItem, TKey> keySelector, IComparer<TKey> keyComparer)
		{
			InternalTreeAction<TKey, TItem>(
				tree
				, itemKey
				, keySelector
				, keyComparer
				, treeItem =>
					{
						// Only the value changes; the node keeps its siblings and children.
						treeItem.Value = item;
					});
		}

		public static void AddChild<TKey, TItem>(this ITree<TItem> tree, TKey parentKey, TItem item, Func<TItem, TKey> keySelector, IComparer<TKey> keyComparer)
		{
			InternalTreeAction<TKey, TItem>(
				tree
				, parentKey
				, keySelector
				, keyComparer
				, treeItem =>
					{
						// The new node goes to the end of the found node's child chain.
						treeItem.AddChild(item); 
					});
		}

		public static void InsertNext<TKey, TItem>(this ITree<TItem> tree, TKey parentKey, TItem item, Func<TItem, TKey> keySelector, IComparer<TKey> keyComparer)
		{
			InternalTreeAction<TKey, TItem>(
				tree
				, parentKey
				, keySelector
				, keyComparer
				, treeItem =>
					{
						// Insert puts the item right after the found node, with the old siblings
						// following it.
						treeItem.Insert(item);
					});
		}

		public static void InsertChild<TKey, TItem>(this ITree<TItem> tree, TKey parentKey, TItem item, Func<TItem, TKey> keySelector, IComparer<TKey> keyComparer)
		{
			InternalTreeAction<TKey, TItem>(
				tree
				, parentKey
				, keySelector
				, keyComparer
				, treeItem =>
					{
						// The item becomes the found node's first child, ahead of any existing
						// children.
						treeItem.InsertChild(item);
					});
		}

		public static void Remove<TKey, TItem>(this ITree<TItem> tree, TKey removeItemKey, Func<TItem, TKey> keySelector, IComparer<TKey> keyComparer)
		{
			InternalTreeAction<TKey, TItem>(
				tree
				, removeItemKey
				, keySelector
				, keyComparer
				, treeItem =>
					{
						treeItem.RemoveNode();
					});
		}

		public static void Demote<TKey, TItem>(this ITree<TItem> tree, TKey key, Func<TItem, TKey> keySelector, IComparer<TKey> keyComparer)
		{
			DemoteActionChild<TKey, TItem>(
				tree
				, key
				, keySelector
				, keyComparer
				, (rootAction, clonedNode) =>
					{
						// The previous sibling becomes the parent, and the moved node is its first
						// child. For example, in a chain A, B, demoting B makes B the first child
						// of A.
						rootAction.InsertChild(clonedNode);
					});
		}

		public static void Promote<TKey, TItem>(this ITree<TItem> tree, TKey key, Func<TItem, TKey> keySelector, IComparer<TKey> keyComparer)
		{
			// The root has no parent, so promoting it does nothing.
			if (!tree.IsRoot<TKey, TItem>(key, keySelector, keyComparer))
			{
				tree.PromoteActionChild<TKey, TItem>(
					tree
					, key
					, keySelector
					, keyComparer
					, (rootAction, cloneAction) =>
						{
							// Insert puts the moved node right after its old parent. For example,
							// if A has children X and Y, promoting Y moves it out of A's children
							// and places it directly after A.
							rootAction.Insert(cloneAction);
						});
			}
		}

		public static bool IsRoot<TKey, TItem>(this ITree<TItem> tree, TKey key, Func<TItem, TKey> keySelector, IComparer<TKey> keyComparer)
		{
			bool isRoot = false;
			if (tree.HasValue)
			{
				// Only the value of the tree node passed in is checked; a matching key deeper down
				// returns false.
				isRoot = keyComparer.Compare(key, keySelector.Invoke(tree.Value)) == 0;
			}

			return isRoot;
		}

		public static void SwapValue<TKey, TItem>(this ITree<TItem> tree, TKey firstItemKey, TKey secondItemKey, Func<TItem, TKey> keySelector, IComparer<TKey> keyComparer)
		{
			ITree<TItem> firstItem = tree.FindItem(firstItemKey, keySelector, keyComparer);
			ITree<TItem> secondItem = tree.FindItem(secondItemKey, keySelector, keyComparer);

			// Both keys must resolve to nodes with values. If both keys find the same node, its
			// value is swapped with itself.
			if (!object.Equals(firstItem, null) && !object.Equals(secondItem, null) && firstItem.HasValue && secondItem.HasValue)
			{
				// Only the old value is needed. Cloning copies the whole subtree just to read that
				// value.
				ITree<TItem> temp = (ITree<TItem>)firstItem.Clone();
				firstItem.Value = secondItem.Value;
				secondItem.Value = temp.Value;
			}
		}

		public static bool MoveUp<TKey, TItem>(this ITree<TItem> tree, TKey itemKey, Func<TItem, TKey> keySelector, IComparer<TKey> keyComparer)
		{
			// The tree is passed as its own previous node, but a match at the head of a chain
			// stops before previous is used.
			return tree.InternalMoveUp(tree, itemKey, keySelector, keyComparer);
		}

		private static bool InternalMoveUp<TKey, TItem>(this ITree<TItem> tree, ITree<TItem> root, TKey itemKey, Func<TItem, TKey> keySelector, IComparer<TKey> keyComparer)
		{
			bool first = true;
			bool done = false;
			ITree<TItem> previous = root;
			foreach (ITree<TItem> item in tree)
			{
				// A match on the first node of a chain cannot move up and stops the scan of that
				// chain. A later match swaps places with the previous sibling through MoveNext.
				if (keyComparer.Compare(keySelector.Invoke(item.Value), itemKey) == 0)
				{
					if (first)
					{
						break;
					}

					// For example, with A, B, C, moving up B calls MoveNext on A, and the chain
					// becomes B, A, C.
					done = previous.MoveNext();
				}
				first = false;
				previous = item;
				if (!done && item.HasChild)
				{
					// The child chain starts its own scan with first set to true, so the first
					// child of a node cannot move up past its parent.
					done = item.Child.InternalMoveUp(previous, itemKey, keySelector, keyComparer);
				}

			}

			return done;
		}

		public static bool IsTopLevel<TKey, TItem>(this ITree<TItem> tree, TKey key, Func<TItem, TKey> keySelector, IComparer<TKey> keyComparer)
		{
			// This checks only the root's sibling chain, not any children.
			return tree
				.Any(node => keyComparer.Compare(keySelector.Invoke(node.Value), key) == 0);
		}

		public static bool? IsLeaf<TKey, TItem>(this ITree<TItem> tree, TKey key, Func<TItem, TKey> keySelector, IComparer<TKey> keyComparer)
		{
			bool? leaf = null;

			// The search is the same pre-order search used by FindItem, so null means no node with
			// that key exists.
			ITree<TItem> item = tree.FindItem(key, keySelector, keyComparer);

			if (!object.Equals(item, null))
			{
				// A child node whose value is null counts as no child, so the found node is then
				// reported as a leaf.
				leaf = !item.HasChild;
			}

			return leaf;
		}

		public static bool? IsFirstChild<TKey, TItem>(this ITree<TItem> tree, TKey key, Func<TItem, TKey> keySelector, IComparer<TKey> keyComparer)
		{
			bool? firstChild = null;

			bool first = true;
			foreach (ITree<TItem> item in tree)
			{
				// The result is null when the key is absent, true when it heads its sibling chain,
				// and false otherwise.
				if (keyComparer.Compare(keySelector.Invoke(item.Value), key) == 0)
				{
					firstChild = first;
					break;
				}

				first = false;
				if (item.HasChild)
				{
					// Each child chain tracks its own first flag. For example, if A has children X
					// and Y, X gives true and Y gives false.
					firstChild = item.Child.IsFirstChild(key, keySelector, keyComparer);
					if (firstChild.HasValue)
					{
						break;
					}
				}
			}
			
			return firstChild;
		}

		public static bool HasNext<TKey, TItem>(this ITree<TItem> tree, TKey key, Func<TItem, TKey> keySelector, IComparer<TKey> keyComparer)
		{
			bool hasNext = false;

			ITree<TItem> item = tree.FindItem(key, keySelector, keyComparer);

			if (!object.Equals(item, null))
			{
				// The result is false both when the key is missing and when the node is last in
				// its chain.
				hasNext = item.HasNext;
			}

			return hasNext;
		}

		/// <summary>
		/// This returns the key of the previous sibling, or default(TKey) when the item is first or
		/// not found.
		/// </summary>
		public static TKey PreviousKey<TKey, TItem>(this ITree<TItem> tree, TKey key, Func<TItem, TKey> keySelector, IComparer<TKey> keyComparer)
		{
			return tree.InternalPreviousKey(tree, key, keySelector, keyComparer);
		}

		private static TKey InternalPreviousKey<TKey, TItem>(this ITree<TItem> tree, ITree<TItem> root, TKey key, Func<TItem, TKey> keySelector, IComparer<TKey> keyComparer)
		{
			bool first = true;

			TKey val = default(TKey);

			ITree<TItem> previous = root;
			foreach (ITree<TItem> item in tree)
			{
				if (keyComparer.Compare(keySelector.Invoke(item.Value), key) == 0)
				{
					if (first)
					{
						break;
					}

					val = keySelector.Invoke(previous.Value);
					break;
				}

				previous = item;

				if (item.HasChild)
				{
					// A deeper result overwrites val, and a found key ends the loop.
					val = item.Child.InternalPreviousKey(previous, key, keySelector, keyComparer);
					// default(TKey) stands for not found here, so a previous sibling whose key
					// equals default(TKey) reads as not found and the scan goes on.
					if (!EqualityComparer<TKey>.Default.Equals(val, default(TKey)))
					{
						break;
					}
				}

				first = false;
			}

			return val;
		}

		#endregion Public Methods 

		#region Private Methods (2) 
		private static void InternalTreeAction<TKey, TItem>(ITree<TItem> tree, TKey actionedItemKey, Func<TItem, TKey> keySelector, IComparer<TKey> keyComparer, Action<ITree<TItem>> itemAction )
		{
			ITree<TItem> item = tree.FindItem(actionedItemKey, keySelector, keyComparer);

			if (!object.Equals(item, null))
			{
				// The action runs only on the first match that FindItem returns.
				itemAction.Invoke(item);
			}
		}

		private static bool PromoteActionChild<TKey, TItem>(this ITree<TItem> tree, ITree<TItem> root, TKey key, Func<TItem, TKey> keySelector, IComparer<TKey> keyComparer, Action<ITree<TItem>, ITree<TItem>> nodeAction )
		{
			bool isParent = false;

			foreach (ITree<TItem> node in tree)
			{
				if (keyComparer.Compare(keySelector.Invoke(node.Value), key) == 0)
				{
					// The node is cloned before it is removed, so nodeAction receives the subtree
					// removed from its old place. The parent's Insert then places it right after
					// the parent.
					ITree<TItem> cloneNode = (ITree<TItem>)node.Clone();
					// Remove searches from node, which matches, and runs RemoveNode on it, so node
					// takes on its next sibling's contents or becomes empty.
					node.Remove(key, keySelector, keyComparer);

					nodeAction.Invoke(root, cloneNode);

					isParent = true;

					break;
				}

				// The current node is passed down as root, so a match among its children is
				// inserted after this node.
				ITree<TItem> parentNode = node;
				if (node.HasChild)
				{
					// A match in a deeper chain stops the scan of every outer chain.
					isParent = node.Child.PromoteActionChild(parentNode, key, keySelector, keyComparer, nodeAction);
					if (isParent)
					{
						break;
					}
				}					
			}

			return isParent;
		}

		private static bool DemoteActionChild<TKey, TItem>(this ITree<TItem> tree, TKey key, Func<TItem, TKey> keySelector, IComparer<TKey> keyComparer, Action<ITree<TItem>, ITree<TItem>> nodeAction)
		{
			bool first = true;
			bool done = false;

			ITree<TItem> previousNode = null;
			foreach (ITree<TItem> node in tree)
			{
				if (keyComparer.Compare(keySelector.Invoke(node.Value), key) == 0)
				{
					// done is set even when the match heads its chain and nothing moves, so the
					// outer chains stop searching as well.
					done = true;
					// The first node of a chain has no previous sibling to become a child of, so
					// it is left where it is.
					if (first)
					{
						break;
					}

					ITree<TItem> cloneNode = (ITree<TItem>)node.Clone();
					// RemoveNode runs after the clone is taken, so the clone still has the node's
					// value and child subtree.
					node.RemoveNode();

					nodeAction.Invoke(previousNode, cloneNode);

					break;
				}

				first = false;
				previousNode = node;
				if (node.HasChild)
				{
					// Each child chain starts with first set to true and previousNode set to null,
					// so previousNode is always assigned before nodeAction uses it.
					done = node.Child.DemoteActionChild<TKey, TItem>(key, keySelector, keyComparer, nodeAction);
					if (done)
					{
						break;
					}
				}					
			}

			return done;	
		}
		#endregion Private Methods 

		#endregion Methods 


		/// <summary>
		/// The search is pre-order: a node, then its whole child subtree, then its next sibling. A
		/// match among one node's children is therefore found before a match in a later sibling.
		/// </summary>
		public static ITree<TItem> FindItem<TKey, TItem>(this ITree<TItem> tree, TKey key, Func<TItem, TKey> keySelector, IComparer<TKey> keyComparer)
		{
			ITree<TItem> returnItem = null;
			foreach (ITree<TItem> item in tree)
			{
				if (keyComparer.Compare(keySelector.Invoke(item.Value), key) == 0)
				{
					return item;
				}

				if (item.HasChild)
				{
					// A null result from one child subtree lets the scan go on to the next
					// sibling.
					returnItem = item.Child.FindItem(key, keySelector, keyComparer);
					if (returnItem != null)
					{
						break;
					}						
				}					
			}

			return returnItem;			
		}
	}
}
