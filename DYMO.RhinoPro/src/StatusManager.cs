/*
 * Shows view mode, zoom and label length in a status strip of four labels, the last of which
 * springs to fill the remaining width. Each set-only property stores its value and immediately
 * reformats its own label from localized format strings. As a result, the text changes only when a
 * property is assigned and is empty until then.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DYMO.Common;
using DYMO.RhinoPro.SDK;

namespace DYMO.RhinoPro
{
    class StatusManager : System.Windows.Forms.StatusStrip
    {
        // ComponentModel Container
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStripStatusLabel labelMode;
        private System.Windows.Forms.ToolStripStatusLabel labelZoom;
        private System.Windows.Forms.ToolStripStatusLabel labelLength1;
        private System.Windows.Forms.ToolStripStatusLabel labelLength2;

        /// <summary>
        /// Set-only values; nothing in this class reads them back except the formatting methods.
        /// </summary>
        private int _zoom;
        private bool _isDevicePreview;

        private float _labelLength; // in the chosen units

        public StatusManager()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (null != components)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent

        private void InitializeComponent()
        {
            this.labelMode = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelZoom = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelLength1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelLength2 = new System.Windows.Forms.ToolStripStatusLabel();
            // 
            // labelMode
            // 
            this.labelMode.Name = "labelMode";
            this.labelMode.Size = new System.Drawing.Size(109, 17);
            this.labelMode.BorderSides = ((ToolStripStatusLabelBorderSides)(((ToolStripStatusLabelBorderSides.Left | ToolStripStatusLabelBorderSides.Right))));
            this.labelMode.BorderStyle = Border3DStyle.Bump;
            // 
            // labelZoom
            // 
            this.labelZoom.Name = "labelZoom";
            this.labelZoom.Size = new System.Drawing.Size(109, 17);
            this.labelZoom.BorderSides = ((ToolStripStatusLabelBorderSides)(((ToolStripStatusLabelBorderSides.Right))));
            this.labelZoom.BorderStyle = Border3DStyle.Bump;
            // 
            // labelLength1
            // 
            this.labelLength1.Name = "labelLength1";
            this.labelLength1.Size = new System.Drawing.Size(109, 17);
            this.labelLength1.BorderSides = ((ToolStripStatusLabelBorderSides)(((ToolStripStatusLabelBorderSides.Right))));
            this.labelLength1.BorderStyle = Border3DStyle.Bump;
            // 
            // labelLength2
            // 
            this.labelLength2.Name = "labelLength2";
            this.labelLength2.Size = new System.Drawing.Size(109, 17);
            this.labelLength2.BorderSides = ((ToolStripStatusLabelBorderSides)(((ToolStripStatusLabelBorderSides.Right))));
            this.labelLength2.BorderStyle = Border3DStyle.Bump;
            this.labelLength2.Spring = true;
            // 
            // StatusManager
            //             
            this.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
			{
				this.labelMode, 
				this.labelZoom, 
				this.labelLength1, 
				this.labelLength2});
        }
        #endregion

        #region Properties
        public int Zoom {
            set {
                _zoom = value;
                UpdateStatusZoom();
            }
        }

        public bool DevicePreviewMode {
            set { 
                _isDevicePreview = value;
                UpdateStatusMode();
            }
        }

        public float LabelLength
        {
            set
            {
                _labelLength = value;
                UpdateLabelLength();
            }
        }

        #endregion

        protected void UpdateStatusZoom() 
        {
            string str;

            str = String.Format(Strings.sStatus_Zoom, _zoom);
            this.labelZoom.Text = str;
        }
        protected void UpdateStatusMode() 
        {
            string str;
            // Picks the printer-view or PC-view text depending on the preview flag.
            String viewMode = _isDevicePreview ? 
                Strings.sStatus_ViewPrinter : Strings.sStatus_ViewPC;
            str = String.Format("{0}", viewMode);
            this.labelMode.Text = str;
        }

        protected void UpdateLabelLength()
        {
            string strl1;
            float tempLength;

            // Inches are shown to two decimals and made plural above 1, so 1.004 shows 1 as
            // singular and 1.256 shows 1.26 as plural. Millimetres are rounded to whole numbers,
            // so 25.6 becomes 26.
            if (Preferences.Instance.Units == MeasureUnits.Inches)
            {
                tempLength = (float)Math.Round((decimal)_labelLength, 2);
                strl1 = (tempLength > 1f) ? Strings.sInchPlural : 
                    Strings.sInch;
            }
            else
            {
                // Rounding in decimal uses Math.Round's default to-even rule at midpoints, so 2.5
                // mm shows as 2.
                tempLength = (float)Math.Round((decimal)_labelLength, 0);
                strl1 = Strings.sMm;
            }

            string str1 = String.Format(Strings.sStatus_LabelLength, tempLength, strl1);

            this.labelLength1.Text = str1;
        }
    }
}
