namespace ZenmeDor
{
    using System.Collections.Generic;

    /// <summary>
    /// This class is a <see cref="Stack{T}"/> seen through <see cref="IStack{T}"/>.
    /// </summary>
    /// <typeparam name="T">The type of the items.</typeparam>
    public class GenericStack<T> : Stack<T>, IStack<T>
    {
        /// <summary>
        /// This constructor initializes a new, empty stack.
        /// </summary>
        public GenericStack()
        {
        }

        /// <summary>
        /// This constructor initializes a new stack holding the specified items, the last on top.
        /// </summary>
        /// <param name="collection">The items.</param>
        public GenericStack(IEnumerable<T> collection)
            : base(collection)
        {
        }
    }
}
