/*
 * Wrapping horizontal one-cell label limited to device font sizes XXS to M, with cut marks on the
 * leader only when its length is fixed.
 */
using System.Drawing.Printing;

using DYMO.Common;

namespace DYMO.RhinoPro.SDK
{
    public class WrapHorizontalLabel : OneCellLabel
    {
		public WrapHorizontalLabel()
			: base(typeof(WrapHorizontalLabelCell)) {}

		public override float GetTrailerSpacerCellLength(LabelTemplate.RenderParams p)
		{
			if (!p.IsPrinting)
				return 0;

			if (HasFixedLength)
				return 0;

			// Page 1 always gets the 567 trailer; later printed pages get it only when auto-cut is
			// supported and the cut mode is not CutAtEnd.
			if (p.PageNo == 1)
				return 567;

            if (!p.IsAutoCutSupported || CutMode == TapeCutMode.CutAtEnd)
                return 0;

			return 567;
		}


		public override bool GetLeaderSpacerCellPrintCutMarks(LabelTemplate.RenderParams p)
		{
			if (HasFixedLength)
				return true;
			return false;
		}
		public override DeviceFont.FontSize MaxDeviceFontSize
		{
			get { return DeviceFont.FontSize.M; }
		}

		public override bool IsDeviceFontSizeSupported(DeviceFont.FontSize size)
		{
			return (size == DeviceFont.FontSize.XXS ||
					size == DeviceFont.FontSize.XS ||
					size == DeviceFont.FontSize.S ||
					size == DeviceFont.FontSize.M);
		}
	}
}
