namespace RichControlLibrary
{
    /// <summary>
    /// The text selection members of the prompt controls, beside IControl.
    /// </summary>
    public interface ITextControl
    {
        void Select(int emStart, int emLength);
        void SelectAll();
    }
}
