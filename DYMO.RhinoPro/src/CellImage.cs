/*
 * Describes an image attached to a cell: where it sits, its display name, the image itself, and
 * its current and maximum sizes. The constructor picks the display name from the position.
 * DymoCellImageConverter gives a property grid one of two fixed labels, depending on whether an
 * image is set.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DYMO.Common;
using System.Collections.Generic;
using System.Drawing;

namespace DYMO.RhinoPro
{
    /// <summary>
    /// Supplies only a text form; there is no conversion back from text.
    /// </summary>
    public class DymoCellImageConverter : TypeConverter
    {
        
         public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
                return true;
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                // The "image set" label is used only for a CellImage whose image is non-null. A
                // null image, a null value or any other type falls through to the "none" label.
                if (value is CellImage)
                {
                    CellImage img = (CellImage)value;
                    if (img.cellImage != null)
                        return DYMO.RhinoPro.Strings.sCellImage;
                }
                return DYMO.RhinoPro.Strings.sCellImageNone;
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

    }

    [TypeConverter(typeof(DymoCellImageConverter))]
    public class CellImage
    {
        public enum ImagePosition
        {
            /// <summary>
            /// Invalid is pinned at -1 and left at 0, so right through trailer take the values 1 to
            /// 5 in the order declared.
            /// </summary>
            imgInvalidPosition = -1, imgLeftPosition = 0, imgRightPosition, imgTopPosition, imgBottomPosition, imgLeaderPosition, imgTrailerPosition
        }

        public CellImage.ImagePosition imagePosition;

        //---image element's name------------------------------------------
        public String imageName;

        //---image to be printed-------------------------------------------
        public Image cellImage;

        /// <summary>
        /// Size is a struct, and because these are fields rather than properties, the constructor
        /// can assign Width and Height on them in place.
        /// </summary>
        public Size imageSize;
        public Size maxSize;
        public int initSize;
        /// <summary>
        /// Starts empty for every instance; the constructor adds nothing to it.
        /// </summary>
        public List<String> excludeList = new List<String>();

        public CellImage(
            ImagePosition _imagePosition,
            Image _cellImage,
            int _imageWidth, int _imageHeight,
            int _maxWidth, int _maxHeight, int _initSize)
        {
            imagePosition = _imagePosition;
            // Each known position gets its own name string. imgInvalidPosition, and any value
            // outside the enum, falls to the generic image name.
            switch (imagePosition)
            {
                case CellImage.ImagePosition.imgLeftPosition:
                    imageName = DYMO.RhinoPro.Strings.sLeft;
                    break;

                case CellImage.ImagePosition.imgRightPosition:
                    imageName = DYMO.RhinoPro.Strings.sRight;
                    break;

                case CellImage.ImagePosition.imgTopPosition:
                    imageName = DYMO.RhinoPro.Strings.sTop;
                    break;

                case CellImage.ImagePosition.imgBottomPosition:
                    imageName = DYMO.RhinoPro.Strings.sBottom;
                    break;

                case CellImage.ImagePosition.imgLeaderPosition:
                    imageName = DYMO.RhinoPro.Strings.sLeader;
                    break;

                case CellImage.ImagePosition.imgTrailerPosition:
                    imageName = DYMO.RhinoPro.Strings.sTrailer;
                    break;

                default:
                    imageName = DYMO.RhinoPro.Strings.sImage;
                    break;
            }

            cellImage = _cellImage;
            imageSize.Width = _imageWidth;
            imageSize.Height = _imageHeight;
            maxSize.Width = _maxWidth;
            maxSize.Height = _maxHeight;
            initSize = _initSize;
        }
    }
}
