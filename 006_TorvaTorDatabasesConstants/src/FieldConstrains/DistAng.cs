namespace TorvaTor.Databases.Constants.FieldConstrains
{
    /// <summary>
    /// The numeric values are stored. They are not in positional order: Att, Free, NoAttrib and
    /// Movable are interleaved with the corner positions.
    /// </summary>
    public enum DistAng
    {
        TopLeft = 0,
        Att = 1,
        TopRight = 2,
        Free = 3,
        NoAttrib = 4,
        Movable = 5,
        BottomLeft = 6,
        BottomRight = 7,
        Center = 8,
        MiddleLeft = 9,
        MiddleRight = 10,
        MiddleUp = 11,
        MiddleBottom = 12,
        // The name of 016 for a stored value that is none of the above.
        DistAng = 13,
    }
}
