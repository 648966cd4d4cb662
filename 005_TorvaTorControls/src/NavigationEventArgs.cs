using System;

namespace TorvaTor.Controls
{
    /// <summary>
    /// The key of the navigation bar entry that was clicked.
    /// </summary>
    public class NavigationEventArgs : EventArgs
    {
        public string Key { get; private set; }

        public NavigationEventArgs(string key)
        {
            Key = key;
        }
    }
}
