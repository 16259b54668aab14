/*
 * Builds an EntitySchemaFieldValidatorInformation from an optional XML block. CreateComponent
 * looks up five settings by local name. Read finds each one as a descendant element, or else as an
 * attribute. ReadInteger parses the three count and length settings, so a setting that is missing
 * or can't be parsed stays null.
 */
namespace Elmerio.Product.IdentityBroker
{
    using System.Linq;
    using System.Xml.Linq;

    /// <summary>
    /// Reads a field's validator settings from its extended configuration (elements or attributes
    /// named after the settings).
    /// </summary>
    public class EntitySchemaFieldValidatorInformationFactory
    {
        /// <summary>
        /// Reads the validator settings; a missing configuration gives empty settings.
        /// </summary>
        public EntitySchemaFieldValidatorInformation CreateComponent(XElement extendedConfiguration)
        {
            var information = new EntitySchemaFieldValidatorInformation();
            // A null block gives back the object with its properties at their defaults; the caller
            // never gets null.
            if (extendedConfiguration == null)
            {
                return information;
            }

            information.MinValue = Read(extendedConfiguration, "MinValue");
            information.MaxValue = Read(extendedConfiguration, "MaxValue");
            information.MaxLength = ReadInteger(extendedConfiguration, "MaxLength");
            information.MinCount = ReadInteger(extendedConfiguration, "MinCount");
            information.MaxCount = ReadInteger(extendedConfiguration, "MaxCount");
            return information;
        }

        private static string Read(XElement configuration, string name)
        {
            // Matching uses only the local name, so namespaces are ignored, and Descendants leaves
            // out the block itself. The first match in document order wins, an element wins over
            // an attribute, and an empty element gives "", not null.
            var element = configuration.Descendants().FirstOrDefault(descendant => descendant.Name.LocalName == name);
            if (element != null)
            {
                return element.Value;
            }

            var attribute = configuration.DescendantsAndSelf().Attributes().FirstOrDefault(candidate => candidate.Name.LocalName == name);
            return attribute == null ? null : attribute.Value;
        }

        private static int? ReadInteger(XElement configuration, string name)
        {
            int value;
            // Null, "abc" and "99999999999" (past the int range) all fail TryParse and give null;
            // "25" gives 25.
            return int.TryParse(Read(configuration, name), out value) ? value : (int?)null;
        }
    }
}
