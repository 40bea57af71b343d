using System;
using System.Collections.Generic;
using System.Collections;
using DYMO.Common;
using System.Xml.Serialization;
using System.Drawing.Drawing2D;


namespace DYMO.RhinoPro.SDK
{
    /// <summary>
    /// SpacerCell derives from LabelCell and represents areas such as leader and trailer. 
    /// </summary>
    public class SpacerCell : LabelCell
    {
        /// <summary>
        /// unused overridden method
        /// </summary>
        /// <param name="p"></param>
        public override void Render(LabelCell.RenderParams p)
        {
            //nothing to do
        }

        /// <summary>
        /// A spacer cell has no images.
        /// </summary>
        internal override IEnumerable<ImageInfo> GetImageInfos()
        {
            return new List<ImageInfo>();
        }

        /// <summary>
        /// Gets wheter cell should be serialized such as auto-transient cells
        /// </summary>
        public override Boolean IsPersistent
        {
            get
            {
                return false;
            }
        }
    }
}
