namespace TorvaTor.Gui.Controls
{
    /// <summary>
    /// Styles of ProgressBarMsc: Continuous fills up to Value; the others draw a 100 px block,
    /// which moves in Marquee (where Value is ignored) and stays put in Blocks and Falcon.
    /// </summary>
    public enum ProgressBarStyle
    {
        Blocks,
        Continuous,
        Marquee,
        Falcon
    }
}
