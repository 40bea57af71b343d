/*
 * Two font faces; Face_Arial, value 0, is the default.
 */
namespace RhinoComLibrary
{
    [System.Runtime.InteropServices.GuidAttribute("5FB8962E-B9D0-42B8-A9AA-0EA9CAD62EC0")]
    public enum eFont_Face
    {
        Face_Arial = 0,
        Face_ArialNarrow = 1
    }
}
