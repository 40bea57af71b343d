/*
 * Font sizes 0 to 8. ComSizeAUTO is 0, so an unset eFont_Size field means AUTO.
 */
namespace RhinoComLibrary
{
    [System.Runtime.InteropServices.GuidAttribute("D8A4854C-CFE1-41F2-9859-0F468556CEFD")]
    public enum eFont_Size
    {
        ComSizeAUTO = 0,
        ComSizeXXS = 1,
        ComSizeXS = 2,
        ComSizeS = 3,
        ComSizeM = 4,
        ComSizeL = 5,
        ComSizeXL = 6,
        ComSizeXXL = 7,
        ComSizeBIG = 8
    }
}
