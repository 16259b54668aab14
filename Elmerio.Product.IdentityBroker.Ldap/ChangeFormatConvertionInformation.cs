/*
 * Two read-only holders for one parsed change-log entry behind the same interface: field name,
 * separator, new value and old value. ChangeFormatConvertionInformation wraps a schema field
 * definition and takes its name from it. ChangeFormatAddtionalInformation carries a bare field
 * name for attributes outside the schema and reports null for both the definition and the old
 * value.
 */
namespace Elmerio.Product.IdentityBroker
{
    public class ChangeFormatConvertionInformation : IChangeFormatConvertionInformation
    {
        private readonly IEntitySchemaFieldDefinition _FieldDefinition;
        private readonly string _Seperator;
        private readonly string _Value;
        /// <summary>
        /// ConvertFromChangelogItem sets this to the third part of a ":= " change, or to an empty
        /// string otherwise.
        /// </summary>
        private readonly string _OldValue;

        public ChangeFormatConvertionInformation(IEntitySchemaFieldDefinition fieldDefinition, string seperator, string value, string oldValue)
        {
            _FieldDefinition = fieldDefinition;
            _Seperator = seperator;
            _Value = value;
            _OldValue = oldValue;
        }

        public IEntitySchemaFieldDefinition FieldDefinition
        {
            get { return _FieldDefinition; }
        }

        public string FieldName
        {
            // Reads through the definition, so a null fieldDefinition passed to the constructor
            // makes this getter throw NullReferenceException.
            get { return _FieldDefinition.FieldName.ValueName; }
        }

        public string Seperator
        {
            get { return _Seperator; }
        }

        public string Value
        {
            get { return _Value; }
        }

        public string OldValue
        {
            get { return _OldValue; }
        }
    }

    public class ChangeFormatAddtionalInformation : IChangeFormatConvertionInformation
    {
        private readonly string _FieldName;
        private readonly string _Seperator;
        private readonly string _Value;

        public ChangeFormatAddtionalInformation(string fieldName, string seperator, string value)
        {
            _FieldName = fieldName;
            _Seperator = seperator;
            _Value = value;
        }

        public IEntitySchemaFieldDefinition FieldDefinition
        {
            get { return null; }
        }

        public string FieldName
        {
            get { return _FieldName; }
        }

        public string Seperator
        {
            get { return _Seperator; }
        }

        public string Value
        {
            get { return _Value; }
        }

        public string OldValue
        {
            get { return null; }
        }
    }
}
