using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DYMO.RhinoPro.SDK;

namespace DYMO.RhinoPro
{
	/// <summary>
	/// The grid of the label's data: one row per label, one column per data cell, each cell a
	/// <see cref="LabelDataGridViewCell"/> holding a <see cref="CellData"/> and edited in a
	/// <see cref="LabelDataEditor"/>.
	/// </summary>
	public class LabelDataGridView : DataGridView
	{
		internal static readonly bool IsMono = Type.GetType("Mono.Runtime") != null;
		private bool _isEndEdit;
		private bool _cellBeginEditRaised;
		private bool _droppingRow;
		private DataRow _newRow;

		public event EventHandler DeleteKeyPressed;
		public event EventHandler InsertKeyPressed;

		public LabelDataGridView()
		{
			AutoGenerateColumns = false;
		}

		/// <summary>
		/// The symbols the cells are drawn with.
		/// </summary>
		public SymbolManager SymbolManager { get; set; }

		/// <summary>
		/// The bound label data (a DataTable) or null; setting it builds a column per data cell.
		/// </summary>
		public object LabelDataSource
		{
			get { return DataSource; }
			set
			{
				// Mono moves the cursor off the old columns with their cells still selected, and
				// the program would look for those columns in the new label.
				ClearSelection();
				DataSource = null;
				Columns.Clear();
				DataTable table = value as DataTable;
				if (table == null)
					return;
				// Columns are sized once they are all in: sizing a column while the new row's
				// cells are still being added fails under Mono.
				DataGridViewAutoSizeColumnsMode autoSizeMode = AutoSizeColumnsMode;
				AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
				foreach (DataColumn column in table.Columns)
				{
					LabelDataGridViewColumn gridColumn = new LabelDataGridViewColumn();
					gridColumn.Name = gridColumn.DataPropertyName = gridColumn.HeaderText = column.ColumnName;
					gridColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
					Columns.Add(gridColumn);
				}
				DataSource = table;
				AutoSizeColumnsMode = autoSizeMode;
			}
		}

		private DataTable Table
		{
			get { return DataSource as DataTable; }
		}

		private LabelDataEditor Editor
		{
			get { return IsCurrentCellInEditMode ? EditingControl as LabelDataEditor : null; }
		}

		/// <summary>
		/// Whether EndEdit is running.
		/// </summary>
		public bool IsEndEdit
		{
			get { return _isEndEdit; }
		}

		/// <summary>
		/// Mono's grid adds the new row to the data as soon as the cursor enters it, and its
		/// handling of that pending row breaks the grid (a committed row shows twice, leaving the
		/// row throws): under Mono a data row is added once an edit starts there (BeginEdit).
		/// </summary>
		protected override void OnUserAddedRow(DataGridViewRowEventArgs e)
		{
			if (!IsMono)
				base.OnUserAddedRow(e);
		}

		/// <summary>
		/// Mono hands the key that ends the edit (the preference's Enter) to the editor, which
		/// leaves it: the edit ends here, as on Windows.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (IsCurrentCellInEditMode && keyData == Preferences.Instance.EndEditKeys && IsMono)
				return EndEdit();
			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// Under Mono an edit of the new row goes into a data row added for it, after the undo
		/// snapshot that CellBeginEdit takes; and Mono's grid doesn't give the editor the keyboard.
		/// </summary>
		public override bool BeginEdit(bool selectAll)
		{
			if (IsMono && CurrentCell != null && CurrentCell.RowIndex == NewRowIndex && !CurrentCell.ReadOnly)
			{
				DataGridViewCellCancelEventArgs e = new DataGridViewCellCancelEventArgs(CurrentCell.ColumnIndex, CurrentCell.RowIndex);
				OnCellBeginEdit(e);
				if (e.Cancel)
					return false;
				DataRow row = Table.NewRow();
				Table.Rows.Add(row);
				CurrentCell = this[CurrentCell.ColumnIndex, NewRowIndex - 1];
				_newRow = row;
				_cellBeginEditRaised = true;
			}
			try
			{
				if (!base.BeginEdit(selectAll))
					return false;
			}
			finally
			{
				_cellBeginEditRaised = false;
			}
			EditingControl.Focus();
			return true;
		}

		protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
		{
			if (!_cellBeginEditRaised)
				base.OnCellBeginEdit(e);
		}

		/// <summary>
		/// An edit that leaves the row added for it empty changes nothing.
		/// </summary>
		protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
		{
			if (_newRow == null || !IsEmpty(_newRow))
				base.OnCellEndEdit(e);
		}

		protected override void OnCurrentCellChanged(EventArgs e)
		{
			if (_droppingRow)
				return;
			DropEmptyNewRow();
			base.OnCurrentCellChanged(e);
		}

		/// <summary>
		/// As on Windows, entering the grid with no current cell makes the first one current.
		/// </summary>
		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			if (IsMono && CurrentCell == null && RowCount > 0 && ColumnCount > 0)
				CurrentCell = this[0, 0];
		}

		/// <summary>
		/// The row added for an edit of the new row goes again once the edit has left it empty.
		/// </summary>
		private void DropEmptyNewRow()
		{
			if (_newRow == null || IsCurrentCellInEditMode)
				return;
			DataRow row = _newRow;
			_newRow = null;
			if (!IsEmpty(row) || row.RowState == DataRowState.Detached)
				return;
			// Mono moves the cursor with the data's position while the row goes, and the program
			// would read the row's data then: the cursor is set once it has gone.
			DataGridViewCell cell = CurrentCell;
			DataRowView view = cell != null ? cell.OwningRow.DataBoundItem as DataRowView : null;
			if (view != null && view.Row == row)
				cell = this[cell.ColumnIndex, NewRowIndex];
			_droppingRow = true;
			try
			{
				row.Table.Rows.Remove(row);
			}
			finally
			{
				_droppingRow = false;
			}
			if (cell != null)
				CurrentCell = cell;
		}

		private static bool IsEmpty(DataRow row)
		{
			foreach (object value in row.ItemArray)
				if (!((CellData)value).IsEmpty)
					return false;
			return true;
		}

		/// <summary>
		/// Mono's grid doesn't hand typed characters to the current cell, which starts the edit
		/// with them.
		/// </summary>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			if (IsMono && !e.Handled && CurrentCell != null && !IsCurrentCellInEditMode)
				typeof(DataGridViewCell).GetMethod("OnKeyPressInternal", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(CurrentCell, new object[] { e, CurrentCell.RowIndex });
		}

		public new bool EndEdit()
		{
			_isEndEdit = true;
			try
			{
				return base.EndEdit();
			}
			finally
			{
				_isEndEdit = false;
				DropEmptyNewRow();
			}
		}

		#region Cursor

		/// <summary>
		/// The row of the current cell (0 when there is none), at most the new row's (Mono keeps
		/// the old address a while after the data was cleared).
		/// </summary>
		public int RowPosition
		{
			get { return Math.Max(0, Math.Min(CurrentCellAddress.Y, Table != null ? Table.Rows.Count : 0)); }
		}

		/// <summary>
		/// Row and column of the current cell.
		/// </summary>
		public int[] CursorPosition
		{
			get { return new int[] { RowPosition, Math.Max(0, CurrentCellAddress.X) }; }
		}

		/// <summary>
		/// Whether the cursor is on the last row.
		/// </summary>
		public bool EOD
		{
			get { return RowPosition >= RowCount - 1; }
		}

		private void MoveDataCursorTo(int row)
		{
			if (RowCount == 0 || ColumnCount == 0)
				return;
			SelectCell(Math.Max(0, Math.Min(RowCount - 1, row)), Math.Max(0, CurrentCellAddress.X));
		}

