/*
 * Wraps a Font so it can be edited in a property grid through the standard FontDialog. FontProp
 * supplies the text the grid shows. FontPropEditor opens the dialog on the current font. On OK it
 * returns a new FontProp whose size is rounded to whole points; otherwise it returns the value it
 * was given.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace DYMO.RhinoPro
{
    /// <summary>
    /// Selected item for the font editor;
    /// </summary>
    public class FontProp 
    {
        private Font _font;
        public Font Font
        {
            get { return _font; }
            set { _font = value; }
        }

        public FontProp(Font f)
        {
            _font = f;
        }

        /// <summary>
        /// Gives, for example, "Arial, 10" for a regular font and "Arial, 10 (Bold)" when a style
        /// is set.
        /// </summary>
        public override string ToString()
        {
            if (_font.Style == FontStyle.Regular)
                return _font.Name + @", " + _font.Size;
            return _font.Name + @", " + _font.Size + @" (" + _font.Style.ToString() + @")";
        }
    }

    public class FontPropEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (value == null)
                return null;
            // Anything that is not a FontProp yields null rather than being passed back.
            if (!(value is FontProp))
                return null;
            
            object newVal = value;
            FontDialog dlgFont = new FontDialog();
            try
            {
                dlgFont.Font = (value as FontProp).Font;
                if (dlgFont.ShowDialog() == DialogResult.OK)
                {
                    Font selectedFont = dlgFont.Font;
                    if (selectedFont != null)
                    {
                        // The size is rounded to 0 decimals, so 8.25 pt becomes 8 pt, while the
                        // name and style are kept as picked.
                        newVal = new FontProp(new Font(selectedFont.Name, (float) Math.Round(selectedFont.Size, 0), selectedFont.Style));
                    }
                }
            }
            finally
            {
                dlgFont.Dispose();
            }
            return newVal;
        }
    }
}
