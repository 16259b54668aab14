/*
 * Enumerates a node and then its following siblings along Next links, without going into children.
 * The first MoveNext yields the starting node only if it holds a value. Each later call follows
 * Current.Next while HasNext is true, so a null-valued sibling ends the walk.
 */
namespace Elmerio.Product.EventBroker
{
	using System;
	using System.Collections;
	using System.Collections.Generic;

	public class TreeEnumerator<T> : IEnumerator<ITree<T>>
	{
		#region Fields (4) 

		private readonly ITree<T> _Tree;
		private readonly ITree<T> _First;
		private ITree<T> _Current;
		private bool _ReadFirst;
		
		#endregion Fields 

		#region Constructors (1) 

		public TreeEnumerator(ITree<T> tree)
		{
			this._Tree = tree;
			this._First = tree;
		}
		#endregion Constructors 

		#region Properties (1) 

		/// <summary>
		/// Null until the first successful MoveNext, and it keeps the last node after MoveNext
		/// returns false.
		/// </summary>
		public ITree<T> Current
		{
			get { return this._Current; }
		}

		#endregion Properties 

		#region Methods (2) 

		public bool MoveNext()
		{
			bool result = false;

			if (!object.Equals(this._First, null))
			{
				// For a start node without a value, Current stays null, so the next branch also
				// fails and nothing is yielded.
				if (!object.Equals(this._Tree, null) && this._Tree.HasValue && !this._ReadFirst)
				{
					this._Current = this._First;
					this._ReadFirst = true;

					result = true;
				}
				else if (!object.Equals(this._Tree, null) && !object.Equals(this._Current, null) && this._Current.HasNext)
				{
					this._Current = this._Current.Next;
					result = true;
				}
			}

			return result;
		}

		public void Reset()
		{
			// The cleared flag makes the next MoveNext yield the first node again rather than its
			// sibling.
			this._Current = this._First;
			this._ReadFirst = false;
		}

		#endregion Methods 


		public void Dispose()
		{
			
		}

		object IEnumerator.Current
		{
			get { return this.Current; }
		}
	}
}
