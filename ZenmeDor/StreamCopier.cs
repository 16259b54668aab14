/*
 * Copies one stream into another in 2048-byte chunks until the source reports end of data; neither
 * stream is flushed, closed or repositioned.
 */
using System;
using System.IO;

namespace ZenmeDor
{
	/// <summary>
	/// Implements a method that copies data from one stream into another.
	/// </summary>
	public static class StreamCopier
	{
//*******************************************************************
		/// <summary>
		/// Copies all the data from the source stream into the destination stream.
		/// </summary>
		/// <param name="sourceStream"></param>
		/// <param name="destinationStream"></param>
		public static void CopyStreams(Stream sourceStream, Stream destinationStream)
		{
			if (sourceStream == null)
				throw new ArgumentNullException("sourceStream");
			if (destinationStream == null)
				throw new ArgumentNullException("destinationStream");

			const int bufferSize = 2048;
			var buffer = new byte[bufferSize];
            int bytesRead;
			// The last pass reads 0 bytes and writes 0 bytes before the condition ends the loop; a
			// 5000-byte file source, for example, typically takes reads of 2048, 2048, 904 and 0.
			do
			{
				// Read in the data from the source stream...
				bytesRead = sourceStream.Read(buffer, 0, bufferSize);

				// ... and write it out to the destination stream.
				destinationStream.Write(buffer, 0, bytesRead);
			} while (bytesRead > 0);
		}
	}
}
