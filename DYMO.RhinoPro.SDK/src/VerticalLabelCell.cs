/*
 * Vertical cell that computes its device font and line limits as if it were horizontal, by passing
 * a clone with IsVertical cleared so the caller's params stay unchanged.
 */
using DYMO.Common;

namespace DYMO.RhinoPro.SDK
{
    public class VerticalLabelCell : OneCellLabelCell
    {
		internal override bool UseVerticalLineLayout
		{
			get
			{
				return true;
			}
		}
		public override DeviceFont.FontSize GetMaxDeviceFontSize(RenderParams p)
		{
			RenderParams p2 = p.Clone() as RenderParams;
			p2.IsVertical = false;
			return base.GetMaxDeviceFontSize(p2);
		}

		public override int GetMaxDeviceLineCount(RenderParams p)
		{
			RenderParams p2 = p.Clone() as RenderParams;
			p2.IsVertical = false;
			return base.GetMaxDeviceLineCount(p2);
		}

    }
}
