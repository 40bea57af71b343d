/*
 * Lays out a label preview together with a tab strip, an origin ruler and horizontal and vertical
 * rulers, all as children of one bordered panel, and keeps them in step. OnLayout puts the tab
 * strip at the top and the origin ruler below it. The horizontal ruler goes to the right of the
 * origin ruler, the vertical ruler goes under it, and the preview fills the rest. UpdateControls
 * measures the preview's scrollable size from the framework's label template. It then copies the
 * preview's scroll offsets and label drawing origin into the rulers, repaints them and sets the
 * selected tab from the device mode. The Framework property is stored on the preview, so the
 * preview must exist before it is read or set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DYMO.RhinoPro.SDK;
using DYMO.Controls;
using DYMO.Common;

namespace DYMO.RhinoPro
{
    // PreviewPane is a panel containing label preview area and graphics rulers.
    public class PreviewPane : Panel
    {
        #region Notifications

        public const string PreviewMouseClick = "PreviewMouseClick";

        public const string PreviewMouseLeave = "PreviewMouseLeave";

        #endregion

        protected Ruler horizRuler;     // Horizontal graphics ruler
        protected Ruler vertRuler;      // Vertical graphics ruler
        protected Ruler originRuler;    // Via this control you can change (x,y) coordinates origin point in graphics xy space
        protected LabelPreview preview; // Label preview window
        protected PreviewTab previewTab; // Tab Control to switch between Printer and PC-mode
        private IContainer components;

        public RhinoFramework Framework // Associated framework for device preview refresh
        {
            // The value is kept on the preview, not here; the constructor's call to
            // InitRuntimeComponents creates the preview before any caller can reach this.
            get { return preview.Framework; }
            set { preview.Framework = value; }
        }
        public PreviewPane()
        {
            InitializeComponent();
            InitRuntimeComponents();
        }

        // Update all rulers, adjust scroll position and repaint
        public void UpdateControls(bool updateScrollMinSize)
        {
            float zoomScale = Preferences.Instance.ZoomScaleRatio;

            // Pass false when only the scroll position changed, as the inline note says for
            // OnPaint, to skip measuring the template, which creates Graphics objects and builds
            // render parameters.
            if (updateScrollMinSize) // from OnPaint = false
            {
                // Calc preview AutoScrollMinSize

                preview.AutoScrollMinSize = CalcAutoScrollMinSize();
            }

            // Calc new scroll positions

            horizRuler.ScrollPos = preview.AutoScrollPosition.X;
            // AutoScrollPosition is negative when scrolled, so the horizontal ruler gets the raw
            // negative X while the vertical ruler gets a positive offset; e.g. scrolled 40 px down
            // gives Y = -40 and ScrollPos 40.
            vertRuler.ScrollPos = -preview.AutoScrollPosition.Y;

            // Recomputed on every call because it reads the preview's current label drawing
            // origin.
            UpdateRulersZeroPos();

            vertRuler.Invalidate();
            // Update right after Invalidate paints at once, so both rulers and the preview are
            // redrawn before this method returns instead of on a later paint message.
            vertRuler.Update();

            horizRuler.Invalidate();
            horizRuler.Update();

            preview.Invalidate();
            preview.Update();

            // Changing the selected tab raises SelectedIndexChanged in PreviewTab, which sends the
            // PreviewTabChanged notification.
            UpdatePreviewTab();
        }

        // Helper function: calc size of label preview area (WYSIWYG) 
        public Size GetLabelPreviewSize()
        {
            // get origin point for drawing label
            PointF origin = preview.GetLabelDrawingOrigin(false /*notCalcBarcodes*/);
            // The margin is twice the smaller origin offset; e.g. origin (10.6, 8.2) gives Min
            // 8.2, rounded to 8, so 16 is taken off each side length of a 400x200 preview, giving
            // 384x184.
            int borderSize = Convert.ToInt32(Math.Min(origin.X, origin.Y)) * 2;
            Size size = preview.Size;
            return new Size(size.Width - borderSize, preview.Size.Height - borderSize);
        }

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            // Only the component container is released here; child controls in Controls are
            // disposed by the base Control.Dispose.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected void InitRuntimeComponents()
        {
            previewTab = new PreviewTab();
            previewTab.TabChangedHandler = OnPreviewTabChanged;

            originRuler = new Ruler();
            originRuler.Type = RulerType.Origin;
            originRuler.BackColor = Color.FromKnownColor(KnownColor.Info);

            horizRuler = new Ruler();
            horizRuler.Type = RulerType.Horizontal;
            horizRuler.BackColor = Color.FromKnownColor(KnownColor.Info);
            horizRuler.Units = Preferences.Instance.Units;

            vertRuler = new Ruler();
            vertRuler.Type = RulerType.Vertical;
            vertRuler.BackColor = Color.FromKnownColor(KnownColor.Info);
            vertRuler.Units = Preferences.Instance.Units;

            preview = new LabelPreview();
            preview.AutoScroll = true;

            // Layout is suspended so that layout runs once, when ResumeLayout is called, instead
            // of after each of the five Add calls.
            SuspendLayout();
            Controls.Add(originRuler);
            Controls.Add(horizRuler);
            Controls.Add(vertRuler);
            Controls.Add(preview);
            Controls.Add(previewTab);

            ResumeLayout();
        }

        // Helper function: calc label preview control size
        protected Size CalcAutoScrollMinSize()
        {
            // With no framework or no template the preview has nothing to show, so a 0x0 minimum
            // leaves nothing to scroll.
            if (Framework == null)
            {
                return new Size(0, 0);
            }
            LabelTemplate labelTemplate = Framework.LabelTemplate;
            if (labelTemplate == null)
            {
                return new Size(0, 0);
            }

            float zoomScale = Preferences.Instance.ZoomScaleRatio;
            SizeF size = new SizeF();

            using (Graphics graph = CreateGraphics())
            {
                // Pixel page units make DpiX and DpiY below the screen values used to turn inch
                // lengths into pixels.
                graph.PageUnit = GraphicsUnit.Pixel; // to pixels
                // A second Graphics wraps the current printer's layout device context;
                // GetLabelRenderParams receives both the screen and the printer surface.
                using (Graphics gDC = Graphics.FromHdc(new IntPtr(Framework.CurrentPrinter.LayoutDC.DC)))
                {
                    LabelTemplate.RenderParams renderParams =
                        Framework.GetLabelRenderParams(graph, gDC, preview.DisplayedRowIndex, false /*useRealTextSize*/, false /*selectedCello*/, (List<LabelCell>)null /*_selectedCells*/, true /*correctTextSize*/);

                    float labelLength_inch = labelTemplate.GetLabelLength(renderParams);
                    float tapeWidth_inch = renderParams.TapeMetrics.Width;
                    PointF labelOrigin = preview.GetLabelDrawingOrigin(true /*useRealBarcodeSize*/);

                    // The label length lies along the scrolling axis and gets the origin margin on
                    // both ends, while the tape width axis gets 20% extra instead; e.g. a
                    // horizontal label whose length converts to 192 px, at zoom 1.5 with origin X
                    // 20, gives a width of 288 + 40 = 328.
                    if (labelTemplate.IsVertical)
                    {
                        size.Width = Tools.ToPixels(tapeWidth_inch * 1.2F, graph.DpiX) * zoomScale;
                        size.Height = Tools.ToPixels(labelLength_inch, graph.DpiY) * zoomScale + 2 * labelOrigin.Y;
                    }
                    else
                    {
                        size.Width = Tools.ToPixels(labelLength_inch, graph.DpiX) * zoomScale + 2 * labelOrigin.X;
                        size.Height = Tools.ToPixels(tapeWidth_inch * 1.2F, graph.DpiY) * zoomScale;
                    }
                }
            }
            // SizeF.ToSize truncates, so 328.9 becomes 328.
            return size.ToSize();
        }

        public LabelPreview LabelPreview { get { return preview; } }
        public Ruler HorizRuler { get { return horizRuler; } }
        public Ruler VertRuler { get { return vertRuler; } }
        public Ruler OriginRuler { get { return originRuler; } }

        public void UpdatePreviewTab()
        {
            // Index 1 is the printer-mode page and 0 the PC-mode page, matching the order in which
            // PreviewTab adds them.
            if (IsDeviceModePreview()) previewTab.ActiveTab = 1;
            else previewTab.ActiveTab = 0;
        }

        /// <summary>
        /// UserPaint with AllPaintingInWmPaint makes the panel paint itself in OnPaint and skip the
        /// separate background erase, which reduces flicker.
        /// </summary>
        private void InitializeComponent()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }

        internal bool IsVerticalPreview()
        {
            return Framework != null &&
                Framework.LabelTemplate != null &&
                Framework.LabelTemplate.IsVertical;
        }

        internal bool IsDeviceModePreview()
        {
            return Framework != null &&
                Framework.LabelManager != null &&
                Framework.LabelManager.IsDeviceMode;
        }

        private void OnPreviewTabChanged(int tabIndex)
        {
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            int ctrlWidth;
            int ctrlHeight;

            ctrlWidth = this.Size.Width;
            ctrlHeight = this.Size.Height;

            // The one-pixel offset keeps the children inside the border that OnPaint draws; the
            // preview size below likewise leaves one pixel free at the right and the bottom.
            previewTab.Location = new Point(1, 1);
            previewTab.Size = new Size(ctrlWidth - 2, previewTab.Size.Height + 1 /*bottom*/);

            Size tabSize = previewTab.Size;
            originRuler.Location = new Point(previewTab.Location.X, previewTab.Location.Y + tabSize.Height);

            // The origin ruler's bottom-right corner (x, y) anchors the other two rulers and the
            // preview.
            int x = originRuler.Location.X + originRuler.Size.Width;
            int y = originRuler.Location.Y + originRuler.Size.Height;

            horizRuler.Location = new Point(x, originRuler.Location.Y);
            vertRuler.Location = new Point(originRuler.Location.X, y);
            preview.Location = new Point(x, y);
            preview.Size = new Size(ctrlWidth - preview.Location.X - 1, ctrlHeight - preview.Location.Y - 1);

            // Called after the origin ruler and the preview are placed, because the zero positions
            // depend on their new locations.
            UpdateRulersZeroPos();

            // Each ruler is resized only when its length along the pane differs, and its Run is
            // refreshed from the preview's scrollable size at the same moment.
            if (horizRuler.Size.Width != ctrlWidth - x)
            {
                horizRuler.Size = new Size(ctrlWidth - x - 1, horizRuler.BarHeight);
                horizRuler.Run = preview.AutoScrollMinSize.Width;
            }
            if (vertRuler.Size.Height != ctrlHeight - y)
            {
                vertRuler.Size = new Size(vertRuler.BarHeight, ctrlHeight - y - 1);
                vertRuler.Run = preview.AutoScrollMinSize.Height;
            }
            vertRuler.Invalidate();
            horizRuler.Invalidate();
            preview.Invalidate();
        }

        /// <summary>
        /// Helper function to update both rulers zero pos according to current "LabelDrawOrigin" point.
        /// </summary>
        private void UpdateRulersZeroPos()
        {
            // Uses the real-barcode-size origin, as CalcAutoScrollMinSize does; e.g. pane height
            // 300, origin ruler at y 30 with height 20, and origin Y 15 give a vertical zero of
            // 300 - 30 - 20 - 15 = 235, while the horizontal zero is just the truncated origin X.
            PointF labelOrigin = preview.GetLabelDrawingOrigin(true);

            // update vert ruler zero pos
            vertRuler.ZeroPos = Size.Height - originRuler.Location.Y - originRuler.Size.Height - (int)labelOrigin.Y;

            // update horiz ruler zero pos
            horizRuler.ZeroPos = (int)labelOrigin.X;
        }

        /// <summary>
        /// Overridden to draw borders.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            using (Pen penBorder = new Pen(Color.FromKnownColor(KnownColor.ControlDark), 1.0F))
            {
                // Width and height are reduced by one because DrawRectangle outlines an area one
                // pixel wider and taller than its size arguments.
                g.DrawRectangle(penBorder, 0, 0, Size.Width - 1, Size.Height - 1);
            }

            // The border is drawn before base.OnPaint, so any Paint event handlers draw over it.
            base.OnPaint(e);
        }
    }
}
