/*
 * Combines several license validators so that a license passes only when every one of them passes,
 * and stores the group as nested XML. ValidateLicense and Description walk the list in enumeration
 * order, and the first validator that throws stops the check. ReadXml rebuilds the list: for each
 * entry it reads the ValidatorType attribute, asks
 * ElmerioLicenseBase<T>.CreateValidatorFromTypeName for a matching instance, and hands the reader
 * to that instance's own ReadXml. An instance made with the parameterless constructor has a null
 * list until ReadXml runs, so ReadXml must come before any other member is used.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ZenmeDor
{
    public class BooleanAndLicenseValidator<T> : ILicenseValidator<T>, IXmlSerializable
        where T : ElmerioLicenseBase<T>
    {


        public const string LicenseTypeName = "and";
        private const string ConditionJoiner = "; ";
        private const string NoConditionsMessage = "No conditions";
        private const string SubValidatorsElementName = "subvalidators";
        private IEnumerable<ILicenseValidator<T>> _LicenseValidators;

        /// <summary>
        /// A null list is rejected, but an empty list is accepted. With an empty list, any non-null
        /// license passes and Description returns "No conditions".
        /// </summary>
        public BooleanAndLicenseValidator(IEnumerable<ILicenseValidator<T>> licenseValidators)
        {
            if (licenseValidators == null)
            {
                throw new ArgumentNullException("licenseValidators");
            }
            _LicenseValidators = licenseValidators;

        }

        public BooleanAndLicenseValidator()
        {
        }

        public IEnumerable<ILicenseValidator<T>> LicenseValidators
        {
            get { return _LicenseValidators; }
        }

        #region ILicenseValidator<T> Members

        public string TypeName
        {
            get { return LicenseTypeName; }
        }

        public void ValidateLicense(T license, Type type, object instance)
        {
            // The null check runs before any sub-validator, so a null license is rejected even
            // when the list is empty.
            if (license == null)
            {
                throw new ArgumentNullException("license");
            }
            // Sub-validators are not caught individually. The first ElmerioLicenseException ends
            // the loop, and the validators after it are never run.
            foreach (ILicenseValidator<T> licenseValidator in LicenseValidators)
            {
                licenseValidator.ValidateLicense(license, type, instance);
            }
        }

        public string Description
        {
            get
            {
                var subValidatorDescriptions = new List<string>();
                foreach (ILicenseValidator<T> validator in LicenseValidators)
                {
                    subValidatorDescriptions.Add(validator.Description);
                }
                string result;
                // Descriptions are joined with "; ". For example, "Maximum CPU device count of 2"
                // and "No restrictions" become "Maximum CPU device count of 2; No restrictions".
                if (subValidatorDescriptions.Count > 0)
                {
                    string[] array = subValidatorDescriptions.ToArray();
                    result = string.Join(ConditionJoiner, array);
                }
                else
                {
                    result = NoConditionsMessage;
                }
                return result;
            }
        }

        #endregion

        #region IXmlSerializable implementation

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // Consumes the wrapper element that the enclosing serializer wrote around this
            // validator. WriteXml writes only the content inside that wrapper.
            reader.ReadStartElement();
            //When true _XmlReader.ReadStartElement(SubValidatorsElementName) will read the entire single element and cause the code to fail.
            //Thus taking this extra bit of code to verify the flag and act accordingly.
            bool isEmpty = reader.IsEmptyElement;
            reader.ReadStartElement(SubValidatorsElementName);

            IList<ILicenseValidator<T>> licenseValidators = new List<ILicenseValidator<T>>();
            if (isEmpty == false)
            {
                // MoveToContent at the end of each pass skips whitespace, so this check sees
                // either the next LicenseValidator element or the closing subvalidators tag.
                while (reader.NodeType != XmlNodeType.EndElement)
                {
                    // The attribute has to be read while the reader is still on the outer
                    // LicenseValidator start tag. After ReadStartElement, the reader has moved
                    // past it.
                    string validatorType = reader.GetAttribute("ValidatorType");
                    reader.ReadStartElement("LicenseValidator");
                    // The name must match the TypeName that WriteXml stored for that validator.
                    // Otherwise the factory cannot produce the right class.
                    ILicenseValidator<T> subValidator = CreateValidatorFromTypeName(validatorType);
                    // The sub-validator's ReadXml consumes the inner LicenseValidator element
                    // written by WriteXml, so the outer element is closed on the next line.
                    subValidator.ReadXml(reader);
                    reader.ReadEndElement();
                    licenseValidators.Add(subValidator);
                    reader.MoveToContent();
                }
                reader.ReadEndElement();
            }
            _LicenseValidators = licenseValidators;
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(SubValidatorsElementName);
            foreach (ILicenseValidator<T> validator in LicenseValidators)
            {
                writer.WriteStartElement("LicenseValidator");
                writer.WriteAttributeString("ValidatorType", validator.TypeName);
                // This inner element is the wrapper that each sub-validator's ReadXml expects to
                // consume with its parameterless ReadStartElement.
                writer.WriteStartElement("LicenseValidator");
                validator.WriteXml(writer);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        private static ILicenseValidator<T> CreateValidatorFromTypeName(string validatorType)
        {
                return ElmerioLicenseBase<T>.CreateValidatorFromTypeName(validatorType);
        }

        #endregion
    }
}
