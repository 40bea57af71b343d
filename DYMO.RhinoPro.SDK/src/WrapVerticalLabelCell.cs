/*
 * Wrap cell that always keeps a fixed length, always repeats its data, allows at most 5 device
 * lines and takes its maximum font size from WrapVerticalLabel.
 */
using DYMO.Common;

namespace DYMO.RhinoPro.SDK
{
    public class WrapVerticalLabelCell : OneCellLabelCell
    {
		public override bool HasFixedLength
		{
			set
			{
				if( value == false )
				{
					throw new RhinoException(Resource.WrapVerticalLabel_UnableToSetHasFixedLength);
				}
				base.HasFixedLength = value;
			}
		}
		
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
		
		public override int GetMaxDeviceLineCount(RenderParams p)
		{
			return 5;
		}
		
		public override DeviceFont.FontSize GetMaxDeviceFontSize(RenderParams p)
		{
			// Builds a throwaway label on every call, which runs its constructor's wire gauge
			// setup.
			return new WrapVerticalLabel().MaxDeviceFontSize;
		}
		
    }
}
