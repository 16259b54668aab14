namespace ZenmeDor
{
    using System;
    using System.Globalization;

    /// <summary>
    /// This class holds extension methods that decode hexadecimal text.
    /// </summary>
    public static class HexEncodingExtensions
    {
        /// <summary>
        /// This method decodes a string of hexadecimal digits, two per byte, into bytes.
        /// </summary>
        /// <param name="hexString">The hexadecimal digits, for example "0aFF".</param>
        /// <returns>The bytes.</returns>
        /// <exception cref="ArgumentException">Thrown when the length is odd or a character is
        /// not a hexadecimal digit.</exception>
        public static byte[] GetHexBytes(this string hexString)
        {
            if (hexString == null)
            {
                throw new ArgumentNullException("hexString");
            }

            if (hexString.Length % 2 != 0)
            {
                throw new ArgumentException("The hexadecimal string must have an even number of digits.", "hexString");
            }

            var bytes = new byte[hexString.Length / 2];
            for (int index = 0; index < bytes.Length; index++)
            {
                if (!byte.TryParse(hexString.Substring(index * 2, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out bytes[index]))
                {
                    throw new ArgumentException("The string holds a character that is not a hexadecimal digit.", "hexString");
                }
            }

            return bytes;
        }
    }
}
