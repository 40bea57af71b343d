using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using DYMO.Common;
using DYMO.RhinoPro.SDK.CommLibrary.LabelConverter;

namespace DYMO.RhinoPro.SDK
{
	/// <summary>
	/// Owns the current label: its template and its data, and keeps the data's columns matching
	/// the template's data cells. Saves and opens label files (property-list XML of the version,
	/// the label type, the template, the data and the preview mode) and converts to and from the
	/// device format.
	/// </summary>
	public class LabelManager
	{
		public const string BeforeUpdateColumnNamesNotification = "BeforeUpdateColumnNamesNotification";
		public const string AfterUpdateColumnNamesNotification = "AfterUpdateColumnNamesNotification";

		private const string VersionMajorKey = "VersionMajor";
		private const string VersionMinorKey = "VersionMinor";
		private const string LabelTypeKey = "LabelType";
		private const string LabelKey = "Label";
		private const string DataKey = "Data";
		private const string IsDeviceModeKey = "IsDeviceMode";
		private const long MaxFileSize = 64 * 1024 * 1024;

		private LabelTemplate _labelTemplate;
		private LabelData _labelData = new LabelData();
		private bool _isDeviceMode;
		/// <summary>
		/// Set while a new label and its data are being built: they are not shown yet, so column
		/// changes are not announced.
		/// </summary>
		private bool _building;

		public LabelTemplate LabelTemplate
		{
			get { return _labelTemplate; }
		}

		public LabelData LabelData
		{
			get { return _labelData; }
		}

		/// <summary>
		/// Whether the label is laid out with the device's fonts and metrics.
		/// </summary>
		public bool IsDeviceMode
		{
			get { return _isDeviceMode; }
			set { _isDeviceMode = value; }
		}

		#region Creating and converting

		public void CreateNewLabel(Type labelType)
		{
			Build(CreateLabel(labelType), () => { });
		}

		/// <summary>
		/// Replaces the label by one of the new type with the same settings, graphics of the cells
		/// that both have, and the same data cells in the same order, flowed into the new columns.
		/// </summary>
		public void ConvertLabel(Type newLabelType)
		{
			LabelTemplate old = _labelTemplate;
			List<CellData> cells = GetCellsInOrder(_labelData);
			LabelTemplate label = CreateLabel(newLabelType);

			label.Font = old.Font;
			label.ShrinkToFit = old.ShrinkToFit;
			label.CutMode = old.CutMode;
			label.HasBorder = old.HasBorder;
			label.HasBarcodeHumanReadable = old.HasBarcodeHumanReadable;
			if (!(label is SelfLaminatedLabel))
				label.TapeWidth = old.TapeWidth;
			if (label.IsDeviceFontSizeSupported(old.DeviceFont.Size))
				label.DeviceFont = old.DeviceFont;
			CopyGraphics(old, label);

			Build(label, () => InsertSequence(cells, 0, 0));
		}

		private static void CopyGraphics(LabelTemplate from, LabelTemplate to)
		{
			for (int i = 0; i < from.Cells.Count && i < to.Cells.Count; i++)
			{
				DataLabelCell source = from.Cells[i] as DataLabelCell;
				DataLabelCell target = to.Cells[i] as DataLabelCell;
				if (source == null || target == null)
					continue;
				target.LeftGraphic = source.LeftGraphic;
				target.TopGraphic = source.TopGraphic;
				target.RightGraphic = source.RightGraphic;
				target.BottomGraphic = source.BottomGraphic;
			}
			MultiCellLabel fromMulti = from as MultiCellLabel, toMulti = to as MultiCellLabel;
			if (fromMulti != null && toMulti != null)
			{
				toMulti.LeaderCell.Graphic = fromMulti.LeaderCell.Graphic;
				toMulti.TrailerCell.Graphic = fromMulti.TrailerCell.Graphic;
			}
		}

		private static LabelTemplate CreateLabel(Type labelType)
		{
			if (labelType == null || labelType.IsAbstract || !typeof(LabelTemplate).IsAssignableFrom(labelType))
				throw new RhinoException(string.Format(Resource.UnableToCreateLabelOfType, labelType));
			return (LabelTemplate)Activator.CreateInstance(labelType);
		}

		/// <summary>
		/// Makes the label current with new data whose columns match it, then lets fill complete
		/// it. If anything fails, the previous label and data stay.
		/// </summary>
		private void Build(LabelTemplate label, Action fill)
		{
			LabelTemplate oldLabel = _labelTemplate;
			LabelData oldData = _labelData;
			_building = true;
			try
			{
				SetLabel(label, new LabelData());
				RearrangeData();
				fill();
			}
			catch
			{
				SetLabel(oldLabel, oldData);
				throw;
			}
			finally
			{
				_building = false;
			}
		}

