namespace Elmerio.Product.EventBroker
{
	using System;
	using System.Linq;
	using System.Collections;
	using System.Collections.Generic;

	/// <summary>
	/// Each node holds a value, a link to its next sibling and a link to its first child. A node
	/// whose value is null counts as empty, and the Has* checks treat an empty linked node the same
	/// as no link.
	/// </summary>
	public class Tree<T> : ITree<T>
	{
		#region Fields (3) 
		ITree<T> _Child;
		ITree<T> _Next;
		T _Value;
		#endregion Fields 

		#region Constructors (2) 
		/// <summary>
		/// Initializes a new instance of the Tree class.
		/// </summary>
		public Tree()
		{
		}

		/// <summary>
		/// Initializes a new instance of the Tree class.
		/// </summary>
		/// <param name="value"></param>
		public Tree(T value)
		{
			this._Value = value;
		}

		/// <summary>
		/// Initializes a new instance of the Tree class.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="next"></param>
		/// <param name="child"></param>
		public Tree(T value, ITree<T> next, ITree<T> child)
		{
			this._Value = value;
			this._Next = next;
			this._Child = child;
		}
		#endregion Constructors 

		#region Methods (10) 

		#region Public Methods (27) 

		/// <summary>
		/// Adds the specified item.
		/// </summary>
		/// <param name="item">The item.</param>
		public void Add(T item)
		{
			Add(new Tree<T>(item));
		}

