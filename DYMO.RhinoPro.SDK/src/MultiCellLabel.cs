using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;

namespace DYMO.RhinoPro.SDK
{
	/// <summary>
	/// Base class for the multi data cell labels: shipping and module labels.
	/// </summary>
	/// <remarks>
	/// Overrides base <see cref="LabelTemplate"/> where one-to-one relationship between number of the cells and the number of 
	/// the data values was assumed. 
	/// 
	/// In case of shipping label a shipping legend (<see cref="Cells"/>) could be divided to up to 
	/// <see cref="MaxCellCount"/> data cells (each legend line). Leader and trailer cells 
	/// are not considered as the data cells.
	/// 
	/// In case of the module label legent consists of modules and the data value could be associated with several cells. 
	/// In both cases all cells of the label will have the same length. As the result the label object 
	/// has two properties <see cref="CellCount"/> and <see cref="CellLength"/>.
	/// </remarks>
	public abstract class MultiCellLabel : LabelTemplate
	{
		#region Constants

		private const String CellCountKey = "CellCount";
		private const String CellLengthKey = "CellLength";
		private const String HasCellSeparatorKey = "HasCellSeparator";

		#endregion

		#region Members

		/// <summary>
		/// The leader cell
		/// </summary>
		public readonly LeaderLabelCell LeaderCell;
		/// <summary>
		/// The trailer cell
		/// </summary>
		public readonly LeaderLabelCell TrailerCell;

		private readonly Type _cellType;
		private int _cellCount;
		private float _cellLength;
		/// <summary>
		/// Specifies if the border is needed or not
		/// </summary>
		protected bool _hasCellSeparator;

		#endregion

		#region Internal and protected implementation

		public abstract int MaxCellCount
		{
			get;
		}

		public abstract float MinCellLength
		{
			get;
		}

		public abstract float MaxCellLength
		{
			get;
		}

