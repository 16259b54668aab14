#region Using Directives

using System;
using System.IO;
using System.Linq;

#endregion

namespace ZenmeDor.IO
{
    /// <summary>
    /// Concrete class to represent an LDAP attribute description.
    /// </summary>
    public class LdapAttributeDescription : ILdapAttributeDescription
    {
        private const string CnAttribute = "cn";
        private const string OAttribute = "o";
        private const string ObjectClassAttribute = "objectClass";
        private const string SnAttribute = "sn";

        #region Private static variable Declarations

        // ReSharper disable InconsistentNaming
        private static readonly ILdapAttributeDescription CnAttributeDescription;
        // ReSharper restore InconsistentNaming

        private const string FirstCharacter = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";
        private static readonly char[] FirstCharacters = FirstCharacter.ToCharArray();
        private static readonly ILdapAttributeDescription ObjectClassDescription;
        private static readonly ILdapAttributeDescription ODescription;

        // ReSharper disable InconsistentNaming
        private static readonly ILdapAttributeDescription SnAttributeDescription;
        // ReSharper restore InconsistentNaming

        private const string SubsequentCharacter
            = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789-";
        private static readonly char[] SubsequentCharacters = SubsequentCharacter.ToCharArray();

        /// <summary>
        /// This index selects the fallback first letter that StripInvalidCharacters adds when the
        /// cleaned name cannot start a valid name.
        /// </summary>
        private const int DefaultFirstCharacterIndex = 43;

        #endregion

        #region Private Declarations

        private readonly string _AttributeName;

        #endregion

        #region Static Constructor

        /// <summary>
        /// The shared cn, sn, objectClass and o instances are built once through the validating
        /// constructor.
        /// </summary>
        static LdapAttributeDescription()
        {
            CnAttributeDescription = new LdapAttributeDescription(CnAttribute);
            SnAttributeDescription = new LdapAttributeDescription(SnAttribute);
            ObjectClassDescription = new LdapAttributeDescription(ObjectClassAttribute);
            ODescription = new LdapAttributeDescription(OAttribute);
        }

        #endregion
        #region Public Constructors

        /// <summary>
        /// Constructor that sets the <PARAMREF Name="attributeName"/>. Ideal for use by conversions.
        /// </summary>
        /// <param name="attributeName">The attribute name.</param>
        public LdapAttributeDescription(string attributeName)
        {
            if (attributeName == null)
            {
                throw new ArgumentNullException("attributeName");
            }
            if (attributeName == string.Empty)
            {
                throw new ArgumentException(LDIFResources.MustNotBeZeroLengthMessage, "attributeName");
            }

            // Names must start with an ASCII letter and continue with letters, digits or '-'.
            if (IsInvalidLdapAttributeName(attributeName))
            {
                throw InvalidAttributeNameExceptionHelper(attributeName);
            }

            _AttributeName = attributeName;
        }

        #endregion
        #region Properties

        /// <summary>
        /// Gets a LDAP attribute write component for a common name string (cn).
        /// </summary>
        /// <value>A string representing an attribute description to use in an LDIF for use with common LDAP
        /// common name (cn) attributes.</value>
        /// <seealso cref="ILdapAttributeDescription"/>
        public static ILdapAttributeDescription CN
        {
            get { return CnAttributeDescription; }
        }

        /// <summary>
        /// Gets a LDAP attribute write component for a surname string (sn).
        /// </summary>
        /// <value>A string representing an attribute description to use in an LDIF for use with common LDAP
        /// common surname (sn) attributes.</value>
        /// <seealso cref="ILdapAttributeDescription"/>
        public static ILdapAttributeDescription SN
        {
            get { return SnAttributeDescription; }
        }

        /// <summary>
        /// Gets a LDAP attribute write component for an objectClass attribute.
        /// </summary>
        /// <value>A string representing an attribute description to use in an LDIF for use with common LDAP
        /// objectClass attributes.</value>
        /// <seealso cref="ILdapAttributeDescription"/>
        public static ILdapAttributeDescription ObjectClass
        {
            get { return ObjectClassDescription; }
        }

        /// <summary>
        /// Gets a LDAP attribute write component for an organization (o) attribute.
        /// </summary>
        /// <value>A string representing an attribute description to use in an LDIF for use with common LDAP
        /// organization (o) attributes.</value>
        /// <seealso cref="ILdapAttributeDescription"/>
        public static ILdapAttributeDescription O
        {
            get { return ODescription; }
        }

        #endregion

        #region ILdapAttributeDescription Members

        /// <summary>
        /// Gets the attribute name for this LDAP attribute description.
        /// </summary>
        /// <value>The attrubute name.</value>
        public string AttributeName
        {
            get { return _AttributeName; }
        }

        #endregion

        #region ILDIFComponent Members

        /// <summary>
        /// Writes the LDIF component of a parent LDIF object.
        /// </summary>
        /// <param name="writer">The LDIF writer.</param>
        public void WriteComponent(TextWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            writer.Write(_AttributeName);
        }

        #endregion

        public static bool IsInvalidLdapAttributeName(string attributeName)
        {
            // The first character is read without a length check, so an empty name throws here;
            // the constructor rejects empty names before calling this.
            if (FirstCharacters.Contains(attributeName[0]))
            {
                return attributeName.Skip(1).Any(character => !SubsequentCharacters.Contains(character));
            }

            return true;
        }

        public static string StripInvalidCharacters(string attributeName)
        {
            // This filter uses the wider set that also allows digits and '-', so a leading digit
            // can survive it.
            var filteredName = new string(attributeName
                    .Where(character => SubsequentCharacter.Contains(character))
                    .ToArray());

            if (filteredName.Length > 0 && FirstCharacters.Contains(filteredName[0]))
            {
                return filteredName;
            }

            // A name that is empty or starts with a digit or '-' after filtering gets a fixed
            // letter in front: "9x" becomes that letter followed by "9x". A null argument throws.
            return string.Concat(FirstCharacter[DefaultFirstCharacterIndex].ToString(), filteredName);
        }

        #region Private Support Methods

        private static ArgumentException InvalidAttributeNameExceptionHelper(string attributeName)
        {
            return new ArgumentException(
                string.Format(LDIFResources.InvalidAttributeNameMessageTemplate, attributeName),
                "attributeName");
        }

        #endregion
    }
}
