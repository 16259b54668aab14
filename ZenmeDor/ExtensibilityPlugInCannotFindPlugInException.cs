namespace ZenmeDor
{
    using System;
    using System.IO;
    using System.Runtime.Serialization;

    /// <summary>
    /// This exception expresses the case where the extensibility plug-in coordinator could not find a plug-in
    /// with the specified name.
    /// </summary>
    [Serializable]
    public class ExtensibilityPlugInCannotFindPlugInException : ExtensibilityPlugInException
    {
        #region Constants

        /// <summary>
        /// This constant stores the name used in the serialization of the extensibility file property.
        /// </summary>
        private const string _ExtensibilityFileSerializationName = "_ExtensibilityFile";

        /// <summary>
        /// This constant stores the name used in the serialization of the factory name property.
        /// </summary>
        private const string _FactoryNameSerializationName = "_FactoryName";

        /// <summary>
        /// This constant stores the message.
        /// </summary>
        private const string _MessageFormat =
            "The extensibility plug-in coordinator could not find the {0} plug-in of the type {1} as defined in the file {2}.";

        /// <summary>
        /// This constant stores the name used in the serialization of the type name property.
        /// </summary>
        private const string _TypeNameSerializationName = "_TypeName";

        #endregion

        #region Fields

        /// <summary>
        /// This field stores the extensibility plug-in file where the plug-in was defined.
        /// </summary>
        private readonly FileInfo _ExtensibilityFile;

        /// <summary>
        /// This field stores the name of the plug-in.
        /// </summary>
        private readonly string _FactoryName;

        /// <summary>
        /// This field stores the name of the type.
        /// </summary>
        private readonly string _TypeName;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// This constructor initializes a new instance.
        /// </summary>
        /// <param name="factoryName">This specifies the name of the factory (plug-in).</param>
        /// <param name="typeName">This specifies the name of the type that was expected to implement the plug-in.</param>
        /// <param name="extensibilityFile">
        /// This specifies the extensibility plug-in file where the plug-in was defined.
        /// </param>
        public ExtensibilityPlugInCannotFindPlugInException(
            string factoryName, string typeName, FileInfo extensibilityFile)
        {
            // All three arguments are checked because Message formats each of them. A null here
            // would leave an exception that cannot describe itself.
            if (factoryName == null)
            {
                throw new ArgumentNullException("factoryName");
            }

            if (typeName == null)
            {
                throw new ArgumentNullException("typeName");
            }

            if (extensibilityFile == null)
            {
                throw new ArgumentNullException("extensibilityFile");
            }

            // The file is kept as a FileInfo, not a path string. It is serialized as an object and
            // formatted through its ToString in Message.
            this._FactoryName = factoryName;
            this._TypeName = typeName;
            this._ExtensibilityFile = extensibilityFile;
        }

        /// <summary>
        /// This constructor initializes the new instance.
        /// </summary>
        /// <param name="information">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> that holds the serialized object data about the exception being thrown. </param>
        /// <param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext"/> that contains contextual information about the source or destination. </param>
        protected
        ExtensibilityPlugInCannotFindPlugInException(SerializationInfo information, StreamingContext context) : base(
            information, context)
        {
            // These names must match the ones written in GetObjectData; a missing entry makes
            // GetString or GetValue throw during deserialization.
            this._FactoryName = information.GetString(_FactoryNameSerializationName);
            this._TypeName = information.GetString(_TypeNameSerializationName);
            // FileInfo is serializable, so it is stored whole rather than rebuilt from a path.
            this._ExtensibilityFile = (FileInfo)information.GetValue(
                _ExtensibilityFileSerializationName, typeof(FileInfo));
        }

        #endregion

        #region Properties

        /// <summary>
        /// This property returns the extensibility plug-in file where the plug-in was defined.
        /// </summary>
        /// <value>This property returns a <see cref="T:System.IO.FileInfo"/> that specifies the
        /// extensibility plug-in file where the plug-in was defined.</value>
        public FileInfo ExtensibilityFile
        {
            get
            {
                return this._ExtensibilityFile;
            }
        }

        /// <summary>
        /// This property returns the name of the plug-in that could not be loaded.
        /// </summary>
        /// <value>This property returns a <see cref="T:System.String"/> that returns the name of
        /// plug-in that could not be loaded.</value>
        public string FactoryName
        {
            get
            {
                return this._FactoryName;
            }
        }

        /// <summary>
        /// This property returns the name of the type that could not be found when loading the plug-in.
        /// </summary>
        /// <value>This property returns a <see cref="T:System.String"/> that returns the name of the
        /// type that could not be loaded.</value>
        public string TypeName
        {
            get
            {
                return this._TypeName;
            }
        }

        /// <summary>
        /// This property returns a message that describes the current exception.
        /// </summary>
        /// <value>This property returns a <see cref="T:System.String"/> that specifies the message of the exception.</value>
        public override string Message
        {
            get
            {
                // The message is built on every read from the three stored values instead of being
                // passed to the base constructor. It therefore survives serialization only because
                // those values are serialized too.
                return string.Format(
                    _MessageFormat, this._FactoryName, this._TypeName, this._ExtensibilityFile);
            }
        }
            
        #endregion

        #region Methods

        /// <summary>
        /// When overridden in a derived class, sets the <see cref="T:System.Runtime.Serialization.SerializationInfo"/> with information about the exception.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param><param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext"/> that contains contextual information about the source or destination.</param><exception cref="T:System.ArgumentNullException">The <paramref name="info"/> parameter is a null reference (Nothing in Visual Basic).</exception><PermissionSet><IPermission class="System.Security.Permissions.SecurityPermission, mscorlib, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" version="1" Flags="SerializationFormatter"/></PermissionSet>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base data comes first; the three fields follow under the names the protected
            // constructor reads back.
            base.GetObjectData(info, context);
            info.AddValue(_FactoryNameSerializationName, this._FactoryName);
            info.AddValue(_TypeNameSerializationName, this._TypeName);
            info.AddValue(_ExtensibilityFileSerializationName, this._ExtensibilityFile);
        }
        
        #endregion
    }
}
