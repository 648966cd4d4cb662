namespace TorvaTor.Gui.Controls
{
    /// <summary>
    /// Styles of ProgressBarMsc: all but Marquee fill up to Value; Marquee draws a moving 100 px
    /// block and ignores Value.
    /// </summary>
    public enum ProgressBarStyle
    {
        Blocks,
        Continuous,
        Marquee,
        Falcon
    }
}
