/*
 * A data cell for terminal block labels that fixes its top text offset, bottom text offset and
 * cell length compensation at 8.
 */
using System.Xml.Serialization;

namespace DYMO.RhinoPro.SDK
{
	public class TerminalBlockLabelCell : DataLabelCell
	{
		public TerminalBlockLabelCell() : base()
		{
		}
		
		///<inheritdoc/>
		public override float MinTopTextRectOffset { get { return 8.0f; } }
		
		///<inheritdoc/>
		public override float MinBottomTextRectOffset { get { return 8.0f; } }
		
		///<inheritdoc/>
		public override float CellLengthCompensation { get { return 8.0f; } }
	}
}
