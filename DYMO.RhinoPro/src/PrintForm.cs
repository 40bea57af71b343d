/*
 * Collects the print options in a modal dialog and hands them back as a
 * RhinoFramework.PrintParams. The constructor lays out the controls at fixed positions and reads
 * the printer's name and status and the label count from the framework; the grid is read only for
 * its selected cells. Accept runs on OK and checks a typed range against the label count. Only
 * when the range passes does it store PrintParams and set DialogResult.OK, which closes the
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DYMO.Common;
using DYMO.RhinoPro.SDK;
using DYMOPrintingSupportLib;

namespace DYMO.RhinoPro
{
	/// <summary>
	/// The print dialog: the printer and its state, the copies and their order, and the labels
	/// to print: all, those selected in the grid, or a range.
	/// </summary>
	public class PrintForm : Form
	{
		private readonly RhinoFramework _framework;
		private readonly LabelDataGridView _grid;
		private readonly NumericUpDown _copies;
		private readonly CheckBox _collate;
		private readonly RadioButton _all, _selection, _range;
		private readonly TextBox _from, _to;
		private RhinoFramework.PrintParams _printParams;

		public PrintForm(RhinoFramework framework, LabelDataGridView grid)
		{
			_framework = framework;
			_grid = grid;
			Text = Strings.sPrint;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(360, 250);

			// Ready reads as connected, NotActive as disconnected, any other status as unknown.
			string status = framework.CurrentPrinter.Status == PrinterStatus.PrinterStatus_Ready ? Strings.sPrinterStatusConnected
				: framework.CurrentPrinter.Status == PrinterStatus.PrinterStatus_NotActive ? Strings.sPrinterStatusDisconnected : Strings.sPrinterStatusUnknown;
			Label printer = new Label { Text = framework.CurrentPrinterName + " - " + status, Location = new Point(12, 12), Size = new Size(336, 20) };

			GroupBox copies = new GroupBox { Text = Strings.sPrintCopies, Location = new Point(12, 40), Size = new Size(336, 56) };
			// The copy count stays between 1 and 999, so the uint cast in Accept never sees zero
			// or a negative.
			_copies = new NumericUpDown { Minimum = 1, Maximum = 999, Value = 1, Location = new Point(10, 22), Size = new Size(80, 21) };
			_collate = new CheckBox { Text = Strings.sPrintCollate, Location = new Point(110, 22), Size = new Size(200, 22) };
			copies.Controls.AddRange(new Control[] { _copies, _collate });

			GroupBox labels = new GroupBox { Text = Strings.sPrintLabels, Location = new Point(12, 102), Size = new Size(336, 100) };
			_all = new RadioButton { Text = Strings.sPrintAll, Checked = true, Location = new Point(10, 20), Size = new Size(300, 22) };
			// The selection choice is offered only when some selected cell lies on a data row.
			_selection = new RadioButton { Text = Strings.sPrintSelected, Location = new Point(10, 44), Size = new Size(300, 22), Enabled = SelectedRows().Count > 0 };
			_range = new RadioButton { Text = Strings.sPrintFrom, Location = new Point(10, 68), Size = new Size(70, 22) };
			_from = new TextBox { Text = "1", Location = new Point(84, 68), Size = new Size(60, 21) };
			_to = new TextBox { Text = framework.LabelData.RowsCount.ToString(), Location = new Point(160, 68), Size = new Size(60, 21) };
			// These handlers are attached after the initial texts are set, so the defaults don't
			// pick the range choice; any later edit of either box does.
			_from.TextChanged += (sender, e) => _range.Checked = true;
			_to.TextChanged += (sender, e) => _range.Checked = true;
			labels.Controls.AddRange(new Control[] { _all, _selection, _range, _from, _to });

			// OK has no DialogResult of its own, so the dialog stays open when Accept rejects the
			// range.
			Button ok = new Button { Text = Strings.sOK, Location = new Point(192, 214), Size = new Size(75, 25) };
			ok.Click += (sender, e) => Accept();
			Button cancel = new Button { Text = Strings.sCancel, DialogResult = DialogResult.Cancel, Location = new Point(273, 214), Size = new Size(75, 25) };
			Controls.AddRange(new Control[] { printer, copies, labels, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
		}

		/// <summary>
		/// What to print, once the dialog was closed with OK.
		/// </summary>
		public RhinoFramework.PrintParams PrintParams
		{
			get { return _printParams; }
		}

		private List<Pair<int>> SelectedRows()
		{
			// One zero-based (row, row) pair per distinct row, in the order SelectedCells gives
			// them: cells on rows 2, 2 and 5 give (2, 2) and (5, 5).
			List<Pair<int>> rows = new List<Pair<int>>();
			List<int> seen = new List<int>();
			// Rows at or past the label count are left out.
			foreach (DataGridViewCell cell in _grid.SelectedCells)
				if (cell.RowIndex < _framework.LabelData.RowsCount && !seen.Contains(cell.RowIndex))
				{
					seen.Add(cell.RowIndex);
					rows.Add(new Pair<int>(cell.RowIndex, cell.RowIndex));
				}
			return rows;
		}

		private void Accept()
		{
			RhinoFramework.PrintParams printParams = new RhinoFramework.PrintParams();
			printParams.Copies = (uint)_copies.Value;
			printParams.Collated = _collate.Checked;
			if (_selection.Checked)
				printParams.PrintRange = SelectedRows();
			else if (_range.Checked)
			{
				int rows = _framework.LabelData.RowsCount, from, to;
				if (!int.TryParse(_from.Text, out from) || !int.TryParse(_to.Text, out to))
				{
					DYMO.Controls.MessageBoxHelper.ShowError(Strings.sEnterValidRange);
					return;
				}
				// With no labels, rows is 0 and every start fails here.
				if (from < 1 || from > rows)
				{
					DYMO.Controls.MessageBoxHelper.ShowError(string.Format(Strings.sStartingLabelError, rows));
					return;
				}
				if (to < from || to > rows)
				{
					DYMO.Controls.MessageBoxHelper.ShowError(string.Format(Strings.sEndingLabelError, from, rows));
					return;
				}
				// The boxes are one-based and inclusive; the range is stored zero-based, so "2" to
				// "4" becomes (1, 3).
				printParams.PrintRange = new List<Pair<int>> { new Pair<int>(from - 1, to - 1) };
			}
			_printParams = printParams;
			DialogResult = DialogResult.OK;
		}
	}
}
