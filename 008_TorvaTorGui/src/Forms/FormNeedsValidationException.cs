using System;

namespace TorvaTor.Gui.Forms
{
    /// <summary>
    /// Error thrown when a form does not have the needs to load
    /// </summary>
    public class FormNeedsValidationException : Exception
    {
        /// <summary>
        /// Carries no message or inner exception, so callers can recognise this case only by its
        /// type.
        /// </summary>
        public FormNeedsValidationException()
        {
        }
    }
}
