/*
 * Holds one group's read and write permissions plus a thumbnail-viewing flag, all set once by the
 * constructor, and compares two such values field by field.
 */
using System;
using TorvaTor.Databases.Constants.FieldConstrains;

namespace TorvaTor.Elvero.ContentManagement
{
    public class AccessLevel : IComparable
    {
        public AccessLevel(ReadPermissions readAccessLevel, WritePermissions writeAccessLevel, bool thumbnailEnabled)
        {
            this.Write = writeAccessLevel;
            this.Read = readAccessLevel;
            this.IsThumbnailEnabled = thumbnailEnabled;
        }

        public ReadPermissions Read { get; private set; }
        public WritePermissions Write { get; private set; }
        public bool IsThumbnailEnabled { get; private set; }

        /// <summary>
        /// Returns false for null; otherwise true only when the read permission, write permission
        /// and thumbnail flag all match.
        /// </summary>
        public bool Equals(AccessLevel item)
        {
            return ((null != item) && (this.Write == item.Write) && (this.Read == item.Read) && (this.IsThumbnailEnabled == item.IsThumbnailEnabled));
        }

        /// <summary>
        /// No ordering is defined, so sorting these values or any IComparable call on them throws
        /// NotSupportedException.
        /// </summary>
        public int CompareTo(object obj)
        {
            throw new NotSupportedException();
        }
    }
}
