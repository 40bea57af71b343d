using DYMO.Common;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DYMO.RhinoPro.SDK
{
	/// <summary>
	/// SeparatorLabelCell derives from LabelCell and represents a cell with two sub cells separated by a serration.
	/// </summary>
	public class SeparatorLabelCell : LabelCell
	{
		private bool _hasSeparator = false;

		#region Properties
		//---------------------------------------------
		//Properties
		//---------------------------------------------
		/// <summary>
		/// Gets or sets whether the cell has a separator
		/// </summary>
        public bool HasSeparator
        {
            get
            {
                return this._hasSeparator;
            }
            set
            {
                this._hasSeparator = value;
            }
        }
		#endregion

		#region Overrides

		public override void Render(LabelCell.RenderParams p)
		{
			// Length comes from the metrics of the params passed in; it is converted to pixels
			// only after the borders are drawn.
			float cellLength = GetCellLength(p);
            this.RenderBorders(p, cellLength);
			if (this.HasSeparator == true)
			{
                cellLength = Tools.ToPixels(cellLength, p.G.DpiY);
				using (Pen separatorPen = new Pen(Color.Black))
				{
					separatorPen.DashStyle = DashStyle.Dot;
					// Dotted line across the full tape width, halfway along the cell.
					p.G.DrawLine(separatorPen, cellLength/2, 0, cellLength/2, Tools.ToPixels(p.TapeMetrics.PrintableWidth,p.G.DpiY));
				}
			}
		}

        internal override IEnumerable<ImageInfo> GetImageInfos()
        {
            // A separator cell has no images.
            return new List<ImageInfo>();
        }

		#endregion
	}
}
