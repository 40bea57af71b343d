/*
 * Handles the main window's menu, toolbar, data-grid, warning-panel and property-grid events for
 * editing label data and its preview. Most grid edits follow one sequence: take a
 * SimpleModificationAction snapshot of the label manager and grid, detach a grid event handler so
 * intermediate changes don't trigger refreshes, change the data, rebind with UpdateDataSource,
 * reattach the handler in a finally block, then pass the snapshot to FinalizeAction. Every zoom
 * menu item and the zoom combo box call SetZoom, which stores the value in Preferences and then
 * refreshes the toolbar, preview, rulers and status bar. Image and font commands read and write
 * DynamicPropertyDescriptors taken from PropertyAdapterCombiner and then refresh the property
 * grid.
 */
namespace DYMO.RhinoPro
{
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Data;
    using System.IO;
    using System.Reflection;
    using System.Text;
    using System.Windows.Forms;

    // Common.
    using DYMO.Common;

    // Controls.
    using DYMO.Controls;
    using VisualHint.SmartPropertyGrid;

    // RhinoPro SDK.
    using DYMO.RhinoPro.SDK;
    using DYMO.RhinoPro.SDK.CommLibrary;
    using System.Drawing.Imaging;


    /// <summary>
    /// DYMO.RhinoPro.MainForm class.
    /// </summary>
    public partial class MainForm : Form
    {
    #region labelView Events
        /// <summary>
        /// Pastes clipboard content into the data grid, trying the formats in a fixed order: the
        /// open cell editor first, then a single CellData, then a CellData list stored under
        /// RhinoData.Name, and finally text. Text is first parsed as tab-separated values and only
        /// falls back to a plain string paste when parsing yields no fields.
        /// </summary>
        private void miEditPaste_Click(object sender, EventArgs e)
        {
            // While a cell is being edited, the paste goes straight into the editor and no undo
            // snapshot is taken here.
            if (dataGrid.IsCurrentCellInEditMode)
            {
                dataGrid.PasteIntoEditor();
                return;
            }
            // get the data from the clipboard
            IDataObject data = Clipboard.GetDataObject();
            if (data == null)
            {
                return;
            }
            // CellBeginEdit and CellEndEdit events are removed
            // so that undo of this operation is handled by SimpleModificationAction 
            dataGrid.CellEndEdit -= new DataGridViewCellEventHandler(dataGrid_CellEndEdit);
            // The finally block reattaches CellEndEdit even if a paste throws. FinalizeAction sits
            // inside the try block, so an exception skips it.
            try
            {
                // The snapshot is taken before any data changes so that FinalizeAction can record
                // the whole paste as one undo step.
                SimpleModificationAction psmAction = new SimpleModificationAction(Framework.LabelManager, dataGrid, UndoManager.CurrentUndoAction);
                data.GetFormats();
                // test if it contains CellData
                List<CellData> lcd = new List<CellData>();
                if (data.GetDataPresent(typeof(CellData)))
                {
                    // When the editor can accept the content, the parameterless overload is used.
                    // Otherwise the single CellData is wrapped in a one-item list so the list
                    // overload can handle it.
                    if (dataGrid.CanPasteIntoEditor())
                    {
                        PasteAsObjects();
                    }
                    else
                    {
                        CellData cd = (CellData)data.GetData(typeof(CellData));
                        if (cd != null)
                        {
                            lcd.Add(cd);
                            PasteAsObjects(lcd);
                        }
                    }
                }
                // test if it contains CellData list
                else if (System.Windows.Forms.Clipboard.ContainsData(MainForm.RhinoData.Name))
                {
                    // The object stored under this format name is cast directly to a List of
                    // CellData and passed on whole.
                    lcd = (System.Collections.Generic.List<CellData>)data.GetData(MainForm.RhinoData.Name);
                    PasteAsObjects(lcd);
                }
                // test if it contains text
                else if (System.Windows.Forms.Clipboard.ContainsText())
                {
                    string text = System.Windows.Forms.Clipboard.GetText();
                    DYMO.Common.CsvReader csvReader;
                    List<List<string>> l;
                    // The text is turned into UTF-16 bytes and read back with the same encoding,
                    // so the CsvReader sees exactly the clipboard characters, split on tabs.
                    UnicodeEncoding encoding = new UnicodeEncoding();
                    MemoryStream ms = new MemoryStream(encoding.GetBytes(text.ToCharArray()));
                    csvReader = new CsvReader(ms, encoding, '\t');
                    l = csvReader.Read();
                    List<string> lcs = new List<string>();
                    if (l.Count > 0)
                    {
                        // Rows and fields are flattened in reading order into one list. For
                        // example, "a\tb" on one line and "c" on the next become [a, b, c], and
                        // any row boundaries are lost.
                        foreach (List<string> tl in l)
                        {
                            foreach (string s in tl)
                            {
                                lcs.Add(s);
                            }
                        }
                    }
                    if (lcs.Count > 0)
                    {
                        PasteAsObjects(lcs);
                    }
                    // test if it contains plain-text string
                    if (lcs.Count == 0 && text.Length > 0)
                    {
                        PasteAsString(text);
                    }
                }
                FinalizeAction(psmAction, true);
            }
            finally
            {
                // restore events
                dataGrid.CellEndEdit += new DataGridViewCellEventHandler(dataGrid_CellEndEdit);
            }
        }

        /// <summary>
        /// Deletes whole data rows, not cell contents, because OnDelete is called with false. It
        /// does nothing when the grid reports that no row can be deleted.
        /// </summary>
        private void miEditDeleteDataRow_Click(object sender, EventArgs e)
        {
            if (dataGrid.CanDeleteRow())
            {
                OnDelete(false);
            }
        }

