using System;

namespace TorvaTor.Elvero.Converters
{
    /// <summary>
    /// Carries a progress percentage (0 to 100) and the text that goes with it.
    /// </summary>
    public class ProgressChangeEventArgs : EventArgs
    {
        public ProgressChangeEventArgs(int percentage, string description)
        {
            Percentage = percentage;
            Description = description;
        }

        public int Percentage { get; }

        public string Description { get; }
    }

    public delegate void ProgressChangeEventHandler(object sender, ProgressChangeEventArgs e);
}
