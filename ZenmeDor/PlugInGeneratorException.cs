namespace ZenmeDor
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// This class expresses the case where the plug-in generator could not find a plug-in fo the provided
    /// factory information.
    /// </summary>
    /// <typeparam name="TFactoryInfo">This specifies the type of the factory information used by the generation method.</typeparam>
    [Serializable]
    public class PlugInGeneratorException<TFactoryInfo> : ElmerioException
    {
        #region Constants

        /// <summary>
        /// This constant stores serialization of the factory information.
        /// </summary>
        private const string ContainsFactoryInformationSerializationName = "Contains:_FactoryInformation";

        /// <summary>
        /// This constant stores the name used to serialize the factory information.
        /// </summary>
        private const string FactoryInformationSerializationName = "_FactoryInformation";

        /// <summary>
        /// This constant stores the message used when the plug-in could not be found.
        /// </summary>
        private const string PlugInMessage = "Unable to find the plug in, check the FactoryInformation property for more details";

        #endregion

        #region Fields

        /// <summary>
        /// This field stores the factory information for the plug-in.
        /// </summary>
        private readonly TFactoryInfo _FactoryInformation;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// This constructor initializes a new instance.
        /// </summary>
        /// <param name="factoryInformation">This specifies the factory information used to generate
        /// the plug-in.</param>
        public PlugInGeneratorException(TFactoryInfo factoryInformation)
        {
            this._FactoryInformation = factoryInformation;
        }

        /// <summary>
        /// This constructor initializes the new instance.
        /// </summary>
        /// <param name="information">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> that holds the serialized object data about the exception being thrown. </param>
        /// <param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext"/> that contains contextual information about the source or destination. </param>
        protected
        PlugInGeneratorException(SerializationInfo information, StreamingContext context) : base(information, context)
        {
            // The flag guards the read because GetObjectData skips the value entry when the
            // information equals its default.
            TFactoryInfo factoryInfo = default(TFactoryInfo);
            if (information.GetBoolean(ContainsFactoryInformationSerializationName))
            {
                factoryInfo = (TFactoryInfo)information.GetValue(FactoryInformationSerializationName, typeof(TFactoryInfo));
            }

            this._FactoryInformation = factoryInfo;
        }

        #endregion

        #region Properties

        /// <summary>
        /// This property returns the factory information used to generate the plug-in.
        /// </summary>
        /// <value>This property returns the factory info used to generate the plug-in.</value>
        public TFactoryInfo FactoryInformation
        {
            get
            {
                return this._FactoryInformation;
            }
        }

        /// <summary>
        /// This property returns the message that expresses the exception.
        /// </summary>
        /// <value>This property returns a <see cref="T:System.String"/> that specifies the message that
        /// expresses the exception.</value>
        public override string Message
        {
            get
            {
                // The message is a fixed text and does not include the information, which is
                // reached through FactoryInformation instead.
                return PlugInMessage;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// This method serializes the class.
        /// </summary>
        /// <param name="info">This specifies the serialization information to store the object's fields.</param>
        /// <param name="context">This specifies the context of the serialization.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Information equal to default(TFactoryInfo), such as null or zero, is treated as
            // absent and comes back as that default after deserialization.
            bool containsFactoryInformation = !Equals(this._FactoryInformation, default(TFactoryInfo));

            info.AddValue(ContainsFactoryInformationSerializationName, containsFactoryInformation);
            if (containsFactoryInformation)
            {
                // TFactoryInfo must be serializable when non-default, otherwise serializing the
                // exception fails here.
                info.AddValue(FactoryInformationSerializationName, this._FactoryInformation);
            }
        }

        #endregion
    }
}
