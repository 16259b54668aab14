namespace ZenmeDor.IO
{
	using System;

	/// <summary>
	/// Decides whether a string can be written plain; anything else is Base64-encoded.
	/// </summary>
	public static class LDIFSafeStringFilter
	{
		private static readonly char Boundry1A = Convert.ToChar(1);
		private static readonly char Boundry1B = Convert.ToChar(9);
		private static readonly char Boundry2A = Convert.ToChar(11);
		private static readonly char Boundry2B = Convert.ToChar(12);
		private static readonly char Boundry3A = Convert.ToChar(14);
		private static readonly char Boundry3B = Convert.ToChar(31);
		private static readonly char Boundry4A = Convert.ToChar(33);
		private static readonly char Boundry4B = Convert.ToChar(57);
		private static readonly char Boundry5A = Convert.ToChar(61);
		private static readonly char Boundry5B = Convert.ToChar(127);
		private static readonly char Boundary6 = Convert.ToChar(59);

		///<Summary>
		/// Checks whether the given string is a safe string.
		///</Summary>
		///<Param name="sourceValue"> The string to be evaluated for an unsafe condition</Param>
		///<returns>true if the string is safe.</returns>
		public static bool IsSafe(string sourceValue)
		{
			if (sourceValue == null)
			{
				throw new ArgumentNullException();
			}
			// An empty string counts as safe.
			var safe = (sourceValue == string.Empty) || IsSafeInitChar(sourceValue[0]);

			if (safe)
			{
				for ( var index = 1; index < sourceValue.Length; index++ )
				{
					safe = IsSafeChar(sourceValue[index]);
					if (!safe)
					{
						break;
					}
				}
			}
		   
			return safe;
		}

		///<Summary>
		/// Checks whether the given character is a safe string initial character. This adheres to the following rules:
		/// - Unicode code point excluding the following:
		///		- Null
		///		- Line feed
		///		- CR
		///		- Space
		///		- colon
		///		- less than
		///		- Any character with code point > 0x007F
		///</Summary>
		///<Param name="testChar"> The character to be evaluated</Param>
		///<returns>true if the character is valid for the first character in a safe string.</returns>
		public static bool IsSafeInitChar(char testChar)
		{
			// Allows 1-9, 11-12, 14-31, 33-57, 59 and 61-127, so a first character of NUL, LF, CR,
			// space, ':' or '<' fails, as does anything above 127.
			return IsBetween(Boundry1A, Boundry1B, testChar) ||
				   IsBetween(Boundry2A, Boundry2B, testChar) ||
				   IsBetween(Boundry3A, Boundry3B, testChar) ||
				   IsBetween(Boundry4A, Boundry4B, testChar) ||
				   IsBetween(Boundry5A, Boundry5B, testChar) ||
				   testChar == Boundary6;
		}

		///<Summary>
		/// Checks whether the given character is a safe string character. This adheres to the following rules:
		/// - Unicode code point excluding the following:
		///		- Null
		///		- Line feed
		///		- CR
		///		- Any character with code point > 0x007F
		///</Summary>
		///<Param name="testChar"> The character to be evaluated</Param>
		///<returns>true if the character is valid for a character in a safe string.</returns>
		public static bool IsSafeChar(char testChar)
		{
			// Allows 1-9, 12 and 14-127, which rejects NUL, LF, CR and anything above 127; it also
			// rejects 11, which IsSafeInitChar allows.
			return IsBetween(Boundry1A, Boundry1B, testChar) ||
				   IsBetween(Boundry2B, Boundry2B, testChar) ||
				   IsBetween(Boundry3A, Boundry5B, testChar);
		}

		///<Summary>
		/// Checks whether the specified inputresides between the specified boundry conditions
		///</Summary>
		///<Param name="a"> The start of the range</Param>
		///<Param name="b"> The end of the range</Param>
		///<Param name="input"> The item to check in the given range</Param>
		///<returns>true if the item is inside the given range</returns>
		private static bool IsBetween(char a, char b, char input)
		{
			// Inclusive at both ends.
			return a <= input && input <= b;
		}
	}
}
