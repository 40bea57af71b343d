/*
 * Draws a scrollable, zoomable preview of the framework's current label template for one data row,
 * and keeps the list of highlighted label cells. OnPaint works out a background band, the label
 * rectangle and its printable content area from the tape metrics, then draws a tiled background
 * and a shadowed white label, and lets the template render itself at the content origin. In device
 * mode it also overlays a grid. GetLabelDrawingOrigin centres the tape across the control and is
 * used by painting, cell geometry and scrolling alike. UpdateSelectedLabelCells refills the
 * selection from data columns and scrolls the first match into view, while clicks inside the last
 * painted content area and mouse leave are broadcast as notifications.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;

using DYMO.Common;
using DYMO.RhinoPro.SDK;


namespace DYMO.RhinoPro
{
	public class LabelPreview : ScrollableControl
	{
        /// <summary>
        /// Gap, in unscaled pixels, between the control edge and the start of the label along its
        /// length. OnPaint also adds it to the painted label length, so the white label extends
        /// past its content.
        /// </summary>
        private const int LabelEdgeDrawingOffset = 8;
        /// <summary>
        /// Lead before the printable content along the label's length, so content starts this far
        /// inside the label rectangle.
        /// </summary>
        private const int LabelVirtualLeaderTrailer = 4;

        #region Data

        /// <summary>
        /// Supplies template, tape metrics, data table and render parameters; while it is null
        /// nothing is painted.
        /// </summary>
        public RhinoFramework Framework;
        /// <summary>
        /// Data row whose values are rendered; passed straight into the render parameters.
        /// </summary>
        public int DisplayedRowIndex;

        /// <summary>
        /// Created once and exposed by reference through SelectedCells, so UpdateSelectedLabelCells
        /// clearing and refilling it is visible to every holder of the list.
        /// </summary>
        private readonly List<LabelCell> _selectedCells;
        private IContainer components;
		public List<LabelCell> SelectedCells
		{
			get
			{
				return this._selectedCells;
			}
		}
        /// <summary>
        /// Content area in client coordinates, zoomed and shifted by the scroll offset. It is
        /// rewritten on every paint and stays empty until the first paint, so earlier clicks never
        /// hit.
        /// </summary>
        RectangleF _testHitLabel = new RectangleF(0, 0, 0, 0);

        #endregion

        #region Initialization and Finalization

        public LabelPreview()
		{
			// The list is created before designer setup so it is never null once the constructor
			// returns.
			this._selectedCells = new List<LabelCell>();
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            InitRuntimeComponents();
		}

        protected void InitRuntimeComponents()
        {
        }

        #endregion

        #region Resources Handling

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on explicit disposal; base disposal runs in
            // both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion
        
        /// <summary>
        /// Returns the label's top-left in zoomed client pixels, before any scroll offset. Across
        /// the tape it centres the zoomed tape width in the control, clamped at 0 when the tape is
        /// wider than the control. Along the label it starts at LabelEdgeDrawingOffset, plus
        /// LabelVirtualLeaderTrailer when includeVirtualLeader is true. Example: horizontal, zoom
        /// 2, leader included gives X = 8*2 + 4*2 = 24; with control height 200 and a 60-pixel
        /// tape, Y = (200 - 120) / 2 = 40. Returns (0,0) with no framework or template.
        /// </summary>
        public PointF GetLabelDrawingOrigin(bool includeVirtualLeader)
        {
            PointF retValue = new PointF(0, 0);

            if (Framework == null)
                return retValue;

            LabelTemplate label = Framework.LabelTemplate;

            if (label == null)
                return retValue;

            float scaleRatio = Preferences.Instance.ZoomScaleRatio;

            // A graphics object is created here only to read the screen DPI for unit conversion.
            using (Graphics g = CreateGraphics())
            {
                g.PageUnit = GraphicsUnit.Pixel;
                float printableWidth = Framework.TapeMetrics.Width;
                if (label.IsVertical)
                {
                    retValue.X = Math.Max(0, (Size.Width - printableWidth.ToPixels(g.DpiX) * scaleRatio) / 2);
                    retValue.Y = LabelEdgeDrawingOffset * scaleRatio;
                    if (includeVirtualLeader)
                        retValue.Y += LabelVirtualLeaderTrailer * scaleRatio;
                }
                else
                {
                    retValue.X = LabelEdgeDrawingOffset * scaleRatio;
                    if (includeVirtualLeader)
                        retValue.X += LabelVirtualLeaderTrailer * scaleRatio;

                    retValue.Y = Math.Max(0, (Size.Height - printableWidth.ToPixels(g.DpiY) * scaleRatio) / 2);
                }
            }
            return retValue;
        }

        /// <summary>
        /// Starts at the drawing origin including the leader and adds each preceding cell's zoomed
        /// length along the label axis until it reaches the requested cell. The size is that cell's
        /// length by the printable width. If the cell is not in AllCells, the loop runs out and the
        /// result sits past the last cell with zero size.
        /// </summary>
        private RectangleF GetCellDrawingRect(LabelCell cell)
        {
            float scaleRatio = Preferences.Instance.ZoomScaleRatio;
            float left, top, width, height;
            width = height = 0;

            LabelTemplate label = Framework.LabelTemplate;
            if (label == null) return new RectangleF(0, 0, 0, 0);

            using (Graphics g = CreateGraphics())
            {
                g.PageUnit = GraphicsUnit.Pixel;
                float dpi = g.DpiX;

                PointF labelDrawingOrigin = GetLabelDrawingOrigin(true);
                left = labelDrawingOrigin.X;
                top = labelDrawingOrigin.Y;

                using (Graphics layoutG = Framework.GetLayoutGraphics())
                {
                    // Passes false for the device-font flag, unlike OnPaint, because only cell
                    // lengths are needed here.
                    LabelTemplate.RenderParams renderParams = CreateLabelRenderParam(g, layoutG, false);
                    LabelCell.RenderParams cellRenderParams = label.CreateCellRenderParams(renderParams);

                    foreach (LabelCell c in label.AllCells)
                    {
                        // Cell length is converted at the horizontal DPI and then zoomed, matching
                        // the origin's units.
                        float cellLength = c.GetCellLength(cellRenderParams).ToPixels(dpi) * scaleRatio;
                        if (c == cell)
                        {
                            if (label.IsVertical)
                            {
                                width = Framework.TapeMetrics.PrintableWidth.ToPixels(g.DpiX, g.DpiY, label.IsVertical);
                                height = cellLength;
                            }
                            else
                            {
                                width = cellLength;
                                height = Framework.TapeMetrics.PrintableWidth.ToPixels(g.DpiX, g.DpiY, label.IsVertical);
                            }
                            break;
                        }

                        if (label.IsVertical)
                            top += cellLength;
                        else
                            left += cellLength;
                    }
                }
            }

            return new RectangleF(left, top, width, height);
        }

        /// <summary>
        /// Returns early if any part of the cell overlaps the visible window. AutoScrollPosition is
        /// negative when scrolled, so -AutoScrollPosition gives the visible start. Otherwise it
        /// scrolls so the cell begins where the label origin would sit: a vertical cell at Top 500
        /// with origin Y 24 scrolls to 476.
        /// </summary>
        private void MakeCellVisible(LabelCell cell)
        {
            if (Framework.LabelTemplate == null)
                return;

            RectangleF rect = GetCellDrawingRect(cell);
            PointF labelDrawingOrigin = GetLabelDrawingOrigin(true);

            if (Framework.LabelTemplate.IsVertical)
            {
                if (rect.Bottom >= -AutoScrollPosition.Y && rect.Top <= -AutoScrollPosition.Y + Size.Height)
                    return;
                // AutoScrollPosition is assigned positive values even though it reads back
                // negative.
                AutoScrollPosition = new Point(AutoScrollPosition.X, (int)(rect.Top - labelDrawingOrigin.Y));
            }
            else
            {
                if (rect.Right >= -AutoScrollPosition.X && rect.Left <= -AutoScrollPosition.X + Size.Width)
                    return;
                AutoScrollPosition = new Point((int)(rect.Left - labelDrawingOrigin.X), AutoScrollPosition.Y);
            }
        }

        #region Paint Routines
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.PageUnit = GraphicsUnit.Pixel;

            //DesignTime:
            if (Framework == null)
                return;

            LabelTemplate label = Framework.LabelTemplate;
            if (label == null)
                return;

            // The background covers at least the scrollable area, so scrolled-in regions are tiled
            // too.
            Size ctrlSize = this.Size;
            SizeF ctrlBackgroundSize = new SizeF(Math.Max(ctrlSize.Width, AutoScrollMinSize.Width),
                Math.Max(ctrlSize.Height, AutoScrollMinSize.Height));

            using (Graphics layoutG = Framework.GetLayoutGraphics())
            {
                LabelTemplate.RenderParams renderParams = CreateLabelRenderParam(g, layoutG, true);

                // Full tape width in pixels, used as the thickness of the band drawn across the
                // control.
                float braceLength = renderParams.TapeMetrics.Width.ToPixels(g.DpiX);
                float labelLength = label.GetLabelLength(renderParams);

                // After this translation all drawing is in scrolled document coordinates.
                g.TranslateTransform(this.AutoScrollPosition.X, this.AutoScrollPosition.Y);

                // Calculate the label origin and length
                float scaleRatio = Preferences.Instance.ZoomScaleRatio;
                // The origin comes back zoomed, so it is divided by the zoom; the rectangles below
                // are unscaled and the scale transform is applied later.
                PointF labelDrawingOrigin = GetLabelDrawingOrigin(false);
                labelDrawingOrigin.X = labelDrawingOrigin.X / scaleRatio;
                labelDrawingOrigin.Y = labelDrawingOrigin.Y / scaleRatio;
                RectangleF backgroundRect, labelRect, contentRect;

                // Calculate the label length
                if (label.IsVertical)
                {
                    // Calculate the label rect
                    backgroundRect = new RectangleF(labelDrawingOrigin.X, 0, braceLength, ctrlBackgroundSize.Height);
                    labelRect = new RectangleF(backgroundRect.Location, backgroundRect.Size);
                    labelRect.Y = labelDrawingOrigin.Y; 
                    // The label rectangle covers the content length plus the edge offset along its
                    // axis.
                    labelRect.Height = labelLength.ToPixels(g.DpiY) + LabelEdgeDrawingOffset;

                    // Calculate the label content rect (only printable area)
                    contentRect = new RectangleF(labelRect.Location, labelRect.Size);
                    contentRect.Y += LabelVirtualLeaderTrailer;
                    // Content is moved along the label by the leader, and across it by half the
                    // spare tape: a 60-pixel tape with 48 printable pixels moves it by 6.
                    contentRect.X += (braceLength - renderParams.TapeMetrics.PrintableWidth.ToPixels(g.DpiX)) / 2; // Move content Rect for center
                    contentRect.Height = labelLength.ToPixels(g.DpiY);
                    contentRect.Width = renderParams.TapeMetrics.PrintableWidth.ToPixels(g.DpiX);
                }
                else
                {
                    // Calculate the label rect
                    backgroundRect = new RectangleF(0, labelDrawingOrigin.Y, ctrlBackgroundSize.Width, braceLength);
                    labelRect = new RectangleF(backgroundRect.Location, backgroundRect.Size);
                    labelRect.X = labelDrawingOrigin.X;
                    labelRect.Width = labelLength.ToPixels(g.DpiX) + LabelEdgeDrawingOffset;

                    // Calculate the label content rect (only printable area)
                    contentRect = new RectangleF(labelRect.Location, labelRect.Size);
                    contentRect.X += LabelVirtualLeaderTrailer;
                    contentRect.Y += (braceLength - renderParams.TapeMetrics.PrintableWidth.ToPixels(g.DpiY)) / 2; // Move content Rect for center
                    contentRect.Width = labelLength.ToPixels(g.DpiY);
                    contentRect.Height = renderParams.TapeMetrics.PrintableWidth.ToPixels(g.DpiX);
                }
                // The unscaled content rect is zoomed and shifted by the (negative) scroll offset
                // so it can be compared with raw mouse coordinates.
                _testHitLabel = new RectangleF(contentRect.X * scaleRatio + this.AutoScrollPosition.X,
                    contentRect.Y * scaleRatio + this.AutoScrollPosition.Y,
                    contentRect.Width * scaleRatio, contentRect.Height * scaleRatio);

                // The backgroundRect and labelRect are correct here for the scroll transform and it is already translated by AutoScrollPosition

                DrawBackground(g, ctrlBackgroundSize);

                // The requested rects are in regular unscaled units. We are going to apply a Scale Transform
                g.ScaleTransform(scaleRatio, scaleRatio);

                bool deviceMode = renderParams.IsDeviceMode;

                // Draw rectangle, shadow, and label template
                // Draw the label
                Brush labelBrush = Brushes.White;
                Brush labelShadowBrush = new SolidBrush(Color.FromKnownColor(KnownColor.DimGray));
                RectangleF rect = labelRect;
                // The shadow sits 10 unscaled pixels down and right and is drawn first, so the
                // white label covers all but its edge.
                rect.Offset(10, 10);
                g.FillRectangle(labelShadowBrush, rect);
                g.FillRectangle(labelBrush, labelRect);
       
                // Move the origin to the label content
                g.TranslateTransform(contentRect.X, contentRect.Y);

                // Draw the label and the labelcells
                label.Render(renderParams);

                g.TranslateTransform(-contentRect.X, -contentRect.Y);

                if (deviceMode)
                {
                    // draw the grid lines
                    Pen outlinePen = new Pen(Color.FromArgb(48, 127, 127, 127));
                    try
                    {
                        // In device mode a faint grid with 6-pixel spacing is drawn over the whole
                        // label rectangle.
                        for (float x = labelRect.X; x < labelRect.Right; x += 6)
                        {
                            g.DrawLine(outlinePen, x, labelRect.Y, x, labelRect.Bottom);
                        }
                        for (float y = labelRect.Y; y < labelRect.Bottom; y += 6)
                        {
                            g.DrawLine(outlinePen, labelRect.X, y, labelRect.Right, y);
                        }
                    }
                    finally
                    {
                        if (outlinePen != null) outlinePen.Dispose();
                    }
                }
                // Clears scroll, zoom and offsets so later drawing on this Graphics starts clean.
                g.ResetTransform();
            }
        }

        /// <summary>
        /// Tiles the area from (0,0) column by column, with the inner loop restarting at Y = 0 for
        /// each column. In device mode it draws a small bitmap whose black becomes fully
        /// transparent and whose white becomes a faint gray, stepping by the image size. Otherwise
        /// it draws a faint 64-point text watermark, stepping by the measured text size.
        /// </summary>
        private void DrawBackground(Graphics g, SizeF ctrlSize)
        {
            Brush backgroundBrush = new SolidBrush(Color.FromArgb(25, 127, 127, 127));
            Bitmap backgroundImage = Resource.RhinoLogoSmall;

            ImageAttributes imageAttributes = new ImageAttributes();
            if (Framework.LabelManager.IsDeviceMode)
            {
                ColorMap[] remapTable = {new ColorMap(), new ColorMap()};
                remapTable[0].OldColor = Color.Black;
                remapTable[0].NewColor = Color.FromArgb(0, Color.Black);
                remapTable[1].OldColor = Color.White;
                remapTable[1].NewColor = Color.FromArgb(40, 127, 127, 127);
                imageAttributes.SetRemapTable(remapTable);
            }
            using (Font f = new Font("Arial", 64))
            using (Brush b = backgroundBrush)
            {
                for (float X = 0; X < ctrlSize.Width; )
                {
                    for (float Y = 0; Y < ctrlSize.Height; )
                    {
                        if (Framework.LabelManager.IsDeviceMode)
                        {
                            g.DrawImage(backgroundImage, new PointF[] { new PointF(X, Y), new PointF(X + backgroundImage.Width, Y), new PointF(X, Y + backgroundImage.Height) },
                                new RectangleF(0, 0, backgroundImage.Width, backgroundImage.Height), GraphicsUnit.Pixel, imageAttributes);
                            Y += backgroundImage.Height;
                        }
                        else
                        {
                            g.DrawString("RHINO", f, backgroundBrush, X, Y);
                            Y += g.MeasureString("RHINO", f, new PointF(0, 0), StringFormat.GenericDefault).Height;
                        }
                    }
                    if (Framework.LabelManager.IsDeviceMode)
                        X += backgroundImage.Width;
                    else
                    {
                        X += g.MeasureString("RHINO", f, new PointF(0, 0), StringFormat.GenericDefault).Width;
                    }

                }
            }
        }

        #endregion

        private LabelTemplate.RenderParams CreateLabelRenderParam(Graphics g, Graphics layoutG, bool calculateDeviceFont)
        {
            // Starts from the current selection; the data column check below may drop it before
            // the call.
            List<LabelCell> selectedCells = SelectedCells;
            // If there's only one data column, then this is a static preview
            if (Framework.LabelData.DataTable.Columns.Count <= 1)
                selectedCells = null;
            
            LabelTemplate.RenderParams renderParams = Framework.GetLabelRenderParams(g, layoutG, DisplayedRowIndex, false, false, selectedCells, calculateDeviceFont);
            return renderParams;
        }

        /// <summary>
        /// Only acts when the direct parent is a PreviewPane, asking it to refresh its controls
        /// after a scroll.
        /// </summary>
        protected override void OnScroll(ScrollEventArgs e)
        {
            PreviewPane parent = Parent as PreviewPane;
            if (parent == null)
                return;
            parent.UpdateControls(false);
        }

        /// <summary>
        /// InitializeComponent basic structures. It's in separate method for code generation.
        /// </summary>
        private void InitializeComponent()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        #region Highlighting Handling

        /// <summary>
        /// Maps each selected cell to its position in AllCells, in selection order; a cell not
        /// found there yields -1. Returns an empty list with no template or no selection.
        /// </summary>
        public List<int> GetSelectedCellsIndexes()
        {
            List<int> retValue = new List<int>();
            LabelTemplate label = Framework.LabelTemplate;
            if (label != null && SelectedCells.Count > 0)
            {
                List<LabelCell> cells = new List<LabelCell>(label.AllCells);
                if (cells.Count > 0)
                    foreach (LabelCell selectedCell in SelectedCells)
                        retValue.Add(cells.IndexOf(selectedCell));
            }
            return retValue;
        }

        /// <summary>
        /// Replaces the selection with the cells linked to each data column, in column order. An
        /// empty list clears it. Afterwards the first selected cell is scrolled into view.
        /// </summary>
        public void UpdateSelectedLabelCells(List<int> dataColumns)
        {
            SelectedCells.Clear();
            foreach (int dataColumn in dataColumns)
            {
                foreach (DataLabelCell dataCell in Framework.LabelTemplate.GetLabelCellForDataCell(dataColumn))
                {
                    SelectedCells.Add(dataCell);
                }
            }
            if (SelectedCells.Count > 0)
                MakeCellVisible(SelectedCells[0]);
        }

        #endregion

        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // test if we hit the label
                if (_testHitLabel.Contains(e.Location))
                {
                    DYMO.Common.NotificationManager.DefaultManager.SendNotification("PreviewMouseClick", this);
                }
            }
            base.OnMouseClick(e);

            // The control takes focus on every click, whatever the button or position.
            this.Select();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // Sent on every leave, so listeners can drop any hover state tied to this preview.
            DYMO.Common.NotificationManager.DefaultManager.SendNotification("PreviewMouseLeave", this);

            base.OnMouseLeave(e);
        }
    }
}
