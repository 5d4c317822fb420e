namespace NguiTools
{
    /// <summary>
    /// Says whether a picture being loaded may still be put on its widget.
    /// </summary>
    public class TextureAssignAllower
    {
        public bool allowAssign;
    }
}
