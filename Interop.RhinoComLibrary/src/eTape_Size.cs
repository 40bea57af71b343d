/*
 * The numeric values do not match the names: mm24 is 0 and mm6 is 4.
 */
namespace RhinoComLibrary
{
    [System.Runtime.InteropServices.GuidAttribute("2BF207BF-42A2-45FF-AE48-AF6829F0916E")]
    public enum eTape_Size
    {
        mm24 = 0,
        mm19 = 1,
        mm12 = 2,
        mm9 = 3,
        mm6 = 4
    }
}
