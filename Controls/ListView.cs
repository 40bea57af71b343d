using System.Drawing;
using System.Windows.Forms;

namespace DYMO.Controls
{
	/// <summary>
	/// A list view that shows a hint image in its middle while it holds no items.
	/// </summary>
	public class ListView : System.Windows.Forms.ListView
	{
		private const int WM_PAINT = 0x000F;
		private Image _hintImage;
		private Size _hintImageSize;

		/// <summary>
		/// The colour of item descriptions (the second line of tiles).
		/// </summary>
		public Color DescriptionColor { get; set; }

		public Image HintImage
		{
			get { return _hintImage; }
			set { _hintImage = value; Invalidate(); }
		}

		public Size HintImageSize
		{
			get { return _hintImageSize; }
			set { _hintImageSize = value; Invalidate(); }
		}

		public void SelectAll()
		{
			foreach (ListViewItem item in Items)
				item.Selected = true;
		}

		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
			if (m.Msg == WM_PAINT && Items.Count == 0 && _hintImage != null)
			{
				Size size = _hintImageSize.IsEmpty ? _hintImage.Size : _hintImageSize;
				using (Graphics g = CreateGraphics())
					g.DrawImage(_hintImage, (ClientSize.Width - size.Width) / 2, (ClientSize.Height - size.Height) / 2, size.Width, size.Height);
			}
		}
	}

	/// <summary>
	/// The tab control of the program's dialogs.
	/// </summary>
	public class TabControl : System.Windows.Forms.TabControl
	{
	}
}
