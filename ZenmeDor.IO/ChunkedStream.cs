namespace ZenmeDor.IO
{
	using System;
	using System.IO;

	/// <summary>
	/// Wraps a stream so that each read asks the inner stream for at most one read chunk and each write hands it
	/// at most one write chunk at a time.
	/// </summary>
	public class ChunkedStream : Stream
	{
		private readonly Stream _InnerStream;
		private readonly int _ReadChunkSize;
		private readonly int _WriteChunkSize;

		/// <summary>
		/// Wraps a stream.
		/// </summary>
		/// <param name="innerStream">The stream read from and written to.</param>
		/// <param name="readChunkSize">The most bytes asked of the inner stream by one read.</param>
		/// <param name="writeChunkSize">The most bytes handed to the inner stream by one write.</param>
		public ChunkedStream(Stream innerStream, int readChunkSize, int writeChunkSize)
		{
			if (innerStream == null)
			{
				throw new ArgumentNullException(nameof(innerStream));
			}

			if (readChunkSize <= 0)
			{
				throw new ArgumentOutOfRangeException(nameof(readChunkSize));
			}

			if (writeChunkSize <= 0)
			{
				throw new ArgumentOutOfRangeException(nameof(writeChunkSize));
			}

			this._InnerStream = innerStream;
			this._ReadChunkSize = readChunkSize;
			this._WriteChunkSize = writeChunkSize;
		}

		public override bool CanRead => this._InnerStream.CanRead;

		public override bool CanSeek => false;

		public override bool CanWrite => this._InnerStream.CanWrite;

		public override long Length => throw new NotSupportedException();

		public override long Position
		{
			get => throw new NotSupportedException();
			set => throw new NotSupportedException();
		}

		public override int ReadTimeout
		{
			get => this._InnerStream.ReadTimeout;
			set => this._InnerStream.ReadTimeout = value;
		}

		public override int WriteTimeout
		{
			get => this._InnerStream.WriteTimeout;
			set => this._InnerStream.WriteTimeout = value;
		}

		public override bool CanTimeout => this._InnerStream.CanTimeout;

		public override int Read(byte[] buffer, int offset, int count)
		{
			return this._InnerStream.Read(buffer, offset, Math.Min(count, this._ReadChunkSize));
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			while (count > 0)
			{
				var chunk = Math.Min(count, this._WriteChunkSize);

				this._InnerStream.Write(buffer, offset, chunk);
				offset += chunk;
				count -= chunk;
			}
		}

		public override void Flush()
		{
			this._InnerStream.Flush();
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			throw new NotSupportedException();
		}

		public override void SetLength(long value)
		{
			throw new NotSupportedException();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this._InnerStream.Dispose();
			}

			base.Dispose(disposing);
		}
	}
}
