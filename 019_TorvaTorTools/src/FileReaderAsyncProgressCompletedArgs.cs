using System;

namespace TorvaTor.Tools
{
	/// <summary>
	/// Raised once a read ends. Message is null unless a caller supplies one, which is the expected
	/// case on success.
	/// </summary>
	public class FileReaderAsyncProgressCompletedArgs : EventArgs
	{
		/// <summary>
		/// Determined whether the completed went well or not.
		/// </summary>
		public bool EndedSuccessfully { get; private set; }

		/// <summary>
		/// A message if the completion failed.
		/// </summary>
		public string Message { get; private set; }

		/// <summary>
		/// Is thrown when the reading has finished.
		/// </summary>
		/// <param name="endedSuccessfully">Determined whether the completed went well or not.</param>
		/// <param name="message">The error message if the completion failed.</param>
		public FileReaderAsyncProgressCompletedArgs(bool endedSuccessfully, string message = null)
		{
			EndedSuccessfully = endedSuccessfully;
			Message = message;
		}
	}
}
