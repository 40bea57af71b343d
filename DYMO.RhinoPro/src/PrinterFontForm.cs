/*
 * Edits a printer font in a dialog: the constructor builds a working PrinterFont from the given
 * font's DeviceFont, each checkbox or list change writes into that object and invalidates the
 * preview, and the caller reads the result through PrinterFont. Load offers every FontType name
 * but only the sizes the framework's current label template supports.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DYMO.RhinoPro.SDK;

namespace DYMO.RhinoPro
{
	/// <summary>
	/// Summary description for PrinterFontForm.
	/// </summary>
	public partial class PrinterFontForm : System.Windows.Forms.Form
	{
		private PrinterFont _font;
        private RhinoFramework _framework;

		public PrinterFontForm( PrinterFont f, RhinoFramework framework )
		{					
			// The working copy is created before InitializeComponent, so Load and the change
			// handlers always have an object to write to.
			_font = new PrinterFont( f.DeviceFont, framework );
			_framework = framework;

			InitializeComponent();
		}

		public PrinterFont PrinterFont
		{
			get { return _font; }
			set { _font = value; }
		}

		private void PrinterFontForm_Load( object sender, System.EventArgs e )
		{
			foreach ( string fontName in Enum.GetNames( typeof(DeviceFont.FontType) ) )
			{
				FontNameCmb.Items.Add( fontName );
			}

            // With no label template the size list stays empty, so IndexOf below returns -1 and no
            // size is selected.
            if (_framework.LabelTemplate != null)
            {
                LabelTemplate template = _framework.LabelTemplate;

                foreach (DeviceFont.FontSize size in Enum.GetValues(typeof(DeviceFont.FontSize)))
                {
                    if (template.IsDeviceFontSizeSupported(size))
                    {
                        FontSizeCmb.Items.Add(size.ToString());
                    }
                }
            }

			// Setting SelectedIndex raises SelectedIndexChanged, which parses the same value back
			// into _font and invalidates the preview.
			FontNameCmb.SelectedIndex = FontNameCmb.Items.IndexOf( _font.Type.ToString() );
			FontSizeCmb.SelectedIndex = FontSizeCmb.Items.IndexOf( _font.Size.ToString() );
			BoldCkb.Checked = _font.Bold;
			ItalicCkb.Checked = _font.Italic;
			UnderlineCkb.Checked = _font.Underline;
			
			fontPreview.Invalidate();

			OKBtn.Select();
		}

		private void BoldCkb_CheckedChanged(object sender, System.EventArgs e)
		{
			_font.Bold = BoldCkb.Checked;
			fontPreview.Invalidate();
		}

		private void ItalicCkb_CheckedChanged(object sender, System.EventArgs e)
		{
			_font.Italic = ItalicCkb.Checked;
			fontPreview.Invalidate();
		}

		private void UnderlineCkb_CheckedChanged(object sender, System.EventArgs e)
		{
			_font.Underline = UnderlineCkb.Checked;
			fontPreview.Invalidate();
		}

		private void FontNameCmb_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Parsing the item text works because the list items are the enum names themselves.
			_font.Type = ( DeviceFont.FontType ) System.Enum.Parse( typeof( DeviceFont.FontType ),
				FontNameCmb.SelectedItem.ToString() );
			fontPreview.Invalidate();
		}

		private void FontSizeCmb_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			_font.Size = ( DeviceFont.FontSize ) System.Enum.Parse( 
				typeof ( DeviceFont.FontSize ),
				FontSizeCmb.SelectedItem.ToString() );
			fontPreview.Invalidate();
		}

		private void fontPreview_Paint(object sender, PaintEventArgs e)
		{
			LabelCell.RenderParams lrp = new LabelCell.RenderParams();
			lrp.DeviceFont = _font.DeviceFont;
			lrp.G = e.Graphics; 
			lrp.LayoutG = e.Graphics;
			lrp.TapeMetrics = _framework.TapeMetrics;
			lrp.IsDeviceMode = true;

			Font f = DataLabelCell.GetRenderingFont( lrp );
			string textToDisplay;
			// The XS size shows an uppercase-only sample.
			if ( _font.Size == DeviceFont.FontSize.XS )
			{
				textToDisplay = "ABCXYZ";
			}
			else
			{
				textToDisplay = "AaBbYyZz";
			}

			// Centering is always measured on "AaBbYyZz"; with a 200-wide box and a 120-wide
			// string x is 40, while a 210-wide string would give -5 and is clamped to 5.
			SizeF sizeOfString = e.Graphics.MeasureString( "AaBbYyZz", f );
			float x = Math.Max( 5, (fontPreview.Width - sizeOfString.Width) / 2.0f );
			float y = Math.Max( 3, (fontPreview.Height - sizeOfString.Height) / 2.0f );

			SolidBrush brush = new SolidBrush( Color.Black );

			e.Graphics.DrawString( textToDisplay, f, brush, new PointF( x, y ) );
		}

	}
}
