/*
 * Generic form of the file writer: it writes the version spec once, then SEP and each component in
 * sequence order, for any ILDIFComponent type.
 */
namespace ZenmeDor.IO
{
	using System;
	using System.Collections.Generic;
	using System.IO;

	public class LDIFComponentFileGenerator<T> : ILDIFComponentFileGenerator<T> where T : ILDIFComponent
	{
		private readonly ILDIFVersionSpec _VersionSpec;

		/// <summary>
		/// Defaults to a new LDIFVersionSpec.
		/// </summary>
		public LDIFComponentFileGenerator()
			: this(new LDIFVersionSpec())
		{
		}

		public LDIFComponentFileGenerator(ILDIFVersionSpec versionSpec)
		{
			if (versionSpec == null)
				throw new ArgumentNullException("versionSpec");

			_VersionSpec = versionSpec;
		}

		public void GenerateFile(TextWriter writer, IEnumerable<T> entries)
		{
			if (writer == null)
				throw new ArgumentNullException("writer");

			if (entries == null)
				throw new ArgumentNullException("entries");

			_VersionSpec.WriteComponent(writer);

			foreach (T spec in entries)
			{
				// With an empty sequence only the version spec is written.
				writer.Write(LDIFConstants.SEP);
				spec.WriteComponent(writer);
			}
		}
	}
}
