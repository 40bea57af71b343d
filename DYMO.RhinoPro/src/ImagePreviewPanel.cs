/*
 * Draws a preview of a label cell and lets the user place the selected image, or a file dragged
 * onto the panel, into part of that cell. On each paint, ImagePreviewPanel centers a cell sized
 * from the panel height and draws fading edge lines for neighbor cells according to the parent
 * form's CellLocation. It then lays out four half-cell slots for data cells or one center slot
 * otherwise, and draws the parent's SelectedImage into the slot that matches the parent's
 * ImageLocation. Clicks and drag movement write ImageLocation back to the parent. During a file
 * drag, ImagePreviewThumbnail loads the file on a worker thread and shows it under the cursor; a
 * drop waits for the load, raises ImageDropped with the path, then clears the thumbnail.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.Data;

namespace DYMO.RhinoPro
{
	public class ImagePreviewPanel : System.Windows.Forms.Panel
	{
		/// <summary>
		/// Carries the path of a dropped file to ImageDropped handlers; OnDragDrop fills Parameter
		/// from the thumbnail's ImageFilename.
		/// </summary>
		public sealed class ImageDroppedEventArgs : EventArgs
		{		
			internal ImageDroppedEventArgs(string parameter)
			{
				_parameter = parameter;
			}
		
			public static ImageDroppedEventArgs Empty = new ImageDroppedEventArgs("");
	
			public string Parameter
			{
				get {return _parameter;}
			}

			string _parameter;
		}
	
		/// <summary>
		/// Declared as a plain EventHandler, so handlers receive EventArgs and must cast to
		/// ImageDroppedEventArgs to read Parameter.
		/// </summary>
		public event EventHandler ImageDropped;

		#region Vars
		/// <summary>
		/// Supplies the selected image, cell layout, label orientation, ImageSize percentage and
		/// ImageLocation; painting draws nothing while it is null.
		/// </summary>
		ImageEditorForm _parent;

		/// <summary>
		/// True from a DragEnter that found an acceptable file until the matching DragLeave or
		/// DragDrop; together with an existing thumbnail it makes IsValidDraggingData true.
		/// </summary>
		bool _validData = false;
		/// <summary>
		/// Records whether the last paint drew the drag shadow, so the drag handlers invalidate
		/// only when the shadow must appear or disappear.
		/// </summary>
		bool _highlighted = false;
		/// <summary>
		/// Rebuilt on every paint; OnDragOver hit-tests against the slot rectangles from the most
		/// recent paint.
		/// </summary>
		ImageSlotCollection _slotColl;
		/// <summary>
		/// Center cell from the last paint, used by OnMouseClick to find the clicked sector.
		/// </summary>
		Rectangle _cellRect = new Rectangle(0, 0, 0, 0);

		ImagePreviewThumbnail _previewThumbnail;
		private System.ComponentModel.IContainer components;
		#endregion
	
        #region Initialization and termination
        public ImagePreviewPanel()
		{
			InitializeComponent();

			// Together with the next two styles, the control paints itself in one WM_PAINT pass
			// into a back buffer, which avoids flicker from the full redraw in OnPaint.
			SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
			SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
		}

		/// <summary>
		/// Write-only; must be assigned before the panel is painted or clicked.
		/// </summary>
		public ImageEditorForm Parent
		{
			set 
			{
				_parent = value;
			}
		}
		#endregion
	
        #region Private methods: Common
        private Image GetSelectedImage()
		{
			if (_parent != null)
				return _parent.SelectedImage;

			return null;
		}

		private bool IsImageSelected()
		{
			return GetSelectedImage() != null;
		}

		private bool IsValidDraggingData()
		{
			return _validData && (_previewThumbnail != null);
		}
		#endregion

        #region Private methods: Drawing
        /// <summary>
        /// Height is 70% of the drawing height and width 1.4 times that height; a 100-pixel-high
        /// panel gives a cell of roughly 98 x 70. The panel width is not consulted.
        /// </summary>
        private Size GetOptimalCellSize(Rectangle drawRect)
		{
			float newHeight = drawRect.Height * 0.7f;
			float newWidth = newHeight * 1.4f;
			return new Size((int)newWidth, (int)newHeight);
		}

		/// <summary>
		/// Left and Right take the left or right half of the cell, Top and Bottom the upper or
		/// lower half, Center the whole cell, each shrunk 4 pixels per side; a 98 x 70 cell at
		/// (0,0) gives Left = (4,4,41,62). Any other location leaves an empty rectangle, which
		/// DrawSlot skips.
		/// </summary>
		private void CalcImageSlotRectangle(Rectangle cellRect, ImageSlotInfo slotInfo)
		{
			Rectangle slotRect = new Rectangle();
			int inflateX = -4;
			int inflateY = -4;
			if (slotInfo.SlotLocation == ImageLocation.Left)
				slotRect = Rectangle.Inflate(new Rectangle(cellRect.Left, cellRect.Top, cellRect.Width/2, cellRect.Height), inflateX, inflateY);
			else if (slotInfo.SlotLocation == ImageLocation.Top)
				slotRect = Rectangle.Inflate(new Rectangle(cellRect.Left, cellRect.Top, cellRect.Width, cellRect.Height/2), inflateX, inflateY);
			else if (slotInfo.SlotLocation == ImageLocation.Bottom)
				slotRect = Rectangle.Inflate(new Rectangle(cellRect.Left, cellRect.Top + cellRect.Height/2, cellRect.Width, cellRect.Height/2), inflateX, inflateY);
			else if (slotInfo.SlotLocation == ImageLocation.Right)
				slotRect = Rectangle.Inflate(new Rectangle(cellRect.Left + cellRect.Width/2, cellRect.Top, cellRect.Width/2, cellRect.Height), inflateX, inflateY);
			else if (slotInfo.SlotLocation == ImageLocation.Center)
				slotRect = Rectangle.Inflate(cellRect, inflateX, inflateY);
			slotInfo.SlotRect = slotRect;
		}

		private void DrawCenterCell(Graphics graphics, Rectangle cellRect)
		{
			using (Pen pen = new Pen(Color.FromKnownColor(KnownColor.Black), 1.0F))
			{
				graphics.DrawRectangle(pen, cellRect);
			}
		}

		private void DrawShadow(Graphics graphics, Rectangle cellRect)
		{
			// The gradient spans the cell grown by 10 pixels, so the fill over the cell itself
			// covers only the middle of the Gainsboro-to-white ramp.
			LinearGradientBrush brush = new LinearGradientBrush(Rectangle.Inflate(cellRect, 10, 10),
							Color.Gainsboro, Color.White, LinearGradientMode.ForwardDiagonal);
			graphics.FillRectangle(brush, cellRect);
			brush.Dispose();
		}

		/// <summary>
		/// Draws only the two edges running along the gradient: top and bottom lines for
		/// Horizontal, left and right lines for Vertical; any other mode draws nothing.
		/// </summary>
		private void DrawNeighborCell(Graphics graphics, Rectangle cellRect, 
									Color color1, Color color2, LinearGradientMode mode)
		{
			LinearGradientBrush brush = new LinearGradientBrush(Rectangle.Inflate(cellRect, 1, 1), 
														color1, color2, mode);
			using (Pen pen = new Pen(brush, 1.0F))
			{
				if (mode == LinearGradientMode.Horizontal)
				{
					graphics.DrawLine(pen, cellRect.Left, cellRect.Top, cellRect.Right, cellRect.Top);
					graphics.DrawLine(pen, cellRect.Left, cellRect.Bottom, cellRect.Right, cellRect.Bottom);
				}
				else if (mode == LinearGradientMode.Vertical)
				{
					graphics.DrawLine(pen, cellRect.Left, cellRect.Top, cellRect.Left, cellRect.Bottom);
					graphics.DrawLine(pen, cellRect.Right, cellRect.Top, cellRect.Right, cellRect.Bottom);
				}
			}
			brush.Dispose();
		}

		/// <summary>
		/// Centers the cell in drawRect, draws the shadow and sets _highlighted while a valid drag
		/// is in progress, draws the cell border, then edge lines for the neighbors. Returns the
		/// cell rectangle, or drawRect unchanged when it is empty or there is no parent.
		/// </summary>
		private Rectangle CalcAndDrawCellBoundaries(Graphics graphics, Rectangle drawRect)
		{
			if (drawRect.IsEmpty || _parent == null)
				return drawRect;

			Point center = new Point(drawRect.X+drawRect.Width/2, drawRect.Y+drawRect.Height/2);
			Size s = GetOptimalCellSize(drawRect);
			Point cellPt = new Point(center.X-s.Width/2, center.Y-s.Height/2);
			Rectangle cellRect = new Rectangle(cellPt, s);

			if (IsValidDraggingData())
			{
				DrawShadow(graphics, cellRect);
				_highlighted = true;
			}
			else
				_highlighted = false;
			
			//Drawing the center cell
			DrawCenterCell(graphics, cellRect);
			
			//Drawing neighbor cell boundaries
			if (_parent.CellLocation != CellLocation.StandAlone)
			{
				// The neighbor band reaches halfway from the cell to the panel edge; for a 200 x
				// 100 panel with a 98 x 70 cell at (51,15), it inflates by 25 and 7, giving
				// (26,8,148,84).
				Rectangle neighborRect = Rectangle.Inflate(cellRect, (cellRect.Left-drawRect.Left)/2, (cellRect.Top-drawRect.Top)/2);
				Rectangle leftNeighborRect = new Rectangle(neighborRect.Left, cellRect.Top, 
					cellRect.Left - neighborRect.Left, cellRect.Height);
				Rectangle topNeighborRect = new Rectangle(cellRect.Left, neighborRect.Top, 
					cellRect.Width, cellRect.Top - neighborRect.Top);
				Rectangle bottomNeighborRect = new Rectangle(cellRect.Left, cellRect.Bottom, 
					cellRect.Width, neighborRect.Bottom - cellRect.Bottom);
				Rectangle rightNeighborRect = new Rectangle(cellRect.Right, cellRect.Top, 
					neighborRect.Right - cellRect.Right, cellRect.Height);

				// Center shows neighbors on both sides, Right shows only the one before it (left,
				// or top for vertical labels), Left only the one after it (right, or bottom); any
				// other value draws no neighbor lines.
				switch (_parent.CellLocation)
				{
					case CellLocation.Center:
						if (_parent.VerticalLabel)
						{
							DrawNeighborCell(graphics, topNeighborRect, Color.White, Color.Black, LinearGradientMode.Vertical);
							DrawNeighborCell(graphics, bottomNeighborRect, Color.Black, Color.White, LinearGradientMode.Vertical);
						}
						else
						{
							DrawNeighborCell(graphics, leftNeighborRect, Color.White, Color.Black, LinearGradientMode.Horizontal);
							DrawNeighborCell(graphics, rightNeighborRect, Color.Black, Color.White, LinearGradientMode.Horizontal);
						}
						break;

					case CellLocation.Right:
						if (_parent.VerticalLabel)
						{
							DrawNeighborCell(graphics, topNeighborRect, Color.White, Color.Black, LinearGradientMode.Vertical);
						}
						else
						{
							DrawNeighborCell(graphics, leftNeighborRect, Color.White, Color.Black, LinearGradientMode.Horizontal);
						}
						break;

					case CellLocation.Left:
						if (_parent.VerticalLabel)
						{
							DrawNeighborCell(graphics, bottomNeighborRect, Color.Black, Color.White, LinearGradientMode.Vertical);
						}
						else
						{
							DrawNeighborCell(graphics, rightNeighborRect, Color.Black, Color.White, LinearGradientMode.Horizontal);
						}
						break;
				}
			}
			return cellRect;
		}

		// This method is needed to cancel image loading if it currently loading
		public bool ThumbnailCallback()
		{ 
			// Used as the abort callback for GetThumbnailImage; returning false means the
			// thumbnail is never aborted.
			return false; 
		}

		/// <summary>
		/// Fits the image into rect keeping its aspect ratio, applies the parent's ImageSize
		/// percentage, clamps to rect and centers it. For a 40 x 60 rect and a 200 x 100 image,
		/// scale = min(0.2, 0.6) = 0.2, giving 40 x 20; at ImageSize 50 it becomes 20 x 10.
		/// Percentages above 100 are held inside rect by the Math.Min clamps.
		/// </summary>
		private Rectangle CalcThumbnailImageRect(Rectangle rect, Size imageSize)
		{
			Point center = ImageEditorHelper.FindCenter(rect);
			float scale = Math.Min((float)rect.Width/(float)imageSize.Width,
										(float)rect.Height/(float)imageSize.Height);
			if (_parent.ImageSize != 100)
				scale *= (float)_parent.ImageSize / 100.0f;
			Size newSize = new Size(Math.Min(rect.Width, (int)(imageSize.Width*scale)),
									Math.Min(rect.Height, (int)(imageSize.Height*scale)));
			return ImageEditorHelper.FindRectangleFromCenter(center, newSize);
		}

		private void DrawImagePreview(Graphics graphics, Rectangle rect)
		{
			if (rect.IsEmpty)
				return;

			Image image = GetSelectedImage();
			if (image != null)
			{
				// Shrinking by one pixel keeps the image inside the slot's one-pixel inset border.
				Rectangle imageRect = CalcThumbnailImageRect(Rectangle.Inflate(rect, -1,  -1), image.Size);
				
				Image.GetThumbnailImageAbort dummyCallBack = new Image.GetThumbnailImageAbort(ThumbnailCallback);
				// The thumbnail is a new Image disposed after drawing; the source image comes from
				// the parent and is left alone.
				using (Image thumbnailImage = image.GetThumbnailImage(imageRect.Width, imageRect.Height, dummyCallBack, IntPtr.Zero))
				{
					graphics.DrawImage(thumbnailImage, imageRect);
				}
			}
		}

		private void RedrawPreview(Graphics graphics, Rectangle previewRect)
		{
			if (_parent == null)
				return;

			// The order matters: boundaries first, which also sets _highlighted, then the slot
			// layout from the new _cellRect, then the active slot's frame, and the image last so
			// it sits on top.
			_cellRect = CalcAndDrawCellBoundaries(graphics, previewRect);

			if (_parent.CellType == CellTypeForImage.DataCell)
			{
				// Data cells get four slots in the order Left, Right, Top, Bottom; other cell
				// types get a single Center slot.
				_slotColl = new ImageSlotCollection(4);
				_slotColl.Add(new ImageSlotInfo(ImageLocation.Left));
				_slotColl.Add(new ImageSlotInfo(ImageLocation.Right));
				_slotColl.Add(new ImageSlotInfo(ImageLocation.Top));
				_slotColl.Add(new ImageSlotInfo(ImageLocation.Bottom));
			}
			else
			{
				_slotColl = new ImageSlotCollection(1);
				_slotColl.Add(new ImageSlotInfo(ImageLocation.Center));
			}

			foreach (ImageSlotInfo slotInfo in _slotColl)
				CalcImageSlotRectangle(_cellRect, slotInfo);

			//Image Preview for all Cell Types
			ImageSlotInfo slot = _slotColl.GetSlot(_parent.ImageLocation);
			if (slot != null)
			{
				// Placeholder text is shown only while no image is selected; the highlight bit
				// then follows the drag state.
				slot.DrawOptions = IsImageSelected() ? 
									ImageSlotInfo.DrawSlotOptions.None 
									: ImageSlotInfo.DrawSlotOptions.Text;
				if (IsValidDraggingData())
				{
					slot.DrawOptions |= ImageSlotInfo.DrawSlotOptions.Highlight;
				}
				else
				{
					slot.DrawOptions &= ~ImageSlotInfo.DrawSlotOptions.Highlight;
				}
				slot.DrawSlot(graphics);
			}
			DrawImagePreview(graphics, slot != null ? slot.SlotRect : _cellRect);
		}
		#endregion
	
        #region Protected methods
        protected override void OnPaint(PaintEventArgs e)
		{
			// Redraws the full client area each time.
			RedrawPreview(e.Graphics, new Rectangle(0, 0, Width, Height));
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			if (_parent.CellType == CellTypeForImage.DataCell)
			{
				// FindSector maps the click to a sector of the cell from the last paint; indexes 0
				// to 3 select Left, Top, Right and Bottom, and any other result leaves
				// ImageLocation unchanged.
				int index = ImageEditorHelper.FindSector(e.Location, _cellRect);
				if (index == 0)
					_parent.ImageLocation = ImageLocation.Left;
				else if (index == 1)
					_parent.ImageLocation = ImageLocation.Top;
				else if (index == 2)
					_parent.ImageLocation = ImageLocation.Right;
				else if (index == 3)
					_parent.ImageLocation = ImageLocation.Bottom;
			}
			base.OnMouseClick(e);
		}

		protected override void OnDragEnter(DragEventArgs drgevent)
		{
			// The thumbnail control is created on the first drag and kept as a child control for
			// later drags.
			if (_previewThumbnail == null)
			{
				_previewThumbnail = new ImagePreviewThumbnail();
				Controls.Add(_previewThumbnail);
			}
			// BeginLoad both accepts or rejects the data and starts loading; its result is stored
			// for the other drag handlers and chooses Copy or None.
			if( (_validData = _previewThumbnail.BeginLoad( drgevent )) )
			{
				drgevent.Effect = DragDropEffects.Copy;
			}
			else
			{
				drgevent.Effect = DragDropEffects.None;
			}			
			
			base.OnDragEnter (drgevent);
		}

		protected override void OnDragOver(DragEventArgs drgevent)
		{
			// SetLocation returns false while the cursor has not moved, so nothing runs in that
			// case.
			if (IsValidDraggingData() 
				&& _previewThumbnail.SetLocation(drgevent.X, drgevent.Y))
			{
				// The first move after entering repaints once so the shadow and highlight appear.
				if (!_highlighted)
					Invalidate();
				// Drag coordinates are in screen space, so they are converted to client
				// coordinates before hit-testing; hovering over a slot makes it the parent's
				// ImageLocation.
				ImageSlotInfo slot = _slotColl.GetSlotFromPoint(this.PointToClient(new Point(drgevent.X, drgevent.Y)));
				if (slot != null)
				{
					if (slot.SlotLocation != _parent.ImageLocation)
						_parent.ImageLocation = slot.SlotLocation;
				}
			}
			base.OnDragOver (drgevent);
		}

		protected override void OnDragLeave(EventArgs e)
		{
			if( IsValidDraggingData() )
			{
				// The loaded image and filename stay in the thumbnail, so re-entering with the
				// same file does not reload it.
				_previewThumbnail.Visible = false;
				_validData = false;
				
				if (_highlighted)
					Invalidate();
			}
			base.OnDragLeave (e);
		}

		protected override void OnDragDrop(DragEventArgs drgevent)
		{
			if( IsValidDraggingData() )
			{
				// Blocks until the loader thread has ended, so the thumbnail's image is assigned
				// before listeners run.
				_previewThumbnail.FinishLoad();

				// Fire the ImageDropped event.	Listeners can handle this event
				// for their own purposes (like background image loading, etc.);
				// Parameter provides the path/filename for the dropped file.			
				if (ImageDropped != null)
				{
					ImageDropped(this, new ImageDroppedEventArgs(_previewThumbnail.ImageFilename));
				}
				
				// Release the thumbnail image and hide it after the drop operation.
				_previewThumbnail.ClearImage();
				_validData = false;
				
				if (_highlighted)
					Invalidate();
			}
			
			base.OnDragDrop (drgevent);
		}
		#endregion
	
        #region Initialize UI
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
		#endregion
	}

	/// <summary>
	/// Picture box that follows the cursor during a file drag: BeginLoad accepts a file and starts
	/// a loader thread, SetLocation moves it, FinishLoad waits for the loader, and ClearImage
	/// resets it.
	/// </summary>
	public class ImagePreviewThumbnail : PictureBox
	{	
		// A delegate type for hooking up change notifications.
		public delegate void AssignImageDelegate();

		#region Vars
		/// <summary>
		/// Worker that runs LoadImage; replaced for each new filename.
		/// </summary>
		Thread _loadImageThread = null;
		/// <summary>
		/// Bitmap read by the loader thread; owned here and disposed by ClearImage.
		/// </summary>
		Image _image = null;
		string _imagefilename = string.Empty;
		
		/// <summary>
		/// Last drag position in screen coordinates; SetLocation compares against it and
		/// AssignImage uses it to place the thumbnail once loading finishes.
		/// </summary>
		Point _lastPt = new Point(0, 0);				
		#endregion

        #region Initialization and termination
        public ImagePreviewThumbnail()
		{
			SizeMode = PictureBoxSizeMode.StretchImage;
			Visible = false;
		}	
		#endregion
	
        #region Properties
        public string ImageFilename
		{
			get
			{
				return _imagefilename;
			}
		}
		#endregion
	
        #region Public methods
        /// <summary>
        /// Disposes the owned bitmap, forgets the filename and hides the control, so the next
        /// BeginLoad treats any file as new.
        /// </summary>
        public void ClearImage()
		{
			// Throw away the old image
			if(_image != null)
			{
				_image.Dispose();
			}
			
			_image = null;
			_imagefilename = string.Empty;
			Image = null;
			Visible = false;
		}
		
		/// <summary>
		/// Returns true for an acceptable file. A loader thread starts only when the filename
		/// differs from the current one, so re-entering with the same file reuses the loaded image.
		/// </summary>
		public bool BeginLoad(DragEventArgs drgevent)
		{
			string filename;
			
			if((filename = GetImageFilename(drgevent)) != string.Empty)
			{
				_lastPt = new Point(drgevent.X, drgevent.Y);
				if(_imagefilename != filename)
				{
					// ClearImage empties _imagefilename, so the new name must be stored after it.
					ClearImage();
					_imagefilename = filename;
					
					// start image loading
					_loadImageThread = new Thread(new ThreadStart(LoadImage));
					_loadImageThread.Start();
				}				
				return true;
			}
			return false;
		}

		public void FinishLoad()
		{
            // Application.DoEvents keeps the UI thread processing messages, which lets the
            // loader's Invoke call to AssignImage complete while this loop waits.
            while (_loadImageThread.IsAlive)
            {
                Application.DoEvents();
                Thread.Sleep(0);
            }
		}

		/// <summary>
		/// Moves the thumbnail and returns true only when the screen position differs from the
		/// previous one.
		/// </summary>
		public bool SetLocation(int x, int y)
		{
			if(x != _lastPt.X || y != _lastPt.Y)
			{
				_lastPt = new Point(x, y);
				SetThumbnailLocation(Parent.PointToClient(_lastPt));
				return true;
			}
			 
			return false;
		}
		#endregion

        #region Private methods: Miscellaneous utilities
        /// <summary>
        /// Accepts only when the drag allows Copy and the data holds exactly one file path ending
        /// in .jpg, .png or .bmp in any letter case; otherwise returns an empty string, which
        /// BeginLoad treats as a rejection.
        /// </summary>
        string GetImageFilename(DragEventArgs e)
		{		
			if( (e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy )
			{
				Array a = e.Data.GetData("FileDrop") as Array;
				if(a != null && a.Length == 1)
				{
					if(a.GetValue(0) is string)
					{		
						string filename = ((string[])a)[0];
						string strExt = System.IO.Path.GetExtension(filename).ToLower();
						if (strExt == ".jpg" || strExt == ".png" || strExt == ".bmp")
							return filename;
					}
				}
			}
								
			return string.Empty;
		}
		#endregion

        #region Private methods: Thumbnails
        /// <summary>
        /// Runs on the loader thread; on success, Invoke marshals AssignImage onto the UI thread,
        /// where control properties must be set.
        /// </summary>
        protected void LoadImage()
		{
			try
			{
				// A Bitmap built from a path keeps the file open until the bitmap is disposed in
				// ClearImage.
				_image = new Bitmap(_imagefilename);
			}
			catch (Exception)
			{
				// An unreadable file leaves no image, so the thumbnail stays hidden.
				_image = null;
				return;
			}
			
			Invoke(new AssignImageDelegate(AssignImage));
		}

        /// <summary>
        /// Width is fixed at 100 pixels and height follows the aspect ratio with integer math; a
        /// 400 x 300 image gives 100 x 75.
        /// </summary>
        protected void AssignImage()
        {
            Width = 100;
            Height = _image.Height * 100 / _image.Width;

            Image = _image;
					
            SetThumbnailLocation(Parent.PointToClient(_lastPt));
        }

        /// <summary>
        /// Centers the thumbnail on p, given in the panel's client coordinates, and shows it; with
        /// no image it stays hidden.
        /// </summary>
        protected void SetThumbnailLocation( Point p )
        {
            if (Image == null)
            {
                Visible = false;
                return;
            }
            p.X -= Width / 2;
            p.Y -= Height / 2;
                        
            Location = p;
            Visible = true;
        }
		#endregion
    }

	/// <summary>
	/// One area of the cell where the image can go; its location is fixed at construction, while
	/// its rectangle and draw options are set on each paint.
	/// </summary>
	public class ImageSlotInfo
	{
		/// <summary>
		/// Flags combine with | and are tested with &amp;, as RedrawPreview and DrawSlot do.
		/// </summary>
		[Flags]
		public enum DrawSlotOptions
		{
			None = 0,
			Border = 1,
			Text = 2,
			Highlight = 4,
		}
	
		public ImageSlotInfo(ImageLocation location)
		{
			_location = location;
			// Starts with the localized placeholder text shown while no image is selected.
			_slotText = Strings.sImageEditorNoImage;
		}
		
		public ImageLocation SlotLocation
		{
			get {return _location;}
		}
		
		public Rectangle SlotRect
		{
			get {return _slotRect;}
			set {_slotRect = value;}
		}
		
		public string SlotText
		{
			get {return _slotText;}
			set {_slotText = value;}
		}
		
		public DrawSlotOptions DrawOptions
		{
			get {return _drawOptions;}
			set {_drawOptions = value;}
		}
	
		/// <summary>
		/// Draws a dashed dark-gray frame inset inside the slot, fills the inside white, and
		/// centers the placeholder text when the Text flag is set and the text is not empty; an
		/// empty rectangle draws nothing.
		/// </summary>
		public void DrawSlot(Graphics graphics)
		{
			if (_slotRect.IsEmpty)
				return;

			Pen borderPen = new Pen(Color.DarkGray, 1.0f);
			borderPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			borderPen.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
			borderPen.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;
			
			graphics.DrawRectangle(borderPen, _slotRect);

			borderPen.Dispose();

			Rectangle innerRect = Rectangle.Inflate(_slotRect, -1, -1);
			graphics.FillRectangle(Brushes.White, innerRect);

			if ((_drawOptions & DrawSlotOptions.Text) == DrawSlotOptions.Text && SlotText != string.Empty)
			{
				using (StringFormat stringFormat = new StringFormat(StringFormat.GenericTypographic))
				{
					stringFormat.FormatFlags = StringFormatFlags.NoClip;
					stringFormat.Alignment = StringAlignment.Center;
					stringFormat.LineAlignment = StringAlignment.Center;
	
					graphics.DrawString(SlotText, SystemFonts.StatusFont, Brushes.LightGray, innerRect, stringFormat);
				}
			}
		}

		ImageLocation _location;
		Rectangle _slotRect;
		DrawSlotOptions _drawOptions;
		string _slotText = string.Empty;
	}

	/// <summary>
	/// Associated with image slots on the preview panel.
	/// </summary>
	public class ImageSlotCollection : IList
	{
		/// <summary>
		/// Fixed-capacity store; Add fills entries in order and throws once the given size is
		/// reached.
		/// </summary>
		public ImageSlotCollection(int size)
		{
			_collection = new ImageSlotInfo[size];
			_count = 0;
		}
		
		/// <summary>
		/// Returns the first slot whose rectangle contains pt, in client coordinates, or null.
		/// </summary>
		public ImageSlotInfo GetSlotFromPoint(Point pt)
		{
			if (_collection.Length > 0)
			{
				for (int i = 0; i < _collection.Length; i++)
				{
					ImageSlotInfo slotInfo = _collection[i];
					if (slotInfo.SlotRect.Contains(pt))
					{
						return slotInfo;
					}
				}
			}
			return null;
		}
		
		public ImageSlotInfo GetSlot(ImageLocation slotLocation)
		{
			// IndexOf compares SlotLocation only, so a new ImageSlotInfo serves as a lookup key
			// for the stored slot with the same location.
			int index = IndexOf(new ImageSlotInfo(slotLocation));
			if (index != -1)
				return _collection[index];
			return null;
		}

		#region IList Members

		public bool IsFixedSize
		{
			get
			{
				return true;
			}
		}

		public bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Resets the add position only; the stored entries remain in the array.
		/// </summary>
		public void Clear()
		{
			_count = 0;
		}

		/// <summary>
		/// Index bounds are checked against the capacity, not against how many entries were added.
		/// </summary>
		public object this[int index]
		{
			get
			{
				if (index < 0 || index >= _collection.Length)
					throw new IndexOutOfRangeException("index");
				return _collection[index];
			}
			set
			{
				if (index < 0 || index >= _collection.Length)
					throw new IndexOutOfRangeException("index");
				_collection[index] = (ImageSlotInfo)value;
			}
		}

		public bool Contains(object slotInfo)
		{
			ImageSlotInfo info = slotInfo as ImageSlotInfo;
			if (info != null)
			{
				for (int i = 0; i < _collection.Length; i++)
				{
					if (_collection[i].SlotLocation == info.SlotLocation)
					{
						return true;
					}
				}
			}
			return false;
		}

		public int IndexOf(object slotInfo)
		{
			ImageSlotInfo info = slotInfo as ImageSlotInfo;
			if (info != null)
			{
				for (int i = 0; i < _collection.Length; i++)
				{
					if (_collection[i].SlotLocation == info.SlotLocation)
					{
						return i;
					}
				}
			}
			return -1;
		}

		/// <summary>
		/// Overwrites the entry at index rather than shifting others; the add position is
		/// unchanged.
		/// </summary>
		public void Insert(int index, object slotInfo)
		{
			ImageSlotInfo info = slotInfo as ImageSlotInfo;
			if (info == null)
				throw new InvalidCastException("Only ImageSlotInfo object is accepted.");

			if (index < 0 || index >= _collection.Length)
				throw new IndexOutOfRangeException("index");

			_collection[index] = info;
		}

		void IList.Remove(object slotInfo)
		{
		}

		void IList.RemoveAt(int index)
		{
		}

		/// <summary>
		/// Returns the new count rather than the index of the added entry.
		/// </summary>
		public int Add(object slotInfo)
		{
			ImageSlotInfo info = slotInfo as ImageSlotInfo;
			if (info == null)
				throw new InvalidCastException("Only ImageSlotInfo object is accepted.");
			
			if (_count < _collection.Length)
			{
				_collection[_count] = info;
				_count++;
			}
			else
				throw new IndexOutOfRangeException("overloaded");

			return _count;
		}

		#endregion
		#region ICollection Members

		public bool IsSynchronized
		{
			get
			{
				return false;
			}
		}

		void ICollection.CopyTo(Array array, int index)
		{
			Array.Copy(_collection, 0, array, index, _collection.Length);
		}

		/// <summary>
		/// Reports the array length, which is the size given to the constructor.
		/// </summary>
		public int Count
		{
			get
			{
				return _collection.Length;
			}
		}

		public object SyncRoot
		{
			get
			{
				return this;
			}
		}
		#endregion
		#region IEnumerable Members
		/// <summary>
		/// Enumerates the backing array; RedrawPreview sizes it to exactly the slots it adds.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return _collection.GetEnumerator();
		}
		#endregion

		#region Variables
		ImageSlotInfo[] _collection;
		/// <summary>
		/// Next free position for Add; ranges from 0 to the array length.
		/// </summary>
		int _count;
		#endregion
	}
}
