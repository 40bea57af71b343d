using System;
using System.Collections.Generic;
using System.Data;

namespace DYMO.RhinoPro.SDK
{
	/// <summary>
	/// ImportManager provides a method to import data from the external files in CSV format.
	/// </summary>
	public class ImportManager
	{
		private LabelData _labelData;
		private char _separator;
		private bool _skipFirstLine;

		/// <summary>
		/// Gets or sets <see cref="T:LabelData"/> object for the imported data.
		/// </summary>
		/// <value>
		/// Label data to import data to.
		/// </value>
		public LabelData LabelData
		{
			get { return _labelData; }
			set { _labelData = value; }
		}

		/// <summary>
		/// Gets or sets the separator char for the file.
		/// </summary>
		public char Separator
		{
			get { return _separator; }
			set { _separator = value; }
		}

		/// <summary>
		/// Gets or sets the value indicating that the first line in the file should be ignored.
		/// </summary>
		/// <remarks>
		/// The first line in the CSV formatted files usually contains the column names, and actualy contain no data.
		/// </remarks>
		public bool SkipFirstLine
		{
			get { return _skipFirstLine; }
			set { _skipFirstLine = value; }
		}

		/// <summary>
		/// Loads lines from the provided file and appends them to the <see cref="T:LabelData"/> object.
		/// </summary>
		/// <param name="path">
		/// A path to the file.
		/// </param>
		public void ImportFromFile(string path)
		{
			if (_labelData == null)
				return;

			List<List<string>> lines;

			DYMO.Common.CsvReader reader = new DYMO.Common.CsvReader(path, null, _separator);
			using (reader)
			{
				lines = reader.Read();
			}
			ImportLines(lines);
		}

		private void ImportLines(List<List<string>> lines)
		{
			// Starting at the column count makes the first value of the first imported line open a
			// new row.
			int col = _labelData.DataTable.Columns.Count;
			DataRow dataRow = null;

			bool isFirstLine = true;

			foreach (List<string> list in lines)
			{
				if (isFirstLine)
				{
					isFirstLine = false;
					if (_skipFirstLine)
						continue;
				}

				foreach (string str in list)
				{
					// Values flow across line boundaries: a row is only started when the current
					// one is full. With 3 columns and lines of 2 values each, line two's first
					// value completes row one and its second starts row two.
					if (col >= _labelData.DataTable.Columns.Count)
					{
						dataRow = _labelData.AddRow();
						col = 0;
					}
					// dataRow is never null here because col starts at the column count, forcing
					// AddRow before the first write.
					dataRow[col++] = StringToCellData(str);
				}
			}
		}

		internal static CellData StringToCellData(string s)
		{
			List<ICellDataItem> items = new List<ICellDataItem>();

			List<string> lines = Common.Tools.SeparateStringToLines(s);
			foreach (string line in lines)
			{
				CellData.AddText(items, line);
				CellData.AddLineSeparator(items);
			}
			// Drops the trailing separator added after the last line, so "A\nB" yields text A,
			// separator, text B.
			if (items.Count > 0)
				items.RemoveAt(items.Count - 1);

			return new CellData(items);
		}
	}
}
