/*
 * Draws cut marks near the end of a fixed-length leader spacer, as a short tick at each tape edge,
 * only while printing.
 */
using System.Drawing;
using DYMO.Common;

namespace DYMO.RhinoPro.SDK
{
	public class LeaderSpacerCell : SpacerCell
	{
		public bool PrintCutMarks = true;
		public override void Render(RenderParams p)
		{
			// Nothing is drawn for a zero-length spacer, for screen rendering, or when
			// PrintCutMarks is off.
			if (FixedLength == 0.0f ||
				!p.IsPrinting ||
				!PrintCutMarks)
				return;
			// On vertical labels the length runs along Y, so the ticks are horizontal; otherwise
			// the length runs along X and the ticks are vertical.
			if (p.IsVertical)
			{
				float x, y;
				x = 0.0f;
				// Each mark sits 7 pixels before the spacer end and reaches 3 pixels in from one
				// edge of the printable width.
				y = Tools.ToPixels(FixedLength, p.G.DpiY) - 7.0f;
				p.G.DrawLine(Pens.Black, x, y, x + 3, y);
				x = Tools.ToPixels(p.TapeMetrics.PrintableWidth, p.G.DpiX);
				p.G.DrawLine(Pens.Black, x - 3, y, x, y);
			}
			else
			{
				float x, y;
				x = Tools.ToPixels(FixedLength, p.G.DpiX) - 7.0f;
				y = 0.0f;
				p.G.DrawLine(Pens.Black, x, y, x, y + 3);
				y = Tools.ToPixels(p.TapeMetrics.PrintableWidth, p.G.DpiY);
				p.G.DrawLine(Pens.Black, x, y - 3, x, y);
			}
		}
	}
}
