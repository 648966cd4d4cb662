/*
 * Event data carrying the new user's id, which is set at construction and cannot change.
 */
using System;

namespace TorvaTor.Elvero.ContentManagement
{
    public class CurrentUserChangedEventArgs : EventArgs
    {
        private readonly long _idNewUser;

        public long UserId
        {
            get { return _idNewUser; }
        }

        public CurrentUserChangedEventArgs(long idNewUser)
        {
            _idNewUser = idNewUser;
        }
    }
}
