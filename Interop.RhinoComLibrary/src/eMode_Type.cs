/*
 * Ten modes with values 0 to 9, sent to COM as integers. An unset field is general, value 0.
 */
namespace RhinoComLibrary
{
    [System.Runtime.InteropServices.GuidAttribute("2F6A6DA3-8B62-4453-A4A6-885F4EAAADD9")]
    public enum eMode_Type
    {
        general = 0,
        verticalWrap = 1,
        horizontalWrap = 2,
        patchPanel = 3,
        flag = 4,
        vertical = 5,
        fixedLength = 6,
        moduleMode = 7,
        terminalBlock = 8,
        selfLam = 9
    }
}
