// Stand-in for the configuration types of Microsoft.MetadirectoryServices (MIM ECMA2): the parameters the host
// collects on its configuration pages, their definitions and the result of validating them.
namespace Microsoft.MetadirectoryServices
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Security;

    /// <summary>
    /// The kinds of parameter a definition asks the host for.
    /// </summary>
    public enum ConfigParameterType
    {
        String,
        EncryptedString,
        DropDown,
        Divider,
        CheckBox
    }

    /// <summary>
    /// One configuration value the host hands to the management agent.
    /// </summary>
    public class ConfigParameter
    {
        private readonly SecureString _SecureValue;

        /// <summary>
        /// Initialises a plain parameter.
        /// </summary>
        public ConfigParameter(string name, string value)
        {
            if (name == null)
            {
                throw new ArgumentNullException(nameof(name));
            }

            Name = name;
            Value = value;
        }

        /// <summary>
        /// Initialises an encrypted parameter; the value is kept as a read-only copy.
        /// </summary>
        public ConfigParameter(string name, SecureString secureValue)
        {
            if (name == null)
            {
                throw new ArgumentNullException(nameof(name));
            }

            if (secureValue == null)
            {
                throw new ArgumentNullException(nameof(secureValue));
            }

            Name = name;
            IsEncrypted = true;
            _SecureValue = secureValue.Copy();
            _SecureValue.MakeReadOnly();
        }

        /// <summary>
        /// Gets the parameter name (the label of its definition).
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Gets the plain value; null for an encrypted parameter.
        /// </summary>
        public string Value { get; }

        /// <summary>
        /// Gets whether the value is encrypted.
        /// </summary>
        public bool IsEncrypted { get; }

        /// <summary>
        /// Gets a new secure copy of the value, which the caller owns and may dispose.
        /// </summary>
        public SecureString SecureValue
        {
            get
            {
                if (IsEncrypted)
                {
                    return _SecureValue.Copy();
                }

                var secure = new SecureString();
                foreach (var character in Value ?? string.Empty)
                {
                    secure.AppendChar(character);
                }

                return secure;
            }
        }
    }

    /// <summary>
    /// The configuration parameters of a management agent, keyed by name.
    /// </summary>
    public class ConfigParameterKeyedCollection : KeyedCollection<string, ConfigParameter>
    {
        /// <inheritdoc />
        protected override string GetKeyForItem(ConfigParameter item)
        {
            return item.Name;
        }
    }

    /// <summary>
    /// Describes one parameter the host shows on a configuration page.
    /// </summary>
    public class ConfigParameterDefinition
    {
        private ConfigParameterDefinition(string name, ConfigParameterType type, string defaultValue, IList<string> dropDownValues)
        {
            Name = name;
            Type = type;
            DefaultValue = defaultValue;
            DropDownValues = dropDownValues;
        }

        /// <summary>
        /// Gets the parameter name.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Gets the kind of parameter.
        /// </summary>
        public ConfigParameterType Type { get; }

        /// <summary>
        /// Gets the value the host offers before the user changes it.
        /// </summary>
        public string DefaultValue { get; }

        /// <summary>
        /// Gets the choices of a drop-down parameter.
        /// </summary>
        public IList<string> DropDownValues { get; }

        /// <summary>
        /// Creates a text parameter.
        /// </summary>
        public static ConfigParameterDefinition CreateStringParameter(string name, string regex, string defaultValue = "")
        {
            return new ConfigParameterDefinition(name, ConfigParameterType.String, defaultValue, null);
        }

        /// <summary>
        /// Creates a text parameter whose value the host stores encrypted.
        /// </summary>
        public static ConfigParameterDefinition CreateEncryptedStringParameter(string name, string regex, string defaultValue = "")
        {
            return new ConfigParameterDefinition(name, ConfigParameterType.EncryptedString, defaultValue, null);
        }

        /// <summary>
        /// Creates a drop-down parameter.
        /// </summary>
        public static ConfigParameterDefinition CreateDropDownParameter(string name, string[] dropDownValues, bool extensible, string defaultValue)
        {
            return new ConfigParameterDefinition(name, ConfigParameterType.DropDown, defaultValue, dropDownValues);
        }

        /// <summary>
        /// Creates a divider line, which carries no value.
        /// </summary>
        public static ConfigParameterDefinition CreateDividerParameter()
        {
            return new ConfigParameterDefinition(string.Empty, ConfigParameterType.Divider, null, null);
        }

        /// <summary>
        /// Creates a check box parameter, unticked by default.
        /// </summary>
        public static ConfigParameterDefinition CreateCheckBoxParameter(string name)
        {
            return new ConfigParameterDefinition(name, ConfigParameterType.CheckBox, "0", null);
        }
    }

    /// <summary>
    /// The result of validating the parameters of one page.
    /// </summary>
    public class ParameterValidationResult
    {
        /// <summary>
        /// Initialises a successful result.
        /// </summary>
        public ParameterValidationResult()
            : this(ParameterValidationResultCode.Success, string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// Initialises a result with its code, message and the offending parameter.
        /// </summary>
        public ParameterValidationResult(ParameterValidationResultCode code, string errorMessage, string errorParameter)
        {
            Code = code;
            ErrorMessage = errorMessage;
            ErrorParameter = errorParameter;
        }

        /// <summary>
        /// Gets the outcome.
        /// </summary>
        public ParameterValidationResultCode Code { get; }

        /// <summary>
        /// Gets the message shown for a failure.
        /// </summary>
        public string ErrorMessage { get; }

        /// <summary>
        /// Gets the name of the parameter that failed.
        /// </summary>
        public string ErrorParameter { get; }
    }
}
