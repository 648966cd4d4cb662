/*
 * Defines a serializable exception type whose one constructor takes just a text message.
 */
using System;
using TorvaTor;
namespace TorvaTor.Documents
{
    /// <summary>
    /// Document exception.
    /// </summary>
    [Serializable]
    public class DocumentException : System.Exception
    {
		/// <summary>
		/// The message goes straight to the System.Exception constructor.
		/// </summary>
		public DocumentException(String message) : base(message)
		{
		}
    }
}
