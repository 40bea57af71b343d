/*
 * Cell whose data always repeats, at least once, with no upper bound other than int.MaxValue.
 */
using DYMO.Common;

namespace DYMO.RhinoPro.SDK
{
    public class WrapHorizontalLabelCell : OneCellLabelCell
    {
		public override bool HasDataRepetition
		{
			get
			{
				return true;
			}
		}

		public override int GetMinDataRepetitionCount(RenderParams p)
		{
			return 1;
			
		}

		public override int GetMaxDataRepetitionCount(RenderParams p)
		{
			return int.MaxValue;
		}   
    }
}
