using System.Windows.Forms;

namespace DYMO.Controls
{
	/// <summary>
	/// The program's message boxes, captioned with the product name.
	/// </summary>
	public static class MessageBoxHelper
	{
		public static void ShowError(string message)
		{
			MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public static void ShowInfo(string message)
		{
			MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public static void ShowWarning(string message)
		{
			MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		public static DialogResult ShowYesNo(string message)
		{
			return MessageBox.Show(message, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		}

		public static DialogResult ShowYesNoCancel(string message)
		{
			return MessageBox.Show(message, Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
		}

		/// <summary>
		/// Shows the error once the caller's message has been handled, so that the caller is
		/// not held up.
		/// </summary>
		public static void ShowErrorNonModal(Control owner, string message)
		{
			owner.BeginInvoke((MethodInvoker)(() => MessageBox.Show(owner, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error)));
		}
	}
}
