using System;
using DYMO.Common;
using DYMO.RhinoPro.SDK;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

namespace DYMO.RhinoPro
{
   /// <summary>
   /// Custom class needed to wrap the DataLabelCell project property
   /// This class is derived from our implementation of the ICustomTypeDescriptor
   ///   interface which allows us to easily override properties of our
   ///   contained class at run-time.
   /// </summary>
   public class DataLabelCellAdapter : DynamicTypeDescriptor
   {
      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="labelCell">Private member variable where this wrapper class keeps the data</param>
      /// <param name="xRes">Printer specific Horizontal resolution</param>
      /// <param name="yRes">Printer specific Vertical resolution</param>
      /// <param name="labelPrintableWidth">Physical width of the printable portion of the label</param>
      /// <param name="isVertical">Flag indicating if this is a vertical or horizontal label</param>
      /// <param name="readOnly">Flag indicating if this label should be read only</param>
      public DataLabelCellAdapter(DataLabelCell labelCell, float xRes, float yRes,
         float labelPrintableWidth, bool isVertical, bool readOnly)
      {
         // Only one pixel limit is set, from the printable width. A vertical label uses it as the
         // maximum width with the X resolution; a horizontal label uses it as the maximum height
         // with the Y resolution. The other limit stays 0.
         _data = labelCell;
         _xRes = xRes;
         _yRes = yRes;
         _isVertical = isVertical;
         if (isVertical == true)
         {
            _maxWidth = Convert.ToInt32(Tools.ToPixels(labelPrintableWidth, xRes));
         }
         else
         {
            _maxHeight = Convert.ToInt32(Tools.ToPixels(labelPrintableWidth, yRes));
         }

         _CellImage = DataLabelCellAdapter.DefaultCellImage;
         _initSize = 100;
         // The flag is set on the attribute taken from the type's property metadata, which is what
         // the property grid reads for CellImage.
         AttributeCollection attributes =
             TypeDescriptor.GetProperties(GetType())["CellImage"].Attributes;

         DynamicReadOnlyAttribute attribute =
             attributes[typeof(DynamicReadOnlyAttribute)] as DynamicReadOnlyAttribute;
         if (attribute != null)
         {
            attribute.IsReadOnly = readOnly;
         }
      }

      /// <summary>
      /// Pulbic function to get the type of the underlying wrapped object
      /// </summary>
      /// <returns>The C#.NET specific type of the underlying warped object</returns>
      public Type GetDataLabelCellType()
      {
         return _data.GetType();
      }

      /// <summary>
      /// Private member variable where this wrapper class keeps the data
      /// </summary>
      protected DataLabelCell _data;
      /// <summary>
      /// Private member variable holding the printer X resolution
      /// </summary>
      protected float _xRes;
      /// <summary>
      /// Private member variable holding the printer Y resolution
      /// </summary>
      protected float _yRes;
      /// <summary>
      /// Private member variable holding the max label width in pixels
      /// </summary>
      protected int _maxWidth;
      /// <summary>
      /// /// Private member variable holding the max label height in pixels
      /// </summary>
      protected int _maxHeight;
      /// <summary>
      /// Private member variable identifying if this is a vertical label or not
      /// </summary>
      protected bool _isVertical;

      // The cell image data

      int _initSize;

      CellImage _CellImage;

