namespace TALTEREL.Gui.Control
{
    /// <summary>
    /// グラデーションモード
    /// </summary>
    /// <remarks>
    /// Horizontal and Vertical run from the start colour to the end colour; the centre modes
    /// put the start colour in the middle and the end colour at both edges (see Gradation).
    /// </remarks>
    public enum GradientMode
    {
        Horizontal,
        Vertical,
        CenterHorizontal,
        CenterVertical,
    }
}
