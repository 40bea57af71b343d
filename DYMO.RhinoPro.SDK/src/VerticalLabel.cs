/*
 * Vertical one-cell label that uses VerticalLabelCell, rejects the BIG device font size and
 * reports XXL as its largest.
 */
namespace DYMO.RhinoPro.SDK
{
    public class VerticalLabel : OneCellLabel
    {
		public VerticalLabel()
			: base(typeof(VerticalLabelCell))
		{}

		public override bool IsVertical
		{
			get { return true; }
		}
	
		public override bool IsDeviceFontSizeSupported(DeviceFont.FontSize size)
		{
			if( size == DeviceFont.FontSize.BIG )
			{
				return false;
			}
			return true;
		}

		public override DeviceFont.FontSize MaxDeviceFontSize
		{
			get { return DeviceFont.FontSize.XXL; }
		}
    }
}
