/*
 * Handles the main window's File and Edit menus, clipboard copy and paste into the label data
 * grid, toolbar syncing, validation display and the form's lifecycle events. Menu handlers first
 * commit any open cell edit and, where a label could be lost, ask to save it; then they open,
 * save, print, import or export through Framework and Preferences.Instance. Pasting and importing
 * follow one sequence: suspend repaint, unhook CurrentCellChanged, unbind LabelDataSource, insert
 * through LabelManager, rebind, reselect the last inserted cell, then resume repaint. Validation
 * runs from UpdateWarningPanel through CheckForValidationErrors into a fresh ValidationManager,
 * and the results go to grid cells, grid rows and warningPanel.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using VisualHint.SmartPropertyGrid;

using DYMO.Common;
using DYMO.Controls;
using DYMO.RhinoPro.SDK;

namespace DYMO.RhinoPro
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Selects the named font in the toolbar combo with its change handler unhooked, so a
        /// programmatic update is not treated as a user choice and written back to the label.
        /// FindString matches items by prefix, and a -1 result clears the selection.
        /// </summary>
        private void SetToolbarSelectedFont(string fontname)
        {
            tcbFont.SelectedIndexChanged -= new EventHandler(tcbFont_SelectedIndexChanged);
            tcbFont.SelectedIndex = tcbFont.FindString(fontname);
            tcbFont.SelectedIndexChanged += new EventHandler(tcbFont_SelectedIndexChanged);
        }

        /// <summary>
        /// Uses the same unhook, select and rehook pattern as the font combo. FindStringExact needs
        /// the whole item text to match, so a size string with no identical item clears the
        /// selection.
        /// </summary>
        private void SetToolbarSelectedFontSize(string fntSize)
        {
            tcbFontSize.SelectedIndexChanged -= new EventHandler(tcbFontSize_SelectedIndexChanged);
            tcbFontSize.SelectedIndex = tcbFontSize.FindStringExact(fntSize);
            tcbFontSize.SelectedIndexChanged += new EventHandler(tcbFontSize_SelectedIndexChanged);
        }

        /// <summary>
        /// In Fixed mode, only 400, 200, 150, 100, 75 and 50 map to a combo item. Any other fixed
        /// value leaves the current selection as it is. Every non-fixed mode selects the sZoomLabel
        /// item instead. The handler stays detached across all branches.
        /// </summary>
        private void SetToolbarSelectedZoom(int zoom, Preferences.ZoomMode zoomMode)
        {
            tcbZoom.SelectedIndexChanged -= new EventHandler(tcbZoom_SelectedIndexChanged);
            if (zoomMode == Preferences.ZoomMode.Fixed)
            {
                if (zoom == 400)
                {
                    tcbZoom.SelectedIndex = tcbZoom.FindStringExact(Strings.sZoom400);
                }
                else if (zoom == 200)
                {
                    tcbZoom.SelectedIndex = tcbZoom.FindStringExact(Strings.sZoom200);
                }
                else if (zoom == 150)
                {
                    tcbZoom.SelectedIndex = tcbZoom.FindStringExact(Strings.sZoom150);
                }
                else if (zoom == 100)
                {
                    tcbZoom.SelectedIndex = tcbZoom.FindStringExact(Strings.sZoom100);
                }
                else if (zoom == 75)
                {
                    tcbZoom.SelectedIndex = tcbZoom.FindStringExact(Strings.sZoom75);
                }
                else if (zoom == 50)
                {
                    tcbZoom.SelectedIndex = tcbZoom.FindStringExact(Strings.sZoom50);
                }
            }
            else
            {
                tcbZoom.SelectedIndex = tcbZoom.FindStringExact(Strings.sZoomLabel);
            }

            tcbZoom.SelectedIndexChanged += new EventHandler(tcbZoom_SelectedIndexChanged);
        }

        /// <summary>
        /// While a cell is being edited, the editor's text goes to the clipboard as plain text and
        /// CopyFromEditor also runs. Otherwise the selected cells are stored under the
        /// RhinoData.Name format and as text in one DataObject. This lets other programs paste
        /// text, while CanPaste and this form can recognise their own cell objects.
        /// </summary>
        private void CopyCommon()
        {
            List<CellData> cells = new List<CellData>();
            string clipboardStr = string.Empty;

            if (dataGrid.IsCurrentCellInEditMode)
            {
                clipboardStr = dataGrid.CopyFromEditorAsString(new CopyVisitor());
                Clipboard.SetData(DataFormats.Text, clipboardStr);
                dataGrid.CopyFromEditor();
            }
            else
            {
                cells = dataGrid.GetDataGridSelection();

                DataObject dataObj = new DataObject(RhinoData.Name, cells);
                clipboardStr = dataGrid.GetDataGridSelectionAsString(CopyVisitor.ExportMode.Common);
                dataObj.SetData(DataFormats.Text, clipboardStr);

                Clipboard.SetDataObject(dataObj);
            }
        }
        private void PasteAsObjects()
        {
            dataGrid.PasteIntoEditor();
        }

        /// <summary>
        /// Returns the address of the last cell filled when cellsAdded cells are inserted row by
        /// row from (rowStart, colStart). The Point holds the row in X and the column in Y,
        /// matching SelectCell(row, col). Example with 3 columns, start (2,1) and 4 cells: newRow =
        /// 2 + (3+1)/3 = 3 and newCol = 1 + (4 - 1*3) - 1 = 1. The cells filled are (2,1), (2,2),
        /// (3,0) and (3,1). Zero or negative counts return the start unchanged.
        /// </summary>
        public Point CalcCurrentCellAddressAfterInsert(int rowStart, int colStart, int cellsAdded)
        {
            int newRow = rowStart;
            int newCol = colStart;
            if (cellsAdded > 0)
            {
                newRow = rowStart + (cellsAdded - 1 + colStart) / dataGrid.ColumnCount;
                // The row is clamped to the last grid row, so an insert that would run past the
                // end selects a cell in the final row.
                newRow = Math.Min(newRow, dataGrid.RowCount - 1);

                // The middle term is always 1..ColumnCount, so newCol is at most 2*ColumnCount-2
                // and one wrap is enough. Example: 3 columns, colStart 2, 2 cells gives 2 + 2 - 1
                // = 3, which wraps to 0 on the next row.
                newCol = colStart + (cellsAdded - ((cellsAdded - 1) / dataGrid.ColumnCount) * dataGrid.ColumnCount) - 1;
                newCol = (newCol > (dataGrid.ColumnCount - 1)) ? newCol - dataGrid.ColumnCount : newCol;
            }
            return new Point(newRow, newCol);
        }
        /// <summary>
        /// Ending the edit first commits the editor's pending text before cells shift. The cursor
        /// position is read before the data source is unbound: index 0 is the row and index 1 is
        /// the column. Unbinding LabelDataSource and unhooking CurrentCellChanged keep the grid
        /// from reacting to a half-applied insert. The finally block rebinds and rehooks even when
        /// InsertSequence throws.
        /// </summary>
        private void PasteAsObjects(List<CellData> dataCells)
        {
            if (dataGrid.IsCurrentCellInEditMode)
            {
                dataGrid.EndEdit();
            }

            int[] cursorPos = dataGrid.CursorPosition;

            SuspendRepaint();
            dataGrid.CurrentCellChanged -= new EventHandler(dataGrid_CurrentCellChanged);
            dataGrid.LabelDataSource = null;
            try
            {
                _framework.LabelManager.InsertSequence(dataCells, cursorPos[0], cursorPos[1]);
            }
            finally
            {
                UpdateDataSource();

                dataGrid.CurrentCellChanged += new EventHandler(dataGrid_CurrentCellChanged);
                // The target cell is computed from the number of cells requested, not from how
                // many LabelManager actually inserted.
                Point pnt = CalcCurrentCellAddressAfterInsert(cursorPos[0], cursorPos[1], dataCells.Count);
                dataGrid.SelectCell(pnt.X, pnt.Y);

                ResumeRepaint();
            }
        }
        /// <summary>
        /// Same flow as the cell overload. Plain strings are inserted as text cells.
        /// </summary>
        private void PasteAsObjects(List<string> sequence)
        {
            if (dataGrid.IsCurrentCellInEditMode)
            {
                dataGrid.EndEdit();
            }

            int[] cursorPos = dataGrid.CursorPosition;

            SuspendRepaint();
            dataGrid.CurrentCellChanged -= new EventHandler(dataGrid_CurrentCellChanged);
            dataGrid.LabelDataSource = null;
            try
            {
                _framework.LabelManager.InsertSequence(sequence, cursorPos[0], cursorPos[1], BarcodeType.None);
            }
            finally
            {
                UpdateDataSource();

                dataGrid.CurrentCellChanged += new EventHandler(dataGrid_CurrentCellChanged);
                // Each string counts as one cell. For an import this is every CSV field, so the
                // cursor lands on the cell that received the last field.
                Point pnt = CalcCurrentCellAddressAfterInsert(cursorPos[0], cursorPos[1], sequence.Count);
                dataGrid.SelectCell(pnt.X, pnt.Y);

                ResumeRepaint();
            }
        }
        private void PasteAsString(string clipboard_str)
        {
            dataGrid.UpdateDataCellContent(clipboard_str, false, false);
        }
        /// <summary>
        /// Gathers the indices of the whole selected rows and deletes them in one LabelManager
        /// call. The indices keep the order of the SelectedRows enumeration and are not sorted
        /// here. With no full rows selected, nothing is deleted.
        /// </summary>
        private void DeleteSelectedDataRows()
        {
            DataGridViewSelectedRowCollection selectedRows = dataGrid.SelectedRows;
            if (selectedRows.Count > 0)
            {
                int[] rowsList = new int[selectedRows.Count];
                int index = 0;
                foreach (DataGridViewRow row in selectedRows)
                {
                    rowsList[index++] = row.Index;
                }
                Framework.LabelManager.DeleteLabelDataRows(rowsList);
            }
        }
        private void DeleteCurrentDataRow()
        {
            DataGridViewRow current_row = dataGrid.CurrentRow;
            // Skips a missing current row, an index of -1 and the grid's new-row placeholder,
            // since none of these maps to a stored label row.
            if ((current_row != null) && (current_row.Index != -1) && (!current_row.IsNewRow))
            {
                Framework.LabelManager.DeleteLabelDataRow(current_row.Index);
            }
        }

        public static string MySymbolsFileName
        {
            // Both files live in the per-user application data folder, so each Windows user keeps
            // separate symbols and library entries.
            get { return Path.Combine(Application.UserAppDataPath, Strings.SymbolsFile); }
        }
        public static string MyLibraryFileName
        {
            get { return Path.Combine(Application.UserAppDataPath, Strings.LibraryFileUser); }
        }

        public void LoadSymbols()
        {
            // A missing symbols file is not an error; the symbol set is left as it is. SaveSymbols
            // runs when the form closes and writes the file unconditionally.
            if (!File.Exists(MySymbolsFileName)) return;
            Framework.SymbolManager.LoadFromFile(MySymbolsFileName);
        }

        public void SaveSymbols()
        {
            Framework.SymbolManager.SaveToFile(MySymbolsFileName);
        }

        public void LoadLibrary()
        {
            // The built-in library is always read from the embedded resource first. The user's
            // file is read afterwards, and only when it exists.
            Framework.LibraryManager.LoadFromStream(new MemoryStream(Resource.BuiltInLibrary_xml));
            if (File.Exists(MyLibraryFileName))
                Framework.LibraryManager.LoadFromFile(MyLibraryFileName);
        }

        public void SaveLibrary()
        {
            Framework.LibraryManager.SaveToFile(MyLibraryFileName);
        }

        /// <summary>
        /// Syncs the preview's displayed row and selected label cells, and the property grid, with
        /// the data grid's selection. Grid columns stand for label cells, so distinct column
        /// indices of the selected cells become the selected label cells. With nothing selected, it
        /// uses the current cell's column, or selects cell (0,0) and uses column 0.
        /// </summary>
        private void UpdateLabelSelectedCells()
        {
            previewView.LabelPreview.DisplayedRowIndex = dataGrid.RowPosition;

            List<int> selectedColIndices = new List<int>();

            if (dataGrid.SelectedCells.Count > 0)
            {
                // Select columns associates to the selected Rows/Columns inside the dataGrid.
                foreach (DataGridViewCell cell in dataGrid.SelectedCells)
                {
                    // Each column is added once, however many rows of it are selected.
                    if (selectedColIndices.IndexOf(cell.ColumnIndex) < 0)
                    {
                        selectedColIndices.Add(cell.ColumnIndex);
                    }
                }
            }
            else
            {
                // If no objects listed in the DatagridView are selected, let's insert the first column into the selected array.
                if (dataGrid.CurrentCell != null)
                {
                    selectedColIndices.Add(dataGrid.CurrentCell.ColumnIndex);
                }
                else
                {
                    // There is no current cell.
                    dataGrid[0, 0].Selected = true;
                    selectedColIndices.Add(0);
                }
            }

            previewView.LabelPreview.UpdateSelectedLabelCells(selectedColIndices);

            if (_labelTemplateAdapter != null)
                _labelTemplateAdapter.DataRowIndex = dataGrid.CurrentCellAddress.Y;

            // The Graphics object is created only to supply the screen DPI to the adapters, and
            // the using block disposes it. The combiner's adapter list is rebuilt from scratch,
            // and only DataLabelCell entries get an adapter.
            using (System.Drawing.Graphics graphics = this.CreateGraphics())
            {
                _cellAdapterCombiner.adapterList.Clear();
                List<LabelCell> selectedCells = previewView.LabelPreview.SelectedCells;
                foreach (LabelCell cell in selectedCells)
                {
                    if (cell is DataLabelCell)
                    {
                        DataLabelCellAdapter cellAdapter = new DataLabelCellAdapter(cell as DataLabelCell, graphics.DpiX, graphics.DpiY, Framework.TapeMetrics.PrintableWidth, Framework.LabelTemplate.IsVertical, false);
                        _cellAdapterCombiner.adapterList.Add(cellAdapter);
                    }
                }

                // BeginUpdate and EndUpdate bracket the reset so the property grid rebuilds once.
                // For a ModuleLabel template with a real data row, the cell image property becomes
                // read-only when LabelManager rejects the current cell address.
                rhinoProGrid.BeginUpdate();
                rhinoProGrid.ResetSelectedObject(PropertyAdapterCombiner, false);
                if (_framework.LabelTemplate.GetType() == typeof(ModuleLabel) && dataGrid.CurrentRow != null && !dataGrid.CurrentRow.IsNewRow)
                    rhinoProGrid.UpdateCellImagePropReadOnlyStatus(!Framework.LabelManager.IsValidCellAddress(dataGrid.CurrentCellAddress));

                rhinoProGrid.EndUpdate();

                rhinoProGrid.Refresh();
            }
        }

        public void UpdateWarningPanel()
        {
            // The warning count shown on the toolbar is reread by UpdateGridToolBarWarningsCount
            // rather than taken from the return value here.
            CheckForValidationErrors(dataGrid, Framework.LabelManager.IsDeviceMode);
            UpdateGridToolBarWarningsCount();
        }

        private ValidationManager CreateValidationManager()
        {
            // Device mode validates as Device, and every other case as Printer. A new manager is
            // built on each call, so it picks up the current printer, symbols and mode.
            ValidationType modeFlag = ValidationType.Device;
            if (!Framework.LabelManager.IsDeviceMode)
                modeFlag = ValidationType.Printer;

            return new ValidationManager(modeFlag, this.Framework.CommLibraryAdapter, Framework.LabelManager, Framework.CurrentPrinter, Framework.SymbolManager);
        }

        public IEnumerable<ValidationError> ValidateCellChanges()
        {
            return CreateValidationManager().Validate(null);
        }

        /// <summary>
        /// Returns -1 when the grid has no bound DataTable, which is distinct from 0 errors.
        /// Otherwise it returns the number of errors enumerated. Old grid errors and panel warnings
        /// are cleared first so results do not pile up across runs.
        /// </summary>
        public int CheckForValidationErrors(LabelDataGridView dataViewCtrl, bool deviceMode)
        {
            DataTable currentTable = (DataTable)dataViewCtrl.DataSource;
            if (currentTable == null)
                return -1;

            // Clear Existing Validation notifications
            dataViewCtrl.ClearAllErrors();

            // Clear Validation History in the Status Panel
            warningPanel.ClearAllWarnings();

            int numErrors = 0;
            foreach (ValidationError error in ValidateCellChanges())
            {
                // Cell errors mark a single grid cell, and label errors mark a whole grid row.
                // Errors in any other context are counted but shown nowhere. Several messages for
                // the same cell or row are joined with a carriage return.
                switch(error.ValidationContext)
                {
                    default:
                        break;
                    case ValidationContext.Cell:
                        {
                            // LabelIndex selects the grid row and CellIndex the grid column,
                            // because each label is a row and each label cell a column.
                            DataGridViewCell cell = dataViewCtrl.Rows[error.LabelIndex].Cells[error.CellIndex];
                            if (cell.ErrorText.Length > 0)
                            {
                                cell.ErrorText += '\r' + error.Message;                                
                            }
                            else
                            {
                                cell.ErrorText = error.Message;
                            }

                            dataViewCtrl.UpdateCellErrorText(error.CellIndex, error.LabelIndex);

                            // The warning's Point is (column, row): the reverse of the (row, col)
                            // Point from CalcCurrentCellAddressAfterInsert. Label-level warnings
                            // use -1 as the column.
                            warningPanel.AddWarning(error.Message, Strings.sDataGridWarningsTypeCell, new Point(error.CellIndex, error.LabelIndex));
                        }
                        break;
                    case ValidationContext.Label:
                        {
                            DataGridViewRow row = dataViewCtrl.Rows[error.LabelIndex];
                            if (row.ErrorText.Length > 0)
                            {
                                row.ErrorText += '\r' + error.Message;
                            }
                            else
                            {
                                row.ErrorText = error.Message;
                            }

                            dataViewCtrl.UpdateRowErrorText(error.LabelIndex);

                            warningPanel.AddWarning(error.Message, Strings.sDataGridWarningsTypeLabel, new Point(-1, error.LabelIndex));
                        }
                        break;
                }

                ++numErrors;
            }
            return numErrors;
        }

        /// <summary>
        /// Keeps the toolbar in step with edits made in the property grid. Values are read back
        /// from LabelTemplate rather than from the event. A device font shows its Type name as the
        /// font and its Size as the size. A TapeWidth change is stored as the last-used width.
        /// </summary>
        public void OnRhinoProGridPropertyChanged(object sender, VisualHint.SmartPropertyGrid.PropertyChangedEventArgs e)
        {
            PropertyEnumerator pr_enum = e.PropertyEnum;
            if (pr_enum.Property.Name == "Font")
            {
                Font font = Framework.LabelTemplate.Font;
                SetToolbarSelectedFont(font.Name);
                SetToolbarSelectedFontSize(font.SizeInPoints.ToString());
                UpdateToolbarFontStyles();
            }
            else if (pr_enum.Property.Name == "DeviceFont")
            {
                DeviceFont df = Framework.LabelTemplate.DeviceFont;
                SetToolbarSelectedFont(df.Type.ToString());
                SetToolbarSelectedFontSize(df.Size.ToString());
                UpdateToolbarFontStyles();
            }
            else if (pr_enum.Property.Name == "TapeWidth")
            {
                Preferences.Instance.LastUsedTapeWidth = Framework.LabelTemplate.TapeWidth;
            }
        }
        public void OnRhinoProGridPropertyCreatedEvent(object sender, PropertyCreatedEventArgs e)
        {

        }

        /// <summary>
        /// Refreshes the adapter's property attributes, then re-sets the same selected object so
        /// the property grid rebuilds its rows. Does nothing when no label adapter exists.
        /// </summary>
        public void UpdateLabelAdapterAttributes()
        {
            if (_labelTemplateAdapter != null)
            {
                _labelTemplateAdapter.UpdatePropertyAttributes();
                rhinoProGrid.ResetSelectedObject(rhinoProGrid.SelectedObject);
            }
        }

        private void OnPreviewTabChanged(Notification n)
        {
            // UserData must be a Dictionary<string, object> whose "DeviceMode" entry is a bool. A
            // notification without that key is ignored.
            if (n.UserData != null && ((Dictionary<string, object>)n.UserData).ContainsKey("DeviceMode"))
            {
                PreviewModeChanged((bool)((Dictionary<string, object>)n.UserData)["DeviceMode"]);
            }
        }

        /// <summary>
        /// Closes any open tooltip before showing this one over splitContainer3.Panel1 for the
        /// given number of milliseconds.
        /// </summary>
        private void ShowDataGridToolTip(string msg, int ticks)
        {
            CloseToolTip();
            Point point = dataGrid.GetDataGridToolTipLocation();

            previewClickWarning.Show(msg, splitContainer3.Panel1, point.X, point.Y, ticks);
        }

        /// <summary>
        /// Only hides the tooltip when it is active and a host control was recorded. The host is
        /// then cleared so the next call does nothing.
        /// </summary>
        private void CloseToolTip()
        {
            if (previewClickWarning.Active)
            {
                if (_hostCtrl != null)
                {
                    previewClickWarning.Hide(_hostCtrl);
                    _hostCtrl = null;
                }
            }
        }

        private void OnPreviewMouseClick(Notification n)
        {
            // The post-decrement tests the old value, so a counter starting at 2 shows the warning
            // on three clicks (2, 1, 0) and returns from then on. It keeps decreasing with every
            // later click.
            if (_showToolTipCounter-- < 0)
                return;

            {
                // Recording the host lets CloseToolTip hide this warning when the mouse leaves the
                // preview.
                _hostCtrl = splitContainer3.Panel1;
                Point point = dataGrid.GetDataGridToolTipLocation();

                previewClickWarning.Show(Strings.sPreviewClickWarning, _hostCtrl, point.X, point.Y, 6500);
            }
        }

        private void OnPreviewMouseLeave(Notification n)
        {
            CloseToolTip();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // One renderer instance is shared by both toolbars.
            ToolStripRenderer renderer = RhinoUtils.GetToolbarRenderer();
            MainToolBar.Renderer = renderer;
            RhinoToolBar.Renderer = renderer;

            RestoreLastUsedPrinter();

            UpdateLayout();

            dataGrid.Select();

            // The buy-labels menu item is shown only when the current culture is LCID 1033, which
            // is English (United States).
            miHelpBuyLabels.Visible = (Application.CurrentCulture.LCID == 1033);

            // The splitter handlers are attached only after the initial UpdateLayout, so the
            // layout's own splitter placement is not saved as a user preference.
            splitContainer1.SplitterMoved += new SplitterEventHandler(this.SplitContainer1_SplitterMoved);
            splitContainer2.SplitterMoved += new SplitterEventHandler(this.splitContainer2_SplitterMoved);

            SplashScreenForm.HideSplash();
        }

        private void OpenLabelWithException(string filename)
        {
            try
            {
                // Any exception from opening is shown to the user as a message box and then
                // swallowed.
                OpenLabel(filename);
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Returns false after showing the error so callers can fall back to a Save As dialog.
        /// </summary>
        private bool SaveLabelWithException(string filename)
        {
            try
            {
                SaveLabel(filename);
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowError(ex.Message);
                return false;
            }
            return true;
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            // Runs once the window has a handle, since the handle is passed in as an integer.
            EReg.Startup(this.Handle.ToInt32(), "RHINO");

            // Startup precedence: a command-line file wins, then the create-label wizard if
            // enabled, then the most recent file if enabled.
            if (CommandFileName != string.Empty)
            {
                OpenLabelWithException(CommandFileName);
            }
            else if (Preferences.Instance.ShowStartupDialog)
            {
                StartCreateLabelWizard();
            }
            else if (Preferences.Instance.StartWithLastSaved)
            {
                string filename = Preferences.Instance.GetRecentFileName(0);
                if (filename != null && filename != string.Empty)
                {
                    OpenLabelWithException(filename);
                }
            }

            this.rhinoProGrid.EnableDropDownOnSelect = true;
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            //save position & size
            SaveFormSettings();
            Preferences.Instance.Save();

            //save symbols
            SaveSymbols();
        }

        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 always moves focus to the property grid. F2 only moves focus to the data grid
            // when the grid is unfocused, so F2 inside the grid stays unhandled here.
            if (e.KeyCode == Keys.F5)
            {
                rhinoProGrid.Select();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.F2)
            {
                if (!dataGrid.Focused)
                {
                    dataGrid.Select();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Opens in the last-used folder and remembers the chosen folder. Returns string.Empty when
        /// the dialog is cancelled.
        /// </summary>
        private string ShowSaveAsDialog()
        {
            saveFileDialog.InitialDirectory = Preferences.Instance.LastUsedHomeFolder;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                Preferences.Instance.LastUsedHomeFolder = Path.GetDirectoryName(saveFileDialog.FileName);
                return saveFileDialog.FileName;
            }
            return string.Empty;
        }
        /// <summary>
        /// Returns true when the caller may go on, either because the label was saved or because
        /// changes were discarded. Returns false to abort. The open edit is ended first so Modified
        /// includes the typed text. Answering Yes saves to FileName; if there is no name or that
        /// save fails, Save As is offered, and cancelling it aborts.
        /// </summary>
        private bool SaveLabelWithAsking()
        {
            if (dataGrid.IsCurrentCellInEditMode)
            {
                dataGrid.EndEdit();
            }
            if (Modified)
            {
                DialogResult res = MessageBoxHelper.ShowYesNoCancel(Strings.SaveModifiedLabel);
                if (res == DialogResult.Cancel)
                    return false;
                else if (res == DialogResult.No)
                    return true;

                if (FileName != string.Empty && SaveLabelWithException(FileName))
                    return true;

                string filename = ShowSaveAsDialog();
                if (filename == string.Empty)
                    return false;

                return SaveLabelWithException(filename);
            }
            return true;
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is cancelled exactly when the user cancels the prompt or a needed save does
            // not happen.
            e.Cancel = !SaveLabelWithAsking();
        }

        #region Main Menu Event Handlers
        private void splitContainer2_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Vertical and horizontal templates keep separate splitter positions. Moves made while
            // the layout is being applied are ignored.
            if (_inUpdateLayout)
                return;
            if (Framework.LabelTemplate.IsVertical)
                Preferences.Instance.MainFormSplitter2PosVert = splitContainer2.SplitterDistance;
            else
                Preferences.Instance.MainFormSplitter2PosHorz = splitContainer2.SplitterDistance;
        }

        private void SplitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (_inUpdateLayout)
                return;
            if (Framework.LabelTemplate.IsVertical)
                Preferences.Instance.MainFormSplitter1PosVert = splitContainer1.SplitterDistance;
            else
                Preferences.Instance.MainFormSplitter1PosHorz = splitContainer1.SplitterDistance;
        }

        private void miFileNew_Click(object sender, EventArgs e)
        {
            if (!SaveLabelWithAsking()) return;

            using (NewLabelForm nlf = new NewLabelForm())
            {
                // The dialog starts with the current label's type preselected.
                nlf.LabelType = Framework.LabelTemplate.GetType();
                if (nlf.ShowDialog() == DialogResult.OK)
                {
                    CreateNewLabel(nlf.LabelType, true);
                }
            }
        }

        private void miFileNewFromCurrent_Click(object sender, EventArgs e)
        {
            if (!SaveLabelWithAsking()) return;
            NewLabelFromCurrent();
        }

        private void miFileConvertLabel_Click(object sender, EventArgs e)
        {
            if (!SaveLabelWithAsking()) return;
            using (NewLabelForm nlf = new NewLabelForm())
            {
                nlf.Text = Strings.ConvertLabel;
                nlf.LabelType = Framework.LabelTemplate.GetType();
                // The same dialog is reused for conversion, with NewLabel cleared and a different
                // title.
                nlf.NewLabel = false;
                if (nlf.ShowDialog() == DialogResult.OK)
                {
                    ConvertLabel(nlf.LabelType);
                }
            }
        }

        private void miFileOpen_Click(object sender, EventArgs e)
        {
            if (!SaveLabelWithAsking()) return;

            openFileDialog.InitialDirectory = Preferences.Instance.LastUsedHomeFolder;
            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;

            Preferences.Instance.LastUsedHomeFolder = Path.GetDirectoryName(openFileDialog.FileName);

            OpenLabelWithException(openFileDialog.FileName);
        }

        private void miFileOpenRecent_Click(object sender, EventArgs e)
        {
            if (!SaveLabelWithAsking()) return;

            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;

            // Each recent-file menu item keeps its file path in Tag.
            OpenLabelWithException(tsmi.Tag.ToString());
        }

        private void miFileSave_Click(object sender, EventArgs e)
        {
            if (dataGrid.IsCurrentCellInEditMode)
            {
                dataGrid.EndEdit();
            }
            // Saves to the current file when it has a name. If there is none, or the save failed
            // after its error was shown, it falls through to Save As.
            if (FileName != string.Empty && SaveLabelWithException(FileName))
                return;

            string filename = ShowSaveAsDialog();
            if (filename == string.Empty)
                return;

            SaveLabelWithException(filename);
        }

        private void miFileSaveAs_Click(object sender, EventArgs e)
        {
            if (dataGrid.IsCurrentCellInEditMode)
            {
                dataGrid.EndEdit();
            }
            string filename = ShowSaveAsDialog();
            if (filename == string.Empty)
                return;

            SaveLabelWithException(filename);
        }
        private void miFileChangePrinter_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            // Printer menu items are looked up by the printer name. The previous printer's check
            // mark is cleared only if its item is found.
            ToolStripMenuItem last_item = miFilePrinters.DropDownItems[Framework.CurrentPrinterName] as ToolStripMenuItem;
            if (last_item != null)
                last_item.Checked = false;

            Framework.CurrentPrinterName = item.Text;
            item.Checked = true;
            Preferences.Instance.LastUsedPrinter = item.Text;

            // The preview is repainted and the property attributes refreshed after the switch, so
            // both reflect the newly selected printer.
            RepaintPreview();
            UpdateLabelAdapterAttributes();
        }

        private void miFilePrint_Click(object sender, EventArgs e)
        {
            if (dataGrid.IsCurrentCellInEditMode)
            {
                dataGrid.EndEdit();
            }

            // Printing with no data rows is refused before the dialog opens.
            if (Framework.LabelData.RowsCount == 0)
            {
                MessageBoxHelper.ShowError(Strings.sNoLabelToPrintError);
                return;
            }

            PrintForm pf = new PrintForm(Framework, dataGrid);

            if (pf.ShowDialog() == DialogResult.OK)
            {
                Framework.Print(pf.PrintParams, this.Text);
            }
        }
        /// <summary>
        /// Prints one copy straight away, with no dialog. Whole selected rows each become a
        /// single-row range (i, i). Without them, each distinct row of the selected cells becomes a
        /// range, in selection order.
        /// </summary>
        private void tbPrint_Click(object sender, EventArgs e)
        {
            if (dataGrid.IsCurrentCellInEditMode)
            {
                dataGrid.EndEdit();
            }

            if (Framework.LabelData.RowsCount == 0)
            {
                MessageBoxHelper.ShowError(Strings.sNoLabelToPrintError);
                return;
            }

            LabelDataGridView ldgv = this.dataGrid;

            List<Pair<int>> rows = new List<Pair<int>>();

            if (ldgv.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow row in ldgv.SelectedRows)
                {
                    rows.Add(new Pair<int>(row.Index, row.Index));
                }
            }
            else
            {
                List<int> selected = new List<int>();
                foreach (DataGridViewCell cell in ldgv.SelectedCells)
                {
                    if (selected.IndexOf(cell.RowIndex) < 0)
                    {
                        selected.Add(cell.RowIndex);
                        rows.Add(new Pair<int>(cell.RowIndex, cell.RowIndex));
                    }
                }
            }

            RhinoFramework.PrintParams prm = new RhinoFramework.PrintParams();

            prm.Copies = 1;
            prm.PrintRange = rows;

            Framework.Print(prm, this.Text);
        }

        /// <summary>
        /// Imports CSV data at the cursor as one undoable step: the undo action is created before
        /// any change and finalized afterwards. CellEndEdit is unhooked while the cells are pasted
        /// and rehooked in finally. An IOException becomes an error message; other exceptions leave
        /// the method before FinalizeAction.
        /// </summary>
        private void miFileImport_Click(object sender, EventArgs e)
        {
            if (dataGrid.IsCurrentCellInEditMode)
            {
                dataGrid.EndEdit();
            }

            ImportDataForm ief = new ImportDataForm();
            if (ief.ShowDialog() != DialogResult.OK)
                return;

            SimpleModificationAction uact = new SimpleModificationAction(Framework.LabelManager, dataGrid, UndoManager.CurrentUndoAction);

            dataGrid.CellEndEdit -= new DataGridViewCellEventHandler(this.dataGrid_CellEndEdit);
            try
            {
                try
                {
                    List<List<string>> data;
                    using (CsvReader reader = new CsvReader(ief.Filename, null, ief.Separator))
                    {
                        data = reader.Read();
                    }

                    List<string> sequence = new List<string>();

                    if (data.Count > 0)
                    {
                        // Rows are flattened into one sequence, optionally skipping the header
                        // row. Example: two CSV rows of 3 fields give 6 strings, which are placed
                        // row by row from the cursor, so the grid's column count decides the
                        // layout, not the CSV.
                        for (int i = ief.SkipFirstRow ? 1 : 0; i < data.Count; ++i)
                        {
                            List<string> row = data[i];
                            foreach (string col in row)
                            {
                                sequence.Add(col);
                            }
                        }
                    }

                    // Clearing happens inside the same undo action, so an undo restores the
                    // cleared data too.
                    if (ief.ClearData)
                    {
                        Framework.LabelData.Clear();
                    }

                    if (sequence.Count > 0)
                    {
                        PasteAsObjects(sequence);
                    }
                }
                catch (IOException)
                {
                    MessageBoxHelper.ShowError(string.Format(Strings.sImportIOError, ief.Filename));
                }
            }
            finally
            {
                dataGrid.CellEndEdit += new DataGridViewCellEventHandler(this.dataGrid_CellEndEdit);
            }

            FinalizeAction(uact, true);
        }

        /// <summary>
        /// Remembers the export folder separately from the label folder. The whole LabelData set is
        /// written to the chosen file.
        /// </summary>
        private void miFileExport_Click(object sender, EventArgs e)
        {
            if (dataGrid.IsCurrentCellInEditMode)
            {
                dataGrid.EndEdit();
            }

            exportDataDialog.InitialDirectory = Preferences.Instance.LastUsedExportFolder;
            if (exportDataDialog.ShowDialog() != DialogResult.OK)
                return;

            Preferences.Instance.LastUsedExportFolder = Path.GetDirectoryName(exportDataDialog.FileName);

            // export data
            ExportManager mgr = new ExportManager();
            mgr.LabelData = Framework.LabelData;
            mgr.ExportToFile(exportDataDialog.FileName);
        }

        private void miFileExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        internal bool CanPaste()
        {
            // Paste is possible when the clipboard holds this application's cell format or any
            // text.
            if (!Clipboard.ContainsData(RhinoData.Name) && !Clipboard.ContainsText())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// During a cell edit, the editor's own undo history is used rather than the document-level
        /// UndoManager. CanRedo follows the same rule.
        /// </summary>
        internal bool CanUndo()
        {
            if (dataGrid.IsCurrentCellInEditMode)
            {
                LabelDataEditor editor = dataGrid.EditingControl as LabelDataEditor;
                return editor.CanUndo;
            }

            return UndoManager.CanUndo;
        }
        internal bool CanRedo()
        {
            if (dataGrid.IsCurrentCellInEditMode)
            {
                LabelDataEditor editor = dataGrid.EditingControl as LabelDataEditor;
                return editor.CanRedo;
            }

            return UndoManager.CanRedo;
        }

        #region Edit Menu Event Handlers
        /// <summary>
        /// Menu item states are recomputed each time the Edit menu opens. Cut is enabled exactly
        /// when Copy is.
        /// </summary>
        private void EditMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            miEditUndo.Enabled = CanUndo();
            miEditRedo.Enabled = CanRedo();
            miEditCut.Enabled = dataGrid.CanCopy();
            miEditCopy.Enabled = miEditCut.Enabled;
            miEditPaste.Enabled = CanPaste();
            miEditDeleteDataRow.Enabled = dataGrid.CanDeleteRow();
        }
        private void miEditUndo_Click(object sender, EventArgs e)
        {
            // During a cell edit, only the editor's text is undone, and the method returns without
            // refreshing the status bar or warnings.
            if (dataGrid.IsCurrentCellInEditMode)
            {
                LabelDataEditor editor = dataGrid.EditingControl as LabelDataEditor;
                editor.Undo();
                return;
            }
            else
            {
                // CurrentCellChanged is unhooked and repaint suspended while UndoManager rewrites
                // the data. The finally block restores both even if the undo throws.
                dataGrid.CurrentCellChanged -= new EventHandler(dataGrid_CurrentCellChanged);
                SuspendRepaint();
                try
                {
                    UndoManager.Undo();
                }
                finally
                {
                    UpdateControls();
                    ResumeRepaint();
                    dataGrid.CurrentCellChanged += new EventHandler(dataGrid_CurrentCellChanged);
                }
            }

            // Validation and the status bar are refreshed after the undo, because the restored
            // data may add or remove errors.
            UpdateStatusBar();
            UpdateWarningPanel();
        }

        private void miEditRedo_Click(object sender, EventArgs e)
        {
            // Mirrors miEditUndo_Click: an editor-level redo during a cell edit, otherwise a
            // document redo with the handler unhooked and repaint suspended.
            if (dataGrid.IsCurrentCellInEditMode)
            {
                LabelDataEditor editor = dataGrid.EditingControl as LabelDataEditor;
                editor.Redo();
                return;
            }
            else
            {
                dataGrid.CurrentCellChanged -= new EventHandler(dataGrid_CurrentCellChanged);
                SuspendRepaint();
                try
                {
                    UndoManager.Redo();
                }
                finally
                {
                    UpdateControls();
                    ResumeRepaint();
                    dataGrid.CurrentCellChanged += new EventHandler(dataGrid_CurrentCellChanged);
                }
            }

            UpdateStatusBar();
            UpdateWarningPanel();
        }

        private void miEditCut_Click(object sender, EventArgs e)
        {
            // The undo action is taken before copying and clearing, so undoing a cut restores the
            // cleared cells.
            SimpleModificationAction uact = new SimpleModificationAction(Framework.LabelManager, dataGrid, UndoManager.CurrentUndoAction);
            CopyCommon();
            dataGrid.ClearSelected();
            FinalizeAction(uact, true);
        }

        private void miEditCopy_Click(object sender, EventArgs e)
        {
            CopyCommon();
        }
        #endregion // Edit Menu Event Handlers
        #endregion // Main Menu Event Handlers
    }
}
