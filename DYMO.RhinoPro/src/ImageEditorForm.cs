using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DYMO.RhinoPro
{
	/// <summary>
	/// Picks the image of a leader, trailer or cell: from a file (opened or dropped on the
	/// preview), at a size in percent, turned left or right, and for a cell in one of its four
	/// places (clicked in the preview).
	/// </summary>
	public class ImageEditorForm : Form
	{
		/// <summary>
		/// The preview panel reads this form's SelectedImage, ImageSize, ImageLocation, CellType,
		/// CellLocation and VerticalLabel on every paint and click.
		/// </summary>
		private readonly ImagePreviewPanel _preview;
		private readonly NumericUpDown _size;
		private readonly Label _place;
		private Image _selectedImage;
		private CellImage.ImagePosition _imagePosition = CellImage.ImagePosition.imgLeftPosition;

		public ImageEditorForm()
		{
			Text = Strings.sCellImages;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(460, 330);

			_preview = new ImagePreviewPanel { Location = new Point(12, 12), Size = new Size(340, 270), AllowDrop = true, BorderStyle = BorderStyle.FixedSingle };
			// This sets the panel's own Parent property, which takes an ImageEditorForm and gives
			// the panel its form for drawing and clicks. The AddRange below is what actually
			// places the panel on the form.
			_preview.Parent = this;
			_preview.ImageDropped += (sender, e) => LoadImage(((ImagePreviewPanel.ImageDroppedEventArgs)e).Parameter);
			Button browse = new Button { Text = "...", Location = new Point(364, 12), Size = new Size(84, 25) };
			browse.Click += (sender, e) => Browse();
			Button remove = new Button { Image = Properties.Resources.DeleteHS, Location = new Point(364, 43), Size = new Size(84, 25) };
			remove.Click += (sender, e) => SelectedImage = null;
			Button left = new Button { Image = Properties.Resources.rotateLeft, Location = new Point(364, 84), Size = new Size(40, 25) };
			left.Click += (sender, e) => Rotate(RotateFlipType.Rotate270FlipNone);
			Button right = new Button { Image = Properties.Resources.rotateRight, Location = new Point(408, 84), Size = new Size(40, 25) };
			right.Click += (sender, e) => Rotate(RotateFlipType.Rotate90FlipNone);
			Button smaller = new Button { Image = Properties.Resources.decreaseImage, Location = new Point(364, 125), Size = new Size(40, 25) };
			// These handlers read _size only when clicked, which is after the constructor has
			// created it below. Steps of 10 stop at the limits, so 15 goes to 10.
			smaller.Click += (sender, e) => _size.Value = Math.Max(_size.Minimum, _size.Value - 10);
			Button larger = new Button { Image = Properties.Resources.increaseImage, Location = new Point(408, 125), Size = new Size(40, 25) };
			larger.Click += (sender, e) => _size.Value = Math.Min(_size.Maximum, _size.Value + 10);
			_size = new NumericUpDown { Location = new Point(364, 156), Size = new Size(84, 25), Minimum = 10, Maximum = 100, Value = 100 };
			_size.ValueChanged += (sender, e) => _preview.Invalidate();
			_place = new Label { Location = new Point(364, 192), Size = new Size(84, 40) };
			Button ok = new Button { Text = Strings.sOK, DialogResult = DialogResult.OK, Location = new Point(292, 295), Size = new Size(75, 25) };
			Button cancel = new Button { Text = Strings.sCancel, DialogResult = DialogResult.Cancel, Location = new Point(373, 295), Size = new Size(75, 25) };
			Controls.AddRange(new Control[] { _preview, browse, remove, left, right, smaller, larger, _size, _place, ok, cancel });
			ToolTip toolTip = new ToolTip();
			toolTip.SetToolTip(remove, Strings.sImageRemove);
			toolTip.SetToolTip(left, Strings.sImageRotateLeft);
			toolTip.SetToolTip(right, Strings.sImageRotateRight);
			toolTip.SetToolTip(smaller, Strings.sImageSmaller);
			toolTip.SetToolTip(larger, Strings.sImageLarger);
			AcceptButton = ok;
			CancelButton = cancel;
			// The field initializer bypasses the ImagePosition setter, so the label is filled here
			// once _place exists.
			UpdatePlace();
		}

		public CellLocation CellLocation { get; set; }
		public bool VerticalLabel { get; set; }

		/// <summary>
		/// Percent of the largest size that fits.
		/// </summary>
		public int ImageSize
		{
			get { return (int)_size.Value; }
			// Clamped to 10 to 100 because NumericUpDown throws for a value outside Minimum and
			// Maximum.
			set { _size.Value = Math.Max(_size.Minimum, Math.Min(_size.Maximum, value)); }
		}

		public Image SelectedImage
		{
			get { return _selectedImage; }
			set { _selectedImage = value; _preview.Invalidate(); }
		}

		public CellImage.ImagePosition ImagePosition
		{
			get { return _imagePosition; }
			// Only the label is updated here; callers that need the preview redrawn go through
			// ImageLocation.
			set { _imagePosition = value; UpdatePlace(); }
		}

		/// <summary>
		/// Leader and trailer images fill their cell; a cell's image sits on one of its sides.
		/// </summary>
		public CellTypeForImage CellType
		{
			get
			{
				return _imagePosition == CellImage.ImagePosition.imgLeaderPosition || _imagePosition == CellImage.ImagePosition.imgTrailerPosition
					? CellTypeForImage.GraphicOnly : CellTypeForImage.DataCell;
			}
		}

		public ImageLocation ImageLocation
		{
			get
			{
				// Positions other than the four sides, such as leader and trailer, read as Center.
				switch (_imagePosition)
				{
					case CellImage.ImagePosition.imgRightPosition: return ImageLocation.Right;
					case CellImage.ImagePosition.imgTopPosition: return ImageLocation.Top;
					case CellImage.ImagePosition.imgBottomPosition: return ImageLocation.Bottom;
					case CellImage.ImagePosition.imgLeftPosition: return ImageLocation.Left;
					default: return ImageLocation.Center;
				}
			}
			set
			{
				// Center matches no case, so it keeps the current position; the repaint happens
				// either way.
				switch (value)
				{
					case ImageLocation.Right: ImagePosition = CellImage.ImagePosition.imgRightPosition; break;
					case ImageLocation.Top: ImagePosition = CellImage.ImagePosition.imgTopPosition; break;
					case ImageLocation.Bottom: ImagePosition = CellImage.ImagePosition.imgBottomPosition; break;
					case ImageLocation.Left: ImagePosition = CellImage.ImagePosition.imgLeftPosition; break;
				}
				_preview.Invalidate();
			}
		}

		private void UpdatePlace()
		{
			switch (ImageLocation)
			{
				case ImageLocation.Right: _place.Text = Strings.sRight; break;
				case ImageLocation.Top: _place.Text = Strings.sTop; break;
				case ImageLocation.Bottom: _place.Text = Strings.sBottom; break;
				case ImageLocation.Left: _place.Text = Strings.sLeft; break;
				default: _place.Text = Strings.sCenter; break;
			}
		}

		private void Browse()
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = Strings.sWizardGraphicPage_ImagesFilter;
				dialog.InitialDirectory = Preferences.Instance.LastUsedImageFolder;
				if (dialog.ShowDialog(this) != DialogResult.OK)
					return;
				Preferences.Instance.LastUsedImageFolder = Path.GetDirectoryName(dialog.FileName);
				LoadImage(dialog.FileName);
			}
		}

		private void LoadImage(string fileName)
		{
			try
			{
				// Copying into a new Bitmap lets the file-backed image be disposed at once, which
				// releases the file that Image.FromFile keeps open.
				using (Image image = Image.FromFile(fileName))
					SelectedImage = new Bitmap(image);
			}
			catch (Exception)
			{
				// On any failure the error is shown and SelectedImage stays as it was.
				DYMO.Controls.MessageBoxHelper.ShowError(Strings.sDamagedImageFile);
			}
		}

		private void Rotate(RotateFlipType rotation)
		{
			if (_selectedImage == null)
				return;
			// RotateFlip changes the image in place and bypasses the SelectedImage setter, so the
			// preview is invalidated here. Rotate270 is a quarter turn to the left.
			_selectedImage.RotateFlip(rotation);
			_preview.Invalidate();
		}
	}
}
