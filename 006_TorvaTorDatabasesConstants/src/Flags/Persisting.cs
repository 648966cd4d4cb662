using System;

namespace TorvaTor.Databases.Constants.Flags
{
    /// <summary>
    /// This is a bit mask, so results can be combined with bitwise OR.
    /// </summary>
    [Flags]
    public enum Persisting
    {
        /// <summary>
        /// OK is 0, so HasFlag(OK) is true for every value. Test for success by comparing with OK.
        /// </summary>
        OK = 0b_00000000,

        // operation failed
        Failed = 0b_00000001,
        NullOnFK = 0b_00000010,
        NullThis = 0b_00000100,

        // operation not executed because a child operation failed
        AbortedForChildFail = 0b_00001000,

        StateNotRecognized = 0b_00010000,

        /// <summary>
        /// This value is StateNotRecognized OR NullOnFK (0b10000 | 0b00010), so a value carrying it
        /// also tests true for both of those flags.
        /// </summary>
        AbortedForFieldInUse = 0b_00010010,
        // The names 017 reads: Success is what a successful Save or delete returns (OK); a
        // deleted project row and a newly inserted row have their own bits.
        Success = OK,
        New = 0b_00100000,
        Deleted = 0b_01000000
    }
}
