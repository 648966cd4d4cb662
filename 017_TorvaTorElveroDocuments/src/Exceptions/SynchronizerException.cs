/*
 * Declares an exception that carries only a message, passed unchanged to the base Exception.
 */
namespace TorvaTor.Elvero.Documents.Exceptions
{
    using System;

    public class SynchronizerException : Exception
    {
        public SynchronizerException(String message) : base(message)
        {
        }
    }
}
