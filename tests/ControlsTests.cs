using System.Windows.Forms;
using DYMO.Controls;
using Xunit;

namespace DYMO.RhinoPro.Tests
{
	public class ControlsTests
	{
		[Fact]
		public void NumericEntriesTakeOnlyNumbersInTheirRange()
		{
			using (ErrorProvider errors = new ErrorProvider())
			using (NumericTextBox box = new NumericTextBox { MIN = 1, MAX = 99, ErrorMessageIfOutOfRange = "1 to 99" })
			using (NumericComboBox combo = new NumericComboBox { MIN = 1, MAX = 10 })
			{
				box.SetErrorProviderControl(errors);
				box.Text = "42";
				Assert.True(box.ValidateValue());
				box.Text = "100";
				Assert.False(box.IsValidValue());
				box.ReportError();
				Assert.Equal("1 to 99", errors.GetError(box));
				box.Text = "";
				Assert.False(box.IsValidValue());
				box.IsEmptyOK = true;
				Assert.True(box.IsValidValue());

				combo.Text = "10";
				Assert.True(combo.IsValidValue());
				combo.Text = "2.5";
				Assert.False(combo.IsValidValue());
			}
		}
	}
}