		private void SetLabel(LabelTemplate label, LabelData data)
		{
			if (_labelTemplate != null && _labelTemplate != label)
				_labelTemplate.LabelManager = null;
			_labelData = data;
			_labelTemplate = label;
			if (label != null)
				label.LabelManager = this;
		}

		#endregion

		#region Data

		/// <summary>
		/// Makes the data's columns those of the template's data cells, named after them. A
		/// template that preserves rows gets columns added or cut at the end; otherwise the
		/// cells are flowed, in order, into rows of the new width.
		/// </summary>
		public void RearrangeData()
		{
			DataTable table = _labelData.DataTable;
			int count = _labelTemplate.DataColumnCount;
			bool matches = table.Columns.Count == count;
			for (int i = 0; matches && i < count; i++)
				matches = table.Columns[i].ColumnName == _labelTemplate.GetCellName(i);
			if (matches)
				return;

			if (!_building)
				NotificationManager.DefaultManager.SendNotification(BeforeUpdateColumnNamesNotification, this);
			try
			{
				List<CellData> cells = _labelTemplate.PreserveRowsOnRearrangment ? null : GetCellsInOrder(_labelData);
				if (cells != null)
					_labelData.Clear();
				// Temporary names first, so that no new name meets an old one.
				for (int i = 0; i < table.Columns.Count; i++)
					table.Columns[i].ColumnName = "\0" + i;
				while (table.Columns.Count > count)
					table.Columns.RemoveAt(table.Columns.Count - 1);
				while (table.Columns.Count < count)
					_labelData.AddColumn("\0" + table.Columns.Count);
				for (int i = 0; i < count; i++)
					table.Columns[i].ColumnName = _labelTemplate.GetCellName(i);
				if (cells != null)
					InsertSequence(cells, 0, 0);
			}
			finally
			{
				if (!_building)
					NotificationManager.DefaultManager.SendNotification(AfterUpdateColumnNamesNotification, this);
			}
		}

		/// <summary>
		/// The cells row by row, without the empty ones after the last filled one.
		/// </summary>
		private static List<CellData> GetCellsInOrder(LabelData data)
		{
			List<CellData> cells = new List<CellData>();
			foreach (DataRow row in data.DataTable.Rows)
				foreach (object value in row.ItemArray)
					cells.Add(value as CellData ?? new CellData(""));
			while (cells.Count > 0 && cells[cells.Count - 1].IsEmpty)
				cells.RemoveAt(cells.Count - 1);
			return cells;
		}

		public void AppendNewDataRow()
		{
			_labelData.AddRow();
		}

		/// <summary>
		/// Writes the cells from (row, col) on, across the columns and on to the next rows,
		/// adding rows where the data ends.
		/// </summary>
		public void InsertSequence(List<CellData> cells, int row, int col)
		{
			if (row < 0 || row > _labelData.RowsCount)
				throw new ArgumentException(Resource.InvalidRowPosition);
			int columns = _labelData.DataTable.Columns.Count;
			if (col < 0 || col >= columns)
				throw new ArgumentException(Resource.InvalidColPosition);
			foreach (CellData cell in cells)
			{
				if (col >= columns)
				{
					col = 0;
					row++;
				}
				DataRow dataRow = row < _labelData.RowsCount ? _labelData[row] : _labelData.AddRow();
				dataRow[col++] = cell;
			}
		}

		/// <summary>
		/// As the other overload, each text a text cell (one line per line of it) when type is
		/// None, else a barcode of that type.
		/// </summary>
		public void InsertSequence(List<string> sequence, int row, int col, BarcodeType type)
		{
			List<CellData> cells = new List<CellData>();
			foreach (string text in sequence)
			{
				if (type == BarcodeType.None)
					cells.Add(ImportManager.StringToCellData(text));
				else
				{
					List<ICellDataItem> items = new List<ICellDataItem>();
					CellData.AddBarcode(items, type, text);
					cells.Add(new CellData(items));
				}
			}
			InsertSequence(cells, row, col);
		}

		public void DeleteLabelDataRow(int row)
		{
			_labelData.DataTable.Rows.RemoveAt(row);
		}

		public void DeleteLabelDataRows(int[] rows)
		{
			int[] sorted = (int[])rows.Clone();
			Array.Sort(sorted);
			for (int i = sorted.Length - 1; i >= 0; i--)
				DeleteLabelDataRow(sorted[i]);
		}

