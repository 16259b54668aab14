/*
 * Maps each LDIFModSpecType to the keyword, with trailing colon, that opens its block in a modify
 * record.
 */
namespace ZenmeDor.IO
{
	using System.Collections.Generic;

	public class LDIFModSpecTypeToStringAdapter : IValueAdapter<string, LDIFModSpecType>
	{
		private const string AddLDIFType = "add:";
		private const string DeleteLDIFType = "delete:";
		private const string ReplaceLDIFType = "replace:";

		/// <summary>
		/// Filled once in the static constructor and only read afterwards.
		/// </summary>
		private static readonly IDictionary<LDIFModSpecType, string> LookupTable;

		static LDIFModSpecTypeToStringAdapter()
		{
			LookupTable = new Dictionary<LDIFModSpecType, string>();
			LookupTable[LDIFModSpecType.Add] = AddLDIFType;
			LookupTable[LDIFModSpecType.Delete] = DeleteLDIFType;
			LookupTable[LDIFModSpecType.Replace] = ReplaceLDIFType;
		}

		public string Transform(LDIFModSpecType sourceValue)
		{
			// A value other than Add, Delete or Replace has no entry and throws
			// KeyNotFoundException.
			return LookupTable[sourceValue];
		}
	}
}
