/*
 * Turns a group entity's read, write and thumbnail settings into an AccessLevel, so callers can
 * ask any group, even a missing one, for its rights.
 */
using TorvaTor.Databases.Constants.FieldConstrains;
using TorvaTor.Databases.Provider.Com.Entities;

namespace TorvaTor.Elvero.ContentManagement
{
    public static class ComGroupEntityExtensions
    {
        public static AccessLevel GetAccessLevel(this ComGroupsEntity ge)
        {
            // As an extension method this runs on a null reference, which yields no read or write
            // rights and no thumbnails instead of an exception.
            if (null == ge)
            {
                return new AccessLevel(ReadPermissions.None, WritePermissions.None, false);
            }
            else
            {
                return new AccessLevel(ge.ReadPermission, ge.WritePermission, ge.ViewThumbnail);
            }
        }
    }
}
