namespace TorvaTor.Gui.Controls.ButtonImage
{
    /// <summary>
    /// Where icon and text sit in the button; User keeps the positions set in code.
    /// </summary>
    public enum ButtonAlign
    {
        User,
        Left,
        Center,
        Right
    }

    /// <summary>
    /// Icon beside the text (Horizontal) or above it (Vertical).
    /// </summary>
    public enum ButtonOrientation
    {
        Horizontal,
        Vertical
    }

    /// <summary>
    /// Outline of the button; the values are passed to Draw.Gradient as numbers.
    /// </summary>
    public enum ButtonShape
    {
        Rectangle = 0,
        Ellipse = 1
    }

    /// <summary>
    /// Direction of the background gradient, in the order of LinearGradientMode.
    /// </summary>
    public enum Direction
    {
        Horizontal,
        Vertical,
        ForwardDiagonal,
        BackwardDiagonal
    }
}