		public void MoveDataCursorFirst()
		{
			MoveDataCursorTo(0);
		}

		public void MoveDataCursorLast()
		{
			MoveDataCursorTo(RowCount - 1);
		}

		public void MoveDataCursorNext()
		{
			MoveDataCursorTo(RowPosition + 1);
		}

		public void MoveDataCursorPrev()
		{
			MoveDataCursorTo(RowPosition - 1);
		}

		public void SelectCell(int row, int col)
		{
			if (row < 0 || row >= RowCount || col < 0 || col >= ColumnCount)
				return;
			ClearSelection();
			CurrentCell = this[col, row];
			CurrentCell.Selected = true;
		}

		public void SelectRow(int row)
		{
			if (row < 0 || row >= RowCount || ColumnCount == 0)
				return;
			ClearSelection();
			CurrentCell = this[0, row];
			Rows[row].Selected = true;
		}

		/// <summary>
		/// Where a hint about the current cell goes, in the coordinates of the grid's parent.
		/// </summary>
		public Point GetDataGridToolTipLocation()
		{
			Rectangle cell = CurrentCell != null ? GetCellDisplayRectangle(CurrentCell.ColumnIndex, CurrentCell.RowIndex, false) : new Rectangle(0, ColumnHeadersHeight, 0, 0);
			return new Point(Left + cell.Left, Top + cell.Bottom);
		}

		#endregion

		#region Rows

		public bool CanDeleteRow()
		{
			return CurrentRow != null && !CurrentRow.IsNewRow;
		}

		/// <summary>
		/// Inserts an empty row before the current one (at the end from the new row).
		/// </summary>
		public void InsertNewDataRow()
		{
			DataTable table = Table;
			if (table == null)
				return;
			if (IsCurrentCellInEditMode)
				EndEdit();
			table.Rows.InsertAt(table.NewRow(), RowPosition);
		}

		/// <summary>
		/// Makes the module label's cells past a row's modules read-only and grey.
		/// </summary>
		public void UpdateDataViewCellsForModuleLabel(ModuleLabel label)
		{
			foreach (DataGridViewRow row in Rows)
				foreach (DataGridViewCell cell in row.Cells)
				{
					cell.ReadOnly = label.IsReadOnlyCell(row.Index, cell.ColumnIndex);
					cell.Style.BackColor = cell.ReadOnly ? SystemColors.Control : Color.Empty;
				}
		}

		#endregion

		#region Content

		/// <summary>
		/// Puts the content into the current cell. With edit, into its editor at the caret (or
		/// after the text with append); else it replaces what the cell holds, unless the editor
		/// is open already.
		/// </summary>
		public void UpdateDataCellContent(ICellDataItem item, bool edit, bool append)
		{
			UpdateDataCellContent(new List<ICellDataItem> { item }, edit, append);
		}

		public void UpdateDataCellContent(string text, bool edit, bool append)
		{
			UpdateDataCellContent(new List<ICellDataItem>(new CellData(text).Items), edit, append);
		}

		private void UpdateDataCellContent(List<ICellDataItem> items, bool edit, bool append)
		{
			if (CurrentCell == null || CurrentCell.ReadOnly)
				return;
			if (edit && !IsCurrentCellInEditMode)
				BeginEdit(false);
			LabelDataEditor editor = Editor;
			if (editor != null)
			{
				foreach (ICellDataItem item in items)
					if (append)
						editor.AppendDataItem(item);
					else
						editor.InsertDataItem(item);
				return;
			}
			SetCellData(CurrentCell, new CellData(items));
		}

		/// <summary>
		/// Writes the data into the table row behind the cell (a new row for the new-row line).
		/// </summary>
		private void SetCellData(DataGridViewCell cell, CellData data)
		{
			DataRowView view = cell.OwningRow.DataBoundItem as DataRowView;
			if (view != null)
			{
				view.BeginEdit();
				view[cell.ColumnIndex] = data;
				view.EndEdit();
			}
			else if (Table != null)
			{
				DataRow row = Table.NewRow();
				row[cell.ColumnIndex] = data;
				Table.Rows.Add(row);
			}
		}

