namespace TorvaTor.Gui
{
    /// <summary>
    /// Units ucScaleValue shows values in: lengths (base mm) and weight (pound, base kg).
    /// </summary>
    public enum AvailaleMeasurementUnits
    {
        mm,
        cm,
        m,
        @in,
        pound
    }
}
