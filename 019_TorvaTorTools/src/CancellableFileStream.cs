using System.IO;

namespace TorvaTor.Tools
{
	internal class CancellableFileStream : FileStream
	{
		public enum Status : int
		{
			FirstUse = 0,
			InUse = 1,
			Stopped = 2
		}
		private bool _stopFlag;
		private readonly string _filePath;
		private Status _state;

		public Status State => _state;

		/// <summary>
		/// This class is a fix to a possible bug linked to using streams to read big log files during event log data exchange.
		/// </summary>
		/// <param name="filePath">The path to the file.</param>
		/// <param name="mode">See properties of FileStream.</param>
		/// <param name="access">See properties of FileStream.</param>
		/// <param name="share">See properties of FileStream.</param>
		public CancellableFileStream(string filePath, FileMode mode, FileAccess access, FileShare share)
			:base(filePath, mode, access, share)
		{
			_state = Status.FirstUse;
			_filePath = filePath;
		}

		~CancellableFileStream()
		{
			Abort();
			Dispose();
		}

		/// <summary>
		/// This is the only override of this stream.
		/// </summary>
		/// <param name="array">The destination to read the ile into.</param>
		/// <param name="offset">The offset to read from.</param>
		/// <param name="count">The number of characters to read.</param>
		/// <returns>See FileStream.Read() documentation.</returns>
		public override int Read(byte[] array, int offset, int count)
		{
			// An Abort makes exactly one Read throw. The state then moves to Stopped, and the next
			// Read clears the flag and resumes reading.
			switch (_state)
			{
				case Status.FirstUse:
					_state = Status.InUse;
					// An Abort issued before the first Read is discarded here, so it never stops
					// anything.
					_stopFlag = false;
					break;
				case Status.InUse:
					if (_stopFlag) { _state = Status.Stopped; }
					break;
				// A Read after a stop resumes from the current position rather than restarting the
				// file.
				case Status.Stopped:
					_stopFlag = false;
					_state = Status.InUse;
					break;
			}
			// The flag is still set only on the InUse path, so the throw happens before any bytes
			// are read.
			if (_stopFlag) { throw new FileToolsException($"File stream was told to stop reading the following file: {_filePath}"); }
			return base.Read(array, offset, count);
		}

		/// <summary>
		/// Tells the read function to return an error instead of continuing the read without accessing the OS.
		/// </summary>
		public void Abort()
		{
			// Takes effect only at the next Read call; a read already inside base.Read is not
			// interrupted.
			_stopFlag = true;
		}
	}
}
