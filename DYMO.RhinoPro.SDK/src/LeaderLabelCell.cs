using System;
using System.Drawing;
using System.Collections.Generic;

using DYMO.Common;

namespace DYMO.RhinoPro.SDK
{
	/// <summary>
	/// Implementation of the label cell for the leader and trailer labels.
	/// </summary>
	public class LeaderLabelCell : LabelCell
	{
		#region Constants

		private const String GraphicKey = "Image";

		#endregion

		#region Members

		private GraphicInfo _graphic;

		#endregion

		#region Public interface

		/// <summary>
		/// Specifies whether the cell has a graphic
		/// </summary>
		public override bool HasGraphics
		{
			get { return Graphic.Image != null; }
		}

		/// <summary>
		/// Graphic used in the leader/trailer label
		/// </summary>
		public GraphicInfo Graphic
		{
			get { return _graphic; }
			set { _graphic = value; }
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public LeaderLabelCell()
			: base()
		{
			Graphic = new GraphicInfo();
			_hasFixedLength = false;
		}

		/// <summary>
		/// Draws the cell
		/// </summary>
		public override void Render(RenderParams p)
		{
			float length = GetCellLength(p);

			RenderBorders(p, length);

			if (Graphic.Image == null)
			{
				return;
			}

			// Set clip for actual content of the cell
			if (p.IsVertical)
			{
				// Clip to the cell's own area so an image wider than the printable width cannot
				// spill into neighbouring cells.
				p.G.SetClip(new RectangleF(0, 0, p.TapeMetrics.PrintableWidth, length).ToPixels(p.G.DpiX, p.G.DpiY));
			}
			else
			{
				p.G.SetClip(new RectangleF(0, 0, length, p.TapeMetrics.PrintableWidth).ToPixels(p.G.DpiX, p.G.DpiY));
			}

			try
			{
				SizeF imageSize = GetRenderImageSize(p, Graphic.ImageSize);

				// Render image
				Image printImage;
				// When printing, the image is stretched to the device pixel size and halftoned; on
				// screen the original image is drawn and scaled by DrawImage.
				if (p.IsPrinting)
					printImage = Common.Tools.HalftoneImage(Common.Tools.StretchImage(Graphic.Image, imageSize.ToPixels(p.G.DpiX, p.G.DpiY).ToSize()));
				else
					printImage = Graphic.Image;

				float imageX;
				float imageY;
				if (p.IsVertical)
				{
					imageX = (p.TapeMetrics.PrintableWidth - imageSize.Width) / 2;
					// The image is centred across the tape and offset 16 along it, half of the 32
					// added to the length in GetCellLength.
					imageY = 16;
				}
				else
				{
					imageX = 16;
					imageY = (p.TapeMetrics.PrintableWidth - imageSize.Height) / 2;
				}

				p.G.DrawImage(printImage, new RectangleF(imageX, imageY, imageSize.Width, imageSize.Height).ToPixels(p.G.DpiX, p.G.DpiY));
			}
			finally
			{
				p.G.ResetClip();
			}
		}

		/// <summary>
		/// The length of the cell
		/// </summary>
		/// <param name="p">
		/// Render parameters
		/// </param>
		/// <returns>
		/// The actual length of the cell
		/// </returns>
		public override float GetCellLength(RenderParams p)
		{
			// A leader or trailer cell without an image takes no length on the label.
			if (Graphic.Image == null)
				return 0;

			SizeF imageSize = GetRenderImageSize(p, Graphic.ImageSize);

			float length;
			if (p.IsVertical)
			{
				length = imageSize.Height;
			}
			else
			{
				length = imageSize.Width;
			}

			// Adds 16 before and 16 after the image along the tape; for a 500-long scaled image
			// the cell is 532.
			length += 32;

			return Math.Max(0, length);
		}

		/// <summary>
		/// Returns the size of the image on the label the leader label will have for the given tape metrics
		/// </summary>
		/// <param name="p">
		/// Render parameters
		/// </param>
		/// <param name="imageSize">
		/// Original size of the image
		/// </param>
		/// <returns>
		/// The image size scaled to the printable width of the tape
		/// </returns>
		public SizeF GetRenderImageSize(RenderParams p, SizeF imageSize)
		{
			// The image is scaled so its extent across the tape equals the printable width,
			// preserving aspect ratio.
			if (p.IsVertical)
			{
				return imageSize.ScaleSizeByWidth(p.TapeMetrics.PrintableWidth);
			}
			else
			{
				return imageSize.ScaleSizeByHeight(p.TapeMetrics.PrintableWidth);
			}
		}

		/// <summary>
		/// Saves the label properties to properties list
		/// </summary>
		/// <param name="dict">
		/// Properties list
		/// </param>
		/// <param name="labelImages">
		/// List of images saved with the label
		/// </param>
		public override void SaveToDict(Common.TDictionary dict, List<ImageInfo> labelImages)
		{
			base.SaveToDict(dict, labelImages);

			// The Image key is written only when there is an image; LoadFromDict treats its
			// absence as an empty graphic.
			if (Graphic.Image != null)
			{
				Common.TDictionary gd = new Common.TDictionary();
				Graphic.SaveToDict(gd, labelImages);
				dict.Add(GraphicKey, gd);
			}
		}

		/// <summary>
		/// Load the label properties from properties list
		/// </summary>
		/// <param name="dict">
		/// Source properties list
		/// </param>
		/// <param name="labelImages">
		/// List of images from which label cell pick up images
		/// </param>
		public override void LoadFromDict(Common.TDictionary dict, List<ImageInfo> labelImages)
		{
			base.LoadFromDict(dict, labelImages);
			if (dict.ContainsKey(GraphicKey))
			{
				Common.TDictionary gd = dict[GraphicKey] as Common.TDictionary;
				Graphic.LoadFromDict(gd, labelImages);
			}
			else
			{
				// A missing key resets the graphic so a previously loaded image does not survive
				// the load.
				Graphic = new GraphicInfo();
			}
		}

		public SizeF GetImageSizeForRendering(RenderParams p)
		{
			float length = GetCellLength(p);

			SizeF renderSize;
			if (p.IsVertical)
			{
				// Fits the image to the printable width less the 32 margin, then limits it to the
				// cell length.
				renderSize = Graphic.ImageSize.ScaleSizeByWidth(p.TapeMetrics.PrintableWidth - 32);
				renderSize = renderSize.ScaleSizeByHeight(length);
			}
			else
			{
				renderSize = Graphic.ImageSize.ScaleSizeByHeight(p.TapeMetrics.PrintableWidth - 32);
				renderSize = renderSize.ScaleSizeByWidth(length);
			}
			return renderSize;
		}

		internal override IEnumerable<ImageInfo> GetImageInfos()
		{
			yield return Graphic.ImageInfo;
		}
		#endregion
	}
}
