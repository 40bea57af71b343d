/*
 * Opens PrinterFontForm as a modal dialog for a PrinterFont value and returns the edited font on
 * OK, or the value it was given otherwise.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace DYMO.RhinoPro
{
	/// <summary>
	/// Edits a device font in the printer font dialog.
	/// </summary>
	public class PrinterFontEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			PrinterFont font = value as PrinterFont;
			// Any value that is not a PrinterFont comes back unchanged.
			if (font == null)
				return value;
			using (PrinterFontForm form = new PrinterFontForm(font, font.Framework))
				return form.ShowDialog() == DialogResult.OK ? form.PrinterFont : value;
		}
	}
}