		/// <summary>
		/// Adds the specified item.
		/// </summary>
		/// <param name="item">The item.</param>
		public void Add(ITree<T> item)
		{
			// An empty node takes over the added node's value and links in place, so the first Add
			// on a new tree fills the root itself instead of chaining behind it.
			if (!this.HasValue)
			{
				this._Value = item.Value;
				this._Next = item.Next;
				this._Child = item.Child;
			}
			else
			{
				// The enumerator walks only the sibling chain, so the item is appended after the
				// last sibling at this level and never under a child.
				foreach (ITree<T> t in this)
				{
					if (!t.HasNext)
					{
						t.Next = item;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Inserts the specified item.
		/// </summary>
		/// <param name="item">The item.</param>
		public void Insert(T item)
		{
			Insert(new Tree<T>(item));
		}

		/// <summary>
		/// Inserts the specified item.
		/// </summary>
		/// <param name="item">The item.</param>
		public void Insert(ITree<T> item)
		{
			if (!this.HasValue || !this.HasNext)
			{
				Add(item);
			}
			else
			{
				// The old sibling chain is cloned and unlinked (not disposed: the clone shares its
				// values), then hung after the last node of the inserted chain. The item therefore
				// sits directly after this node and the old siblings follow it.
				ITree<T> next = (ITree<T>)this.Next.Clone();
				this.Next = null;
				item.Last().Add(next);
				Add(item);
			}
		}

		/// <summary>
		/// Inserts the specified item.
		/// </summary>
		/// <param name="item">The item.</param>
		public void InsertChild(ITree<T> item)
		{
			if (!this.HasValue || !this.HasChild)
			{
				AddChild(item);
			}
			else
			{
				// This works like Insert but on the child chain: the item becomes the first child
				// and the old children follow after its last node.
				ITree<T> child = (ITree<T>)this.Child.Clone();
				this.Child = null;
				item.Last().Add(child);
				AddChild(item);
			}
		}

		public void InsertChild(T item)
		{
			InsertChild(new Tree<T>(item));
		}

		public void AddChild(T item)
		{
			AddChild(new Tree<T>(item));
		}

		/// <summary>
		/// Adds the child.
		/// </summary>
		/// <param name="item">The item.</param>
		public void AddChild(ITree<T> item)
		{
			if (this.HasChild)
			{
				this._Child.Add(item);
			}
			else
			{
				this._Child = item;
			}
		}

		/// <summary>
		/// Clears this instance.
		/// </summary>
		public void Clear()
		{
			this.Dispose();
		}

		/// <summary>
		/// Checks if a T value contains another T value
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public bool Contains(ITree<T> item)
		{
			bool result = false;

			foreach (ITree<T> node in this)
			{
				if (item.Equals(node))
				{
					result = true;
					break;
				}
				else if (node.HasChild)
				{
					result = node.Child.Contains(item);
					if (result)
					{
						break;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Checks if a T value contains another T value
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public bool Contains(T item)
		{
			bool result = false;

			result = this.HasValue && this.Value.Equals(item);
			if (result)
			{
				return true;
			}

			result = this.HasNext && this._Next.Contains(item);
			if (result)
			{
				return true;
			}

			result = this.HasChild && this._Child.Contains(item);
			return result;                
		}

		/// <summary>
		/// Flattens this instance.
		/// </summary>
		/// <returns></returns>
		public IEnumerable<T> Flatten()
		{
			return FlattenNext(this);
		}

		/// <summary>
		/// The order is depth-first: a node's value, then all of its later siblings and their
		/// subtrees, and only then its own children. It is not a pre-order walk.
		/// </summary>
		private static IEnumerable<T> FlattenNext(ITree<T> tree)
		{
			List<T> values = new List<T>();
			if (tree.HasValue)
			{
				values.Add(tree.Value);
			}

			if (tree.HasNext)
			{
				IEnumerable<T> next = FlattenNext(tree.Next);
				values.AddRange(next);
			}

			if (tree.HasChild)
			{
				IEnumerable<T> child = FlattenNext(tree.Child);
				values.AddRange(child);
			}

			return values;
		}

		/// <summary>
		/// Walks the specified node and performs the visitor for each item in next and child, does not yet check for circular references!
		/// </summary>
		/// <param name="visitor">The visitor.</param>
		public void Walk(Action<T> visitor)
		{
			// This visits nodes in the same order as Flatten. It recurses on both next and child,
			// so a long sibling chain deepens the stack by one frame per sibling.
			if (this.HasValue)
			{
				visitor(this.Value);
			}

			if (this.HasNext)
			{
				this.Next.Walk(visitor);
			}

			if (this.HasChild)
			{
				this.Child.Walk(visitor);
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance has value.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance has value; otherwise, <c>false</c>.
		/// </value>
		public bool HasValue
		{
			// The value is boxed, so for a value type it is never null and HasValue is always
			// true.
			get { return !object.Equals(this.Value, null); }
		}

		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		/// <value>The value.</value>
		public T Value
		{
			get { return this._Value; }
			set { this._Value = value; }
		}

		/// <summary>
		/// Gets a value indicating whether this instance has next.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance has next; otherwise, <c>false</c>.
		/// </value>
		public bool HasNext
		{
			get { return !object.Equals(this.Next, null) && this.Next.HasValue; }
		}

		/// <summary>
		/// Gets or sets the next.
		/// </summary>
		/// <value>The next.</value>
		public ITree<T> Next
		{
			get { return this._Next; }
			set { this._Next = value; }
		}

		/// <summary>
		/// Gets a value indicating whether this instance has child.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance has child; otherwise, <c>false</c>.
		/// </value>
		public bool HasChild
		{
			get { return !object.Equals(this.Child, null) && this.Child.HasValue; }
		}

		/// <summary>
		/// Gets or sets the child.
		/// </summary>
		/// <value>The child.</value>
		public ITree<T> Child
		{
			get { return this._Child; }
			set { this._Child = value; }
		}

		public IEnumerator<ITree<T>> GetEnumerator()
		{
			return new TreeEnumerator<T>(this);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		public bool MoveNext()
		{
			bool result = false;
			if (this.HasNext)
			{
				// This swaps this node with its next sibling by copying the contents: this node
				// takes the sibling's value, and a copy of its old self is linked after it.
				// Callers that hold a reference to this object see the new value.
				ITree<T> next = (ITree<T>)this.Next.Clone();
				ITree<T> empty = (ITree<T>)this.Clone();
				empty.Next = next.Next;
				this.Next = null;
				// This node's own child stays with the copy of its old self; the next sibling's
				// child moves up with the sibling's value.
				if (this.HasChild)
				{
					this.Child = null;
				}
				this.Value = next.Value;
				this.Child = next.Child;
				this.Next = empty;

				result = true;
			}

			return result;
		}

		public void RemoveNode()
		{
			if (this.HasNext)
			{
				// The next sibling is cloned and unlinked before Dispose clears this node, so the
				// values the clone shares are not disposed. This node then takes on the sibling's
				// contents, so a reference to it now points at the following node. This node's own
				// child subtree is disposed along with it.
				ITree<T> next = (ITree<T>)this.Next.Clone();
				this.Next = null;
				this.Dispose();
				this.Value = next.Value;
				if (next.HasNext)
				{
					this.Next = next.Next;
				}

				if (next.HasChild)
				{
					this.Child = next.Child;
				}
			}
			else
			{
				// When there is no next sibling, the node is emptied in place rather than
				// unlinked. It stays in its parent's chain with a null value.
				this.Dispose();
			}
		}

		#endregion Public Methods 

		#region Interface Implementations (3) 

		#region IEquatable<ITree<T>> Members

		public bool Equals(ITree<T> other)
		{
			bool result = false;

			result = object.Equals(this.Value, other.Value);
			if (!result)
			{
				return false;
			}

			result = EqualityComparer<ITree<T>>.Default.Equals(this._Next, other.Next);
			if (!result)
			{
				return false;
			}

			result = EqualityComparer<ITree<T>>.Default.Equals(this._Child, other.Child);
			return result;
			
		}

		#endregion

		#region ICloneable Members

		/// <summary>
		/// This makes a deep copy of the next and child links. The value itself is shared, not
		/// copied.
		/// </summary>
		public object Clone()
		{
			ITree<T> next = this._Next == null ? null : (ITree<T>)this._Next.Clone();
			ITree<T> child = this._Child == null ? null : (ITree<T>)this._Child.Clone();
			return new Tree<T>(this._Value, next, child);
		}

		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			// The subtrees are disposed before the links are cleared. Any IDisposable values
			// anywhere below are disposed too.
			if (this.HasNext)
			{
				this._Next.Dispose();
			}

			if (this.HasChild)
			{
				this._Child.Dispose();
			}

			if (this.HasValue)
			{
				IDisposable id = this.Value as IDisposable;
				if (id != null)
				{
					id.Dispose();
				}
			}

			this._Value = default(T);
			this._Next = null;
			this._Child = null;
		}

		#endregion

		#endregion Interface Implementations 

		#endregion Methods 
	}
	}
