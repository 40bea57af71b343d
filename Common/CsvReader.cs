/*
 * Parses a whole text stream into rows of field strings, one character at a time. A quoted flag
 * decides whether quotes, separators and line breaks are data or syntax. EndRow closes a row at
 * each line break and once more at the end of input.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DYMO.Common
{
	/// <summary>
	/// Reads delimited text into rows of fields. A field may be quoted ("..."), holding
	/// separators, line breaks and doubled quotes; blank lines give no row. The separator '\0'
	/// means a comma.
	/// </summary>
	public class CsvReader : IDisposable
	{
		private readonly TextReader _reader;
		private readonly char _separator;

		/// <param name="encoding">null: taken from the byte-order mark, UTF-8 without one.</param>
		public CsvReader(string path, Encoding encoding, char separator)
			: this(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read), encoding, separator)
		{
		}

		public CsvReader(Stream stream, Encoding encoding, char separator)
		{
			// The true argument turns on byte-order-mark detection, so a mark in the stream wins
			// even over a non-null encoding.
			_reader = new StreamReader(stream, encoding ?? Encoding.UTF8, true);
			_separator = separator == '\0' ? ',' : separator;
		}

		public List<List<string>> Read()
		{
			List<List<string>> rows = new List<List<string>>();
			List<string> row = new List<string>();
			StringBuilder field = new StringBuilder();
			bool quoted = false, lineHasText = false;
			int c;
			while ((c = _reader.Read()) != -1)
			{
				char ch = (char)c;
				if (quoted)
				{
					// Inside quotes a doubled quote gives one literal quote, and a single quote
					// ends the quoting; later characters join the same field, so "a""b"c reads as
					// a"bc.
					if (ch != '"')
						field.Append(ch);
					else if (_reader.Peek() == '"')
						field.Append((char)_reader.Read());
					else
						quoted = false;
					continue;
				}
				if (ch == '"')
				{
					// An opening quote marks the line as having text, so a line holding only ""
					// still gives a row with one empty field.
					quoted = lineHasText = true;
				}
				else if (ch == _separator)
				{
					row.Add(field.ToString());
					field.Length = 0;
					lineHasText = true;
				}
				else if (ch == '\r' || ch == '\n')
				{
					// CR LF counts as one break.
					if (ch == '\r' && _reader.Peek() == '\n')
						_reader.Read();
					EndRow(rows, ref row, field, ref lineHasText);
				}
				else
				{
					field.Append(ch);
					lineHasText = true;
				}
			}
			// Flushes a last line that has no line break after it; otherwise lineHasText is
			// already false and nothing is added.
			EndRow(rows, ref row, field, ref lineHasText);
			return rows;
		}

		private static void EndRow(List<List<string>> rows, ref List<string> row, StringBuilder field, ref bool lineHasText)
		{
			// An empty line adds no row, but a line such as a, adds two fields: "a" and a trailing
			// "".
			if (lineHasText)
			{
				row.Add(field.ToString());
				rows.Add(row);
				row = new List<string>();
			}
			field.Length = 0;
			lineHasText = false;
		}

		public void Dispose()
		{
			_reader.Dispose();
		}
	}
}
