/*
 * Defines a one-cell label type for 12-width self-laminating tape whose printable strip is
 * narrowed to SelfLamPrintableWidth. The label and its cell both put that width into the render
 * parameters before measuring or drawing. Layout therefore happens inside the narrower strip,
 * while the rest of the tape width is shown hatched on screen. The setters reject any tape width
 * but Width12 and any attempt to turn borders on. Font sizes are capped at S, and the cell drops
 * to XXS once its data holds more than one line.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using DYMO.Common;

namespace DYMO.RhinoPro.SDK
{
    public class SelfLaminatedLabel : OneCellLabel
    {
        /// <summary>
        /// Printable width used in place of the tape metrics' own width when measuring and
        /// rendering; the strip beyond it, up to the full printable width, is the area drawn
        /// hatched in preview.
        /// </summary>
        internal const float SelfLamPrintableWidth = 328f;

        public SelfLaminatedLabel() : base(typeof(SelfLaminatedLabelCell))
        {
            // Starts at font size S, the largest size MaxDeviceFontSize allows for this label.
            this.DeviceFont = new DeviceFont(this.DeviceFont, DeviceFont.FontSize.S);
            // Assigns the backing field directly rather than going through the overridden setter.
            this._tapeWidth = TapeWidth.Width12;
        }
        /// <summary>
        /// Returns zero when not printing and for fixed-length labels. When printing, page 1 gets
        /// DefaultLeaderTrailer as a leader, and later pages get it as a trailer only if the device
        /// auto-cuts and CutMode is not NoCut.
        /// </summary>
        public override float GetTrailerSpacerCellLength(LabelTemplate.RenderParams p)
        {
            if ( p.IsPrinting == false) return 0;

            if (HasFixedLength) return 0;//no trailer

            if (p.PageNo == 1)
            {//first page - need to add leader
                return RhinoConstants.DefaultLeaderTrailer;
            }

            if (p.IsAutoCutSupported && CutMode != TapeCutMode.NoCut)
            {//need to add trailer
                return RhinoConstants.DefaultLeaderTrailer;
            }

            return 0;
        }
        /// <summary>
        /// Cut marks on the leader spacer are requested exactly when the label has a fixed length,
        /// the case in which GetTrailerSpacerCellLength adds no spacer.
        /// </summary>
        public override bool GetLeaderSpacerCellPrintCutMarks(LabelTemplate.RenderParams p)
        {
            return HasFixedLength;
        }
        public override TapeWidth TapeWidth
        {
            set
            {
                // Any width other than Width12 throws ArgumentException before the field is
                // changed.
                if (value!=TapeWidth.Width12)
                {
                    throw new System.ArgumentException(Resource.InvalidTapeWidth);
                }
                this._tapeWidth = value;
            }
        }
        public override bool HasBorder
        {
            set
            {
                // Turning a border on throws; false is passed through to the base setter.
                if (value == true)
                {
                    throw new System.ArgumentException(Resource.InvalidBorderForSelLam);
                }
                else
                {
                    base.HasBorder = value;
                }
            }
        }
        public override float GetLabelLength(LabelTemplate.RenderParams renderParams)
        {
            // The base class measures against params whose printable width is
            // SelfLamPrintableWidth, so the length reflects the narrowed strip.
            LabelTemplate.RenderParams clonedRenderParams = renderParams.Clone() as LabelTemplate.RenderParams;
            clonedRenderParams.TapeMetrics.PrintableWidth = SelfLamPrintableWidth;

            return base.GetLabelLength(clonedRenderParams);
        }
        public override void Render(LabelTemplate.RenderParams renderParams)
        {
            // Hatching is drawn first, from the unaltered params, so borders and cells rendered
            // afterwards paint over it.
            this.RenderUnavailableArea(renderParams);

            LabelTemplate.RenderParams clonedRenderParams = renderParams.Clone() as LabelTemplate.RenderParams;
            clonedRenderParams.TapeMetrics.PrintableWidth = SelfLamPrintableWidth;
            // Graphics are set up with the narrowed params, but RenderBorders still receives the
            // original ones; RenderCells gets the narrowed params so cell layout stays inside the
            // strip.
            this.SetupGraphics(clonedRenderParams);

            this.RenderBorders(renderParams);
            this.RenderCells(clonedRenderParams);
        }
        protected override void RenderBorders(LabelTemplate.RenderParams p)
        {
            if(this.ShouldRenderBorders(p))
            {
                // Inset alignment keeps the 1-pixel line inside the rectangle. The rectangle is
                // sized from GetLabelLength and half the printable width of the params passed in,
                // with length converted using DpiY and width using DpiX.
                using (Pen borderPen = new Pen(Color.Black, 1))
                {
                    borderPen.Alignment = PenAlignment.Inset;
                    p.G.DrawRectangle(borderPen,
                       0,
                       0,
                       Tools.ToPixels(GetLabelLength(p), p.G.DpiY), Tools.ToPixels(p.TapeMetrics.PrintableWidth / 2, p.G.DpiX));
                }
            }
        }
        private void RenderUnavailableArea(LabelTemplate.RenderParams p)
        {
            // Preview only: printed output gets no hatching.
            if (p.IsPrinting)
            {
                return;
            }
            // A fully transparent background means only the black diagonal hatch lines cover what
            // is beneath.
            Color unavailableAreaBgColor = Color.FromArgb(0, 0, 0, 0);
            using (Brush unavailableAreaBgBrush = new HatchBrush(HatchStyle.BackwardDiagonal, Color.Black, unavailableAreaBgColor))
            {
                // Fills from the SelfLamPrintableWidth edge across the remaining PrintableWidth
                // minus SelfLamPrintableWidth, for the whole label length.
                p.G.FillRectangle(unavailableAreaBgBrush,
                    0, Tools.ToPixels(SelfLamPrintableWidth, p.G.DpiX),
                    Tools.ToPixels(GetLabelLength(p), p.G.DpiY),
                    Tools.ToPixels(p.TapeMetrics.PrintableWidth - SelfLamPrintableWidth, p.G.DpiX)); 
            }
        }
        public override bool IsDeviceFontSizeSupported(DeviceFont.FontSize size)
        {
            // Only S, XS and XXS are accepted.
            return size == DeviceFont.FontSize.S ||
                size == DeviceFont.FontSize.XS ||
                size == DeviceFont.FontSize.XXS;
        }

        public override DeviceFont.FontSize MaxDeviceFontSize
        {
            get { return DeviceFont.FontSize.S; }
        }
    }

    public class SelfLaminatedLabelCell : OneCellLabelCell
    {
        public override DeviceFont.FontSize GetMaxDeviceFontSize(LabelCell.RenderParams p)
        {
            // Null CellData counts as zero lines, which, like a single line, allows size S; two or
            // more lines force XXS.
            int lineCount = 0;
            if (this.CellData != null)
            {
                lineCount = this.CellData.GetLineCount();
            }
            if (lineCount <= 1)
            {
                return DeviceFont.FontSize.S;
            }
            return DeviceFont.FontSize.XXS;
        }
        /// <summary>
        /// Left empty so no box-style outline is drawn for these cells.
        /// </summary>
        protected override void RenderBox(DataLabelCellLayoutManager lm)
        {
            //do nothing, doesn't suppots box style
        }
        public override LabelCell.RenderParams AdjustRenderingParams(LabelCell.RenderParams renderParams)
        {
            // Returns a clone whose printable width is SelfLamPrintableWidth, matching the width
            // the owning label uses.
            LabelCell.RenderParams clonedRenderParams = renderParams.Clone() as LabelCell.RenderParams;
            clonedRenderParams.TapeMetrics.PrintableWidth = SelfLaminatedLabel.SelfLamPrintableWidth;
            return clonedRenderParams;
        }
    }

}
