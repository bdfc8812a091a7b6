/*
 * Declares two parameterless delegate types that return nothing, for use as callbacks.
 */
namespace AtomMediaVisualizer
{
    public delegate void ResetColorsFunction();
    public delegate void UpdatePreviewFunction();
}
