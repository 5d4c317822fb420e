namespace WindowsModule
{
    /// <summary>
    /// A menu of actions opened over a widget, such as the equipment slots' ISlotContextMenu.
    /// </summary>
    public interface IContextMenu
    {
    }
}
