/*
 * Parses one textual change of the form name, ':', indicator character and value into an attribute
 * name, a trimmed value and a modification type.
 */
using Microsoft.MetadirectoryServices;

namespace Elmerio.Product.IdentityBroker
{
    public class AttributeChangeEntry
    {
        private const char AddCharacter     = '+';
        private const char DeleteCharacter  = '-';
        private const char ReplaceCharacter = '=';

        public AttributeChangeEntry(string changeString)
        {
            // The split count of 2 splits only at the first ':', so values that contain colons
            // stay whole; a string with no ':' makes splitChangeString[1] throw.
            string[] splitChangeString = changeString.Split(new[]
                {
                    ':'
                }, 2);
            AttributeName = splitChangeString[0];
            // Drops the indicator character and trims, so "description:=a:b " gives name
            // "description", value "a:b" and type Replace.
            ChangeValue   = splitChangeString[1].Substring(1)
                                                .Trim();
            // An indicator other than '+', '-' or '=' matches no case and leaves ChangeType at its
            // default enum value.
            switch(splitChangeString[1][0])
            {
                case AddCharacter:
                    ChangeType = AttributeModificationType.Add;
                    break;
                case DeleteCharacter:
                    ChangeType = AttributeModificationType.Delete;
                    break;
                case ReplaceCharacter:
                    ChangeType = AttributeModificationType.Replace;
                    break;
            }
        }

        public string AttributeName { get; private set; }

        public string ChangeValue { get; private set; }

        public AttributeModificationType ChangeType { get; private set; }
    }
}
