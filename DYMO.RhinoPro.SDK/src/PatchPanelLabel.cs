using System;
using System.Data;
using DYMO.Common;

namespace DYMO.RhinoPro.SDK
{
	/// <summary>
	/// Patch panel label: a horizontal row of equal ports. Reversed, the data cells fill the
	/// ports from the right.
	/// </summary>
	public class PatchPanelLabel : MultiCellLabel
	{
		/// <summary>
		/// Saving and loading both use this key, so the two must stay the same.
		/// </summary>
		private const string IsReversedKey = "IsReversed";
		private bool _isReversed;

		public PatchPanelLabel()
			: base(typeof(ModuleLabelCell))
		{
		}

		public bool IsReversed
		{
			get { return _isReversed; }
			// Changing this does not move data already in the cells. The new order applies from
			// the next SetCellsData.
			set { _isReversed = value; }
		}

		/// <summary>
		/// Patch panel labels allow at most 99 ports.
		/// </summary>
		public override int MaxCellCount
		{
			get { return RhinoDefaults.MaxPPanelPorts; }
		}

		public override string GetCellName(int dataCellIndex)
		{
			return string.Format(Resource.CellName_PatchPanel, dataCellIndex + 1);
		}

		/// <summary>
		/// The smaller of the inch and millimetre minimums in twips, so a length allowed in either
		/// unit passes.
		/// </summary>
		public override float MinCellLength
		{
			get
			{
				return Math.Min(
					Tools.UnitsToTwips(RhinoDefaults.GetMinPPanelPortLength(MeasureUnits.Inches), MeasureUnits.Inches),
					Tools.UnitsToTwips(RhinoDefaults.GetMinPPanelPortLength(MeasureUnits.Millimeters), MeasureUnits.Millimeters));
			}
		}

		/// <summary>
		/// The larger of the inch and millimetre maximums in twips, so a length allowed in either
		/// unit passes.
		/// </summary>
		public override float MaxCellLength
		{
			get
			{
				return Math.Max(
					Tools.UnitsToTwips(RhinoDefaults.GetMaxPPanelPortLength(MeasureUnits.Inches), MeasureUnits.Inches),
					Tools.UnitsToTwips(RhinoDefaults.GetMaxPPanelPortLength(MeasureUnits.Millimeters), MeasureUnits.Millimeters));
			}
		}

		/// <summary>
		/// Mirrors the index when reversed: with 5 ports, data cell 0 maps to port 4. The mapping
		/// is its own inverse.
		/// </summary>
		private int PortOf(int dataCellIndex)
		{
			return _isReversed ? Cells.Count - 1 - dataCellIndex : dataCellIndex;
		}

		/// <summary>
		/// A null row clears every cell. The row is read by data index and the cell is written by
		/// port.
		/// </summary>
		public override void SetCellsData(DataRow dataRow)
		{
			for (int j = 0; j < Cells.Count; j++)
				(Cells[PortOf(j)] as DataLabelCell).CellData = dataRow != null ? dataRow[j] as CellData : null;
		}

		public override DataLabelCell[] GetLabelCellForDataCell(int dataCellIndex)
		{
			return new DataLabelCell[] { Cells[PortOf(dataCellIndex)] as DataLabelCell };
		}

		protected override void SaveLabelPropertiesToDict(TDictionary dict)
		{
			base.SaveLabelPropertiesToDict(dict);
			dict.Add(IsReversedKey, _isReversed);
		}

		protected override void LoadLabelPropertiesFromDict(TDictionary dict)
		{
			base.LoadLabelPropertiesFromDict(dict);
			_isReversed = dict.AsBool(IsReversedKey);
		}
	}
}
