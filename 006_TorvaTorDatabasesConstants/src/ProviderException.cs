/*
 * Defines a serializable exception that carries only a message.
 */
using System;

namespace TorvaTor.Databases.Constants
{
	[Serializable()]
	public class ProviderException : System.Exception
	{
		/// <summary>
		/// Hands the message unchanged to the base Exception.
		/// </summary>
		public ProviderException(string message) : base(message)
		{
		}
	}
}
