using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using DYMO.Common;

namespace DYMO.RhinoPro.SDK
{
	/// <summary>
	/// The data of a label: one row per printed label, one column per data cell, each value a
	/// <see cref="CellData"/>. Every change of the table's default view is sent as the
	/// notification <see cref="DataViewListChangedNotification"/>.
	/// </summary>
	public class LabelData
	{
		public const string DataViewListChangedNotification = "LabelData.DataViewListChangedNotification";
		private const string RowsKey = "Rows";

		private readonly DataTable _dataTable;

		/// <summary>
		/// An empty table: no columns, no rows.
		/// </summary>
		public LabelData()
		{
			_dataTable = new DataTable("LabelData");
			_dataTable.DefaultView.ListChanged += OnListChanged;
		}

		public DataTable DataTable
		{
			get { return _dataTable; }
		}

		public int RowsCount
		{
			get { return _dataTable.Rows.Count; }
		}

		public DataRow this[int row]
		{
			get { return _dataTable.Rows[row]; }
		}

		public CellData this[int row, int col]
		{
			get { return _dataTable.Rows[row][col] as CellData; }
		}

		/// <summary>
		/// Adds a column for a data cell: never null, empty by default.
		/// </summary>
		internal void AddColumn(string name)
		{
			DataColumn col = new DataColumn(name, typeof(CellData));
			col.AllowDBNull = false;
			col.DefaultValue = new CellData("");
			_dataTable.Columns.Add(col);
		}

		/// <summary>
		/// Appends an empty row.
		/// </summary>
		public DataRow AddRow()
		{
			DataRow row = _dataTable.NewRow();
			_dataTable.Rows.Add(row);
			return row;
		}

		/// <summary>
		/// Inserts an empty row at the index.
		/// </summary>
		public DataRow InsertRow(int index)
		{
			DataRow row = _dataTable.NewRow();
			_dataTable.Rows.InsertAt(row, index);
			return row;
		}

		/// <summary>
		/// Removes every row; the columns stay.
		/// </summary>
		public void Clear()
		{
			_dataTable.Rows.Clear();
		}

		/// <summary>
		/// The rows as an array of rows, each an array of cell dictionaries.
		/// </summary>
		public void SaveToDict(TDictionary dict)
		{
			TArray rows = new TArray();
			foreach (DataRow row in _dataTable.Rows)
			{
				TArray cells = new TArray();
				foreach (object value in row.ItemArray)
				{
					TDictionary cell = new TDictionary();
					((CellData)value).SaveToDict(cell);
					cells.Add(cell);
				}
				rows.Add(cells);
			}
			dict.Add(RowsKey, rows);
		}

		/// <summary>
		/// Replaces the rows by those in the dictionary; a row with fewer cells than there are
		/// columns is filled with empty ones, extra cells are dropped.
		/// </summary>
		public void LoadFromDict(TDictionary dict)
		{
			Clear();
			foreach (TArray cells in (TArray)dict[RowsKey])
			{
				DataRow row = AddRow();
				for (int i = 0; i < cells.Count && i < _dataTable.Columns.Count; i++)
					row[i] = new CellData((TDictionary)cells[i]);
			}
		}

		private void OnListChanged(object sender, ListChangedEventArgs e)
		{
			Dictionary<string, object> userData = new Dictionary<string, object>();
			userData.Add("ListChangedEventArgs", e);
			NotificationManager.DefaultManager.SendNotification(DataViewListChangedNotification, this, userData);
		}
	}
}
