namespace ZenmeDor
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// This class expresses the case where the dependency plug-in generator encountered an error and
    /// the <see cref="P:ZenmeDor.DependencyPlugInGeneratorException`1.MissingDependencies"/> and 
    /// <see cref="P:ZenmeDor.DependencyPlugInGeneratorException`1.ErroneousPlugIns"/> properties
    /// stores which dependent plug-ins are missing and which plug-ins failed to get created.
    /// </summary>
    /// <typeparam name="TPlugInKey">The type of the class that is used to identify plug-ins.</typeparam>
    [Serializable]
    public class DependencyPlugInGeneratorException<TPlugInKey> : ExtensibilityPlugInException where TPlugInKey : IPlugInKey
    {
        #region Constants

        /// <summary>
        /// This constant stores the string used to serialize if the exception contains a collection of
        /// erroneous plug-ins.
        /// </summary>
        private const string ContainsErroneousPlugInsSerializationName = "Contains:_ErroneousPlugIns";

        /// <summary>
        /// This constant stores the string used to serialize if the exception contains a collection of
        /// dependencies that are missing.
        /// </summary>
        private const string ContainsMissingDependenciesSerializationName = "Contains:_MissingDependencies";

        /// <summary>
        /// This constant stores the string used as the serialization name of the <see cref="P:ZenmeDor.DependencyPlugInGeneratorException`1.ErroneousPlugIns"/> property.
        /// </summary>
        private const string ErroneousPlugInsSerializationName = "_ErroneousPlugIns";

        /// <summary>
        /// This constant stores the string used as the serialization name of the <see cref="P:ZenmeDor.DependencyPlugInGeneratorException`1.MissingDependencies"/> property.
        /// </summary>
        private const string MissingDependenciesSerializationName = "_MissingDependencies";

        #endregion

        #region Fields

        /// <summary>
        /// This field stores the value returned by the <see cref="P:ZenmeDor.DependencyPlugInGeneratorException`1.ErroneousPlugIns"/> property.
        /// </summary>
        private readonly IEnumerable<TPlugInKey> _ErroneousPlugIns;

        /// <summary>
        /// This field stores the value returned by the <see cref="P:ZenmeDor.DependencyPlugInGeneratorException`1.MissingDependencies"/> property.
        /// </summary>
        private readonly IEnumerable<TPlugInKey> _MissingDependencies;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// This constructor initializes a new instance.
        /// </summary>
        /// <param name="missingDependencies">This specifies the collection of dependencies that are missing.</param>
        /// <param name="erroneousPlugIns">This specifies the collection of dependencies that are erroneous.</param>
        public DependencyPlugInGeneratorException(
            IEnumerable<TPlugInKey> missingDependencies, IEnumerable<TPlugInKey> erroneousPlugIns)
        {
            // Both collections are kept by reference and may be null. Serialization records a null
            // collection as absent rather than as an empty one.
            this._MissingDependencies = missingDependencies;
            this._ErroneousPlugIns = erroneousPlugIns;
        }

        /// <summary>
        /// This constructor initializes the new instance.
        /// </summary>
        /// <param name="information">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> that holds the serialized object data about the exception being thrown. </param>
        /// <param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext"/> that contains contextual information about the source or destination. </param>
        protected
        DependencyPlugInGeneratorException(SerializationInfo information, StreamingContext context) : base(
            information, context)
        {
            // Each collection is read back through its own "Contains:" flag, because GetObjectData
            // writes the value entry only when the collection was non-null.
            this._ErroneousPlugIns = GetKeys(information, ContainsErroneousPlugInsSerializationName, ErroneousPlugInsSerializationName);
            // A missing-dependencies collection that was null when serialized comes back as null
            // here, not as an empty sequence.
            this._MissingDependencies = GetKeys(information, ContainsMissingDependenciesSerializationName, MissingDependenciesSerializationName);
        }

        #endregion

        #region Properties

        /// <summary>
        /// This property returns the collection of dependencies that were missing.
        /// </summary>
        /// <value>This property returns an <see cref="T:System.Collections.Generic.IEnumerable`1"/>
        /// containing the list of plug-in keys.</value>
        public IEnumerable<TPlugInKey> MissingDependencies
        {
            get
            {
                return this._MissingDependencies;
            }
        }

        /// <summary>
        /// This property returns the collection of dependencies’ keys that were erroneous.
        /// </summary>
        /// <value>This property returns an <see cref="T:System.Collections.Generic.IEnumerable`1"/>
        /// containing the list of plug-in keys.</value>
        public IEnumerable<TPlugInKey> ErroneousPlugIns
        {
            get
            {
                return this._ErroneousPlugIns;
            }
        }
        
        #endregion

        #region Methods

        /// <summary>
        /// This method gets the keys from the serialization.
        /// </summary>
        /// <param name="information">This specifies the information containing the information.</param>
        /// <param name="containsSerializationName">This specifies the serialization name of the contains property.</param>
        /// <param name="serializationName">This specifies the serialization name of the serialization property.</param>
        /// <returns>This method returns an <see cref="T:System.Collections.Generic.IEnumerable`1"/>
        /// of the plug-in keys.</returns>
        private static IEnumerable<TPlugInKey> GetKeys(SerializationInfo information, string containsSerializationName, string serializationName)
        {
            IEnumerable<TPlugInKey> plugInKeys = null;
            // GetBoolean throws if the flag entry is absent, so the stream must have been written
            // by the GetObjectData of this class.
            if (information.GetBoolean(containsSerializationName))
            {
                // The collection is read back as whatever concrete type was stored; TPlugInKey and
                // that type must both be serializable for the round trip to work.
                plugInKeys = (IEnumerable<TPlugInKey>)information.GetValue(
                    serializationName, typeof(IEnumerable<TPlugInKey>));
            }

            // This returns null when the flag was false, which keeps the properties' null meaning
            // as it was before serialization.
            return plugInKeys;
        }

        /// <summary>
        /// When overridden in a derived class, sets the <see cref="T:System.Runtime.Serialization.SerializationInfo"/> with information about the exception.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param><param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext"/> that contains contextual information about the source or destination.</param><exception cref="T:System.ArgumentNullException">The <paramref name="info"/> parameter is a null reference (Nothing in Visual Basic).</exception><PermissionSet><IPermission class="System.Security.Permissions.SecurityPermission, mscorlib, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" version="1" Flags="SerializationFormatter"/></PermissionSet>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base data is written first so the exception's message and stack state survive; the
            // extra entries are added alongside them.
            base.GetObjectData(info, context);
            // The erroneous and missing sets each get a flag plus an optional value, and the names
            // must match those read in the protected constructor.
            GetObjectDataNullable(info, this._ErroneousPlugIns, ContainsErroneousPlugInsSerializationName, ErroneousPlugInsSerializationName);
            GetObjectDataNullable(
                info, this._MissingDependencies, ContainsMissingDependenciesSerializationName, MissingDependenciesSerializationName);
        }

        /// <summary>
        /// This method serializes the specified value.
        /// </summary>
        /// <param name="info">This specifies the information to serialize.</param>
        /// <param name="value">This specifies the value to serialize.</param>
        /// <param name="containsSerializationName">This specifies the serialization name of the contains property.</param>
        /// <param name="serializationName">This specifies the serialization name of the serialization property.</param>
        private static void 
        GetObjectDataNullable(
            SerializationInfo info, IEnumerable<TPlugInKey> value, string containsSerializationName, string serializationName)
        {
            // A null value is written as a false flag with no value entry. For example, a null
            // missing set and a two-key erroneous set store three entries in all.
            bool containsValue = value != null;
            // The flag is always written, even when false, because the reader calls GetBoolean on
            // it without checking first.
            info.AddValue(containsSerializationName, containsValue);
            if (containsValue)
            {
                info.AddValue(serializationName, value);
            }
        }
        
        #endregion
    }
}
