/*
 * Builds and resets the main window's label state (new label, wizard, conversion, open, save),
 * keeps the data grid, property grid, toolbars, status bar and preview in step with the
 * framework's current label template, and lays out the split panes. Entry points such as
 * CreateNewLabel, ConvertLabel and OpenLabel change the template through Framework, reset
 * _fileName, _modified and the undo manager, then call UpdateLayout and UpdateControls, which fans
 * out to the smaller Update* methods. Property-change notifications come in pairs: the before
 * handler snapshots an undo action and detaches the grid's CurrentCellChanged handler, and the
 * after handler records the action and reattaches it. WndProc passes clipboard-chain messages
 * along the viewer chain and opens a file whose name another process leaves in shared memory.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.IO;

using DYMO.Common;
using DYMO.RhinoPro;
using DYMO.RhinoPro.SDK;
using DYMO.RhinoPro.Wizard;

 
namespace DYMO.RhinoPro
{
	public partial class MainForm : Form
	{
		#region Private methods
		/// <summary>
		/// Each type test is an exact typeof comparison, so a subclass of a listed label type gets
		/// none of these defaults except the font. Lengths come from RhinoDefaults in the user's
		/// units and are stored in twips through Tools.UnitsToTwips.
		/// </summary>
		private void SetDefaultParametersForNewLabel(Type labelType, LabelTemplate template)
		{
            // Read once so every branch converts with the same unit setting.
            MeasureUnits units = Preferences.Instance.Units;

            if (labelType == typeof(PatchPanelLabel))
            {
                ((MultiCellLabel)(PatchPanelLabel)template).CellLength = Tools.UnitsToTwips(RhinoDefaults.GetDefaultPPanelPortLength(units), units);

                ((MultiCellLabel)(PatchPanelLabel)template).CellCount = 6;

                ((MultiCellLabel)(PatchPanelLabel)template).HasCellSeparator = false;
            }
            else if (labelType == typeof(ModuleLabel))
            {
                // A ModuleLabel gets a default cell length, a factor of 1 for every entry in
                // Factors, and no cell separator.
                ModuleLabel label = template as ModuleLabel;

                ((MultiCellLabel)label).CellLength = Tools.UnitsToTwips(RhinoDefaults.GetDefaultModuleFuseLength(units), units); ;

                // Loops up to Factors.Count, so a label with no factors keeps only the cell length
                // and separator settings.
                for (int i = 0; i < label.Factors.Count; ++i)
                {
                    label.Factors.FactorsLength[i] = 1;
                }

                ((MultiCellLabel)label).HasCellSeparator = false;
            }
            else if (labelType == typeof(TerminalBlockLabel))
            {
                ((MultiCellLabel)(TerminalBlockLabel)template).CellLength = Tools.UnitsToTwips(RhinoDefaults.GetDefaultTerminalBlockPortLength(units), units);

                ((MultiCellLabel)(TerminalBlockLabel)template).CellCount = 8;

                ((MultiCellLabel)(TerminalBlockLabel)template).HasCellSeparator = false;
            }
            else if (labelType == typeof(FixedLabel))
            {
                ((OneCellLabel)(FixedLabel)template).FixedLabelLength = Tools.UnitsToTwips(RhinoDefaults.GetDefaultLength(units), units);
            }
            else if (labelType == typeof(VerticalLabel))
            {
                ((OneCellLabel)(VerticalLabel)template).FixedLabelLength = Tools.UnitsToTwips(RhinoDefaults.GetDefaultLength(units), units);
            }
            else if (labelType == typeof(SelfLaminatedLabel))
            {
                ((OneCellLabel)(SelfLaminatedLabel)template).FixedLabelLength = Tools.UnitsToTwips(RhinoDefaults.GetDefaultLength(units), units);
            }
            else if (labelType == typeof(FlagLabel))
            {
                ((FlagLabel)template).FixedCellLength = Tools.UnitsToTwips(RhinoDefaults.GetDefaultFlagLength(units), units);
            }
            else if (labelType == typeof(WrapHorizontalLabel))
            {
                ((OneCellLabel)(WrapHorizontalLabel)template).FixedLabelLength = Tools.UnitsToTwips(RhinoDefaults.GetDefaultLength(units), units);
            }
            else if (labelType == typeof(WrapVerticalLabel))
            {
                // Culture LCID 1033 gets a default wire gauge id, every other culture a default
                // cable diameter; only one of the two is set.
                if (Application.CurrentCulture.LCID == 1033)
                    ((WrapVerticalLabel)template).WireGaugeId = "CATX";
                else
                    ((WrapVerticalLabel)template).CableDiameter = Tools.UnitsToTwips(RhinoDefaults.GetDefaultCableDiameter(units), units);
            }

            // Applied to every label type, including types that match no branch above.
            template.Font = Preferences.Instance.DefaultFont;
		}

        /// <summary>
        /// Same as CreateNewLabel(labelType, true): the new label is shown at once.
        /// </summary>
        public void CreateNewLabel(Type labelType)
        {
            CreateNewLabel(labelType, true);
        }

        /// <summary>
        /// With repaint false, nothing is suspended or refreshed, and the caller must run
        /// UpdateLayout, UpdateControls and UpdateLabelSelectedCells itself, as
        /// StartCreateLabelWizard does.
        /// </summary>
        public void CreateNewLabel(Type labelType, bool repaint)
        {
            if (repaint)
            {
                // Repainting stays off until the finally block, so the half-built label is never
                // drawn.
                this.SuspendRepaint();
            }

            try
            {         
                // Replaces Framework.LabelTemplate; every later step in this block works on the
                // new template.
                this.Framework.NewLabel(labelType);
                // An empty name marks the label as unsaved; UpdateCaption shows it as untitled.
                this._fileName = "";
                this._modified = false;
                this._undoManager.Clear();
                // A SelfLaminatedLabel keeps the tape width NewLabel gave it; every other type
                // starts at the last width the user chose.
                if (labelType != typeof(SelfLaminatedLabel))
                    this.Framework.LabelTemplate.TapeWidth = Preferences.Instance.LastUsedTapeWidth;
                // A width the current printer has no tape of is mapped to one it has, as a
                // printer change maps it.
                this.Framework.CurrentPrinterName = this.Framework.CurrentPrinterName;
                // Runs after the tape width and printer are set, so these defaults are the last
                // values written before the controls are refreshed.
                this.SetDefaultParametersForNewLabel(labelType, this.Framework.LabelTemplate);

                if (repaint)
                {
                    this.UpdateLayout();
                    this.UpdateControls();
                    this.UpdateLabelSelectedCells();

                    // Gives the grid keyboard focus so typing goes straight into the label data.
                    this.dataGrid.Select();
                }
            }
            finally
            {
                // Runs even when NewLabel or the defaults throw, so a failed creation does not
                // leave repainting suspended.
                if (repaint)
                {
                    this.ResumeRepaint();
                }
            }
        }

        /// <summary>
        /// Disposes and clears both the top and bottom image of every DataLabelCell that has
        /// graphics, leaving each slot as a null image of zero size. ConvertLabel calls it only
        /// when the target type is SelfLaminatedLabel.
        /// </summary>
        private void DiscardUnsupportedGraphics()
        {
            foreach (LabelCell cell in  Framework.LabelTemplate.AllCells)
                if ((cell is DataLabelCell)&&(cell.HasGraphics))
                {
                    DataLabelCell dataCell = cell as DataLabelCell;

                    // Each slot is checked on its own, so a cell with only one image loses that
                    // one and the empty slot is left as it is.
                    if (dataCell.BottomGraphic.Image != null)
                    {
                        dataCell.BottomGraphic.Image.Dispose();
                        // A fresh empty GraphicInfo replaces the old one, so the cell no longer
                        // holds the disposed image.
                        dataCell.BottomGraphic = new LabelCell.GraphicInfo(null, new SizeF(0, 0));
                    }

                    if (dataCell.TopGraphic.Image != null)
                    {
                        dataCell.TopGraphic.Image.Dispose();
                        dataCell.TopGraphic = new LabelCell.GraphicInfo(null, new SizeF(0, 0));
                    }
                }
        }

        /// <summary>
        /// Converts the current label to another type while keeping its data, then treats the
        /// result as a new unsaved document with an empty undo history.
        /// </summary>
        public void ConvertLabel(Type labelType)
        {
            this.SuspendRepaint();
            try
            {
                // Captured before conversion so the pane layout is rebuilt only when the
                // orientation actually changes.
                bool vertical = this.Framework.LabelTemplate.IsVertical;
                this.Framework.ConvertLabel(labelType);
                this._fileName = "";
                this._modified = false;
                if (labelType == typeof(SelfLaminatedLabel))
                    DiscardUnsupportedGraphics();
                // Cleared after the graphics are discarded, so undo cannot bring back a state from
                // before the conversion.
                this._undoManager.Clear();


                if (vertical != this.Framework.LabelTemplate.IsVertical)
                {
                    this.UpdateLayout();
                }

                this.UpdateControls();
                // When the grid has no current cell, its top-left cell is selected so later
                // selection updates have a cell to work from.
                if (this.dataGrid.CurrentCell == null)
                {
                    this.dataGrid.CurrentCell = this.dataGrid[0, 0];
                }
                this.UpdateLabelSelectedCells();

                this.dataGrid.Select();
            }
            finally
            {
                this.ResumeRepaint();
            }
        }

        /// <summary>
        /// Starts a new document that keeps the current template and clears only its data; the
        /// layout is not rebuilt because the label type and orientation stay the same.
        /// </summary>
        public void NewLabelFromCurrent()
        {
            this.Framework.LabelData.Clear();
            this._fileName = "";
            this._modified = false;
            this._undoManager.Clear();

            this.UpdateControls();
            if (this.dataGrid.CurrentCell == null)
            {
                this.dataGrid.CurrentCell = this.dataGrid[0, 0];
            }
            this.UpdateLabelSelectedCells();

            this.dataGrid.Select();
        }

        /// <summary>
        /// If loading throws, the file is removed from the recent-files list and the menu is
        /// refreshed before the exception is passed on; the form's file name, modified flag and
        /// undo history are left unchanged.
        /// </summary>
        public void OpenLabel(string fileName)
        {
            try
            {
                this.Framework.LoadLabelFile(fileName);
            }
            catch
            {
                Preferences.Instance.RemoveRecentFileEntry(fileName);
                this.UpdateRecentFilesMenu();
                throw;
            }

            // Reached only after a successful load.
            this._fileName = fileName;
            this._modified = false;

            // Moves the file to the top of the recent list so the menu built on the next line
            // shows it first.
            Preferences.Instance.PushRecentOpenedToTop(fileName);

            this.UpdateRecentFilesMenu();
            this.UndoManager.Clear();
            // The repaint is suspended only around the layout and control refresh.
            this.SuspendRepaint();

            this.UpdateLayout();
            this.UpdateControls();
            this.UpdateLabelSelectedCells();

            this.ResumeRepaint();

            this.dataGrid.Select();
        }
        
        /// <summary>
        /// If SaveLabelFile throws, none of the lines after it run, so the document keeps its old
        /// name and stays marked as modified.
        /// </summary>
        public void SaveLabel(string fileName)
        {
            this.Framework.SaveLabelFile(fileName);

            this._fileName = fileName;
            this._modified = false;
            // The saved name goes into the recent list, the caption shows it, and the undo history
            // is cleared.
            Preferences.Instance.AddIntoRecentFilesList(fileName);
            this.UpdateRecentFilesMenu();
            this.UpdateCaption();
            this.UndoManager.Clear();
            this.UpdateToolBarUndoButton();
        }
        
        /// <summary>
        /// Returns without changes when the wizard is cancelled or gives no pages. The new label is
        /// created without repainting; the wizard's settings are applied to it and then a single
        /// layout and control refresh shows the result.
        /// </summary>
        public void StartCreateLabelWizard()
        {
            StartUpWizard wiz = new StartUpWizard();
            if (wiz.ShowDialog() != DialogResult.OK)
                return;

            WizardPageCollection pages = wiz.PageCollection;
            if (pages == null)
                return;

            this.CreateNewLabel(pages.GetLabelType(), false);

            LabelTemplate labelTemplate = this.Framework.LabelTemplate;
            // The label counts as modified only when the wizard reports that it changed parameters
            // from the defaults.
            this._modified = pages.UpdateLabelParameters(labelTemplate);
            
            // The wizard also decides whether the label starts in device preview mode.
            this.Framework.LabelManager.IsDeviceMode = pages.DownlodableLabels();
            
            this.UpdateLayout();
            this.UpdateControls();
            this.UpdateLabelSelectedCells();
            this.dataGrid.Select();
        }       
        
        /// <summary>
        /// Binds the grid to the framework's data table only when it is a different table, and then
        /// clears the grid's current cell; UpdateControls restores the cell it saved beforehand.
        /// Module labels also get their per-cell view refreshed on every call.
        /// </summary>
        public void UpdateDataSource()
        {
            if ((this.Framework.LabelData.DataTable != null) &&
                (!this.Framework.LabelData.DataTable.Equals(this.dataGrid.LabelDataSource)))
            {
                this.dataGrid.LabelDataSource = this.Framework.LabelData.DataTable;
                this.dataGrid.CurrentCell = null;
            }
            if (this.Framework.LabelTemplate is ModuleLabel)
                dataGrid.UpdateDataViewCellsForModuleLabel(Framework.LabelTemplate as ModuleLabel);
        }

        /// <summary>
        /// Full refresh after a template or data change. The grid's current cell is saved, the data
        /// source is rebound, and the cell is put back within the new grid bounds before the
        /// toolbars, property grid and preview are redrawn.
        /// </summary>
        public void UpdateControls()
        {
            // The property adapter is rebuilt first, so the property grid reset below shows the
            // current template.
            this.CreateNewAdapter(this._framework.LabelTemplate);

            // Saved before UpdateDataSource, which may set the grid's current cell to null.
            Point currentDataGridCell = this.dataGrid.CurrentCellAddress;
            this.UpdateDataSource();

            // Clamped to the last column or row. For example, a saved column 5 in a grid that now
            // has 3 columns becomes column 2, and an empty grid gives -1, which skips the restore
            // below.
            if (currentDataGridCell.X >= this.dataGrid.ColumnCount)
            {
                currentDataGridCell.X = this.dataGrid.ColumnCount - 1;
            }
            if (currentDataGridCell.Y >= this.dataGrid.RowCount)
            {
                currentDataGridCell.Y = this.dataGrid.RowCount - 1;
            }
            // A negative coordinate means there is no cell to restore, so the grid is left without
            // a current cell.
            if (currentDataGridCell.X >= 0 && currentDataGridCell.Y >= 0)
            {
                this.dataGrid.CurrentCell = this.dataGrid[currentDataGridCell.X, currentDataGridCell.Y];
            }

            // Sorting is turned off on every column, so rows always stay in the order of the
            // underlying data table.
            foreach (DataGridViewColumn column in this.dataGrid.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable; 
            }

            this.UpdateLabelSelectedCells();

            this.RepaintPreview();
            this.UpdateCaption();
            this.rhinoProGrid.ResetSelectedObject(this._propertyAdapterCombiner);
            this.UpdateStatusBar();
            this.UpdateWarningPanel();
            this.UpdateToolBarUndoButton();

            this.UpdateToolbarFontList();
            this.UpdateToolbarFontSizesList();
            this.UpdateToolbarFontStyles();
            this.UpdateToolbarZoomList();
            this.UpdateRhinoToolBar();
        }

        /// <summary>
        /// Acts only when the mode actually changes, and marks the document modified. Device mode
        /// and screen mode use different font lists, sizes and styles, so the toolbars are rebuilt
        /// along with the preview, status bar and warnings.
        /// </summary>
        public void PreviewModeChanged(bool deviceMode)
        {
            if (this._framework.LabelManager.IsDeviceMode != deviceMode)
            {
                this._modified = true;
                this._framework.LabelManager.IsDeviceMode = deviceMode;
                this.RepaintPreview();
                this.UpdateLabelAdapterAttributes();
                this.UpdateStatusBar();
                this.UpdateWarningPanel();
                this.UpdateToolbarFontList();
                this.UpdateToolbarFontSizesList();
                this.UpdateToolbarFontStyles();
                this.UpdateToolbarZoomList();
            }
        }

        /// <summary>
        /// Common tail of an edit: marks the document modified, adds the action to the undo history
        /// when one is given, and optionally redraws the selection and preview. A null action still
        /// marks the document modified.
        /// </summary>
        public void FinalizeAction(SimpleModificationAction action, bool repaint)
        {
            this._modified = true;
            if (action != null)
            {
                action.AddToUndoManager(this.UndoManager);
            }
            if (repaint)
            {
                this.UpdateLabelSelectedCells();
                this.RepaintPreview();
            }
            this.UpdateStatusBar();
            this.UpdateWarningPanel();
        }

        /// <summary>
        /// Copies the zoom and units from preferences to both rulers. Invalidate followed by Update
        /// repaints them immediately instead of waiting for the next paint message.
        /// </summary>
        public void UpdateZoomRulers()
        {
            this.previewView.HorizRuler.Zoom = Preferences.Instance.Zoom;
            this.previewView.VertRuler.Zoom = Preferences.Instance.Zoom;
            this.previewView.HorizRuler.Units = Preferences.Instance.Units;
            this.previewView.VertRuler.Units = Preferences.Instance.Units;
            this.previewView.HorizRuler.Invalidate();
            this.previewView.HorizRuler.Update();
            this.previewView.VertRuler.Invalidate();
            this.previewView.VertRuler.Update();
        }

        public void UpdateCaption()
        {
            // Only the name part of the path is shown; an empty _fileName gives an empty name and
            // the caption shows the untitled string.
            string fileName = Path.GetFileName(this._fileName);
            if (fileName == "")
                fileName = Strings.Untitled;
            this.Text = string.Format(Strings.MainFormCaption, fileName);
        }

        /// <summary>
        /// Returns false when there is no template. Returns true when either table is missing or
        /// when the template's data column count differs from the bound table's column count, so a
        /// change that keeps the column count is not detected here.
        /// </summary>
        public bool DoesDataSourceNeedUpdate()
        {
            if (this.Framework.LabelTemplate == null)
            {
                return false;
            }
            if (this.Framework.LabelData.DataTable == null || this.dataGrid.LabelDataSource == null)
            {
                return true;
            }
            if (this.Framework.LabelTemplate.DataColumnCount != (this.dataGrid.LabelDataSource as DataTable).Columns.Count)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs before a property change. Unchanged values are ignored; otherwise the undo action
        /// is snapshotted now, so that the value before the change can be restored.
        /// CurrentCellChanged is detached so grid updates made during the change do not reach
        /// dataGrid_CurrentCellChanged.
        /// </summary>
        private void OnBeforePropertyChanged(Notification n)
        {
            if (!this.HasPropertyChanged(n))
            {
                return;
            }
            // Stored in a field because OnAfterPropertyChanged adds this same action to the undo
            // history.
            this._propertyChangedAction = new SimpleModificationAction(Framework.LabelManager, this.dataGrid, this.UndoManager.CurrentUndoAction);
            dataGrid.CurrentCellChanged -= new System.EventHandler(dataGrid_CurrentCellChanged);
        }

        /// <summary>
        /// Counterpart of OnBeforePropertyChanged. It uses the same test on the notification, so a
        /// change that passed there records its undo action here, rebinds the data source only when
        /// the column count no longer matches, and reattaches the CurrentCellChanged handler.
        /// </summary>
        private void OnAfterPropertyChanged(Notification n)
        {
            if (!this.HasPropertyChanged(n))
            {
                return;
            }
            this._propertyChangedAction.AddToUndoManager(this.UndoManager);
            this._modified = true;
            if (this.DoesDataSourceNeedUpdate())
            {
                this.UpdateDataSource();
            }

            dataGrid.CurrentCellChanged += new System.EventHandler(dataGrid_CurrentCellChanged);
            this.RepaintPreview();
            this.UpdateWarningPanel();
        }

        /// <summary>
        /// For module labels only: refreshes the per-cell grid view after the module count changes,
        /// then writes back into the notification's user data whether the grid's current cell is
        /// read-only.
        /// </summary>
        private void OnModuleCountChangedNotification(Notification n)
        {
            if (!(Framework.LabelTemplate is ModuleLabel))
                return;
            int oldModuleCount = (int)((Dictionary<string, object>)n.UserData)["ModuleLabelAdapter.OldModuleCount"];
            int newModuleCount = (int)((Dictionary<string, object>)n.UserData)["ModuleLabelAdapter.NewModuleCount"];

            dataGrid.UpdateDataViewCellsForModuleLabel(Framework.LabelTemplate as ModuleLabel);

            bool isReadonly = false;
            // With no current row, or on the grid's new-row line, the cell is reported as
            // editable; otherwise it is read-only when the label manager rejects the cell address.
            if ((dataGrid.CurrentRow != null) && (!dataGrid.CurrentRow.IsNewRow))
                isReadonly = !Framework.LabelManager.IsValidCellAddress(dataGrid.CurrentCellAddress);
            // Adds the key the first time and overwrites it afterwards, so repeated notifications
            // sharing one dictionary do not throw on a duplicate key.
            if (!((Dictionary<string, object>)n.UserData).ContainsKey("ModuleLabelAdapter.CellImageReadOnlyKey"))
                ((Dictionary<string, object>)n.UserData).Add("ModuleLabelAdapter.CellImageReadOnlyKey", isReadonly);
            else
                ((Dictionary<string, object>)n.UserData)["ModuleLabelAdapter.CellImageReadOnlyKey"] = isReadonly;
        }

        /// <summary>
        /// Compares the notification's OldValue and NewValue entries with Equals. Two nulls, or
        /// equal values such as 5 and 5, count as unchanged; null against 5 counts as changed. A
        /// missing key throws from the dictionary indexer.
        /// </summary>
        private bool HasPropertyChanged(Notification n)
        {
            object oldValue = ((Dictionary<string, object>)n.UserData)["OldValue"];
            object newValue = ((Dictionary<string, object>)n.UserData)["NewValue"];

            if ((oldValue == null) && (newValue == null))
            {
                return false;
            }
            if ((oldValue != null) && (newValue != null) && oldValue.Equals(newValue))
            {
                return false;
            }
            return true;
        }

        private void OnUndoBufferChanged(Notification n)
        {
            this.UpdateToolBarUndoButton();
        }
      #endregion

        #region Windows Messages Handling              
   
        /// <summary>
        /// Handles three message kinds itself and sends everything else to the base form.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // As a clipboard viewer, the form refreshes its cut, copy and paste buttons on
                // each clipboard change, then passes the message to the next viewer in the chain.
                case Win32.WM_DRAWCLIPBOARD:
                    this.UpdateToolBarClipboardButtons();
                    Win32.SendMessage(this._nextClipboardViewer, m.Msg, m.WParam, m.LParam);
                    break;
                case Win32.WM_CHANGECBCHAIN:
                    // When the window leaving the chain is the form's next viewer, the window
                    // after it (in LParam) becomes the new next viewer; any other removal is
                    // passed along the chain.
                    if (m.WParam == this._nextClipboardViewer)
                    {
                        this._nextClipboardViewer = m.LParam;
                    }
                    else
                    {
                        Win32.SendMessage(this._nextClipboardViewer, m.Msg, m.WParam, m.LParam);
                    }
                    break;

                // Another process asks this instance to open a file. WParam is the length passed
                // to ReadSharedMemoryText to read the file name from SharedFile; zero is ignored.
                case 1025:
                    if ((IntPtr)m.WParam == IntPtr.Zero)
                        break;

                    string fileName;
                    try
                    {
                        fileName = MainForm.ReadSharedMemoryText(SharedFile, (int)m.WParam);
                    }
                    catch
                    {
                        // A failed read leaves an empty name, so nothing is opened.
                        fileName = String.Empty;
                    }
                    // The user is first asked about unsaved changes, and the file is opened only
                    // when SaveLabelWithAsking returns true.
                    if (fileName != String.Empty)
                        if (SaveLabelWithAsking())
                            OpenLabelWithException(fileName);

                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        #endregion

        #region Form state management
        /// <summary>
        /// The property grid column width is always saved. Window state, location and size are
        /// skipped while the window is minimized, so the last normal or maximized values stay
        /// stored.
        /// </summary>
        public void SaveFormSettings()
        {
            Preferences.Instance.PropGridLabelColWidth = this.rhinoProGrid.LabelColumnWidth;
            if (this.WindowState != FormWindowState.Minimized)
            {
                Preferences.Instance.MainFormState = this.WindowState;
                Preferences.Instance.MainFormDesktopLocation = this.DesktopLocation;
                Preferences.Instance.MainFormSize = this.Size;
            }
        }

        /// <summary>
        /// Applies the values SaveFormSettings stored: window state first, then location and size.
        /// </summary>
        public void RestoreFormSettings()
        {            
            this.WindowState = Preferences.Instance.MainFormState;
            this.DesktopLocation = Preferences.Instance.MainFormDesktopLocation;
            this.Size = Preferences.Instance.MainFormSize;
        }
        #endregion
        #region Form layout management     
        /// <summary>
        /// Puts the data grid area into the first pane of splitContainer2; the order of the Add
        /// calls sets the controls' z-order, which decides how docked controls share the panel.
        /// </summary>
        internal void CreateDataSourcePane()
        {
            this.splitContainer2.Panel1.Controls.Add(this.splitContainer3);
            this.splitContainer2.Panel1.Controls.Add(this.dataGridToolBar);
            this.splitContainer2.Panel1.Controls.Add(this.dataGridTitle);
        }

        /// <summary>
        /// Puts the property grid and its title into the second pane of splitContainer2.
        /// </summary>
        internal void CreatePropertiesPane()
        {

            this.splitContainer2.Panel2.Controls.Add(this.rhinoProGrid);
            this.splitContainer2.Panel2.Controls.Add(this.propertyGridTitle);
        }

        /// <summary>
        /// Arranges the panes for the template's orientation: a vertical label puts splitContainer1
        /// side by side with the data and properties stacked, and a horizontal label does the
        /// reverse. Both panes are cleared and refilled, and saved splitter positions are restored.
        /// Nothing happens while the window is minimized.
        /// </summary>
        public void UpdateLayout()
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                return;
            }

            this.splitContainer1.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.previewView.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            
            // Set for the whole rebuild so that other code of the form can tell these splitter and
            // control changes come from here.
            this._inUpdateLayout = true;

            if (this.Framework.LabelTemplate.IsVertical)
            {
                this.splitContainer1.Orientation = Orientation.Vertical;
                this.splitContainer2.Orientation = Orientation.Horizontal;
                this.splitContainer2.Panel1.Controls.Clear();
                this.splitContainer2.Panel2.Controls.Clear();

                this.CreateDataSourcePane();
                this.CreatePropertiesPane();

                // A stored position of 0 means none was saved, so the default of 300 is used.
                if (Preferences.Instance.MainFormSplitter1PosVert != 0)
                {
                    SetSplitterDistance(splitContainer1, Preferences.Instance.MainFormSplitter1PosVert);
                }
                else
                {
                    SetSplitterDistance(splitContainer1, 300);
                }

                if (Preferences.Instance.MainFormSplitter2PosVert != 0)
                {
                    SetSplitterDistance(splitContainer2, Preferences.Instance.MainFormSplitter2PosVert);
                }
                else
                {
                    SetSplitterDistance(splitContainer2, 300);
                }
                // Panel2 keeps its size when the window is resized, and it cannot shrink below
                // 300.
                this.splitContainer2.FixedPanel = FixedPanel.Panel2;
                this.splitContainer2.Panel2MinSize = 300;
            }
            else
            {
                this.splitContainer1.Orientation = Orientation.Horizontal;
                this.splitContainer2.Orientation = Orientation.Vertical;
                this.splitContainer2.Panel1.Controls.Clear();
                this.splitContainer2.Panel2.Controls.Clear();

                this.CreateDataSourcePane();
                this.CreatePropertiesPane();

                if (Preferences.Instance.MainFormSplitter1PosHorz != 0)
                {
                    SetSplitterDistance(splitContainer1, Preferences.Instance.MainFormSplitter1PosHorz);
                }
                else
                {
                    SetSplitterDistance(splitContainer1, 300);
                }

                if (Preferences.Instance.MainFormSplitter2PosHorz != 0)
                {
                    SetSplitterDistance(splitContainer2, Preferences.Instance.MainFormSplitter2PosHorz);
                }
                else
                {
                    // With no saved position, the properties pane gets the right-most 300 pixels
                    // where possible. For example, a width of 1000 gives 700, and a width of 500
                    // gives max(300, 200) = 300.
                    SetSplitterDistance(splitContainer2, Math.Max(300, this.Size.Width - 300));
                }
                this.splitContainer2.FixedPanel = FixedPanel.Panel2;
                // If the panel cannot be given a 300 minimum at the current size, the exception is
                // ignored and the layout continues.
                try
                {
                    this.splitContainer2.Panel2MinSize = 300;
                }
                catch (Exception exc)
                {
                }
            }

            this.splitContainer2.ResumeLayout();
            this.splitContainer1.ResumeLayout();
            this.previewView.ResumeLayout();
            this.splitContainer2.Panel1.ResumeLayout();

            this._inUpdateLayout = false;
        }

        /// <summary>
        /// Sets the splitter position and ignores any exception from a distance the container
        /// rejects for its current size and minimum panel sizes; the container then keeps its
        /// previous distance.
        /// </summary>
        private void SetSplitterDistance(SplitContainer container, int distance)
        {
            try
            {
                container.SplitterDistance = distance;
            }
            catch (Exception exc)
            {
            }
        }
        #endregion
        #region Generic update
        /// <summary>
        /// Returns the length of the label drawn for the given data row, in the user's units; 0
        /// when there is no template. Both Graphics objects are created and disposed on each call.
        /// </summary>
        private float CalcLabelLength(int labelIndex)
        {
            if (this.Framework.LabelTemplate == null)
            {
                return 0;
            }
            using (Graphics g = this.CreateGraphics())
            {
                using (Graphics layoutGraphics = this._framework.GetLayoutGraphics())
                {
                    LabelTemplate.RenderParams renderParams = this._framework.GetLabelRenderParams(g, layoutGraphics, labelIndex, false, false, null, true);
                    // GetLabelLength works in twips and is converted to the preference units.
                    return Tools.TwipsToUnits(this.Framework.LabelTemplate.GetLabelLength(renderParams), Preferences.Instance.Units);
                }
            }
        }

        private void UpdateStatusBar()
        {
            this.StatusBar.Zoom = Preferences.Instance.Zoom;
            this.StatusBar.DevicePreviewMode = this.Framework.LabelManager.IsDeviceMode;
            // The length shown is for the grid's current row, because labels built from different
            // rows can differ in length.
            this.StatusBar.LabelLength = this.CalcLabelLength(this.dataGrid.RowPosition);
        }

        private void UpdatePropertyGrid()
        {
            this.rhinoProGrid.LabelColumnWidth = Preferences.Instance.PropGridLabelColWidth;
        }

        /// <summary>
        /// Selects the current template type in the label type combo, when the toolbar has one.
        /// </summary>
        public void UpdateRhinoToolBar()
        {
            if (this.RhinoToolBar.Items.ContainsKey("rtbLabelCombo"))
            {
                RhinoLabelComboToolStripItem rlcToolStripItem = RhinoToolBar.Items["rtbLabelCombo"] as RhinoLabelComboToolStripItem;
                rlcToolStripItem.SelectedLabel = this.Framework.LabelTemplate.GetType(); 
            }
        }

        /// <summary>
        /// Each button is guarded by ContainsKey, so a toolbar without it is skipped. First and
        /// Prev need a row after the first; Next and Last need the grid not to be at its end of
        /// data; Add is always enabled.
        /// </summary>
        public void UpdateDataGridToolBar()
        {
            if (this.dataGridToolBar.Items.ContainsKey("DataToolbarButtonFirst"))
            {
                this.dataGridToolBar.Items["DataToolbarButtonFirst"].Enabled = (this.dataGrid.RowPosition > 0);
            }
            if (this.dataGridToolBar.Items.ContainsKey("DataToolbarButtonPrev"))
            {
                this.dataGridToolBar.Items["DataToolbarButtonPrev"].Enabled = (this.dataGrid.RowPosition > 0);
            }
            if (this.dataGridToolBar.Items.ContainsKey("DataToolbarButtonNext"))
            {
                this.dataGridToolBar.Items["DataToolbarButtonNext"].Enabled = !this.dataGrid.EOD;
            }
            if (this.dataGridToolBar.Items.ContainsKey("DataToolbarButtonLast"))
            {
                this.dataGridToolBar.Items["DataToolbarButtonLast"].Enabled = !this.dataGrid.EOD;
            }
            if (this.dataGridToolBar.Items.ContainsKey("DataToolbarButtonDelete"))
            {
                this.dataGridToolBar.Items["DataToolbarButtonDelete"].Enabled = this.dataGrid.CanDeleteRow();
            }
            if (this.dataGridToolBar.Items.ContainsKey("DataToolbarButtonAdd"))
            {
                this.dataGridToolBar.Items["DataToolbarButtonAdd"].Enabled = true;
            }
        }

        /// <summary>
        /// Shows the warning count on the grid toolbar and opens the second pane of splitContainer3
        /// while there are warnings. A count of 1 uses the singular text and 3 the plural; at 0 the
        /// label is removed and the pane is collapsed.
        /// </summary>
        public void UpdateGridToolBarWarningsCount()
        {
            int warningsCount = this.warningPanel.WarningsCount;

            if (warningsCount > 0)
            {
                this.warningsLabel.Text = string.Format(warningsCount > 1 ? Strings.sDataGridWarningsTotalPlural : Strings.sDataGridWarningsTotalSingular, warningsCount);
                this.warningsLabel.ToolTipText = Strings.sDataGridWarningsMessage;
                // Checked by key so the label is added only once however often this runs.
                if (!this.dataGridToolBar.Items.ContainsKey("warningsLabel"))
                    this.dataGridToolBar.Items.Add(this.warningsLabel);

                this.splitContainer3.Panel2Collapsed = false;
            }
            else
            {
                if (this.dataGridToolBar.Items.ContainsKey("warningsLabel"))
                    this.dataGridToolBar.Items.RemoveByKey("warningsLabel");

                this.splitContainer3.Panel2Collapsed = true;
            }
        }


        private void UpdateToolBarClipboardButtons()
        {
            // Cut follows Copy: both depend on whether the grid has something to copy.
            this.tbCut.Enabled = dataGrid.CanCopy();
            this.tbCopy.Enabled = this.tbCut.Enabled;
            this.tbPaste.Enabled = this.CanPaste();
        }

        private void UpdateToolBarUndoButton()
        {
            this.tbUndo.Enabled = this.UndoManager.CanUndo;
        }

        /// <summary>
        /// Finds the device font type whose ToString matches the name exactly, by a linear search
        /// of _devFontList; any other name throws.
        /// </summary>
        private DeviceFont.FontType GetDevFontTypeFromString(string facename)
        {
            foreach (DeviceFont.FontType type in _devFontList)
                if (type.ToString() == facename)
                    return type;
            throw new System.Exception(string.Format("Invalid device font name: {0}", facename));
        }

        /// <summary>
        /// Same search as GetDevFontTypeFromString, over _devFontSizesList.
        /// </summary>
        private DeviceFont.FontSize GetDevFontSizeFromString(string size_str)
        {
            foreach (DeviceFont.FontSize size in _devFontSizesList)
                if (size.ToString() == size_str)
                    return size;
            throw new System.Exception(string.Format("Invalid device font size: {0}", size_str));
        }

        /// <summary>
        /// Refills the font combo and selects the template's font. The change handler is detached
        /// while this runs, so setting the selection does not apply a font back to the label.
        /// Screen mode lists installed font families; device mode lists device font types.
        /// </summary>
        private void UpdateToolbarFontList()
        {
            this.tcbFont.Items.Clear();
            this.tcbFont.SelectedIndexChanged -= new System.EventHandler(this.tcbFont_SelectedIndexChanged);
            int num;
            if (!this.Framework.LabelManager.IsDeviceMode)
            {
                InstalledFontCollection installedFontCollection = new InstalledFontCollection();
                foreach (FontFamily family in installedFontCollection.Families)
                {
                    num = this.tcbFont.Items.Add(family.Name);
                    // Matched by family name; when no family matches, the combo is left with no
                    // selection.
                    if (family.Name == this._framework.LabelTemplate.Font.Name)
                    {
                        this.tcbFont.SelectedIndex = num;
                    }
                }
            }
            else
            {
                foreach (DeviceFont.FontType type in this._devFontList)
                {
                    num = this.tcbFont.Items.Add(type.ToString());
                    if (type == this._framework.LabelTemplate.DeviceFont.Type)
                    {
                        this.tcbFont.SelectedIndex = num;
                    }
                }
            }
            this.tcbFont.SelectedIndexChanged += new System.EventHandler(this.tcbFont_SelectedIndexChanged);
        }

        /// <summary>
        /// Refills the font size combo the same way as the font list. Screen sizes are matched
        /// against the template font size truncated to an integer, so 10.5 points selects 10.
        /// Device sizes are listed only when the template supports them.
        /// </summary>
        private void UpdateToolbarFontSizesList()
        {
            this.tcbFontSize.Items.Clear();
            this.tcbFontSize.SelectedIndexChanged -= new System.EventHandler(this.tcbFontSize_SelectedIndexChanged);
            int num;
            if (!this.Framework.LabelManager.IsDeviceMode)
            {
                foreach (int num2 in _fontSizesList)
                {
                    num = this.tcbFontSize.Items.Add(num2.ToString());
                    if (num2 == ((int)this._framework.LabelTemplate.Font.SizeInPoints))
                    {
                        this.tcbFontSize.SelectedIndex = num;
                    }
                }
            }
            else
            {
                foreach (DeviceFont.FontSize size in this._devFontSizesList)
                {
                    if (this.Framework.LabelTemplate.IsDeviceFontSizeSupported(size))
                    {
                        num = this.tcbFontSize.Items.Add(size.ToString());
                        if (size == this._framework.LabelTemplate.DeviceFont.Size)
                        {
                            this.tcbFontSize.SelectedIndex = num;
                        }
                    }
                }
            }
            this.tcbFontSize.SelectedIndexChanged += new System.EventHandler(this.tcbFontSize_SelectedIndexChanged);
        }

        /// <summary>
        /// Sets the bold, italic and underline buttons from the current font with their handlers
        /// detached, so the update does not change the label's style.
        /// </summary>
        private void UpdateToolbarFontStyles()
        {
            this.tbBold.CheckedChanged -= new System.EventHandler(this.tbBold_CheckedChanged);
            this.tbItalic.CheckedChanged -= new System.EventHandler(this.tbItalic_CheckedChanged);
            this.tbUnderline.CheckedChanged -= new System.EventHandler(this.tbUnderline_CheckedChanged);
            if (!this.Framework.LabelManager.IsDeviceMode)
            {
                FontStyle style = this._framework.LabelTemplate.Font.Style;
                this.tbBold.Checked = (style & FontStyle.Bold) == FontStyle.Bold;
                this.tbItalic.Checked = (style & FontStyle.Italic) == FontStyle.Italic;
                this.tbUnderline.Checked = (style & FontStyle.Underline) == FontStyle.Underline;
            }
            else
            {
                DeviceFont.FontStyle style2 = this._framework.LabelTemplate.DeviceFont.Style;
                // The device style is read as bit flags: 1 sets bold, 2 italic, 8 underline; other
                // bits leave the buttons unchanged.
                this.tbBold.Checked = (((int)style2) & 1) == 1;
                this.tbItalic.Checked = (((int)style2) & 2) == 2;
                this.tbUnderline.Checked = (((int)style2) & 8) == 8;
            }
            this.tbUnderline.CheckedChanged += new System.EventHandler(this.tbUnderline_CheckedChanged);
            this.tbItalic.CheckedChanged += new System.EventHandler(this.tbItalic_CheckedChanged);
            this.tbBold.CheckedChanged += new System.EventHandler(this.tbBold_CheckedChanged);
        }

        /// <summary>
        /// Rebuilds the zoom combo in a fixed order from 400 down to 50, followed by the
        /// fit-to-label entry, and selects the entry equal to the zoom preference. A zoom with no
        /// matching entry leaves the combo without a selection.
        /// </summary>
        private void UpdateToolbarZoomList()
        {
            this.tcbZoom.Items.Clear();
            this.tcbZoom.SelectedIndexChanged -= new System.EventHandler(this.tcbZoom_SelectedIndexChanged);
            int num;
            int zoom = Preferences.Instance.Zoom;
            num = this.tcbZoom.Items.Add(Strings.sZoom400);
            if (zoom == 400)
            {
                this.tcbZoom.SelectedIndex = num;
            }
            num = this.tcbZoom.Items.Add(Strings.sZoom200);
            if (zoom == 200)
            {
                this.tcbZoom.SelectedIndex = num;
            }
            num = this.tcbZoom.Items.Add(Strings.sZoom150);
            if (zoom == 150)
            {
                this.tcbZoom.SelectedIndex = num;
            }
            num = this.tcbZoom.Items.Add(Strings.sZoom100);
            if (zoom == 100)
            {
                this.tcbZoom.SelectedIndex = num;
            }
            num = this.tcbZoom.Items.Add(Strings.sZoom75);
            if (zoom == 75)
            {
                this.tcbZoom.SelectedIndex = num;
            }
            num = this.tcbZoom.Items.Add(Strings.sZoom50);
            if (zoom == 50)
            {
                this.tcbZoom.SelectedIndex = num;
            }
            num = this.tcbZoom.Items.Add(Strings.sZoomLabel);
            // Checked last, so calculated zoom mode selects the fit-to-label entry even when the
            // zoom value also matches a fixed entry, such as 100.
            if (Preferences.Instance.ZoomSetting == Preferences.ZoomMode.Calculated)
            {
                this.tcbZoom.SelectedIndex = num;
            }
            this.tcbZoom.SelectedIndexChanged += new System.EventHandler(this.tcbZoom_SelectedIndexChanged);
        }
        #endregion
    }
}
