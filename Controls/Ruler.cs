using System;
using System.Drawing;
using System.Windows.Forms;
using DYMO.Common;

namespace DYMO.Controls
{
	public enum RulerType
	{
		Horizontal,
		Vertical,
		Origin,
	}

	/// <summary>
	/// A ruler beside the label preview, in inches or millimetres at the preview's zoom. ZeroPos
	/// is where the label starts: from the left for a horizontal ruler, from the bottom for a
	/// vertical one; ScrollPos moves it with the preview's scrolling.
	/// </summary>
	public class Ruler : Control
	{
		private const int Thickness = 20;

		public Ruler()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			Size = new Size(Thickness, Thickness);
			Zoom = 100;
		}

		public RulerType Type { get; set; }
		public MeasureUnits Units { get; set; }
		/// <summary>Percent.</summary>
		public int Zoom { get; set; }
		public int ScrollPos { get; set; }
		public int ZeroPos { get; set; }
		/// <summary>The length of the scrollable preview in pixels.</summary>
		public int Run { get; set; }

		public int BarHeight
		{
			get { return Thickness; }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			g.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
			if (Type == RulerType.Origin)
				return;

			bool horizontal = Type == RulerType.Horizontal;
			float pixelsPerInch = (horizontal ? g.DpiX : g.DpiY) * Zoom / 100f;
			// A tick every 1/8 inch or every millimetre, longer ones every 1/2 and 1 inch or 5 and
			// 10 millimetres; numbers at whole inches and centimetres.
			float step = Units == MeasureUnits.Inches ? pixelsPerInch / 8 : pixelsPerInch / 25.4f;
			int numberEvery = Units == MeasureUnits.Inches ? 8 : 10;
			float zero = horizontal ? ZeroPos + ScrollPos : Height - ZeroPos - ScrollPos;
			float length = Math.Max(Run, horizontal ? Width : Height);
			using (Font font = new Font(Font.FontFamily, 7f))
				for (int i = 0; i * step <= length; i++)
				{
					float at = zero + i * step;
					int tick = i % numberEvery == 0 ? Thickness - 4 : i % (numberEvery / 2) == 0 ? Thickness / 2 : Thickness / 4;
					if (horizontal)
					{
						g.DrawLine(SystemPens.ControlText, at, Height - tick, at, Height);
						if (i % numberEvery == 0)
							g.DrawString((i / numberEvery).ToString(), font, SystemBrushes.ControlText, at + 1, 0);
					}
					else
					{
						g.DrawLine(SystemPens.ControlText, Width - tick, at, Width, at);
						if (i % numberEvery == 0)
							g.DrawString((i / numberEvery).ToString(), font, SystemBrushes.ControlText, 0, at + 1);
					}
				}
		}
	}
}
