using System;

namespace TorvaTor.Tools
{
	public class FileReaderAsyncProgressUpdateArgs : EventArgs
	{
		/// <summary>
		/// The completion percentage.
		/// </summary>
		public int Percentage { get; private set; }

		/// <summary>
		/// Executed when the reader has read any number of lines from the file.
		/// </summary>
		/// <param name="currentSize">The number of lines currently read.</param>
		/// <param name="tolalSize">The total number of lines to read.</param>
		public FileReaderAsyncProgressUpdateArgs(long currentSize, long tolalSize)
		{
			// Integer division truncates, so 250 of 1000 gives 25 and 999 of 1000 gives 99. A
			// tolalSize of zero throws DivideByZeroException.
			Percentage = (int)((currentSize * 100) / tolalSize);
		}
	}
}