		/// <summary>
		/// Whether the grid address (X column, Y row; the row after the last is the new row) is
		/// a cell of the data that can be edited.
		/// </summary>
		public bool IsValidCellAddress(Point p)
		{
			return p.X >= 0 && p.X < _labelData.DataTable.Columns.Count && p.Y >= 0 && p.Y <= _labelData.RowsCount
				&& !_labelTemplate.IsReadOnlyCell(p.Y, p.X);
		}

		/// <summary>
		/// The address moved inside the data after rows or columns went away.
		/// </summary>
		public Point GetCellAddressAfterDataSourceUpdate(Point p)
		{
			return new Point(
				Math.Max(0, Math.Min(p.X, _labelData.DataTable.Columns.Count - 1)),
				Math.Max(0, Math.Min(p.Y, _labelData.RowsCount - 1)));
		}

		#endregion

		#region Persistence

		public void SaveToDict(TDictionary dict)
		{
			dict.Add(VersionMajorKey, RhinoConstants.VersionMajor);
			dict.Add(VersionMinorKey, RhinoConstants.VersionMinor);
			dict.Add(LabelTypeKey, _labelTemplate.GetType().FullName);
			dict.Add(IsDeviceModeKey, _isDeviceMode);
			TDictionary label = new TDictionary();
			_labelTemplate.SaveToDict(label);
			dict.Add(LabelKey, label);
			TDictionary data = new TDictionary();
			_labelData.SaveToDict(data);
			dict.Add(DataKey, data);
		}

		/// <summary>
		/// Replaces the label and its data by those in the dictionary; throws for a file of
		/// another major version or a newer minor one.
		/// </summary>
		public void LoadFromDict(TDictionary dict)
		{
			int major = dict.AsInteger(VersionMajorKey), minor = dict.AsInteger(VersionMinorKey);
			if (major != RhinoConstants.VersionMajor || minor > RhinoConstants.VersionMinor)
				throw new RhinoException(string.Format(Resource.Error_IncompatibleFileVersion, major, minor));
			string typeName = dict.AsString(LabelTypeKey);
			LabelTemplate label = CreateLabel(typeof(LabelTemplate).Assembly.GetType(typeName));
			bool wasDeviceMode = _isDeviceMode;
			try
			{
				Build(label, () =>
				{
					label.LoadFromDict((TDictionary)dict[LabelKey]);
					RearrangeData();
					// The rows are read into data that is not the label's yet, so that a module
					// label does not take them for rows the user added.
					LabelData data = new LabelData();
					foreach (DataColumn column in _labelData.DataTable.Columns)
						data.AddColumn(column.ColumnName);
					data.LoadFromDict((TDictionary)dict[DataKey]);
					_labelData = data;
					_isDeviceMode = dict.AsBool(IsDeviceModeKey);
					label.LoadFromDictPostProcessing(dict);
				});
			}
			catch
			{
				_isDeviceMode = wasDeviceMode;
				throw;
			}
		}

		public void SaveToFile(string path)
		{
			try
			{
				TDictionary dict = new TDictionary();
				SaveToDict(dict);
				new XmlSerializer().WritePropertyList(dict, path);
			}
			catch (Exception e)
			{
				throw new RhinoException(string.Format(Resource.LabelManager_ErrorSaveToFile, path, e.Message), e);
			}
		}

		public void LoadFromFile(string path)
		{
			if (new FileInfo(path).Length > MaxFileSize)
				throw new RhinoException(string.Format(Resource.FileIsTooBig, path));
			try
			{
				LoadFromDict(new XmlSerializer().ReadPropertyList(path));
			}
			catch (RhinoException)
			{
				throw;
			}
			catch (Exception e)
			{
				throw new RhinoException(string.Format(Resource.LabelManager_ErrorLoadFromFile, path, e.Message), e);
			}
		}

		public void SaveToCommLibraryFormat(string labelName, MeasureUnits units, TapeMetrics tapeMetrics, int resX, int resY, string labelPath, string templatePath)
		{
			new CommLibraryLabelConverter().ConvertToCommLibraryXml(labelName, _labelTemplate, _labelData, units, tapeMetrics, resX, resY, labelPath, templatePath);
		}

		public void LoadFromCommLibraryFormat(string labelPath, string templatePath, float resX, float resY)
		{
			LabelTemplate label;
			LabelData data;
			new CommLibraryLabelConverter().ConvertFromCommLibraryXml(out label, out data, labelPath, templatePath, resX, resY);
			SetLabel(label, data);
		}

		#endregion
	}
}
