/*
 * Copies bytes between streams through a 2048-byte buffer, either until the source is exhausted or
 * until a given number of bytes has been moved.
 */
using System;
using System.IO;

namespace ZenmeDor
{
    #region Using Directives

    #endregion

    public static class StreamExtensions
    {
        #region Public Constants

        #endregion

        #region Private Constants

        private const int BufferSize = 2048;

        private const string OutOfRangeMessage = "Must be non-negative";

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Where Stream itself defines CopyTo(Stream), a call written in instance syntax binds to
        /// that method, not to this extension.
        /// </summary>
        public static void CopyTo(this Stream source, Stream destination)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            if (destination == null)
            {
                throw new ArgumentNullException("destination");
            }

            var buffer = new byte[BufferSize];
            int bytesRead;

            do
            {
                // Loops until Read returns 0, which is the end-of-stream signal.
                bytesRead = source.Read(buffer, 0, BufferSize);
                if (bytesRead != 0)
                {
                    destination.Write(buffer, 0, bytesRead);
                }
            }
            while (bytesRead > 0);
        }

        /// <summary>
        /// Copies at most length bytes and stops early if the source ends first.
        /// </summary>
        public static void CopyTo(this Stream source, Stream destination, long length)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            if (destination == null)
            {
                throw new ArgumentNullException("destination");
            }

            if (length < 0)
            {
                throw new ArgumentOutOfRangeException("length", OutOfRangeMessage);
            }

            var buffer = new byte[BufferSize];
            long inputTotal = 0;
            int bytesRead;

            do
            {
                // Never requests more than remains: with length 5000 the reads ask for 2048, 2048,
                // then 904. With length 0, one zero-count read is made and the loop exits, because
                // inputTotal is not below length.
                var readLength = (int)Math.Min(length - inputTotal, BufferSize);
                bytesRead = source.Read(buffer, 0, readLength);
                if (bytesRead != 0)
                {
                    destination.Write(buffer, 0, bytesRead);
                    inputTotal += bytesRead;
                }
            }
            while (bytesRead != 0 && inputTotal < length);
        }

        #endregion
    }
}
