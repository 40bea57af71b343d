/*
 * Barcode kinds whose explicit values, 0 to 6, are exactly what COM receives, so they must not be
 * renumbered.
 */
namespace RhinoComLibrary
{
    [System.Runtime.InteropServices.GuidAttribute("50B5A7AC-09BB-4469-94EA-525A0E8107A5")]
    public enum eBarcode_Type
    {
        Code39 = 0,
        Code128 = 1,
        Ean13 = 2,
        Ean8 = 3,
        Upca = 4,
        Upce = 5,
        I2of5 = 6
    }
}
