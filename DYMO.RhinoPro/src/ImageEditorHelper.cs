using System.Drawing;

namespace DYMO.RhinoPro
{
	/// <summary>
	/// Geometry of the image editor's preview.
	/// </summary>
	public static class ImageEditorHelper
	{
		public static Point FindCenter(Rectangle rect)
		{
			return new Point(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
		}

		public static Rectangle FindRectangleFromCenter(Point center, Size size)
		{
			return new Rectangle(center.X - size.Width / 2, center.Y - size.Height / 2, size.Width, size.Height);
		}

		/// <summary>
		/// The side of the rectangle whose middle is nearest to the point: 0 left, 1 top, 2 right,
		/// 3 bottom; -1 for a point outside it.
		/// </summary>
		public static int FindSector(Point point, Rectangle rect)
		{
			if (!rect.Contains(point))
				return -1;
			Point center = FindCenter(rect);
			Point[] sides =
			{
				new Point(rect.Left, center.Y), new Point(center.X, rect.Top),
				new Point(rect.Right, center.Y), new Point(center.X, rect.Bottom),
			};
			int sector = 0;
			for (int i = 1; i < sides.Length; i++)
				if (RhinoUtils.Distance(point, sides[i]) < RhinoUtils.Distance(point, sides[sector]))
					sector = i;
			return sector;
		}
	}
}
