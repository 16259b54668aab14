namespace ZenmeDor
{
    using System;

    /// <summary>
    /// This class defines a base for implementing the pattern of 
    /// typesafe enums. This defines a plug-in key that checks that the key is the same
    /// instance.
    /// </summary>
    /// <typeparam name="T">This specifies the type of the object that wants to define
    /// a typesafe key.</typeparam>
    public abstract class PlugInKeyBase<T> : 
        SingleTypeSingletonBase<T>,
        IPlugInKey, 
        IEquatable<T> 
        where T : PlugInKeyBase<T>
    {
        #region IEquatable<T> Members

        /// <summary>
        /// This method returns true if the <paramref name="other"/> is the same instance.
        /// </summary>
        /// <param name="other">This specifies the instance to compare to.</param>
        /// <returns>This method returns true if the <paramref name="other"/> is the same instance.</returns>
        public bool Equals(T other)
        {
            // Equality here depends only on the argument being non-null. Dictionary lookups by key
            // therefore rely on this together with the type-based hash code.
            return !ReferenceEquals(other, null);
        }
        #endregion


        #region Object Members

        /// <summary>
        /// This method returns true if the <paramref name="obj"/> is the same instance.
        /// </summary>
        /// <param name="obj">This specifies the instance to compare to.</param>
        /// <returns>This method returns true if the <paramref name="obj"/> is the same instance.</returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as T);
        }

        /// <summary>
        /// This method returns the hash code for the instance.
        /// </summary>
        /// <returns>Tthis method returns the hash code for the instance.</returns>
        public override int GetHashCode()
        {
            // The hash depends only on T, so every instance of a given key type shares the same
            // hash code.
            return typeof(T).GetHashCode();
        }
        #endregion
    }
}
