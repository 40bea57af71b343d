/*
 * Defines a vertical terminal block label of up to 99 TerminalBlockLabelCell cells, with
 * separators between cells and names numbered from one. Its cell length limits, in twips, span the
 * defaults for both inches and millimeters.
 */
using System;
using System.Xml.Serialization;
using DYMO.Common;

namespace DYMO.RhinoPro.SDK
{
	/// <summary>
	/// Terminal block label
	/// </summary>
	public class TerminalBlockLabel : MultiCellLabel
	{
		public TerminalBlockLabel()
			: base(typeof(TerminalBlockLabelCell))
		{
			_hasCellSeparator = true;
			// Runs after the separator flag is set, so the borders are built with it on.
			UpdateCellBorders();
		}

		public override int MaxCellCount
		{
			get { return 99; }
		}

		public override bool IsVertical
		{
			get { return true; }
		}

		public override string GetCellName(int dataCellIndex)
		{
			// The zero-based index is shown plus one, so the third cell gets 3.
			return string.Format(DYMO.RhinoPro.SDK.Resource.CellName_TerminalBlock, (dataCellIndex + 1));
		}

		public override float MinCellLength
		{
			get
			{
				// Keeps the smaller of the two unit minimums, so neither unit's shortest port
				// length falls outside the range.
				return Math.Min(
					Tools.UnitsToTwips(
						RhinoDefaults.GetMinTerminalBlockPortLength(MeasureUnits.Inches),
						MeasureUnits.Inches),
					Tools.UnitsToTwips(
						RhinoDefaults.GetMinTerminalBlockPortLength(MeasureUnits.Millimeters),
						MeasureUnits.Millimeters)
					);
			}
		}

		public override float MaxCellLength
		{
			get
			{
				// Keeps the larger of the two unit maximums, for the same reason.
				return Math.Max(
					Tools.UnitsToTwips(
						RhinoDefaults.GetMaxTerminalBlockPortLength(MeasureUnits.Inches),
						MeasureUnits.Inches),
					Tools.UnitsToTwips(
						RhinoDefaults.GetMaxTerminalBlockPortLength(MeasureUnits.Millimeters),
						MeasureUnits.Millimeters)
					);
			}
		}
	}
}
