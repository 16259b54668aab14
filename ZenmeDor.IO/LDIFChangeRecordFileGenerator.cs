/*
 * Writes a whole change-record file: the version spec once, then each record preceded by SEP.
 */
namespace ZenmeDor.IO
{
	using System;
	using System.Collections.Generic;
	using System.IO;

	public class LDIFChangeRecordFileGenerator : ILDIFChangeRecordFileGenerator
	{
		private readonly ILDIFVersionSpec _VersionSpec;

		/// <summary>
		/// The parameterless form uses a new LDIFVersionSpec.
		/// </summary>
		public LDIFChangeRecordFileGenerator()
			: this(new LDIFVersionSpec())
		{
		}

		public LDIFChangeRecordFileGenerator(ILDIFVersionSpec versionSpec)
		{
			if (versionSpec == null)
				throw new ArgumentNullException("versionSpec");

			_VersionSpec = versionSpec;
		}

		public void GenerateFile(TextWriter writer, IEnumerable<ILDIFChangeRecord> entries)
		{
			if (writer == null)
				throw new ArgumentNullException("writer");

			if (entries == null)
				throw new ArgumentNullException("entries");

			_VersionSpec.WriteComponent(writer);

			foreach (ILDIFChangeRecord spec in entries)
			{
				// SEP goes before each record rather than after, so nothing extra follows the last
				// record, and an empty sequence yields only the version spec.
				writer.Write(LDIFConstants.SEP);
				spec.WriteComponent(writer);
			}
		}
	}
}
