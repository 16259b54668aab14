/*
 * Turns a write callback into a readable stream. The constructor starts a thread that runs the
 * callback against a private write-only inner stream. The inner stream's Write appends bytes to a
 * shared buffer, and Read drains that buffer on the caller's side. Both sides lock the outer
 * instance around the buffer. Read polls until bytes arrive or the thread ends, and it reports a
 * failure of the callback as an IOException.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace ZenmeDor
{
    #region Using Directives

    #endregion

    public class LazyEvaluationStream : Stream
    {
        #region Private Constants

        private const string IoExceptionMessage = "An exception occurred during the lazy evaluation.  Check the inner exception for details";

        #endregion

        #region Private Fields

        /// <summary>
        /// Produces the content; it receives the inner write stream, never this instance.
        /// </summary>
        private readonly Action<Stream> _WriteAction;
        private readonly Thread _EvaluationThread;
        /// <summary>
        /// Holds bytes written but not yet read. It is replaced with a new array on every write and
        /// read, never changed in place, and only under a lock on this instance.
        /// </summary>
        private byte[] _Buffer;
        /// <summary>
        /// Set on the evaluation thread when the callback throws; Read checks it under the lock.
        /// </summary>
        private Exception _EvaluationException;

        #endregion

        #region Private Types

        /// <summary>
        /// Write-only view given to the callback, so the callback cannot read from or seek the
        /// outer stream; everything it writes goes into the owner's buffer.
        /// </summary>
        private class LazyEvaluationWriteStream : Stream
        {
            private readonly LazyEvaluationStream _OwningStream;

            #region Constructors and Destructors

            public LazyEvaluationWriteStream(LazyEvaluationStream owningStream)
            {
                if (owningStream == null)
                {
                    throw new ArgumentNullException("owningStream");
                }

                _OwningStream = owningStream;
            }

            #endregion

            #region Public Properties

            public override bool CanRead
            {
                get
                {
                    return false;
                }
            }

            public override bool CanSeek
            {
                get
                {
                    return false;
                }
            }

            public override bool CanWrite
            {
                get
                {
                    return true;
                }
            }

            public override long Length
            {
                get
                {
                    throw new NotSupportedException();
                }
            }

            public override long Position
            {
                get
                {
                    throw new NotSupportedException();
                }
                set
                {
                    throw new NotSupportedException();
                }
            }

            #endregion

            #region Public Methods and Operators

            public override void Flush()
            {
                // Do nothing
            }

            public override long Seek(long offset, SeekOrigin origin)
            {
                throw new NotSupportedException();
            }

            public override void SetLength(long value)
            {
                throw new NotSupportedException();
            }

            public override int Read(byte[] buffer, int offset, int count)
            {
                throw new NotSupportedException();
            }

            public override void Write(byte[] buffer, int offset, int count)
            {
                CheckBufferHelper(buffer, offset, count);

                var incoming = buffer.Skip(offset).Take(count);

                // Locks the same object that Read locks, so appends to _Buffer and drains of it
                // never interleave.
                lock (_OwningStream)
                {
                    // Appends a copy of the requested slice; for example, offset 2 and count 3
                    // append buffer[2] through buffer[4].
                    _OwningStream._Buffer = _OwningStream._Buffer.Concat(incoming).ToArray();
                }
            }

            #endregion
        }

        #endregion

        #region Constructors and Destructors

        public LazyEvaluationStream(Action<Stream> writeAction)
        {
            if (writeAction == null)
            {
                throw new ArgumentNullException("writeAction");
            }

            _WriteAction = writeAction;
            // Starts empty so that Concat, Take and Skip work before the first write.
            _Buffer = new byte[0];

            var writeStream = new LazyEvaluationWriteStream(this);
            _EvaluationThread = new Thread(Evaluate);

            // The callback starts running here, during construction, not on the first Read.
            _EvaluationThread.Start(writeStream);
        }

        #endregion

        #region Public Properties

        public override bool CanRead
        {
            get
            {
                return true;
            }
        }

        public override bool CanSeek
        {
            get
            {
                return false;
            }
        }

        public override bool CanWrite
        {
            get
            {
                return false;
            }
        }

        public override long Length
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        public override long Position
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Checks Stream-style arguments; for example, offset 2 and count 5 against a 6-byte buffer
        /// throw, because 2 + 5 = 7 exceeds 6.
        /// </summary>
        private static void CheckBufferHelper(
            System.Collections.Generic.ICollection<byte> buffer, int offset, int count)
        {
            if (buffer == null)
            {
                throw new ArgumentNullException("buffer");
            }

            if (offset < 0)
            {
                throw new ArgumentOutOfRangeException("offset");
            }

            if (count < 0)
            {
                throw new ArgumentOutOfRangeException("count");
            }

            var bufferLength = buffer.Count;

            if (offset + count > bufferLength)
            {
                throw new ArgumentException("offset and count are larger than the length of the buffer.");
            }
        }

        /// <summary>
        /// Runs on the evaluation thread. An exception is stored instead of escaping, so the thread
        /// ends normally and Read raises the failure later.
        /// </summary>
        private void Evaluate(object obj)
        {
            try
            {
                var args = (LazyEvaluationWriteStream)obj;

                _WriteAction.Invoke(args);
            }
            catch (Exception exception)
            {
                _EvaluationException = exception;
            }
        }

        #endregion

        #region Public Methods and Operators

        public override void Flush()
        {
            // Do nothing
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            CheckBufferHelper(buffer, offset, count);

            byte[] requestBuffer;

            bool readyToRead;

            do
            {
                lock (this)
                {
                    // Ready when the thread has finished or at least one byte is buffered; a
                    // partial amount is enough, so Read may return fewer than count bytes.
                    readyToRead = !_EvaluationThread.IsAlive || _Buffer.Length > 0;
                }

                if (!readyToRead)
                {
                    // Polls every 10 ms until the ready condition holds.
                    Thread.Sleep(10);
                }
            }
            while (readyToRead == false);

            lock (this)
            {
                // Checked before any bytes are taken, so once the callback has failed, every later
                // Read throws, even if bytes are still buffered.
                if (_EvaluationException != null)
                {
                    throw new IOException(IoExceptionMessage, _EvaluationException);
                }

                // Takes at most count bytes: with 10 bytes buffered and count 4, this returns 4
                // and leaves 6; with 3 buffered, it returns 3.
                requestBuffer = _Buffer.Take(count).ToArray();

                _Buffer = _Buffer.Skip(count).ToArray();
            }

            requestBuffer.CopyTo(buffer, offset);

            // With a positive count, this is 0 only after the thread has finished and the buffer
            // is empty, which signals end of stream.
            return requestBuffer.Length;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
