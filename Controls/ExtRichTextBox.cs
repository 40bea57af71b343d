using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DYMO.Controls
{
	public class ImeCompositionEventArgs : EventArgs
	{
		private readonly string _inputString;

		public ImeCompositionEventArgs(string inputString)
		{
			_inputString = inputString;
		}

		/// <summary>
		/// The text the input method composed.
		/// </summary>
		public string InputString
		{
			get { return _inputString; }
		}
	}

	public delegate void ImeCompositionEventHandler(object sender, ImeCompositionEventArgs e);

	/// <summary>
	/// A rich text box that can hold back its painting, limit its undo and take images. An image
	/// takes one character position, shown as the object replacement character (Mono's rich
	/// text box has no embedded images).
	/// </summary>
	public class ExtRichTextBox : RichTextBox
	{
		private const int WM_SETREDRAW = 0x000B;
		private const int WM_IME_STARTCOMPOSITION = 0x010D;
		private const int WM_IME_COMPOSITION = 0x010F;
		private const int GCS_RESULTSTR = 0x0800;
		private const int EM_SETUNDOLIMIT = 0x0452;
		private const char ObjectReplacementChar = '\uFFFC';
		private int _updateCount;
		private bool _resizePending;

		public event ImeCompositionEventHandler ImeStartCompositionEvent;
		public event ImeCompositionEventHandler ImeCompositionEvent;

		private static bool IsWindows
		{
			get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
		}

		[DllImport("user32.dll")]
		private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

		[DllImport("imm32.dll")]
		private static extern IntPtr ImmGetContext(IntPtr hWnd);

		[DllImport("imm32.dll")]
		private static extern bool ImmReleaseContext(IntPtr hWnd, IntPtr hImc);

		[DllImport("imm32.dll", CharSet = CharSet.Unicode)]
		private static extern int ImmGetCompositionStringW(IntPtr hImc, int index, char[] buffer, int length);

		/// <summary>
		/// Holds back painting until the matching EndUpdate.
		/// </summary>
		public void BeginUpdate()
		{
			if (_updateCount++ == 0 && IsWindows && IsHandleCreated)
				SendMessage(Handle, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
		}

		public void EndUpdate()
		{
			if (_updateCount == 0 || --_updateCount > 0)
				return;
			if (IsWindows && IsHandleCreated)
				SendMessage(Handle, WM_SETREDRAW, new IntPtr(1), IntPtr.Zero);
			Invalidate();
			if (_resizePending)
				RequestResize();
		}

		/// <summary>
		/// Mono's rich text box never reports its contents' size: it is reported here after each
		/// change of the text (once per update), as the Windows one does.
		/// </summary>
		private void RequestResize()
		{
			_resizePending = _updateCount > 0;
			if (!_resizePending)
				OnContentsResized(new ContentsResizedEventArgs(new Rectangle(Point.Empty, TextRenderer.MeasureText(Text + " ", Font))));
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (!IsWindows)
				RequestResize();
		}

		/// <summary>
		/// Sets how many steps the box can undo; returns the limit it took.
		/// </summary>
		public int SetUndoLimit(int limit)
		{
			if (IsWindows && IsHandleCreated)
				return (int)SendMessage(Handle, EM_SETUNDOLIMIT, new IntPtr(limit), IntPtr.Zero);
			return limit;
		}

		/// <summary>
		/// Replaces the selection by the image, one character long.
		/// </summary>
		public void InsertImage(Image image)
		{
			SelectedText = ObjectReplacementChar.ToString();
		}

		protected override void WndProc(ref Message m)
		{
			if (m.Msg == WM_IME_STARTCOMPOSITION && ImeStartCompositionEvent != null)
				ImeStartCompositionEvent(this, new ImeCompositionEventArgs(""));
			base.WndProc(ref m);
			if (m.Msg == WM_IME_COMPOSITION && ((long)m.LParam & GCS_RESULTSTR) != 0 && ImeCompositionEvent != null)
				ImeCompositionEvent(this, new ImeCompositionEventArgs(GetCompositionResult()));
		}

		private string GetCompositionResult()
		{
			IntPtr context = ImmGetContext(Handle);
			try
			{
				int bytes = ImmGetCompositionStringW(context, GCS_RESULTSTR, null, 0);
				char[] buffer = new char[Math.Max(0, bytes / 2)];
				ImmGetCompositionStringW(context, GCS_RESULTSTR, buffer, bytes);
				return new string(buffer);
			}
			finally
			{
				ImmReleaseContext(Handle, context);
			}
		}
	}
}