      /// <summary>
      /// Get the current value of the graphic. This creates a new CellImage object on the fly.
      /// Use the attributes of this object to adjust the graphic. Once done, use the set function
      /// to apply the new graphic values.
      /// 
      /// </summary>
      [DynamicReadOnlyAttribute(false)]
      [TypeConverter(typeof(DymoCellImageConverter))]
      [PropertyOrder(10, 110)]
      [RhinoCategory("Category_ImageSettings")]
      [RhinoDescription("DataLabelCellAdapter_CellImages_Description")]
      [RhinoDisplayName("DataLabelCellAdapter_CellImages_DisplayName")]
      [Editor(typeof(CellImageEditor), typeof(UITypeEditor))]
      public CellImage CellImage
      {
         // Each read builds a new object from the cell. Sides are tried in the order left, right,
         // top, bottom, and only the first one holding an image is reported. Stored sizes are
         // converted back to pixels.
         get
         {
            if (_data.LeftGraphic.Image != null)
            {
               _CellImage = new CellImage(DYMO.RhinoPro.CellImage.ImagePosition.imgLeftPosition,
                  _data.LeftGraphic.Image,
                   Convert.ToInt32(Tools.ToPixels(_data.LeftGraphic.ImageSize.Width, _xRes)),
                   Convert.ToInt32(Tools.ToPixels(_data.LeftGraphic.ImageSize.Height, _yRes)),
                  _maxWidth,
                  _maxHeight,
                  CalcInitSize(_data.LeftGraphic.Image.Width, _data.LeftGraphic.Image.Height, _data.LeftGraphic.ImageSize));

            }
            else if (_data.RightGraphic.Image != null)
            {
               _CellImage = new CellImage(DYMO.RhinoPro.CellImage.ImagePosition.imgRightPosition,
                  _data.RightGraphic.Image,
                   Convert.ToInt32(Tools.ToPixels(_data.RightGraphic.ImageSize.Width, _xRes)),
                   Convert.ToInt32(Tools.ToPixels(_data.RightGraphic.ImageSize.Height, _yRes)),
                  _maxWidth,
                  _maxHeight,
                  CalcInitSize(_data.RightGraphic.Image.Width, _data.RightGraphic.Image.Height, _data.RightGraphic.ImageSize));
            }
            else if (_data.TopGraphic.Image != null)
            {
               _CellImage = new CellImage(DYMO.RhinoPro.CellImage.ImagePosition.imgTopPosition,
                  _data.TopGraphic.Image,
                   Convert.ToInt32(Tools.ToPixels(_data.TopGraphic.ImageSize.Width, _xRes)),
                   Convert.ToInt32(Tools.ToPixels(_data.TopGraphic.ImageSize.Height, _yRes)),
                  _maxWidth,
                  _maxHeight,
                  CalcInitSize(_data.TopGraphic.Image.Width, _data.TopGraphic.Image.Height, _data.TopGraphic.ImageSize));
            }
            else if (_data.BottomGraphic.Image != null)
            {
               _CellImage = new CellImage(DYMO.RhinoPro.CellImage.ImagePosition.imgBottomPosition,
                  _data.BottomGraphic.Image,
                   Convert.ToInt32(Tools.ToPixels(_data.BottomGraphic.ImageSize.Width, _xRes)),
                   Convert.ToInt32(Tools.ToPixels(_data.BottomGraphic.ImageSize.Height, _yRes)),
                  _maxWidth,
                  _maxHeight,
                  CalcInitSize(_data.BottomGraphic.Image.Width, _data.BottomGraphic.Image.Height, _data.BottomGraphic.ImageSize));
            }
            else
               _CellImage = DataLabelCellAdapter.DefaultCellImage;

            return _CellImage;
         }
         // The value must not be null. All existing graphics are cleared first, so the cell ends
         // up with at most one image on the chosen side. Assigning DefaultCellImage, whose
         // position matches no branch, leaves the cell with no graphic.
         set
         {
            _CellImage = value;
            if (((DYMO.RhinoPro.SDK.LabelCell)_data).HasGraphics)
               _data.ClearAllGraphics();

            if (_CellImage.imagePosition == DYMO.RhinoPro.CellImage.ImagePosition.imgLeftPosition)
               _data.LeftGraphic = new DYMO.RhinoPro.SDK.LabelCell.GraphicInfo(_CellImage.cellImage, AdjustImageSize(_CellImage.imageSize, _CellImage.initSize));
            else if (_CellImage.imagePosition == DYMO.RhinoPro.CellImage.ImagePosition.imgRightPosition)
               _data.RightGraphic = new DYMO.RhinoPro.SDK.LabelCell.GraphicInfo(_CellImage.cellImage, AdjustImageSize(_CellImage.imageSize, _CellImage.initSize));
            else if (_CellImage.imagePosition == DYMO.RhinoPro.CellImage.ImagePosition.imgTopPosition)
               _data.TopGraphic = new DYMO.RhinoPro.SDK.LabelCell.GraphicInfo(_CellImage.cellImage, AdjustImageSize(_CellImage.imageSize, _CellImage.initSize));
            else if (_CellImage.imagePosition == DYMO.RhinoPro.CellImage.ImagePosition.imgBottomPosition)
               _data.BottomGraphic = new DYMO.RhinoPro.SDK.LabelCell.GraphicInfo(_CellImage.cellImage, AdjustImageSize(_CellImage.imageSize, _CellImage.initSize));

            // Stored so the next read reports the same percentage back to the editor.
            _initSize = _CellImage.initSize;
         }
      }

      /// <summary>
      /// Returns a new instance on each call: invalid position, no image, zero sizes and 100
      /// percent.
      /// </summary>
      [Browsable(false)]
      public static CellImage DefaultCellImage
      {
         get
         {
            return new CellImage(
                DYMO.RhinoPro.CellImage.ImagePosition.imgInvalidPosition,
                null,
                0, 0, 0, 0,
                100
            );
         }
      }


      /// <summary>
      /// Converts the pixel size to twips, then scales it by the percentage with a floor of 10. If
      /// the width comes to 960 twips, 50 gives 480, while 5 is raised to 10 and gives 96.
      /// </summary>
      private SizeF AdjustImageSize(Size imageSize, int percentShrink)
      {
         float imageSizeW = Tools.ToTwips(imageSize.Width, _xRes);
         float imageSizeH = Tools.ToTwips(imageSize.Height, _yRes);
         float defaultPercent = Math.Max(10, percentShrink); //Graphic object percent default is 10%
         SizeF configSize = new SizeF((imageSizeW * defaultPercent) / 100, (imageSizeH * defaultPercent) / 100);
         return configSize;
      }

      private int CalcInitSize(float imageActualWidth, float imageActualHeight, System.Drawing.SizeF imageSizeTwips)
      {
         return _initSize;
      }
   }
}
