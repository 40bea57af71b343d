namespace DYMO.RhinoPro
{
    /// <summary>
    /// Receives the index of the newly selected tab.
    /// </summary>
    public delegate void TabChangedEvent(int index);
}