		/// <summary>
		/// Order matters for layout: spacer, leader, data cells, trailer, spacer.
		/// </summary>
		public override IEnumerable<LabelCell> AllCells
		{
			get
			{
				yield return LeaderSpacerCell;
				yield return LeaderCell;
				foreach (LabelCell cell in Cells)
					yield return cell;
				yield return TrailerCell;
				yield return TrailerSpacerCell;
			}
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="cellType">
		/// The class of the data label cells.
		/// </param>
		public MultiCellLabel(Type cellType)
			: base()
		{
			_cellType = cellType;
			// Defaults are 4 cells of length 720; UpdateCells then creates the cells with these
			// values.
			_cellCount = 4;
			_cellLength = 720;
			LeaderCell = new LeaderLabelCell();
			TrailerCell = new LeaderLabelCell();
			this.UpdateCells();
		}

		/// <summary>
		/// Specifies the minimum cells allowed in the multi cell label.
		/// </summary>
		public virtual int MinCellCount
		{
			get { return 1; }
		}

		public virtual String InvalidCellCountMessage
		{
			get { return String.Format(Resource.InvalidCellCountValue, MinCellCount, MaxCellCount); }
		}

		public virtual int CellCount
		{
			get { return _cellCount; }
			set
			{
				// The count is validated before any cells are changed, so a rejected value leaves
				// the label untouched.
				if ((value < MinCellCount) || (value > MaxCellCount))
					throw new ArgumentException(InvalidCellCountMessage);
				_cellCount = value;
				this.UpdateCells();

				// Data must be rearranged because the number of data columns follows the cell
				// count.
				if (this.LabelManager != null)
					this.LabelManager.RearrangeData();
			}
		}

		public virtual String InvalidCellLengthMessage
		{
			get { return String.Format(Resource.InvalidCellLengthValue, MinCellLength, MaxCellLength); }
		}

		public virtual float CellLength
		{
			get { return _cellLength; }
			set
			{
				if ((value < MinCellLength) || (value > MaxCellLength))
					throw new ArgumentException(InvalidCellLengthMessage);
				_cellLength = value;
				this.UpdateCellLength();
			}
		}

		/// <summary>
		/// Specifies if the middle border is needed
		/// </summary>
		public virtual bool HasCellSeparator
		{
			get { return _hasCellSeparator; }
			set
			{
				_hasCellSeparator = value;
				this.UpdateCellBorders();
			}
		}


		#endregion

		#region overrides - private.

		/// <summary>
		/// Update cell count, borders and the length
		/// </summary>
		private void UpdateCells()
		{
			this.UpdateCellCount();
			this.UpdateCellBorders();
			this.UpdateCellLength();
		}

		/// <summary>
		/// Create or delete the data cells based on <see cref="CellCount"/> value.
		/// </summary>
		protected virtual void UpdateCellCount()
		{
			// Surplus cells are removed from the end, keeping the first cells and their content.
			if (this.Cells.Count > this.CellCount)
				this.Cells.RemoveRange(this.CellCount, this.Cells.Count - this.CellCount);
			while (this.Cells.Count < this.CellCount)
				this.Cells.Add(TypeDescriptor.CreateInstance(null, _cellType, null, null) as LabelCell);
		}

		/// <summary>
		/// Update data cell borders
		/// </summary>
		protected virtual void UpdateCellBorders()
		{
			foreach (LabelCell cell in this.Cells)
			{
				// With separators each cell draws only its trailing edge, so neighbours share one
				// line.
				if (this.HasCellSeparator)
				{
					if (this.IsVertical)
						cell.Borders = LabelCell.Border.Bottom;
					else
						cell.Borders = LabelCell.Border.Right;
				}
				else
				{
					cell.Borders = LabelCell.Border.None;
				}
			}
			// first cell should always have a border
			if (this.HasCellSeparator && (this.Cells.Count > 0))
			{
				if (this.IsVertical)
					this.Cells[0].Borders = LabelCell.Border.Top | LabelCell.Border.Bottom;
				else
					this.Cells[0].Borders = LabelCell.Border.Left | LabelCell.Border.Right;
			}
		}

		/// <summary>
		/// Update data cell lengths
		/// </summary>
		protected virtual void UpdateCellLength()
		{
			foreach (LabelCell cell in this.Cells)
			{
				// All data cells get the same fixed length; Render depends on this to keep cells
				// equal.
				cell.HasFixedLength = true;
				cell.FixedLength = this.CellLength;
			}
		}

		/// <summary>
		/// Set the data to the all cells
		/// </summary>
		/// <param name="dataRow">
		/// Source data row
		/// </param>
		/// <remarks>
		/// Number of the data fields in the source data row could be different from the
		/// <see cref="CellCount"/>. Label data row cells could be mapped into the label cells
		/// by any way defined by the multi cell label implementation.
		/// </remarks>
		public override void SetCellsData(DataRow dataRow)
		{
			// Assumes the row has at least Cells.Count columns; a shorter row throws on indexing.
			for (int j = 0; j < Cells.Count; j++)
			{
				if (dataRow != null)
				{
					(Cells[j] as DataLabelCell).CellData = dataRow[j] as CellData;
				}
				else
				{
					(Cells[j] as DataLabelCell).CellData = null;
				}
			}
		}

		/// <summary>
		/// Get <see cref="DataLabelCell"/> associated with the data cell.
		/// </summary>
		/// <param name="dataCellIndex">
		/// Index of the data cell
		/// </param>
		/// <returns>
		/// <see cref="DataLabelCell"/> associated with the data cell.
		/// </returns>
		public override DataLabelCell[] GetLabelCellForDataCell(int dataCellIndex)
		{
			return new DataLabelCell[]{Cells[dataCellIndex] as DataLabelCell};
		}

		public override int DataColumnCount
		{
			get { return this._cellCount; }
		}
        protected override void SaveLabelPropertiesToDict(Common.TDictionary dict)
        {
            base.SaveLabelPropertiesToDict(dict);
            dict.Add(CellCountKey, this.CellCount);
            dict.Add(CellLengthKey, this.CellLength);
            dict.Add(HasCellSeparatorKey, this.HasCellSeparator);
        }

        protected override void LoadLabelPropertiesFromDict(Common.TDictionary dict)
        {
            base.LoadLabelPropertiesFromDict(dict);
            // Fields are set directly to skip the setters' range checks and their separate
            // rearranges; the length is read as an integer, so fractions are lost.
            _cellCount = dict.AsInteger(CellCountKey);
            _cellLength = dict.AsInteger(CellLengthKey);
            _hasCellSeparator = dict.AsBool(HasCellSeparatorKey);

            // Clearing first makes UpdateCells rebuild every cell from scratch with the loaded
            // settings.
            Cells.Clear();
            UpdateCells();

            if (this.LabelManager != null)
                LabelManager.RearrangeData();
        }
		#endregion
	}
}
