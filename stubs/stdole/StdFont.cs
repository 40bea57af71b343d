// Stand-in for the OLE font of stdole: the name and point size of a font handed to the barcode
// library. The served stdole package needs COM, which this machine lacks.
namespace stdole
{
	public interface IFontDisp
	{
		string Name { get; set; }
		decimal Size { get; set; }
	}

	public class StdFontClass : IFontDisp
	{
		public string Name { get; set; }
		public decimal Size { get; set; }
	}
}
