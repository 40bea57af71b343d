namespace DYMO.RhinoPro
{
    /// <summary>
    /// Receives the index of the newly selected tab.
    /// </summary>
    public delegate void TabChangedEvent(int index);

    /// <summary>
    /// A label's length: worked out from its content, or fixed.
    /// </summary>
    public enum LabelLengthMode
    {
        Auto,
        Fixed
    }

    /// <summary>
    /// Help topics of the wizard's module pages.
    /// </summary>
    public enum HelpID
    {
        List1DModules = 1015,
        ModuleMultipliers = 1016
    }

    /// <summary>
    /// Help topics of the program's sections.
    /// </summary>
    public static class RhinoHelpSection
    {
        public const int DeviceManager = 1003;
    }
}
