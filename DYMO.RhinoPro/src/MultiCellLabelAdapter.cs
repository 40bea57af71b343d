/*
 * Base adapter for labels made of repeated cells with leader and trailer images. It holds the
 * count, length and separator settings shared by the multi-cell adapters and wraps each end cell's
 * graphic in a CellImage for an image editor. The constructor builds both wrappers from the stored
 * image, converting its stored size to pixels at the adapter's x and y resolution. Setting an
 * image converts its pixel size back to twips, scaled by a percentage, and replaces the cell's
 * graphic. Subclasses override CellCount, CellLength and CellSeparator to add range checks and
 * their own grid placement.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using VisualHint.SmartPropertyGrid;

using DYMO.Common;
using DYMO.RhinoPro.SDK;

namespace DYMO.RhinoPro
{
    /// <summary>
    /// Adapter class for MultiCellLabel entities.
    /// </summary>
    public abstract class MultiCellLabelAdapter : LabelTemplateAdapter
    {
        private MultiCellLabel _data;
        /// <summary>
        /// Cached wrappers whose image is refreshed from the label on every read; their other
        /// values persist from construction or from the last set.
        /// </summary>
        private CellImage _LeaderImage;
        private CellImage _TrailerImage;

         public MultiCellLabelAdapter(MultiCellLabel labelTemplate, RhinoFramework framework, float xRes, float yRes, int dataRowIndex)
            : base(labelTemplate, framework, xRes, yRes, dataRowIndex)
        {
            this._data = labelTemplate;

             // Size is converted to whole pixels with Convert.ToInt32, which rounds; the last
             // argument is 25 for vertical templates and 100 otherwise, and _maxWidth and
             // _maxHeight come from the base.
             _LeaderImage = new CellImage(CellImage.ImagePosition.imgLeaderPosition,
                                             _data.LeaderCell.Graphic.Image,
                                             Convert.ToInt32(Tools.ToPixels(_data.LeaderCell.Graphic.ImageSize.Width, _xRes)),
                                             Convert.ToInt32(Tools.ToPixels(_data.LeaderCell.Graphic.ImageSize.Height, _yRes)),
                                             _maxWidth, _maxHeight,
                                             _framework.LabelTemplate.IsVertical ? 25 : 100);
            _TrailerImage = new CellImage(CellImage.ImagePosition.imgTrailerPosition,
                                             _data.TrailerCell.Graphic.Image,
                                             Convert.ToInt32(Tools.ToPixels(_data.TrailerCell.Graphic.ImageSize.Width, _xRes)),
                                             Convert.ToInt32(Tools.ToPixels(_data.TrailerCell.Graphic.ImageSize.Height, _yRes)),
                                             _maxWidth, _maxHeight,
                                             _framework.LabelTemplate.IsVertical ? 25 : 100);
        }

        /// <summary>
        /// Converts a pixel size to twips at the adapter's resolution and scales it by
        /// percentShrink, floored at 10 percent: with 30 the result is 30% of the twip size, and 0
        /// or 5 are treated as 10.
        /// </summary>
        private SizeF AdjustImageSize(Size imageSize, int percentShrink)
        {
            float width = Tools.ToTwips(imageSize.Width, _xRes);
            float height = Tools.ToTwips(imageSize.Height, _yRes);
            float shrink = Math.Max(10, percentShrink);

            SizeF result = new SizeF(width * shrink / 100, height * shrink / 100);
            return result;
        }

        [PropertyOrder(10, 11)]
        [RhinoDescription("MultiCellLabelAdapter_CellCount_Description")]
        [RhinoDisplayName("MultiCellLabelAdapter_CellCount_DisplayName")]
        [RhinoCategory("Category_LabelSettings")]
        public virtual int CellCount
        {
            // No range check here; the subclasses add their own.
            get { return _data.CellCount; }
            set { _data.CellCount = value; }
        }

        [PropertyOrder(10, 12)]
        [RhinoDisplayName("MultiCellLabelAdapter_CellLength_DisplayName")]
        [RhinoDescription("MultiCellLabelAdapter_CellLength_Description")]
        [TypeConverter(typeof(MeasurementUnitConverter))]
        [RhinoCategory("Category_LabelSettings")]
        public virtual float CellLength
        {
            // Stored in twips and shown in Preferences units; converted in both directions on each
            // access.
            get { return Tools.TwipsToUnits(_data.CellLength, Preferences.Instance.Units); }
            set { _data.CellLength = Tools.UnitsToTwips(value, Preferences.Instance.Units); }
        }

        [PropertyOrder(10, 51)]
        [RhinoCategory("Category_LabelSettings")]
        [RhinoDisplayName("MultiCellLabelAdapter_CellSeparator_DisplayName")]
        [RhinoDescription("MultiCellLabelAdapter_CellSeparator_Description")]
        [VisualHint.SmartPropertyGrid.PropertyValueDisplayedAsAttribute("", "")]
        public virtual bool CellSeparator
        {
            get { return _data.HasCellSeparator; }
            set { _data.HasCellSeparator = value; }
        }

        [PropertyOrder(10, 90)]
        [RhinoCategory("Category_ImageSettings")]
        [RhinoDisplayName("MultiCellLabelAdapter_LeaderImage_DisplayName")]
        [RhinoDescription("MultiCellLabelAdapter_LeaderImage_Description")]
        [Editor(typeof(CellImageEditor), typeof(UITypeEditor))]
        public virtual CellImage LeaderImage
        {
            get
            {
                _LeaderImage.cellImage = _data.LeaderCell.Graphic.Image;
                return _LeaderImage;
            }
            set
            {
                _LeaderImage = value;
                // The graphic is replaced as a whole, with its size derived from the value's pixel
                // size and initSize via AdjustImageSize.
                _data.LeaderCell.Graphic = new LabelCell.GraphicInfo(value.cellImage, AdjustImageSize(value.imageSize, value.initSize));
            }
        }

        [PropertyOrder(10, 100)]
        [RhinoCategory("Category_ImageSettings")]
        [RhinoDescription("MultiCellLabelAdapter_TrailerImage_Description")]
        [RhinoDisplayName("MultiCellLabelAdapter_TrailerImage_DisplayName")]
        [Editor(typeof(CellImageEditor), typeof(UITypeEditor))]
        public virtual CellImage TrailerImage
        {
            get
            {
                _TrailerImage.cellImage = _data.TrailerCell.Graphic.Image;
                return _TrailerImage;
            }
            set
            {
                _TrailerImage = value;
                _data.TrailerCell.Graphic = new LabelCell.GraphicInfo(value.cellImage, AdjustImageSize(value.imageSize, value.initSize));
            }
        }
    }
}
