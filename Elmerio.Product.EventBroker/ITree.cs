/*
 * Declares a tree of values built from Next links to following siblings and Child links to a first
 * child, with adding, inserting, searching, flattening, walking and removal.
 */
namespace Elmerio.Product.EventBroker
{
	using System;
	using System.Collections;
	using System.Collections.Generic;

	public interface ITree<T> : IEnumerable<ITree<T>>, IEquatable<ITree<T>>, ICloneable, IDisposable
	{
		#region Properties (6) 

		/// <summary>
		/// In Tree, a node holding null counts as empty, and HasNext or HasChild also need the
		/// linked node to hold a value.
		/// </summary>
		bool HasValue { get; }

		T Value { get; set; }

		bool HasNext { get; }

		ITree<T> Next { get; set; }

		bool HasChild { get; }

		ITree<T> Child { get; set; }

		#endregion Properties 

		#region Methods (12) 

		void Add(T item);

		void Add(ITree<T> item);

		void AddChild(T item);

		void AddChild(ITree<T> item);

		void Insert(T item);

		void Insert(ITree<T> item);

		void InsertChild(T item);

		void InsertChild(ITree<T> item);

		void Clear();

		bool Contains(ITree<T> item);

		bool Contains(T item);

		IEnumerable<T> Flatten();

		void Walk(Action<T> visitor);

		void RemoveNode();

		/// <summary>
		/// In Tree, this swaps the node's value and child with its next sibling's, so it returns
		/// false when there is no next sibling.
		/// </summary>
		bool MoveNext();

		#endregion Methods 
	}
}
