/*
 * Enumerations for where an image is placed, where a cell sits, and which kind of cell holds an
 * image.
 */
namespace DYMO.RhinoPro
{
    public enum ImageLocation
    {
        Top,
        Bottom,
        Left,
        Right,
        Center
    }

    public enum CellLocation
    {
        StandAlone,
        Right,
        Center,
        Left
    }

    public enum CellTypeForImage
    {
        DataCell,
        GraphicOnly
    }
}
