namespace ZenmeDor
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.Contracts;

    /// <summary>
    /// This class defines an simple way to access the plug-in associated with 
    /// the <typeparamref name="TKey"/> defined by the derived class.
    /// </summary>
    /// <typeparam name="TKey">This specifies the type of key used to identify the plug-in.</typeparam>
    /// <typeparam name="TPlugIn">This specifies the type of plug-in returned by the accessor.</typeparam>
    /// <typeparam name="TBaseKey">This specifies the base class of the plug-in key.</typeparam>
    /// <typeparam name="TBasePlugIn">This specifies the base class of the plug-in.</typeparam>
    public abstract class PlugInAccessor<TKey, TPlugIn, TBaseKey, TBasePlugIn>
        where TKey : TBaseKey
        where TPlugIn : TBasePlugIn
        where TBaseKey : IPlugInKey
    {
        #region Fields

        /// <summary>
        /// This field stores a read-only view of the internal plug-in dictionary that
        /// stores all the plugs in this partial gereator.
        /// </summary>
        private readonly IDictionary<TBaseKey, TBasePlugIn> _PlugInsDictionary;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// This constructor initializes a new instance.
        /// </summary>
        /// <param name="plugInsDictionary">This specifies the dictionary of plug-ins to use for the accessor.</param>
        protected PlugInAccessor(IDictionary<TBaseKey, TBasePlugIn> plugInsDictionary)
        {
            // Only null is rejected; whether the dictionary contains Key is not checked until
            // PlugIn is read.
            if (plugInsDictionary == null)
            {
                throw new ArgumentNullException("plugInsDictionary");
            }

            this._PlugInsDictionary = plugInsDictionary;
        }

        #endregion

        #region Properties

        /// <summary>
        /// This property exposes the plug-in dictionary as a read-only dictionary for derived
        /// classes.
        /// </summary>
        /// <value>This property returns an <see cref="T:System.Collections.Generic.IDictionary`2"/>
        /// containing the exposed plug-in dictionary.</value>
        protected IDictionary<TBaseKey, TBasePlugIn> PlugInsDictionary
        {
            get
            {
                return this._PlugInsDictionary;
            }
        }

        /// <summary>
        /// This property returns the plug-in associated with the <see cref="P:ZenmeDor.PlugInAccessor`4.Key"/>.
        /// </summary>
        /// <value>This property returns the <typeparamref name="TPlugIn"/> located
        /// in the base dictionary with the key returned by the <see cref="P:ZenmeDor.PlugInAccessor`4.Key"/>.</value>
        /// <exception cref="T:System.Collections.Generic.KeyNotFoundException">
        /// Thrown if the <see cref="P:ZenmeDor.PlugInAccessor`4.Key"/> is not in the underlying dictionary. 
        /// </exception>
        public TPlugIn PlugIn
        {
            get
            {
                // The lookup throws KeyNotFoundException when Key is absent. The cast to TPlugIn
                // throws InvalidCastException when the stored value is some other TBasePlugIn.
                return (TPlugIn)this._PlugInsDictionary[this.Key];
            }
        }

        /// <summary>
        /// This property is implemented in the derived classes and returns the plug-in key. 
        /// </summary>
        /// <value>This property returns the <typeparamref name="TKey"/> to be used as index when looking 
        /// up the plug-in.</value>
        protected abstract TKey Key
        {
            get;
        }

        #endregion
    }
}