        private void mi_EditSelectAll_Click(object sender, EventArgs e)
        {
            dataGrid.SelectAll();
        }

        /// <summary>
        /// Records the units and culture before the dialog opens so that after OK only the parts
        /// that actually changed are refreshed. A language change only shows a notice and does not
        /// relocalize the open window.
        /// </summary>
        private void miEditPref_Click(object sender, EventArgs e)
        {
            MeasureUnits prevUnits = Preferences.Instance.Units;
            string prevCulture = Preferences.Instance.CurrentCulture;
            PreferencesForm dlg = new PreferencesForm();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                if (Preferences.Instance.CurrentCulture != prevCulture)
                {
                    MessageBoxHelper.ShowInfo(Strings.LanguageHasBeenChanged);
                }
                // Resetting the grid to its own current object makes the property grid rebuild its
                // rows, so values shown in units appear with the new preferences.
                rhinoProGrid.ResetSelectedObject(rhinoProGrid.SelectedObject);
                // if unit of measurements changed, redraw the grid
                if (Preferences.Instance.Units != prevUnits)
                {
                    UpdateZoomRulers();
                    UpdateStatusBar();
                }
            }
        }

        /// <summary>
        /// retrieves the focused child control (visually shown as selected)
        /// </summary>
        private Control GetFocusedControl(Control activeControl)
        {
            foreach (Control c in activeControl.Controls)
            {
                if (c.Focused)
                {
                    return c;
                }
                if (c.HasChildren && c.ContainsFocus)
                {
                    return GetFocusedControl(c);
                }
            }
            return null;
        }

        /// <summary>
        /// switch to Emulation mode
        /// </summary>
        private void miViewPCMode_Click(object sender, EventArgs e)
        {
            Control c = GetFocusedControl(this.ActiveControl);
            Trace.WriteLine(String.Format("GetFocusedControl returned={0}", c));

            PreviewModeChanged(false);

            if (c != null)
            {
                c.Select();
            }
        }

        /// <summary>
        /// switch to Device mode
        /// </summary>
        private void miViewDeviceMode_Click(object sender, EventArgs e)
        {
            Control c = GetFocusedControl(this.ActiveControl);
            Trace.WriteLine(String.Format("GetFocusedControl returned={0}", c));

            PreviewModeChanged(true);

            if (c != null)
            {
                c.Select();
            }
        }

        /// <summary>
        /// Sets the check marks from the label manager's current mode each time the menu opens, so
        /// exactly one of the two items is checked.
        /// </summary>
        private void miView_DropDownOpening(object sender, EventArgs e)
        {
            miViewDeviceMode.Checked = _framework.LabelManager.IsDeviceMode;
            miViewPCMode.Checked = !_framework.LabelManager.IsDeviceMode;
        }

        /// <summary>
        /// Sets the item's check mark and also returns it, which lets the caller combine the
        /// results with |= to learn whether any preset matched.
        /// </summary>
        internal bool ShowZoomMenu(ToolStripMenuItem mi, int checkedZoom, int actualZoom)
        {
            return mi.Checked = (checkedZoom == actualZoom);
        }
        
        /// <summary>
        /// Checks the preset that equals the stored zoom. "Whole label" is checked only when no
        /// preset matched. For example, a stored zoom of 137 leaves every preset unchecked and
        /// checks "Whole label", while a calculated zoom that happens to be exactly 100 shows the
        /// 100% item as checked.
        /// </summary>
        private void miZoom_DropDownOpening(object sender, EventArgs e)
        {
            int zoom = Preferences.Instance.Zoom;
            bool checkMiFocus = false;

            checkMiFocus |= ShowZoomMenu(miZoom400, 400, zoom);
            checkMiFocus |= ShowZoomMenu(miZoom200, 200, zoom);
            checkMiFocus |= ShowZoomMenu(miZoom150, 150, zoom);
            checkMiFocus |= ShowZoomMenu(miZoom100, 100, zoom);
            checkMiFocus |= ShowZoomMenu(miZoom75, 75, zoom);
            checkMiFocus |= ShowZoomMenu(miZoom50, 50, zoom);

            miZoomWholeLabel.Checked = !checkMiFocus;
            
        }