		/// <summary>
		/// Empties the selected cells.
		/// </summary>
		public void ClearSelected()
		{
			if (IsCurrentCellInEditMode)
				EndEdit();
			foreach (DataGridViewCell cell in SelectedCells)
				if (!cell.ReadOnly && !cell.OwningRow.IsNewRow)
					SetCellData(cell, new CellData(""));
		}

		public bool CanCopy()
		{
			LabelDataEditor editor = Editor;
			return editor != null ? editor.SelectionLength > 0 : SelectedCells.Count > 0;
		}

		public bool CanPasteIntoEditor()
		{
			return Editor != null;
		}

		public void CopyFromEditor()
		{
			if (Editor != null)
				Editor.Copy();
		}

		public void PasteIntoEditor()
		{
			if (Editor != null)
				Editor.Paste();
		}

		/// <summary>
		/// The editor's selection as text, as the visitor writes it.
		/// </summary>
		public string CopyFromEditorAsString(CopyVisitor visitor)
		{
			return Editor == null ? "" : visitor.Write(Editor.SelectedData().Items);
		}

		private List<DataGridViewCell> SelectedCellsInOrder()
		{
			List<DataGridViewCell> cells = new List<DataGridViewCell>();
			foreach (DataGridViewCell cell in SelectedCells)
				if (cell.Value is CellData && !cell.OwningRow.IsNewRow)
					cells.Add(cell);
			cells.Sort((a, b) => a.RowIndex != b.RowIndex ? a.RowIndex.CompareTo(b.RowIndex) : a.ColumnIndex.CompareTo(b.ColumnIndex));
			return cells;
		}

		/// <summary>
		/// The selected cells, row by row.
		/// </summary>
		public List<CellData> GetDataGridSelection()
		{
			return SelectedCellsInOrder().ConvertAll(c => (CellData)c.Value);
		}

		/// <summary>
		/// The selected cells as tab-separated lines, one per row.
		/// </summary>
		public string GetDataGridSelectionAsString(CopyVisitor.ExportMode mode)
		{
			StringBuilder text = new StringBuilder();
			int row = -1;
			foreach (DataGridViewCell cell in SelectedCellsInOrder())
			{
				if (row != -1)
					text.Append(cell.RowIndex != row ? "\r\n" : "\t");
				row = cell.RowIndex;
				text.Append(new CopyVisitor().Write(((CellData)cell.Value).Items));
			}
			return text.ToString();
		}

		public string GetDataGridCurrentCellAsString()
		{
			CellData data = CurrentCell != null ? CurrentCell.Value as CellData : null;
			return data == null ? "" : new CopyVisitorSimple().Write(data.Items);
		}

		#endregion

		#region Errors

		public void ClearAllErrors()
		{
			foreach (DataGridViewRow row in Rows)
			{
				row.ErrorText = "";
				foreach (DataGridViewCell cell in row.Cells)
					cell.ErrorText = "";
			}
		}

		#endregion

		protected override bool ProcessDataGridViewKey(KeyEventArgs e)
		{
			if (!IsCurrentCellInEditMode && e.Modifiers == Keys.None)
			{
				if (e.KeyCode == Keys.Delete && DeleteKeyPressed != null)
				{
					DeleteKeyPressed(this, EventArgs.Empty);
					return true;
				}
				if (e.KeyCode == Keys.Insert && InsertKeyPressed != null)
				{
					InsertKeyPressed(this, EventArgs.Empty);
					return true;
				}
			}
			bool processed = base.ProcessDataGridViewKey(e);
			// Escape cancels an edit without ending it.
			DropEmptyNewRow();
			return processed;
		}
	}
}
