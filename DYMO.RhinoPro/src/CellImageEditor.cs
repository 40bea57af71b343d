/*
 * Lets a property grid edit a CellImage through a modal ImageEditorForm. EditValue fills the form
 * with the image's position, a copy of its bitmap and its initial size, then shows the form. On OK
 * it builds a replacement CellImage from what the form returns; on cancel the original object is
 * returned unchanged. Values that are not a CellImage pass through as they are, and null stays
 * null.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;



namespace DYMO.RhinoPro
{
    public class CellImageEditor : UITypeEditor
    {
        public CellImageEditor() { }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (value == null)
                return null;

            object newVal = value;
            if (value is CellImage)
            {
                ImageEditorForm frmEditor = new ImageEditorForm();
                frmEditor.CellLocation = CellLocation.StandAlone;
                PropertyDescriptor descriptor = context.PropertyDescriptor;

                CellImage cellImage = (CellImage)value;
                // An unset position is derived from the edited property's name: a TrailerImage
                // property opens on the trailer position, LeaderImage opens on the leader
                // position, and any other property opens on the left position.
                if (cellImage.imagePosition == CellImage.ImagePosition.imgInvalidPosition)
                {
                    if (descriptor.Name == "TrailerImage")
                        frmEditor.ImagePosition = CellImage.ImagePosition.imgTrailerPosition;
                    else if (descriptor.Name == "LeaderImage")
                        frmEditor.ImagePosition = CellImage.ImagePosition.imgLeaderPosition;
                    else
                        frmEditor.ImagePosition = CellImage.ImagePosition.imgLeftPosition;
                }
                else frmEditor.ImagePosition = cellImage.imagePosition;

                Image currentImg = null;
                // The form works on a clone, so a change made in the dialog reaches the caller
                // only through the new CellImage built on OK.
                if (cellImage.cellImage != null)
                    currentImg = (Image) cellImage.cellImage.Clone();
                
                frmEditor.SelectedImage = currentImg;
                frmEditor.ImageSize = cellImage.initSize;
                
                if (frmEditor.ShowDialog() == DialogResult.OK)
                {   
                    CellImage newCellImg;
                    Image newImage = frmEditor.SelectedImage;
                    // Clearing the image in the form gives the shared default cell image, not a
                    // CellImage that holds null.
                    if (newImage != null)
                    {
                        newCellImg = new CellImage(frmEditor.ImagePosition,
                                                                newImage, newImage.Width, newImage.Height,
                                                                newImage.Width, newImage.Height,
                                                                frmEditor.ImageSize);
                    }
                    else
                        newCellImg = DataLabelCellAdapter.DefaultCellImage;

                    newVal = newCellImg;
                }
                frmEditor.Dispose();
            }
            return newVal;
        }
    }
}
