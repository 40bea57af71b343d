
/*
 * Wire marker kinds; eUnknown is -1, outside the 0 to 3 range of the known kinds.
 */
namespace DYMO.RhinoPro.Wizard
{
    public enum WireMarkerTypes
    {
        eUnknown = -1,
        eFlag = 0,
        eWrapVertical = 1,
        eWrapHorizontal = 2,
        eSelfLam = 3
    }
}
