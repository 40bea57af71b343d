using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DYMO.Common;
using DYMO.RhinoPro.SDK;

namespace DYMO.RhinoPro.Wizard
{
	/// <summary>
	/// A length entry of a wizard page.
	/// </summary>
	public class WizardControlNumericLabel : NumericUpDown
	{
		/// <summary>
		/// Whether the typed text is a number in range; if not, says so and gives the focus back.
		/// </summary>
		public bool ValidateContent()
		{
			decimal value;
			if (decimal.TryParse(Text, out value) && value >= Minimum && value <= Maximum)
				return true;
			DYMO.Controls.MessageBoxHelper.ShowError(string.Format(Strings.sErrorWizard_InvalidRange, Minimum, Maximum));
			Focus();
			return false;
		}
	}

	/// <summary>
	/// The tape widths a label type can be printed on, in the preferred units.
	/// </summary>
	public class WizardControlTapeWidth : ComboBox
	{
		private readonly List<TapeWidth> _widths = new List<TapeWidth>();

		public WizardControlTapeWidth()
		{
			DropDownStyle = ComboBoxStyle.DropDownList;
		}

		public TapeWidth SelectedTapeWidth
		{
			get { return SelectedIndex >= 0 ? _widths[SelectedIndex] : Preferences.Instance.LastUsedTapeWidth; }
		}

		/// <summary>
		/// Lists the widths (self-laminating labels take only 12 mm) and selects the last used one.
		/// </summary>
		public void UpdateTapeWidthList(Type labelType)
		{
			_widths.Clear();
			Items.Clear();
			foreach (TapeWidth width in new DymoTapeWidthConverter().GetStandardValues())
				if (labelType != typeof(SelfLaminatedLabel) || width == TapeWidth.Width12)
				{
					_widths.Add(width);
					Items.Add(RhinoUtils.ConvertTapeWidthEnumToString(width, Preferences.Instance.Units));
				}
			SelectedIndex = Math.Max(0, _widths.IndexOf(Preferences.Instance.LastUsedTapeWidth));
		}
	}
}
