using System;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace DYMO.Controls
{
	/// <summary>
	/// The handler of exceptions that reach the message loop: it shows them, or, while a caller
	/// wants to catch them itself, throws them on.
	/// </summary>
	public static class ApplicationThreadExceptionHandler
	{
		public enum HandlerMode
		{
			ShowException,
			ThrowException,
		}

		public static HandlerMode Mode { get; set; }

		/// <summary>
		/// For Application.ThreadException.
		/// </summary>
		public static void OnThreadException(object sender, ThreadExceptionEventArgs e)
		{
			if (Mode == HandlerMode.ThrowException)
				ExceptionDispatchInfo.Capture(e.Exception).Throw();
			ExceptionErrorForm.ShowException(e.Exception, Application.ProductName);
		}
	}

	/// <summary>
	/// Shows an exception: its message, and its details on request.
	/// </summary>
	public class ExceptionErrorForm : Form
	{
		private ExceptionErrorForm(Exception exception, string caption)
		{
			Text = caption;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(460, 300);

			Label message = new Label { Text = exception.Message, Location = new Point(12, 12), Size = new Size(436, 60) };
			TextBox details = new TextBox
			{
				Text = exception.ToString(), Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both,
				Location = new Point(12, 78), Size = new Size(436, 176), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
			};
			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(373, 264), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
			Controls.AddRange(new Control[] { message, details, ok });
			AcceptButton = CancelButton = ok;
		}

		public static void ShowException(Exception exception, string caption)
		{
			using (ExceptionErrorForm form = new ExceptionErrorForm(exception, caption))
				form.ShowDialog();
		}
	}
}
