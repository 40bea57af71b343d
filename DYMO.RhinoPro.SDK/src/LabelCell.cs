/*
 * Base type for the cells that make up a label, plus the helper types its subclasses share.
 * Subclasses implement Render, which receives a RenderParams, and GetImageInfos; RenderBorders
 * draws the flagged edges in pixel units using the same params. GraphicInfo wraps an ImageInfo,
 * whose equality rests on an MD5 hash of the image's PNG encoding. Because of that equality,
 * saving can write an index into a shared label image list instead of the image itself, and
 * loading resolves that index against the same list. Save and load on the base class do nothing
 * until a subclass overrides them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;

using DYMO.Common;

namespace DYMO.RhinoPro.SDK
{
	#region LabelCell
	/// <summary>
	/// Base class for all label cell elements.
	/// </summary>
	public abstract class LabelCell
	{
		#region Render params

		/// <summary>
		/// Bundle of drawing state handed to each cell's Render; cloneable so a cell can change
		/// font or tape settings without touching the caller's copy.
		/// </summary>
		public class RenderParams : ICloneable
		{
			public Graphics G;
			public Graphics LayoutG;
			public TapeMetrics TapeMetrics;
			public Font Font;
			public bool IsDeviceMode;
			public DeviceFont DeviceFont;
			public bool ShrinkToFit;
			public bool IsVertical;
			public bool HasBox;
			public bool IsPrinting;
			public bool IsSelected;
			public SymbolManager SymbolManager;
            public bool UseDeviceMetrics;
            public CommLibrary.ICommunicationLibraryAdapter CommLibrary;
            public DeviceMetrics DeviceMetrics;
            /// <summary>
            /// Starts as Undefined rather than the enum's default value.
            /// </summary>
            public TapeWidth TapeWidth = TapeWidth.Undefined;
            public bool HasBarcodeHumanReadable;

			/// <summary>
			/// Copies every field shallowly, then rebuilds Font, DeviceFont and TapeMetrics as new
			/// objects; the Graphics objects, SymbolManager, CommLibrary and DeviceMetrics stay
			/// shared with the original.
			/// </summary>
			public object Clone()
			{
				RenderParams renderParams = MemberwiseClone() as RenderParams;
				if (Font != null)
				{
					renderParams.Font = new Font(Font, Font.Style);
				}
				if (DeviceFont != null)
				{
					renderParams.DeviceFont = new DeviceFont(DeviceFont.Type, DeviceFont.Size, DeviceFont.Style);
				}
				if (TapeMetrics != null)
				{
					renderParams.TapeMetrics = new TapeMetrics(TapeMetrics.Leader, TapeMetrics.Trailer, TapeMetrics.Width, TapeMetrics.PrintableWidth);
				}
				return renderParams;
			}
		}		

		#endregion

		#region ImageInfo

      /// <summary>
      /// Pairs an image with a hash of its content so two distinct Image objects holding the same
      /// picture compare equal.
      /// </summary>
      public class ImageInfo
      {

         private Image _image;
         public Image Image
         {
            get { return this._image; }
         }
         private byte[] _imageHash;
         public byte[] ImageHash
         {
            get { return this._imageHash; }
         }

         public ImageInfo(Image image)
         {
            this._image = image;
            this._imageHash = this.ComputeImageHash(this._image);
         }

         /// <summary>
         /// Checks reference identity first and falls back to the content hashes; two instances
         /// wrapping null images are equal because both hashes are null.
         /// </summary>
         public override bool Equals(object obj)
         {
            ImageInfo imageInfo = obj as ImageInfo;
            if (imageInfo == null)
               return false;

            if (this._image == imageInfo._image)
               return true;

            return this.CompareImageHashes(this._imageHash, imageInfo._imageHash);
         }

         /// <summary>
         /// A constant keeps equal instances on equal hash codes whatever their content, since
         /// Equals compares hashes rather than references.
         /// </summary>
         public override int GetHashCode()
         {
            return 0;
         }

         /// <summary>
         /// Encodes the image as PNG into memory and hashes that buffer with MD5; a null image
         /// yields a null hash.
         /// </summary>
         private byte[] ComputeImageHash(Image image)
         {
            if (image == null)
               return null;

            MD5 md5 = new MD5CryptoServiceProvider();
            MemoryStream stream = new MemoryStream();
            image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);

            return md5.ComputeHash(stream.GetBuffer());
         }

         /// <summary>
         /// Null on both sides counts as a match and null on one side as a mismatch; otherwise the
         /// arrays must agree in length and in every byte.
         /// </summary>
         private bool CompareImageHashes(byte[] hash1, byte[] hash2)
         {
            if (hash1 == null && hash2 == null)
               return true;
            else if (hash1 == null && hash2 != null || hash2 == null && hash1 != null)
               return false;

            if (hash1.Length != hash2.Length)
               return false;

            int length = hash1.Length;
            for (int i = 0; i < length; i++)
            {
               if (hash1[i] != hash2[i])
                  return false;
            }

            return true;
         }
      }

		#endregion

		#region GraphicInfo

		/// <summary>
		/// A cell's picture together with the size it is drawn at; the picture is stored through
		/// ImageInfo so it can be shared via the label's image list.
		/// </summary>
		public class GraphicInfo
		{
			const string ImageKey = "Image";
			const string ImageIndexKey = "ImageIndex";
			const string ImageWidthKey = "ImageWidth";
			const string ImageHeightKey = "ImageHeight";

			private ImageInfo _imageInfo;
			public ImageInfo ImageInfo
			{
				get { return _imageInfo; }
			}
			public Image Image
			{
				get { return _imageInfo.Image; }
			}

			private SizeF _imageSize;
			public SizeF ImageSize
			{
				get { return _imageSize; }
			}

			/// <summary>
			/// Gives an empty ImageInfo rather than null, so the Image property can read through
			/// _imageInfo without a null check.
			/// </summary>
			public GraphicInfo()
			{
				_imageInfo = new ImageInfo(null);
				_imageSize = new SizeF(0, 0);
			}

			public GraphicInfo(Image image, SizeF imageSize)
			{
				// The stored picture is the grayscale version of the scaled input, not the image
				// passed in.
				this._imageInfo = new ImageInfo(Tools.GrayscaleImage(Tools.ScaleImage(image, 128)));
				_imageSize = imageSize;
			}

          public override bool Equals(object obj)
          {
             GraphicInfo graphicInfo = obj as GraphicInfo;
             if (graphicInfo == null)
                return false;

             // Both the drawn size and the image content must match.
             return this._imageSize == graphicInfo.ImageSize &&
                this._imageInfo.Equals(graphicInfo._imageInfo);
          }

          public override int GetHashCode()
          {
             return 0;
          }

			/// <summary>
			/// IndexOf relies on ImageInfo.Equals, so an equal-content entry in labelImages is
			/// found. Example: a match at position 1 writes ImageIndex = 1 and no inline image;
			/// with no match, the image is written inline, or nothing at all when it is null.
			/// </summary>
			public void SaveToDict(TDictionary dict, List<ImageInfo> labelImages)
			{
				int index = -1;
				if (labelImages != null)
				{
					index = labelImages.IndexOf(_imageInfo);
				}

				if (index >= 0)
				{
					dict.Add(ImageIndexKey, index);
				}
				else if (Image != null)
				{
                    dict.Add(ImageKey, XmlUtils.ImageToDict(Image));
				}
				// Width and height are written in every case, including when no image is stored.
				dict.Add(ImageWidthKey, ImageSize.Width);
				dict.Add(ImageHeightKey, ImageSize.Height);
			}

			/// <summary>
			/// Resets to an empty image first, so an index outside labelImages or a missing image
			/// key leaves the image null while the size is still read.
			/// </summary>
			public void LoadFromDict(TDictionary dict, List<ImageInfo> labelImages)
			{
				this._imageInfo = new ImageInfo(null);
				// ImageIndex is checked before the inline Image key, so it wins when both are
				// present.
				if (dict.ContainsKey(ImageIndexKey))
				{
					int index = dict.AsInteger(ImageIndexKey);
					if (labelImages != null && index >= 0 && index < labelImages.Count)
					{
						_imageInfo = labelImages[index];
					}
				}
				else if (dict.ContainsKey(ImageKey))
				{
                    _imageInfo = new ImageInfo(XmlUtils.DictToImage(dict[ImageKey] as TDictionary));
				}
				this._imageSize = new SizeF(dict.AsFloat(ImageWidthKey), dict.AsFloat(ImageHeightKey));
			}
		}

		#endregion

		#region Border

		/// <summary>
		/// Combinable edge flags; All is 15, the union of Left, Right, Top and Bottom.
		/// </summary>
		[Flags]
		public enum Border
		{
			None = 0,
			Left = 1,
			Right = 2,
			Top = 4,
			Bottom = 8,
			All = 15
		}

		#endregion

		#region Constructor

		protected LabelCell()
		{

		}

		#endregion

		#region Public

		/// <summary>
		/// By default returns FixedLength when HasFixedLength is set and 0 otherwise; subclasses
		/// may override to measure their content.
		/// </summary>
		public virtual float GetCellLength(RenderParams p)
		{
			if (HasFixedLength)
			{
				return FixedLength;
			}
			return 0;
		}

		public abstract void Render(RenderParams p);

        internal abstract IEnumerable<ImageInfo> GetImageInfos();

		public float FixedLength
		{
			get { return _fixedLength; }
			set { _fixedLength = value; }
		}

		public virtual bool HasFixedLength
		{
			get { return _hasFixedLength; }
			set { _hasFixedLength = value; }
		}

		public virtual bool IsPersistent
		{
			get { return true; }
		}

		public Border Borders
		{
			get { return _borders; }
			set { _borders = value; }
		}

		public virtual bool HasGraphics
		{
			get { return false; }
		}

		#endregion

		#region Protected

		/// <summary>
		/// Converts the cell length with the vertical DPI and the printable tape width with the
		/// horizontal DPI, then draws each flagged edge. In vertical mode length runs along y and
		/// width along x; horizontally the axes swap, so for example the right edge sits at x =
		/// length.
		/// </summary>
		protected void RenderBorders(RenderParams p, float cellLength)
		{
			if (Borders == Border.None)
			{
				return;
			}
            float length = Tools.ToPixels(cellLength, p.G.DpiY);
            float width = Tools.ToPixels(p.TapeMetrics.PrintableWidth, p.G.DpiX);
			using (Pen pen = new Pen(Color.Black))
			{
				// Left
				if ((Borders & Border.Left) == Border.Left || Borders == Border.All)
				{
                    if (p.IsVertical)
                    {
                        p.G.DrawLine(pen, 0, 0, 0, length); 
                    }
                    else
                    {
                        p.G.DrawLine(pen, 0, 0, 0, width);
                    }
				}
				// Right
				if ((Borders & Border.Right) == Border.Right || Borders == Border.All)
				{
                    if (p.IsVertical)
                    {
                        p.G.DrawLine(pen, width, 0, width, length); 
                    }
                    else
                    {
                        p.G.DrawLine(pen, length, 0, length, width);
                    }
				}
				// Top
				if ((Borders & Border.Top) == Border.Top || Borders == Border.All)
				{
                    if (p.IsVertical)
                    {
                        p.G.DrawLine(pen, 0, 0, width, 0); 
                    }
                    else
                    {
                        p.G.DrawLine(pen, 0, 0, length, 0);
                    }
				}
				// Bottom
				if ((Borders & Border.Bottom) == Border.Bottom || Borders == Border.All)
				{
                    if (p.IsVertical)
                    {
                        p.G.DrawLine(pen, 0, length, width, length); 
                    }
                    else
                    {
                        p.G.DrawLine(pen, 0, width, length, width);
                    }
				}
			}
		}		

		#endregion

        #region Save/Load

        public virtual void SaveToDict(TDictionary dict, List<ImageInfo> labelImages)
        {
        }

        public virtual void LoadFromDict(TDictionary dict, List<ImageInfo> labelImages)
        {
        }

        #endregion

        #region Private

        private float _fixedLength;
		private Border _borders;

		/// <summary>
		/// Defaults to true, so a new cell reports a fixed length of FixedLength, which starts at
		/// 0.
		/// </summary>
		protected bool _hasFixedLength = true;
		
		#endregion

	}
	#endregion
}
