#region Using Directives

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

#endregion

namespace ZenmeDor.IO
{
    /// <summary>
    /// Converts the string representation of a distinguished name into a <see cref="DistinguishedName"/>.
    /// </summary>
    internal class DistinguishedNameConversionFromString
    {
        /// <summary>
        /// This parser is a character state machine over the whole string: plain text, after a
        /// backslash, and inside a two-digit hex escape.
        /// </summary>
        private readonly string _StringRepresentationOfDistinguishedName;

        /// <summary>
        /// Initializes a new instance of the <see cref="DistinguishedNameConversionFromString" /> class.
        /// </summary>
        /// <param name="stringRepresentationOfDistinguishedName">Name of the string representation of distinguished.</param>
        public DistinguishedNameConversionFromString(string stringRepresentationOfDistinguishedName)
        {
            if (stringRepresentationOfDistinguishedName == null)
            {
                throw new ArgumentNullException("stringRepresentationOfDistinguishedName");
            }

            _StringRepresentationOfDistinguishedName = stringRepresentationOfDistinguishedName;
        }

        /// <summary>
        /// Creates the distinguished name.
        /// </summary>
        /// <returns>The parsed distinguished name.</returns>
        public DistinguishedName CreateDistinguishedName()
        {
            ICollection<IDistinguishedNameComponentBase> components
                = new List<IDistinguishedNameComponentBase>();

            // This holds the parts of a '+'-joined component until the next ',' or the end of the
            // string closes it.
            ICollection<IDistinguishedNameComponent> multiTemp
                = new List<IDistinguishedNameComponent>();

            // initial state expects distinguished name components
            ConversionState state = ConversionState.Component;
            ComponentState componentState = ComponentState.StandardComponent;

            var characterCollector = new StringBuilder();

            var hexCollector = new StringBuilder();

            // this algorithm iterates the source string from the beginning to the end so that the components are added in-order
            string stringRepresentation = _StringRepresentationOfDistinguishedName;
            // The string is read left to right, so components keep their leaf-to-root order.
            for (int i = 0 ; i < stringRepresentation.Length ; i++)
            {
                var currentChar = stringRepresentation[i];

                // if the current string state is escape character
                if (state == ConversionState.EscapeChar)
                {
                    // move to that state only if the character is on the escapable character or the hex characters lists
                    if (EscapableChars.Contains(currentChar))
                    {
                        // The escape is kept in the collector: the component parser undoes it, so
                        // "\\" stays one backslash instead of escaping the character after it.
                        characterCollector.Append(EscapeCharacter).Append(currentChar);
                        state = ConversionState.Component;
                    }
                    else if (HexChars.Contains(currentChar))
                    {
                        // otherwise, build a hex into the collector
                        state = ConversionState.HexChar;
                        hexCollector.Append(currentChar);
                    }
                    else
                    {
                        throw new ArgumentException();
                    }

                    continue;
                }

                if (state == ConversionState.HexChar)
                {
                    if (HexChars.Contains(currentChar))
                    {
                        hexCollector.Append(currentChar);

                        // The two hex digits are kept escaped; the component parser decodes them,
                        // so "\5c" stays a backslash rather than starting another escape.
                        characterCollector.Append(EscapeCharacter).Append(hexCollector);

                        // The hex buffer is cleared so the next escape starts empty.
                        hexCollector = new StringBuilder();
                    }
                    else
                    {
                        throw new ArgumentException();
                    }

                    state = ConversionState.Component;
                    continue;
                }

                // A '+' closes one part of a multi-part component. The text so far must already be
                // a complete "type=value".
                if (currentChar == '+')
                {
                    componentState = ComponentState.MultiPartComponent;
                    multiTemp.Add(DistinguishedNameComponent.CreateDNComponent(characterCollector.ToString()));
                    characterCollector = new StringBuilder();
                    continue;
                }

                if (currentChar == '\\')
                {
                    state = ConversionState.EscapeChar;
                    continue;
                }

                if (currentChar == DNComponentSeparator)
                {
                    // An unescaped ',' ends the current component. An empty component, as in
                    // "a=b,,c=d", fails inside CreateDNComponent.
                    var component = DistinguishedNameComponent.CreateDNComponent(characterCollector.ToString());

                    if (componentState == ComponentState.MultiPartComponent)
                    {
                        multiTemp.Add(component);
                        components.Add(new DistinguishedNameMultiPartComponent(multiTemp));
                        multiTemp = new List<IDistinguishedNameComponent>();
                    }
                    else
                    {
                        components.Add(component);
                    }

                    componentState = ComponentState.StandardComponent;
                    characterCollector = new StringBuilder();
                    continue;
                }

                characterCollector.Append(currentChar);
            }

            // After the loop the final component is still in the collector; there is no trailing
            // comma to close it.
            if (multiTemp.Count > 0)
            {
                // Trailing text is added only if present, so a string ending in '+' yields a
                // multi-part component without an empty last part.
                if (characterCollector.Length > 0)
                {
                    multiTemp.Add(DistinguishedNameComponent.CreateDNComponent(characterCollector.ToString()));
                }
                components.Add(new DistinguishedNameMultiPartComponent(multiTemp));
            }
            else
            {
                // A trailing comma leaves the collector empty, and this call then throws because
                // the text has no '='.
                components.Add(DistinguishedNameComponent.CreateDNComponent(characterCollector.ToString()));
            }

            return new DistinguishedName(components);
        }

        /// <summary>
        /// Defines the conversion states for the conversioning algorthm
        /// </summary>
        private enum ConversionState : byte
        {
            Component = 1,
            EscapeChar = 2,
            HexChar = 3
        }

        /// <summary>
        /// Defines the component types to be parsed.
        /// </summary>
        private enum ComponentState : byte
        {
            StandardComponent = 1,
            MultiPartComponent = 2
        }

        #region Private Declarations

        /// <summary>
        /// Separates the components of a distinguished name.
        /// </summary>
        private const char DNComponentSeparator = ',';

        /// <summary>
        /// Introduces an escaped character.
        /// </summary>
        private const char EscapeCharacter = '\\';

        /// <summary>
        /// Separates the parts of a multi-part component.
        /// </summary>
        private const char MultiPartSeparator = '+';

        /// <summary>
        /// all possible hex characters
        /// </summary>
        private static readonly HashSet<char> HexChars
            = new HashSet<char> { 'A', 'a', 'B', 'b', 'C', 'c', 'D', 'd', 'E', 'e', 'F', 'f', '1', '2', '3', '4', '5', '6', '7', '8', '9', '0' };
        /// <summary>
        /// Gets all possble escapable charactere;
        /// </summary>
        private static readonly HashSet<char> EscapableChars
            = new HashSet<char> { EscapeCharacter, '"', ',', '=', '+', '<', '>', '#', ';' };
        #endregion
    }
}
