namespace TorvaTor.Databases.Provider
{
    /// <summary>
    /// A service connection of a product (the columns of tbl_code_connections): its kind, the
    /// generic number and text fields whose meaning ConnectionFieldLists gives per kind, and its
    /// position.
    /// </summary>
    public interface IConnectionEntity
    {
        string ConnectionType { get; }

        double ConnR1 { get; }
        double ConnR2 { get; }
        double ConnR3 { get; }
        double ConnR4 { get; }
        double ConnR5 { get; }
        double ConnR6 { get; }

        string ConnS1 { get; }
        string ConnS2 { get; }
        string ConnS3 { get; }
        string ConnS4 { get; }
        string ConnS5 { get; }
        string ConnS6 { get; }

        double PosX { get; }
        double PosY { get; }
        double PosZ { get; }
        bool AreCoordinatesHidden { get; }
    }
}