        /// <summary>
        /// calculate zoom value to fit whole label in the visible area of preview control
        /// </summary>
        /// <returns>zoom value</returns>
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "SDK.LabelTemplate.GetLabelLength(System.Drawing.Graphics,System.Int32,SDK.DYMO.Printing.DeviceMetrics,SDK.DYMO.Printing.TapeMetrics)")]
        private int CalcWholeLabelZoom()
        {
            LabelTemplate labelTemplate = _framework.LabelTemplate;
            if (labelTemplate != null)
            {
                LabelTemplate.RenderParams rp = new LabelTemplate.RenderParams();
                // A temporary Graphics object supplies the DPI and the rendering surface for
                // measuring. It is disposed once the DPI values have been read.
                rp.G = this.CreateGraphics();
                rp.DeviceMetrics = new DeviceMetrics(_framework.CurrentPrinter, (ICommunicationLibraryAdapter)null, labelTemplate);
                rp.IsPrinting = false;
                rp.TapeMetrics = _framework.TapeMetrics;
                rp.IsAutoCutSupported = _framework.CurrentPrinter.IsAutoCutSupported;
                // When the grid has a current row, that row's data is included in the render
                // parameters, so the measured length depends on the row being shown.
                if (this.dataGrid.RowPosition != -1)
                {
                    rp.DataRow = _framework.LabelData[this.dataGrid.RowPosition];
                    rp.DataRowIndex = this.dataGrid.RowPosition;
                }
                float labelLengthInches = (float) labelTemplate.GetLabelLength(rp) / 1440;
                SizeF previewSizeinPixels = this.previewView.GetLabelPreviewSize();
                float labelCurrentView = previewSizeinPixels.Width / rp.G.DpiX;
                float labelCurrentViewHeight = previewSizeinPixels.Height / rp.G.DpiY;
                rp.G.Dispose();
                rp.G = null;
                float ratio;
                // For a horizontal label, the length runs along the preview width and the tape
                // width along its height. A vertical label swaps the two. Example: length 2880 (2
                // in), preview 384×96 px at 96 DPI (4 in × 1 in), tape 720 (0.5 in) gives min(4/2,
                // 1/0.5) = 2, so the zoom is 200.
                if ((!(Framework.LabelTemplate.IsVertical)))
                {
                    ratio = (float) Math.Min((labelCurrentView / labelLengthInches), (labelCurrentViewHeight / ((float) _framework.TapeMetrics.Width / 1440)));
                }
                else
                {
                    ratio = (float) Math.Min((labelCurrentViewHeight / labelLengthInches), (labelCurrentView / ((float) _framework.TapeMetrics.Width / 1440)));
                }
                // The ratio is turned into a percentage and truncated toward zero, so 1.999
                // becomes 199.
                return (int) (100 * ratio);
            }
            return 100;
        }

        /// <summary>
        /// A zoom of -1 means "fit the whole label". It is computed now and marked Calculated; any
        /// other value is stored as Fixed. The toolbar, preview, rulers and status bar are then
        /// refreshed from the stored preferences.
        /// </summary>
        internal void SetZoom(int zoom)
        {
            if (zoom == -1)
            {
                // calculate zoom value to fit whole label in the visible area of preview control
                Preferences.Instance.Zoom = CalcWholeLabelZoom();
                Preferences.Instance.ZoomSetting = Preferences.ZoomMode.Calculated;
            }
            else
            {
                // set zoom value
                Preferences.Instance.Zoom = zoom;
                Preferences.Instance.ZoomSetting = Preferences.ZoomMode.Fixed;
            }
            SetToolbarSelectedZoom(Preferences.Instance.Zoom, Preferences.Instance.ZoomSetting);
            RepaintPreview();
            UpdateZoomRulers();
            UpdateStatusBar();
        }

        private void miZoomWholelabel_Click(object sender, EventArgs e)
        {
            SetZoom(-1);
        }

        private void miZoom400_Click(object sender, EventArgs e)
        {
            SetZoom(400);
        }

        private void miZoom200_Click(object sender, EventArgs e)
        {
            SetZoom(200);
        }

        private void miZoom150_Click(object sender, EventArgs e)
        {
            SetZoom(150);
        }

        private void miZoom100_Click(object sender, EventArgs e)
        {
            SetZoom(100);
        }

        private void miZoom75_Click(object sender, EventArgs e)
        {
            SetZoom(75);
        }

        private void miZoom50_Click(object sender, EventArgs e)
        {
            SetZoom(50);
        }

        /// <summary>
        /// Maps the combo text to a zoom value by checking whether it contains each localized label
        /// in the order 400, 200, 150, 100, 75, 50 and whole label. The first match wins, so this
        /// order decides the result when one label's text contains another's. Text that matches
        /// none of them leaves the zoom unchanged.
        /// </summary>
        private void tcbZoom_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ToolStripComboBox toolStripZoomComboBox = (ToolStripComboBox)sender;
            string selectedZoom = toolStripZoomComboBox.SelectedItem.ToString();

            if (selectedZoom.Contains(Strings.sZoom400))
            { 
                this.SetZoom(400); 
                return;
            }
            if (selectedZoom.Contains(Strings.sZoom200))
            { 
                this.SetZoom(200); 
                return;
            }
            if (selectedZoom.Contains(Strings.sZoom150))
            { 
                this.SetZoom(150); 
                return;
            }
            if (selectedZoom.Contains(Strings.sZoom100))
            { 
                this.SetZoom(100); 
                return;
            }
            if (selectedZoom.Contains(Strings.sZoom75))
            { 
                this.SetZoom(75);
                return;
            }
            if (selectedZoom.Contains(Strings.sZoom50))
            { 
                this.SetZoom(50); 
                return;
            }
            if (selectedZoom.Contains(Strings.sZoomLabel))
            { 
                this.SetZoom(-1); 
                return;
            }
        }

        /// <summary>
        /// Looks up the LeaderImage property among the combined property descriptors and opens the
        /// image editor for it, using the leader position as the default.
        /// </summary>
        internal void OnInsertLeaderImage()
        {
            PropertyDescriptorCollection collection = PropertyAdapterCombiner.GetProperties();
            DynamicPropertyDescriptor dpd;
            dpd = collection["LeaderImage"] as DynamicPropertyDescriptor;
            ShowImageForm(dpd, CellImage.ImagePosition.imgLeaderPosition);
        }

        /// <summary>
        /// Same as the leader command, but for the TrailerImage property with the trailer position
        /// as the default.
        /// </summary>
        internal void OnInsertTrailerImage()
        {
            PropertyDescriptorCollection collection = PropertyAdapterCombiner.GetProperties();
            DynamicPropertyDescriptor dpd;
            dpd = collection["TrailerImage"] as DynamicPropertyDescriptor;
            ShowImageForm(dpd, CellImage.ImagePosition.imgTrailerPosition);
        }

        /// <summary>
        /// Same pattern for the CellImage property, using the left position as the default.
        /// </summary>
        internal void OnInsertCellImage()
        {
            PropertyDescriptorCollection collection = PropertyAdapterCombiner.GetProperties();
            DynamicPropertyDescriptor dpd;
            dpd = collection["CellImage"] as DynamicPropertyDescriptor;
            ShowImageForm(dpd, CellImage.ImagePosition.imgLeftPosition);
        }

        /// <summary>
        /// Opens the image editor on a copy of the current CellImage value and writes a new value
        /// back only when the dialog returns OK. It returns without any change when the descriptor
        /// is missing or its value is not a CellImage.
        /// </summary>
        internal void ShowImageForm(DynamicPropertyDescriptor descriptor, CellImage.ImagePosition imageDefaultPos)
        {
            if (descriptor == null)
            {
                return;
            }
            object value = descriptor.GetValue(descriptor.Owner);
            if (!(value is CellImage))
            {
                return;
            }
            ImageEditorForm imageEditorForm = new ImageEditorForm();
            imageEditorForm.VerticalLabel = Framework.LabelTemplate.IsVertical;
            imageEditorForm.CellLocation = CellLocation.StandAlone;  //set this so the dialog knows it's an independant obj on the label/template


            CellImage ci = value as CellImage;
            Image img = null;
            if (ci.cellImage != null)
            {                                
                // The bitmap is cloned so that edits in the dialog don't affect the current
                // property value unless they are accepted.
                img = (Image) ci.cellImage.Clone();
            }
            imageEditorForm.SelectedImage = img;
            imageEditorForm.ImageSize = ci.initSize;
            // A stored position of imgInvalidPosition means no position was chosen yet, so the
            // caller's default is offered instead.
            if (ci.imagePosition == CellImage.ImagePosition.imgInvalidPosition)
            {
                imageEditorForm.ImagePosition = imageDefaultPos;
            }
            else
            {
                imageEditorForm.ImagePosition = ci.imagePosition;
            }                   
            
            if (imageEditorForm.ShowDialog() != DialogResult.OK)
            {
                //do nothing - leave with original values
                return;
            }
            CellImage newValue;
            Image selectedImage = imageEditorForm.SelectedImage;
            // A chosen image becomes a new CellImage, with its pixel width and height passed twice
            // and the dialog's size setting added. Removing the image in the dialog writes
            // DefaultCellImage instead, which clears it.
            if (selectedImage != null)
            {                
                newValue = new CellImage(imageEditorForm.ImagePosition, selectedImage, selectedImage.Width, selectedImage.Height, selectedImage.Width, selectedImage.Height, imageEditorForm.ImageSize);
            }
            else
            {
                // clear the image
                newValue = DataLabelCellAdapter.DefaultCellImage;
            }
            descriptor.SetValue(descriptor.Owner, newValue);
            FinalizeAction(null, true);
        }

        /// <summary>
        /// Enables the leader and trailer items by default and disables both for labels whose
        /// direct base type is OneCellLabel, or whose type is exactly FlagLabel. The cell item's
        /// state is changed only for a ModuleLabel with a current, non-new row, where it follows
        /// whether the current cell address is valid. In every other case it keeps its previous
        /// state.
        /// </summary>
        internal void OnInsertImage_DropDownOpening(ToolStripMenuItem uiElementForLeader, ToolStripMenuItem uiElementForTrailer, ToolStripMenuItem uiElementForCell)
        {
            Type labelType = Framework.LabelTemplate.GetType();
            uiElementForLeader.Enabled = true;
            uiElementForTrailer.Enabled = true;
            if (labelType.BaseType == typeof(OneCellLabel) ||
                labelType == typeof(FlagLabel))
            {
                uiElementForLeader.Enabled = false;
                uiElementForTrailer.Enabled = false;
            }
            if ((labelType == typeof(ModuleLabel)) && (dataGrid.CurrentRow != null) && (!dataGrid.CurrentRow.IsNewRow))
            {
                uiElementForCell.Enabled = Framework.LabelManager.IsValidCellAddress(dataGrid.CurrentCellAddress);
            }
        }
        
        /// <summary>
        /// Returns early when no template is loaded, because the shared helper reads the template's
        /// type.
        /// </summary>
        private void miInsertImage_DropDownOpening(object sender, EventArgs e)
        {
            if (Framework.LabelTemplate == null)
            {
                return;
            }
            OnInsertImage_DropDownOpening(miInsertImageLeader, miInsertImageTrailer, miInsertImageCell);
        }

        private void miInsertImageLeader_Click(object sender, EventArgs e)
        {
            OnInsertLeaderImage();
        }

        private void miInsertImageTrailer_Click(object sender, EventArgs e)
        {
            OnInsertTrailerImage();
        }

        private void miInsertImageCell_CLick(object sender, EventArgs e)
        {
            OnInsertCellImage();
        }

        /// <summary>
        /// Applies the same enabling rules to the toolbar copies of the image commands.
        /// </summary>
        private void rtbImage_DropDownOpening(object sender, EventArgs e)
        {
            if (Framework.LabelTemplate == null)
            {
                return;
            }
            OnInsertImage_DropDownOpening(rtbInsertImageLeader, rtbInsertImageTrailer, rtbInsertImageCell);
        }

        private void rtbInsertImageCell_Click(object sender, EventArgs e)
        {
            OnInsertCellImage();
        }

        private void rtbInsertImageTrailer_Click(object sender, EventArgs e)
        {
            OnInsertTrailerImage();
        }

        private void rtbInsertImageLeader_Click(object sender, EventArgs e)
        {
            OnInsertLeaderImage();
        }

        /// <summary>
        /// Inserts the symbol chosen in the dialog into the current cell. A selected index of -1
        /// means no symbol was chosen, and nothing is inserted.
        /// </summary>
        private void miInsertSymbol_Click(object sender, EventArgs e)
        {
            using (InsertSymbolForm insertSymbolForm = new InsertSymbolForm(Framework.SymbolManager))
            {
                if ((insertSymbolForm.ShowDialog() == DialogResult.OK) &&
                    (insertSymbolForm.SelectedSymbolTableIndex != -1))
                {
                    ICellDataItem s = new CellDataSymbol(insertSymbolForm.SelectedSymbolTableIndex);
                    // The symbol is normalized before it is inserted, and the normalized instance
                    // replaces the original one.
                    s = ((CellDataSymbol)s).NormalizeSymbol();
                    if (dataGrid.CurrentCell == null)
                    {
                        // make datagrid active only if no cell is selected
                        dataGrid.Select();
                    }
                    // use PasteContent method logic that changes the text in cell
                    dataGrid.UpdateDataCellContent(s, true, false);
                    // The symbol state is saved right after the insert. The preview, status bar
                    // and warnings are refreshed here only when the cell is not left in edit mode.
                    SaveSymbols();
                    if (!dataGrid.CurrentCell.IsInEditMode)
                    {
                        RepaintPreview();
                        UpdateStatusBar();
                        UpdateWarningPanel();
                    }
                }
            }
        }

        /// <summary>
        /// Inserts a barcode built from the type and data chosen in the dialog. The dialog is first
        /// told whether the template has a human-readable barcode text.
        /// </summary>
        private void miInsertBarcode_Click(object sender, EventArgs e)
        {
            using (BarcodeSettingsForm barcodeSettingsForm = new BarcodeSettingsForm(true))
            {
                barcodeSettingsForm.HasHRT = Framework.LabelTemplate.HasBarcodeHumanReadable;
                if (barcodeSettingsForm.ShowDialog() == DialogResult.OK)
                {
                    if (dataGrid.CurrentCell == null)
                    {
                        // make datagrid active only if no cell is selected
                        dataGrid.Select();
                    }
					// use PasteContent method logic that changes the text in cell
					dataGrid.UpdateDataCellContent(new CellDataBarcode(barcodeSettingsForm.BarcodeType, barcodeSettingsForm.BarcodeData), true, false);
                    if (!dataGrid.CurrentCell.IsInEditMode)
                    {
                        RepaintPreview();
                        UpdateStatusBar();
                        UpdateWarningPanel();
                    }
                }
            }
        }

        /// <summary>
        /// Inserts the clicked library menu item's own text into the current cell and records the
        /// change as one undo step.
        /// </summary>
        private void miLibraryItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem clickMenu = (ToolStripMenuItem)sender;
            SimpleModificationAction psmAction = new SimpleModificationAction(Framework.LabelManager, dataGrid, UndoManager.CurrentUndoAction);
            if (dataGrid.CurrentCell == null)
            {
                // make datagrid active only if no cell is selected
                dataGrid.Select();
            }
            dataGrid.UpdateDataCellContent(clickMenu.Text, true, false);

            FinalizeAction(psmAction, true);
        }

        private void miLibraryAdd_Click(object sender, EventArgs e)
        {
            // The library is saved and the menu rebuilt only when the organize dialog returns OK,
            // so a cancel leaves both untouched.
            if (OrganizeLibraryForm.ShowForm(Framework.LibraryManager) == DialogResult.OK)
            {
                SaveLibrary();
                UpdateLibraryMenu();
            }
        }

        /// <summary>
        /// Builds a serialization pattern from the current cell's text, or from the editor content
        /// while editing, and lets the user accept a sequence. It then writes the generated values
        /// into the grid starting at the cursor and moves the cursor to the last value written.
        /// </summary>
        private void miInsertSerialize_Click(object sender, EventArgs e)
        {
            SerializationForm dlg = new SerializationForm();
            dlg.CurrentSerializationType = SerializationType.Simple;
            string text = "";
            if (dataGrid.IsCurrentCellInEditMode)
            {
                text = dataGrid.CopyFromEditorAsString(new CopyVisitorSimple());
            }
            else
            {
                text = dataGrid.GetDataGridCurrentCellAsString();
            }

            dlg.Pattern = text;
            // display dialog and wait for user to accept changes
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // action that allows undo for serialize operation
            SimpleModificationAction psmAction = new SimpleModificationAction(Framework.LabelManager, dataGrid, UndoManager.CurrentUndoAction);

            //save the starting cursor posion in case we have to put it back
            int[] cursorPos = dataGrid.CursorPosition;

            SuspendRepaint();

            // remove currentCellChanged events and suspend updating the data grid during insertion
            dataGrid.CurrentCellChanged -= new EventHandler(dataGrid_CurrentCellChanged);
            // currentcell edit must be closed before updating the data source
            // otherwise the property binding might inform the data grid that the value changed
            if (dataGrid.IsCurrentCellInEditMode)
            {
                dataGrid.EndEdit();
            }
            // reset the data source - suspend updating of the grid
            dataGrid.LabelDataSource = null;
            try
            {
                _framework.LabelManager.InsertSequence(dlg.Result, cursorPos[0], cursorPos[1], dlg.Barcode);
            }
            finally
            {
                //make finally block short - error handling
                // update datasource after datatable changed
                UpdateDataSource();
                // restore events
                dataGrid.CurrentCellChanged += new EventHandler(dataGrid_CurrentCellChanged);
                // Values fill cells left to right and wrap to the next row. Example: 3 columns,
                // cursor at row 2 cell 1, and 4 values fill (2,1), (2,2), (3,0) and (3,1). So the
                // row is 2 + (3+1)/3 = 3 and the cell is 1 + (4 - (3/3)*3) - 1 = 1. The row is
                // capped at the last grid row, and a cell index past the last column wraps back by
                // one row width.
                int rowNumbers = dlg.Result.Count;
                int newPosRow = cursorPos[0];
                int newPosCellIndex = cursorPos[1];
                if ((rowNumbers) > 0)
                {
                    newPosRow = cursorPos[0] + (((rowNumbers - 1) + cursorPos[1]) / dataGrid.ColumnCount);
                    newPosRow = Math.Min(newPosRow, dataGrid.RowCount - 1);
                    // calculate cell index
                    newPosCellIndex = cursorPos[1] + (rowNumbers - ((rowNumbers - 1) / dataGrid.ColumnCount) * dataGrid.ColumnCount) - 1;
                    newPosCellIndex = (newPosCellIndex > (dataGrid.ColumnCount - 1)) ? newPosCellIndex - dataGrid.ColumnCount : newPosCellIndex;
                }
                dataGrid.SelectCell(newPosRow, newPosCellIndex);
                ResumeRepaint();
            }

            // The undo step is recorded only after the grid has been rebound and the cursor moved.
            // An exception in InsertSequence skips this step, but the finally block still rebinds
            // the grid and resumes repainting.
            FinalizeAction(psmAction, true);
            // set the focus on the grid
            dataGrid.Select();
        }
    #endregion

    #region toolMenu
        /// <summary>
        /// Opens the device manager only after the current label has been saved or the user has
        /// agreed to continue. Afterwards the library is saved and its menu rebuilt, whatever the
        /// dialog did.
        /// </summary>
        private void miToolsDeviceManager_Click(object sender, EventArgs e)
        {
            if (!SaveLabelWithAsking())
            {
                return;
            }
            DeviceManagerForm.ShowForm(Framework);
            SaveLibrary();
            UpdateLibraryMenu();
        }

        /// <summary>
        /// Starts the label wizard only after the current label has been saved or the user has
        /// agreed to continue.
        /// </summary>
        private void miToolsWizard_Click(object sender, EventArgs e)
        {
            if (!SaveLabelWithAsking())
            {
                return;
            }
            StartCreateLabelWizard();
        }
    #endregion

    #region helpMenu
        private void miHelpIndex_Click(object sender, EventArgs e)
        {

        }
        private void miHelpContent_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, RhinoHelp.HelpFile);
        }

        private void registerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Passes the window handle narrowed to a 32-bit integer along with the product string.
            EReg.RegisterNow(Handle.ToInt32(), "RHINO");
        }
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutRhinoForm dlg = new AboutRhinoForm();
            dlg.ShowDialog();
        }
    #endregion

    #region labelGrid
        private void dataGridTitle_Click(object sender, EventArgs e)
        {
            if (!dataGrid.Focused)
            {
                // bring focus to data grid
                dataGrid.Select();
            }
        }

        private void propertyGridTitle_Click(object sender, EventArgs e)
        {
            if (!(this.rhinoProGrid.Focused))
            {
                // bring focus to property grid
                this.rhinoProGrid.Select();
            }
        }

        #endregion

        #region toolBar
        /// <summary>
        /// Converts the label only when a different type was picked and the save prompt is not
        /// canceled. On cancel, the combo is reset to the current template type. If that reset
        /// raises this event again, the types are equal and nothing else happens.
        /// </summary>
        private void rtbLabelCombo_LabelSelectionChanged(object sender, EventArgs e)
        {
            RhinoLabelComboToolStripItem lc = (RhinoLabelComboToolStripItem)sender;
            Type selectedLabelType = lc.SelectedLabel;
            if (selectedLabelType != Framework.LabelTemplate.GetType())
            {
                // if first label in the new layout has different size, question user if it's ok first
                if (SaveLabelWithAsking())
                {
                    ConvertLabel(selectedLabelType);
                }
                else
                {
                    // restore the selection from the current labeltemplate if canceled
                    lc.SelectedLabel = Framework.LabelTemplate.GetType();
                }
            }
        }
    #endregion

    #region cellGridEvents
        /// <summary>
        /// Cut and Copy share the same CanCopy test, so the two items are always enabled together.
        /// </summary>
        private void dataGridContextMenu_Opening(object sender, CancelEventArgs e)
        {
            // update dataGrid shortcut menu each time the context menu is about to appear
            cmiDataUndo.Enabled = CanUndo();
            cmiDataCut.Enabled = dataGrid.CanCopy();
            cmiDataCopy.Enabled = cmiDataCut.Enabled;
            cmiDataPaste.Enabled = CanPaste();
            cmiDataDeleteRow.Enabled = dataGrid.CanDeleteRow();
            // make label active if it is not active yet
            if (!dataGrid.Focused)
            {
                dataGrid.Select();
            }
        }
    #endregion
        #region visual grid events

        /// <summary>
        /// Refreshes the property grid after any property value change.
        /// </summary>
        private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
			// Refresh the grid to make sure that drop-down buttons are in sync with the control.
			rhinoProGrid.Refresh();
        }

        /// <summary>
        /// Runs the central refresh after the current cell moves: selected label cells, preview,
        /// data toolbar, clipboard buttons and status bar, in that order. Bulk edits detach this
        /// handler and reattach it once the data is rebound.
        /// </summary>
        private void dataGrid_CurrentCellChanged(object sender, EventArgs e)
        {
            Trace.WriteLine(String.Format("MainForm::dataGrid_CurrentCellChanged event {0}", dataGrid.CurrentCellAddress));
            UpdateLabelSelectedCells();
            RepaintPreview();
            UpdateDataGridToolBar();
            UpdateToolBarClipboardButtons();
            UpdateStatusBar();
        }

        private void dataGrid_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A row-header click runs the same refresh as a change of the current cell.
            dataGrid_CurrentCellChanged(sender, new EventArgs());
        }

        /// <summary>
        /// The title color shows which pane has focus: light gray when the grid loses focus, steel
        /// blue when it gains focus.
        /// </summary>
        private void dataGrid_LostFocus(object sender, EventArgs e)
        {
            dataGridTitle.BackColor = Color.LightGray;
        }

        private void dataGrid_GotFocus(object sender, EventArgs e)
        {
            dataGridTitle.BackColor = Color.LightSteelBlue;
        }

        private void dataGrid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
			// save state for undo.
            _dataCellChangedAction = new SimpleModificationAction(Framework.LabelManager, dataGrid, UndoManager.CurrentUndoAction);
        }

        private void dataGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Row indexes at or beyond the default view's count, such as the grid's new-row
            // placeholder, have no DataRowView to commit, so they are skipped.
            if (e.RowIndex < Framework.LabelData.DataTable.DefaultView.Count)
            {
                // Only when the grid reports IsEndEdit is the row edit committed and the snapshot
                // from CellBeginEdit finalized. Otherwise the end-edit event does nothing.
                if (dataGrid.IsEndEdit)
                {
                    Framework.LabelData.DataTable.DefaultView[e.RowIndex].EndEdit();

                    FinalizeAction(_dataCellChangedAction, true);
                    UpdateDataGridToolBar();
                    UpdateToolBarClipboardButtons();
                }

            }
        }
        
        /// <summary>
        /// Closes the editor whenever the grid leaves a cell, so any pending edit is committed
        /// before the current cell changes.
        /// </summary>
        private void dataGrid_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            LabelDataGridView dg = (LabelDataGridView) sender;
            if (dg.IsCurrentCellInEditMode)
            {
                dg.EndEdit();
            }
        }

        /// <summary>
        /// A right-click outside edit mode moves the selection to the clicked cell unless that cell
        /// is already selected, so an existing multi-cell selection survives for the context menu.
        /// Header clicks have negative indexes and are ignored.
        /// </summary>
        private void dataGrid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            LabelDataGridView dg = (LabelDataGridView)sender;
            if (e.Button == MouseButtons.Right && !dg.IsCurrentCellInEditMode)
            {
                if ((e.RowIndex >= 0) && (e.ColumnIndex >= 0))
                {
                    DataGridViewCell dgvCell = dg.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    if ((dgvCell != null) && dgvCell.Selected)
                    {
                        return;
                    }
                    dg.SelectCell(e.RowIndex, e.ColumnIndex);
                }
            }
        }

        /// <summary>
        /// With clearSelection true, only ClearSelected is called and the rows are kept. With
        /// false, the selected rows are deleted, or the current row when no rows are selected, with
        /// the grid rebound and the current-cell handler detached in the meantime. Either way, the
        /// old cursor is mapped to its address after the data source update and restored only if
        /// that address is valid.
        /// </summary>
        internal void OnDelete(bool clearSelection)
        {
            SimpleModificationAction psmAction = new SimpleModificationAction(Framework.LabelManager, dataGrid, UndoManager.CurrentUndoAction);
            // save the selected cell position for restore
            Point p = dataGrid.CurrentCellAddress;
            if (clearSelection)
            {
                dataGrid.ClearSelected();
            }
            else
            {
                // remove currentCellChanged events and suspend updating the data grid during deletion
                dataGrid.CurrentCellChanged -= new EventHandler(dataGrid_CurrentCellChanged);
                try
                {

                    if (dataGrid.SelectedRows.Count > 0)
                    {
                        DeleteSelectedDataRows();
                    }
                    else
                    {
                        DeleteCurrentDataRow();
                    }
                }
                finally
                {
                    // Rebinding in the finally block keeps the grid in step with the data table
                    // even when a delete throws.
                    UpdateDataSource();
                    // restore events
                    dataGrid.CurrentCellChanged += new EventHandler(dataGrid_CurrentCellChanged);
                }
            }

            Point cellPosAfterDelete = Framework.LabelManager.GetCellAddressAfterDataSourceUpdate(p);
            if (Framework.LabelManager.IsValidCellAddress(cellPosAfterDelete))
            {
                // restore the cursor position if possible
                dataGrid.CurrentCell = dataGrid[cellPosAfterDelete.X, cellPosAfterDelete.Y];
            }
            FinalizeAction(psmAction, true);
            UpdateDataGridToolBar();
        }

        /// <summary>
        /// The Delete key calls ClearSelected on the selected cells, while the toolbar and menu
        /// delete commands remove whole rows.
        /// </summary>
        private void dataGrid_DeleteKeyPressed(object sender, EventArgs e)
        {
            OnDelete(true);
        }

        /// <summary>
        /// Inserts a data row at the cursor, rebinding the grid while the current-cell handler is
        /// detached. It then restores the cursor to the same address, not a shifted one, if that
        /// address is still valid.
        /// </summary>
        private void dataGrid_InsertKeyPressed(object sender, EventArgs e)
        {
            SimpleModificationAction psmAction = new SimpleModificationAction(Framework.LabelManager, dataGrid, UndoManager.CurrentUndoAction);
            // save the selected cell position for restore
            Point p = dataGrid.CurrentCellAddress;
            // remove currentCellChanged events and suspend updating the data grid during odification of rows
            dataGrid.CurrentCellChanged -= new EventHandler(dataGrid_CurrentCellChanged);
            try
            {
                dataGrid.InsertNewDataRow();
            }
            finally
            {
                UpdateDataSource();
                // restore events
                dataGrid.CurrentCellChanged += new EventHandler(dataGrid_CurrentCellChanged);
            }

            FinalizeAction(psmAction, true);

            // restore the cursor position if possible
            if (Framework.LabelManager.IsValidCellAddress(p))
            {
                dataGrid.CurrentCell = dataGrid[p.X, p.Y];
            }
            UpdateDataGridToolBar();
        }

        private void DataToolbarButtonFirst_Click(object sender, EventArgs e)
        {
            dataGrid.MoveDataCursorFirst();
        }

        private void DataToolbarButtonPrev_Click(object sender, EventArgs e)
        {
            dataGrid.MoveDataCursorPrev();
        }

        private void DataToolbarButtonNext_Click(object sender, EventArgs e)
        {
            dataGrid.MoveDataCursorNext();
        }

        private void DataToolbarButtonLast_Click(object sender, EventArgs e)
        {
            dataGrid.MoveDataCursorLast();
        }

        private void DataToolbarButtonDelete_Click(object sender, EventArgs e)
        {
            OnDelete(false);
        }

        private void DataToolbarButtonAdd_Click(object sender, EventArgs e)
        {
            // The toolbar Add button reuses the Insert-key handler, so both record the same undo
            // step.
            dataGrid_InsertKeyPressed(sender, e);
        }

        private void DataToolbarWarningsLabel_Click(object sender, EventArgs e)
        {
            if (!warningPanel.Focused)
            {
                warningPanel.Select();
            }
        }

        /// <summary>
        /// Clicking empty toolbar space focuses the data grid. A left click on the warnings label
        /// is excluded, so that label's own click handler can move focus to the warning panel
        /// instead.
        /// </summary>
        private void dataGridToolbar_Click(object sender, EventArgs e)
        {
            ToolStrip ts = (ToolStrip)sender;
            if (e is MouseEventArgs)
            {
                MouseEventArgs me = e as MouseEventArgs;
                if (me.Button == MouseButtons.Left &&
                    ts.GetItemAt(me.Location) == warningsLabel)
                {
                    // do not change focus when warnigns label clicked
                    return;
                }
            }
            if (!dataGrid.Focused)
            {
                dataGrid.Select();
            }
        }
        #endregion

        #region warning panel events
        /// <summary>
        /// The selected warning's point holds the column in X and the row in Y. Both set selects a
        /// single cell, only a row selects the whole row, and a row of -1 selects nothing.
        /// </summary>
        private void warningPanel_WarningChanged(object sender, EventArgs e)
        {
            Point tag = warningPanel.SelectedWarning;
            int selectedCol = tag.X;
            int selectedRow = tag.Y;
            if (selectedCol != -1 && selectedRow != -1)
            {
                dataGrid.SelectCell(selectedRow, selectedCol);
            }
            else if (selectedRow != -1)
            {
                dataGrid.SelectRow(selectedRow);
            }
        }
        private void propGrid_GotFocus(object sender, EventArgs e)
        {
            propertyGridTitle.BackColor = Color.LightSteelBlue;
        }

        private void propGrid_LostFocus(object sender, EventArgs e)
        {
            propertyGridTitle.BackColor = Color.LightGray;
        }
        #endregion

        #region propertyView
        private void rhinoProGrid_PropertyChangedEvent(object sender, VisualHint.SmartPropertyGrid.PropertyChangedEventArgs e)
        {
            OnRhinoProGridPropertyChanged(sender, e);
            UpdateStatusBar();
        }

        private void rhinoProGrid_PropertyCreatedEvent(object sender, VisualHint.SmartPropertyGrid.PropertyCreatedEventArgs e)
        {
            OnRhinoProGridPropertyCreatedEvent(sender, e);
        }

        /// <summary>
        /// Chooses the DeviceFont descriptor in device mode and the Font descriptor otherwise. It
        /// returns null when the combined properties don't contain that name.
        /// </summary>
        internal DynamicPropertyDescriptor GetFontProperty()
        {
            PropertyDescriptorCollection collection = PropertyAdapterCombiner.GetProperties();
            if (_framework.LabelManager.IsDeviceMode)
            {
                return collection["DeviceFont"] as DynamicPropertyDescriptor;
            }
            else
            {
                return collection["Font"] as DynamicPropertyDescriptor;
            }
        }
        /// <summary>
        /// Writes the new font through the descriptor, then resets the property grid to the
        /// combiner so the rows show the new value.
        /// </summary>
        internal void UpdateFontProperty(DynamicPropertyDescriptor fontProp, object newFont)
        {
            fontProp.SetValue(fontProp.Owner, newFont);
            rhinoProGrid.ResetSelectedObject(_propertyAdapterCombiner);
        }


        /// <summary>
        /// Applies the font name chosen in the toolbar to the current selection, keeping the size
        /// and adjusting the style. Nothing is written when the choice equals the current font,
        /// because newFont then stays null.
        /// </summary>
        private void tcbFont_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox c = (ToolStripComboBox)sender;

            DynamicPropertyDescriptor fontProp = GetFontProperty();
            if (fontProp == null)
            {
                return;
            }
            object propValue = fontProp.GetValue(fontProp.Owner);
            object newFont = null;
			string selectedFont = c.SelectedItem.ToString();

            if (_framework.LabelManager.IsDeviceMode)
            {
                // get current device font object
                DeviceFont df = ((PrinterFont)propValue).DeviceFont;
                // Device fonts are compared by the text of their type value. The replacement keeps
                // the size and style and converts the selected text back into a device font type.
                if (df.Type.ToString() != selectedFont)
                {
					DeviceFont newDf = new DeviceFont(GetDevFontTypeFromString(selectedFont), df.Size, df.Style);
                    // set new device font to printerFont property
                    newFont = new PrinterFont(newDf, _framework);
				}
            }
			else // PC mode
                {
                FontProp fp = (FontProp) propValue;
				// In PC mode the replacement keeps the point size and uses the first style that
				// Tools reports as available for the selected font, starting from the current
				// style.
				if (fp.Font.Name != selectedFont)
                    {
					newFont = new FontProp(new System.Drawing.Font(selectedFont, fp.Font.Size, DYMO.Common.Tools.GetFirstAvailableFontStyle(selectedFont, fp.Font.Style)));
                    }
                }
			// property was changed
                if (newFont != null)
                {
                UpdateFontProperty(fontProp, newFont);
            }
        }
        #endregion
    }
}
