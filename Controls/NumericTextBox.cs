using System;
using System.Globalization;
using System.Windows.Forms;

namespace DYMO.Controls
{
	/// <summary>
	/// The range check of a numeric entry: the text must be a number from MIN to MAX, or empty
	/// where that is OK; errors go to the ErrorProvider the control is given.
	/// </summary>
	internal class NumericRange
	{
		public float Min;
		public float Max;
		public bool IsEmptyOK;
		public string NumberSeparator = "";
		public string ErrorMessage = "";
		public ErrorProvider ErrorProvider;

		public bool IsValid(string text)
		{
			text = text.Trim();
			if (text.Length == 0)
				return IsEmptyOK;
			float value;
			return TryParse(text, out value) && value >= Min && value <= Max;
		}

		/// <summary>
		/// The number in the text, written with the control's separator (or the culture's when
		/// none is set).
		/// </summary>
		public bool TryParse(string text, out float value)
		{
			NumberFormatInfo format = (NumberFormatInfo)CultureInfo.CurrentCulture.NumberFormat.Clone();
			if (!string.IsNullOrEmpty(NumberSeparator))
				format.NumberDecimalSeparator = NumberSeparator;
			return float.TryParse(text, NumberStyles.Float, format, out value);
		}

		public void Report(Control control, bool error)
		{
			if (ErrorProvider != null)
				ErrorProvider.SetError(control, error ? ErrorMessage : "");
		}
	}

	/// <summary>
	/// A text box for a number from MIN to MAX.
	/// </summary>
	public class NumericTextBox : TextBox
	{
		private readonly NumericRange _range = new NumericRange();

		public float MIN
		{
			get { return _range.Min; }
			set { _range.Min = value; }
		}

		public float MAX
		{
			get { return _range.Max; }
			set { _range.Max = value; }
		}

		public bool IsEmptyOK
		{
			get { return _range.IsEmptyOK; }
			set { _range.IsEmptyOK = value; }
		}

		/// <summary>
		/// A lone 0 is not reported while it is being typed (it may become 0.5).
		/// </summary>
		public bool AllowZeroWhileEditing { get; set; }

		/// <summary>
		/// The value is checked, and an error reported, whenever the text changes.
		/// </summary>
		public bool InternalValidate { get; set; }

		/// <summary>
		/// The decimal separator; empty means the culture's.
		/// </summary>
		public string NumberSeparator
		{
			get { return _range.NumberSeparator; }
			set { _range.NumberSeparator = value; }
		}

		public string ErrorMessageIfOutOfRange
		{
			get { return _range.ErrorMessage; }
			set { _range.ErrorMessage = value; }
		}

		public void SetErrorProviderControl(ErrorProvider errorProvider)
		{
			_range.ErrorProvider = errorProvider;
		}

		public void SetErrorProviderControl(ErrorProvider errorProvider, ErrorIconAlignment alignment)
		{
			_range.ErrorProvider = errorProvider;
			errorProvider.SetIconAlignment(this, alignment);
		}

		public bool IsNumberSeparator(char c)
		{
			string separator = string.IsNullOrEmpty(NumberSeparator) ? CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator : NumberSeparator;
			return separator.IndexOf(c) >= 0;
		}

		public bool IsValidValue()
		{
			return _range.IsValid(Text);
		}

		/// <summary>
		/// Checks the value and takes away a reported error when it is valid.
		/// </summary>
		public bool ValidateValue()
		{
			bool valid = IsValidValue();
			if (valid)
				_range.Report(this, false);
			return valid;
		}

		public void ReportError()
		{
			_range.Report(this, true);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			if (InternalValidate)
				_range.Report(this, !IsValidValue() && !(AllowZeroWhileEditing && Text.Trim() == "0"));
			base.OnTextChanged(e);
		}
	}

	/// <summary>
	/// A combo box for a whole number from MIN to MAX, typed or picked.
	/// </summary>
	public class NumericComboBox : ComboBox
	{
		private readonly NumericRange _range = new NumericRange();

		public int MIN
		{
			get { return (int)_range.Min; }
			set { _range.Min = value; }
		}

		public int MAX
		{
			get { return (int)_range.Max; }
			set { _range.Max = value; }
		}

		public bool IsEmptyOK
		{
			get { return _range.IsEmptyOK; }
			set { _range.IsEmptyOK = value; }
		}

		public string ErrorMessageIfOutOfRange
		{
			get { return _range.ErrorMessage; }
			set { _range.ErrorMessage = value; }
		}

		public void SetErrorProviderControl(ErrorProvider errorProvider)
		{
			_range.ErrorProvider = errorProvider;
		}

		/// <summary>
		/// A whole number in range, or empty where that is OK.
		/// </summary>
		public bool IsValidValue()
		{
			int value;
			string text = Text.Trim();
			return text.Length == 0 ? IsEmptyOK : int.TryParse(text, NumberStyles.Integer, CultureInfo.CurrentCulture, out value) && _range.IsValid(text);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			_range.Report(this, !IsValidValue());
			base.OnTextChanged(e);
		}
	}
}
