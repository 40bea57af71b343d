/*
 * A trailing spacer cell kept as its own type, adding nothing to SpacerCell.
 */
namespace DYMO.RhinoPro.SDK
{
	public class TrailerSpacerCell : SpacerCell
	{
	}
}
