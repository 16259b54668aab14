/*
 * Parses a search string made of an identifier inside container characters, an optional .attribute
 * selector, and then an operator with a container-wrapped value, and hands the pieces to a
 * subclass. CreateComponent first finds every unescaped container character with
 * IndicesOfCharacter. It uses the first two to cut out the identifier, then splits the rest on
 * spaces to read the attribute, operator and value. Subclasses supply the character map and build
 * the result object. Malformed input is reported through ElmerioCommunicationException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elmerio.Product.IdentityBroker;
using ZenmeDor;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Provides the base logic for the converting an entity identifier search string
    /// to an object instance
    /// </summary>
    public abstract class IdentifierEntitySearchInformationFactoryBase : IIdentifierEntitySearchInformationFactory
    {
        /// <summary>
        /// A container character directly after this backslash is not treated as a delimiter; the
        /// backslash itself stays in the extracted identifier or value.
        /// </summary>
        private const char EscapingCharacter = '\\';
        /// <summary>
        /// Maps each opening container character to its closing one; characters on both sides are
        /// searched as delimiters.
        /// </summary>
        protected abstract IDictionary<char, char> SupportedContainerKeys { get; }

        protected abstract IIdentifierEntitySearchInformation GenerateSearchContextInformation(string identifier, string attribute, string @operator, string value);

        public IIdentifierEntitySearchInformation CreateComponent(string factoryInformation)
        {
            // Example with a map of '[' to ']' and the input [abc].Name = [x y]: the unescaped
            // delimiter positions are 0, 4, 13 and 17. Only the first two are used for the
            // identifier, and later ones, including those inside the value, are ignored here.
            IList<int> startIndices = IndicesOfCharacter(SupportedContainerKeys.Keys.Union(SupportedContainerKeys.Values).ToArray(), factoryInformation)
                .Where(index => index == 0 || factoryInformation[index - 1] != EscapingCharacter)
                .ToList();

            string @operator = null;
            string attribute = null;
            string value = null;

            // Both indexing lines need at least two unescaped container characters, so fewer is
            // reported as a missing identifier.
            if (startIndices.Count < 2) RaiseMissingIdentifierException(factoryInformation);
            int startKeyIndex = startIndices[0];
            int stopKeyIndex = startIndices[1] - 1;

            // The string must begin with a container character; any text before it is reported as
            // a missing identifier.
            if (startKeyIndex > 0) RaiseMissingIdentifierException(factoryInformation);
            // stopKeyIndex of 0 means the two delimiters are adjacent, as in [], so the identifier
            // would be empty.
            if (stopKeyIndex == 0) RaiseMissingIdentifierException(factoryInformation);
            // The first delimiter is looked up as an opening key, and the second must be its own
            // closing character, so [abc) is rejected even when ')' closes some other pair; a
            // first delimiter that is not an opening key makes the indexer throw
            // KeyNotFoundException.
            if (SupportedContainerKeys[factoryInformation[startKeyIndex]] != factoryInformation[startIndices[1]]) throw new ElmerioCommunicationException(string.Format("Unsupported end identifier key '{0}' corresponding to the start key of '{1}' at '{2}'.", factoryInformation[startIndices[1]], factoryInformation[startKeyIndex], factoryInformation));

            // The substring length is stopKeyIndex, which equals the number of characters between
            // the two delimiters; in the example Substring(1, 3) gives abc.
            string identifier = factoryInformation.Substring(startKeyIndex + 1, stopKeyIndex);

            // Everything after the closing character is trimmed and split on single spaces; the
            // example yields .Name, =, [x and y]. Split always returns at least one element, so an
            // empty remainder arrives as one empty string.
            IList<string> selectors = factoryInformation.Substring(startIndices[1] + 1).Trim().Split(' ').ToList();

            string valueString = null;
            // A leading dot marks an attribute selector; without it the first token is the
            // operator.
            if (selectors.Any() && selectors[0].Length > 0)
            {
                if (selectors[0][0] == '.')
                {
                    attribute = selectors[0].Substring(1);

                    // An attribute on its own, such as [abc].Name, is accepted with operator and
                    // value left null, but an operator with no token after it is rejected.
                    if (selectors.Count() > 1)
                    {
                        @operator = selectors[1];
                        if (selectors.Count == 2) throw new ElmerioCommunicationException(string.Format("A value has not been provided at '{0}' for the operator '{1}'.", factoryInformation, @operator));
                        // Joining again with single spaces restores values that contained spaces,
                        // e.g. [x and y] back to [x y].
                        valueString = string.Join(" ", selectors.Skip(2));
                    }
                }
                else
                {
                    @operator = selectors[0];

                    if (selectors.Count == 1) throw new ElmerioCommunicationException(string.Format("A value has not been provided at '{0}' for the operator '{1}'.", factoryInformation, @operator));
                    valueString = string.Join(" ", selectors.Skip(1));
                }
            }
            else
            {
                // Reached when nothing follows the identifier.
                RaiseMissingOperatorValueAttributeException(factoryInformation);
            }

            // The value must start with any opening character and end with any closing character;
            // the two need not form a matching pair, and the closing end is checked first.
            if (valueString != null)
            {
                if (!SupportedContainerKeys.Values.Contains(valueString.Last()))
                {
                    RaiseIllegalValueKeyException(factoryInformation, valueString.Last(), SupportedContainerKeys.Values);
                }
                else if (!SupportedContainerKeys.ContainsKey(valueString.First()))
                {
                    RaiseIllegalValueKeyException(factoryInformation, valueString.First(), SupportedContainerKeys.Keys);
                }

                // Strips only the outer container characters: [x y] becomes x y.
                value = valueString.Substring(1, valueString.Length - 2);
            }

            return GenerateSearchContextInformation(identifier, attribute, @operator, value);
        }

        /// <summary>
        /// Each Raise helper always throws, so CreateComponent never goes past a failed check; this
        /// message also lists the supported opening characters.
        /// </summary>
        private void RaiseMissingIdentifierException(string factoryInformation)
        {
            throw new ElmerioCommunicationException(string.Format
                (EntityControllerResources.MissingIdentifierMessageTemplate
                , factoryInformation
                , string.Join(", ", SupportedContainerKeys.Keys)
                ));
        }

        private void RaiseMissingOperatorValueAttributeException(string factoryInformation)
        {
            throw new ElmerioCommunicationException(string.Format
                (EntityControllerResources.MissingOperatorValueAttributeMessageTemplate
                , factoryInformation
                ));
        }

        private void RaiseIllegalValueKeyException(string factoryInformation, char illegalCharacter, IEnumerable<char> allowableCharacters)
        {
            throw new ElmerioCommunicationException(string.Format
                (EntityControllerResources.IllegalContextExceptionMessageTemplate
                , illegalCharacter
                , factoryInformation
                , string.Join(", ", allowableCharacters)
                ));
        }

        /// <summary>
        /// Returns the position of every occurrence of any search character in ascending order,
        /// found by splitting on them and adding up the piece lengths.
        /// </summary>
        private IEnumerable<int> IndicesOfCharacter(char[] searchCharacters, string searchString)
        {
            // With no search character present, the split gives one piece and the result is just
            // the string length, which is not a delimiter, so CreateComponent's count check fails.
            IList<int> displayIndices = searchString
                .Split(searchCharacters)
                .Select(inbetweenCharacters => inbetweenCharacters.Count())
                .ToList();

            IList<int> aggregatedSplitIndices = new List<int>()
            {
                displayIndices[0]
            };

            // Each position is the previous position plus the piece length plus one; the last
            // piece lies after the final delimiter and is dropped. For [abc].Name = [x y] the
            // piece lengths are 0, 3, 8, 3, 0, giving 0, then 0+3+1=4, 4+8+1=13 and 13+3+1=17.
            displayIndices.Skip(1).Take(displayIndices.Count() - 2).Visit((displayIndex, currentIndex)
                => aggregatedSplitIndices.Add(displayIndex + aggregatedSplitIndices[currentIndex] + 1)
            );

            return aggregatedSplitIndices.OrderBy(index => index);
        }
    }
}
