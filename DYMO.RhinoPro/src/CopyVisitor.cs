using System.Collections.Generic;
using System.IO;
using System.Text;
using DYMO.RhinoPro.SDK;

namespace DYMO.RhinoPro
{
	/// <summary>
	/// Writes cell content as one field of delimited text: texts and barcode data with their line
	/// breaks, quoted ("...") when it holds a separator, a quote or a line break, so that the
	/// CSV reader gives it back whole. Symbols have no text and are left out.
	/// </summary>
	public class CopyVisitor : ICellDataItemVisitor
	{
		public enum ExportMode
		{
			Common
		}

		protected readonly StringBuilder _text = new StringBuilder();

		public CopyVisitor()
		{
		}

		public virtual string Text
		{
			get { return Quote(_text.ToString()); }
		}

		/// <summary>
		/// Visits the items and gives back the text.
		/// </summary>
		public string Write(IEnumerable<ICellDataItem> items)
		{
			foreach (ICellDataItem item in items)
				item.Visit(this);
			return Text;
		}

		/// <summary>
		/// The text as a field, quoted when it holds a separator, a quote or a line break.
		/// </summary>
		public static string Quote(string text)
		{
			if (text.IndexOfAny(new[] { '\t', ',', ';', '"', '\r', '\n' }) < 0)
				return text;
			return "\"" + text.Replace("\"", "\"\"") + "\"";
		}

		public void VisitText(CellDataText item)
		{
			_text.Append(item.Text);
		}

		public void VisitBarcode(CellDataBarcode item)
		{
			_text.Append(item.Text);
		}

		public void VisitSymbol(CellDataSymbol item)
		{
		}

		public void VisitLineSeparator(CellDataLineSeparator item)
		{
			_text.Append("\r\n");
		}
	}

	/// <summary>
	/// Cell content as plain text.
	/// </summary>
	public class CopyVisitorSimple : CopyVisitor
	{
		public override string Text
		{
			get { return _text.ToString(); }
		}
	}

	/// <summary>
	/// Writes the label data to a CSV file: a line of the column names, then one line per row,
	/// a field per cell (as Import reads it back, with its first line skipped).
	/// </summary>
	public class ExportManager
	{
		public LabelData LabelData { get; set; }

		public void ExportToFile(string path)
		{
			using (StreamWriter writer = new StreamWriter(path, false, new UTF8Encoding(true)))
			{
				string[] names = new string[LabelData.DataTable.Columns.Count];
				for (int i = 0; i < names.Length; i++)
					names[i] = CopyVisitor.Quote(LabelData.DataTable.Columns[i].ColumnName);
				writer.Write(string.Join(",", names) + "\r\n");
				for (int row = 0; row < LabelData.RowsCount; row++)
				{
					string[] fields = new string[names.Length];
					for (int col = 0; col < fields.Length; col++)
					{
						fields[col] = new CopyVisitor().Write(LabelData[row, col].Items);
					}
					writer.Write(string.Join(",", fields) + "\r\n");
				}
			}
		}
	}
}
