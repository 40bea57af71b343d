/*
 * Runs the main window of a label editor. It builds the menus, toolbars, preview, data grid and
 * property grid, and keeps them in step with one RhinoFramework instance. The constructor does its
 * setup while the undo manager's suspender is held: it loads preferences, library and symbols,
 * creates a first label and starts printer monitoring. Only afterwards does it subscribe to
 * notifications from the property grid, label manager, device manager, undo buffer and preview.
 * Printer status changes are handled on application idle and may switch the current printer.
 * Static helpers pass text to another running instance through a named shared-memory block and a
 * window message, and CreateNewAdapter uses reflection to find the adapter class for the current
 * label template.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using DYMO.Common;
using DYMO.RhinoPro.SDK;

using Microsoft.Win32;

namespace DYMO.RhinoPro
{
    public partial class MainForm: Form
    {
        private string _fileName = "";          // label file name
        private string _commandFileName = String.Empty; // Print command file name


        /// <summary>
        /// Created once in the constructor; the preview, the data grid's symbol manager, the
        /// printer menu and the library menus all read it through Framework.
        /// </summary>
        private RhinoFramework _framework = null;

        /// <summary>
        /// CreateNewAdapter puts this combiner into _propertyAdapterCombiner's adapterList after
        /// the template adapter, so that list holds the template adapter first and the cell
        /// combiner second.
        /// </summary>
        private CommonTypeAdapterCombiner _cellAdapterCombiner = null;
        private AdapterCombiner _propertyAdapterCombiner = null;
        /// <summary>
        /// Replaced each time CreateNewAdapter finds a matching adapter type; it stays null until
        /// then.
        /// </summary>
        private LabelTemplateAdapter _labelTemplateAdapter = null;

        private bool _modified = false;         // label was modified

        private readonly RhinoUndoManager _undoManager;
        /// <summary>
        /// Nesting depth of SuspendRepaint calls; the preview repaints only when the depth returns
        /// to zero.
        /// </summary>
        private int _suspendRepaint = 0;
        /// <summary>
        /// Guards _printerStatusChanged, which OnIdle reads and clears on the UI thread.
        /// </summary>
        private object _printerStatusChangedLock = new object();
        /// <summary>
        /// Handle returned by SetClipboardViewer in the constructor: the window that followed this
        /// one in the clipboard viewer chain when it registered.
        /// </summary>
        private IntPtr _nextClipboardViewer;

        /// <summary>
        /// Name of the shared-memory block. The static helpers below take a parameter with the same
        /// name, which hides this constant inside them, so callers must pass the name explicitly.
        /// </summary>
        public const string SharedFile = "RHINOMAP01";

        /// <summary>
        /// Current grid cell, saved by the before-rename handler and restored by the after-rename
        /// handler.
        /// </summary>
        private Point _savedCurrentCellAddress;

        private int[] _fontSizesList = new Int32[] { 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72 };

        private DeviceFont.FontType[] _devFontList = new DeviceFont.FontType[] { DeviceFont.FontType.Arial, DeviceFont.FontType.ArialNarrow };
        private DeviceFont.FontSize[] _devFontSizesList = new DeviceFont.FontSize[] {DeviceFont.FontSize.BIG, DeviceFont.FontSize.XXL, DeviceFont.FontSize.XL, 
                                                                                     DeviceFont.FontSize.L,
                                                                                     DeviceFont.FontSize.M, DeviceFont.FontSize.S, 
                                                                                     DeviceFont.FontSize.XS, DeviceFont.FontSize.XXS};

        /// <summary>
        /// Set to true to request a printer check. OnIdle clears it after OnPrinterStatusChanged
        /// returns.
        /// </summary>
        private bool _printerStatusChanged = false;

        /// <summary>
        /// Created from Framework.Printers in InitPrinterMonitoring and started with a
        /// SpoolerEvents bound to this form.
        /// </summary>
        DYMOPrintingSupportLib.ISpoolerMonitor _spoolerMonitor;

        public RhinoFramework Framework
        {
            get
            {
                return _framework;
            }
        }

        public CommonTypeAdapterCombiner CellAdapterCombiner
        {
            get
            {
                return _cellAdapterCombiner;
            }
        }

        public AdapterCombiner PropertyAdapterCombiner
        {
            get
            {
                return _propertyAdapterCombiner;
            }
        }

        public string FileName
        {
            get { return _fileName; }
        }

        public string CommandFileName
        {
            get { return _commandFileName; }
            set { _commandFileName = value; }
        }

        public bool Modified
        {
            get { return _modified; }
        }

        public RhinoUndoManager UndoManager
        {
            get { return _undoManager; }
        }

        SimpleModificationAction _propertyChangedAction = null;
        bool _inUpdateLayout = false;
        private Control _hostCtrl = null;
        SimpleModificationAction _dataCellChangedAction = null;

        private int _showToolTipCounter = 5;

        private IContainer components;
        private ToolStripMenuItem miFileOpen;
        private ToolStripMenuItem miFileSaveAs;
        private ToolStripMenuItem miFilePrint;
        private ToolStripMenuItem ExitMenuItem;
        private ToolStripMenuItem miEditUndo;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem miHelpRegister;
        private OpenFileDialog openFileDialog;
        private SaveFileDialog saveFileDialog;
        private ToolStrip MainToolBar;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private ToolStripMenuItem miFileSave;
        private ToolStripMenuItem miView;
        private ToolStripMenuItem miViewPCMode;
        private ToolStripMenuItem miViewDeviceMode;
        private MenuStrip MainMenu;
        private ToolStripMenuItem FileMenuItem;
        private ToolStripMenuItem EditMenuItem;
        private ToolStripMenuItem miFileNew;
        private ToolStripMenuItem miFileNewFromCurrent;
        public ToolStripMenuItem miFilePrinters;
        private ToolStripMenuItem miEditRedo;
        private ToolStripMenuItem miInsert;
        private ToolStripButton tbNew;
        private ToolStripMenuItem miFileConvertLabel;
        private ToolStripMenuItem miTools;
        private ToolStripMenuItem miToolsDeviceManager;
        private ToolStripMenuItem miFileImport;
        private ToolStripMenuItem miFileExport;
        private SaveFileDialog exportDataDialog;
        private ToolStripMenuItem miInsertSymbol;
        private ToolStripMenuItem miInsertBarcode;
        private ToolStripMenuItem miEditPref;
        private ToolStrip dataGridToolBar;
        private ToolStripMenuItem miEditCut;
        private ToolStripMenuItem miEditCopy;
        private ToolStripMenuItem miEditPaste;
        private ToolStripMenuItem miEditDeleteDataRow;
        private ToolStripMenuItem miEditSelectAll;
        private ToolStripMenuItem miZoomWholeLabel;
        private ToolStripMenuItem miZoom400;
        private ToolStripMenuItem miZoom200;
        private ToolStripMenuItem miZoom150;
        private ToolStripMenuItem miZoom100;
        private ToolStripMenuItem miZoom75;
        private ToolStripMenuItem miZoom50;
        private ToolStripMenuItem miLibraryAdd;
        private ToolStripMenuItem miToolsWizard;
        private ToolStripMenuItem miFileRecent;
        public ToolStripMenuItem miLibrary;
        private ToolStripButton tbOpen;
        private ToolStripButton tbSave;
        private ToolStripButton tbCut;
        private ToolStripButton tbCopy;
        private ToolStripButton tbPaste;
        private ToolStripButton tbUndo;
        private ToolStripComboBox tcbFont;
        private ToolStripComboBox tcbFontSize;
        private ToolStripButton tbBold;
        private ToolStripButton tbItalic;
        private ToolStripButton tbUnderline;
        private ToolStripButton tbPrint;
        private StatusManager StatusBar;
        private RhinoProGrid rhinoProGrid;
        public PreviewPane previewView;
        private ToolStripMenuItem miInsertSerialize;
        private ToolStripMenuItem miInsertImageLeader;
        private ToolStripMenuItem miInsertImageTrailer;
        private ToolStripMenuItem miInsertImageCell;
        private ToolStripMenuItem miHelpContent;
        private ToolStripMenuItem miHelpDYMOSite;
        private ToolStripMenuItem miHelpBuyLabels;
        private ToolStripMenuItem miHelpCheckForUpdates;
        private ToolStripMenuItem miHelpTechnicalSupport;
        private ToolStripMenuItem miHelpAbout;
        private ToolStripMenuItem miZoom;
        private SplitContainer splitContainer3;
        private ToolStrip dataGridTitle;
        private ToolStrip propertyGridTitle;
        public LabelDataGridView dataGrid;
        private WarningPanel warningPanel;
        private ToolStripLabel warningsLabel;
        private ContextMenuStrip dataGridContextMenu;
        private ToolStripMenuItem cmiDataCut;
        private ToolStripMenuItem cmiDataCopy;
        private ToolStripMenuItem cmiDataPaste;
        private ToolStripMenuItem cmiDataSelectAll;
        private ToolStripMenuItem cmiDataDeleteRow;
        private ToolStripMenuItem cmiDataBarcode;
        private ToolStripMenuItem cmiDataSymbol;
        private ToolStripMenuItem cmiDataUndo;
        private ToolStrip RhinoToolBar;
        private ToolStripDropDownButton tbLibrary;
        private RhinoLabelComboToolStripItem rtbLabelCombo;
        private ToolStripButton rtbImport;
        private ToolStripButton rtbSerialize;
        private ToolStripButton rtbWizard;
        private ToolStripButton rtbDeviceManager;
        private ToolStripMenuItem tbLibraryAdd;
        private ToolStripSeparator toolStripSeparator26;
        private RhinoToolTip previewClickWarning;
        private ToolStripButton rtbBarcode;
        private ToolStripButton rtbSymbol;
        private ToolStripButton propertyTitleHelpButton;
        private ToolStripButton dataTitleHelpButton;
        private ToolStripComboBox tcbZoom;
        private ToolStripDropDownButton rtbImage;
        private ToolStripMenuItem rtbInsertImageLeader;
        private ToolStripMenuItem rtbInsertImageTrailer;
        private ToolStripMenuItem rtbInsertImageCell;
        private ToolStripSeparator toolStripSeparator29;
        private ToolStripMenuItem miHelpReadme;
        private ToolStripMenuItem miHelpRhino6000UserGuide;
        private ToolStripMenuItem miHelpRhino6500UserGuide;


        /// <summary>
        /// Defers preview repaints by raising a counter; each call must be paired with
        /// ResumeRepaint.
        /// </summary>
        private void SuspendRepaint()
        {
            ++_suspendRepaint;
        }

        private void ResumeRepaint()
        {
            // Only the call that brings the counter back to zero repaints. After two suspends the
            // counter goes 2, 1, 0, and only the second resume calls RepaintPreview.
            if (--_suspendRepaint == 0)
            {
                RepaintPreview();
            }
        }

        private bool IsRepaintSuspended()
        {
            return (_suspendRepaint > 0);
        }

        private void RepaintPreview()
        {
            // Skips painting while any SuspendRepaint is outstanding; the change is painted later
            // by the ResumeRepaint that reaches zero.
            if (_suspendRepaint > 0)
                return;

            previewView.UpdateControls(/*disposeShadowLabel*/true);
        }

        private void ApplyRhinoColorTheme()
        {
            // apply custom color theme for toolstrip bars
            ToolStripRenderer renderer = new ToolStripProfessionalRenderer(new RhinoProfessionalColorTable() );
            // One renderer instance is shared by the main toolbar, menu and status bar. The data
            // grid toolbar gets its own renderer so that RoundedEdges can be turned off for it
            // alone.
            MainToolBar.Renderer = renderer;
            MainMenu.Renderer = renderer;
            StatusBar.Renderer = renderer;

            ToolStripProfessionalRenderer renderer2 = new ToolStripProfessionalRenderer(new RhinoProfessionalColorTable());
            renderer2.RoundedEdges = false;
            dataGridToolBar.Renderer = renderer2;

            // patch preview pane background
            previewView.LabelPreview.BackColor = Color.FromArgb(255, 174, 153, 144);

            // patch ruler backrounds
            previewView.HorizRuler.BackColor   = RhinoSuperLight;
            previewView.VertRuler.BackColor    = RhinoSuperLight;
            previewView.OriginRuler.BackColor  = RhinoSuperLight;

            // patch grid backgrounds
            this.dataGrid.BackgroundColor = RhinoSuperLight;
            this.dataGrid.RowHeadersDefaultCellStyle.BackColor = RhinoLight;
            this.dataGrid.ColumnHeadersDefaultCellStyle.BackColor = RhinoLight;
            this.dataGrid.DefaultCellStyle.SelectionBackColor = RhinoLight;
            this.dataGrid.DefaultCellStyle.SelectionForeColor = Color.Black;
            this.rhinoProGrid.GridColor     = RhinoSuperLight;
            this.rhinoProGrid.CommentsBackColor = RhinoSuperLight;

            splitContainer1.BackColor = RhinoLight; // color of splitpane 
            splitContainer2.BackColor = RhinoLight; // color of splitpane 
        }

        // Returns the main window of another process with the given name, or IntPtr.Zero.
        public static IntPtr FindRhinoProcess(string processName, int cur_proc_id)
        {
            IntPtr hWnd = IntPtr.Zero;
            foreach (Process process in Process.GetProcesses())
            {
                // Stops at the first process whose name matches and whose id differs from
                // cur_proc_id, so the caller's own process is never returned.
                if (process.ProcessName == processName && process.Id != cur_proc_id)
                {
                    // MainWindowHandle is IntPtr.Zero when that process has no main window. The
                    // loop still stops there, so the result can be zero even if a later matching
                    // process has a window.
                    hWnd = process.MainWindowHandle;
                    break;
                }
            }

            return hWnd;
        }

        // Puts the text into shared memory and notifies the given window of its size.
        public static unsafe void SendTextBetweenProcesses(IntPtr hWnd, string SharedFile, string text)
        {
            // StringToHGlobalUni allocates UTF-16 text with a terminating null, so "abc" needs at
            // least 8 bytes. GlobalSize reports the allocated block size, which can be larger.
            IntPtr textPtr = Marshal.StringToHGlobalUni(text);
            uint size = Win32.GlobalSize(textPtr);
            // The shared block is sized to the whole allocation, so the terminator is copied too
            // and the reader can stop at it.
            SharedMemory sharedMemory = new SharedMemory((int)size, SharedFile);
            Win32.CopyMemory(sharedMemory.Address, (byte*)textPtr.ToPointer(), (int)size);
            // SendMessage blocks until the target window has handled the message, so the receiver
            // must copy the text out before that handling returns. The block is freed and disposed
            // only afterwards. The byte size travels in wParam.
            Win32.SendMessage(hWnd, 1025, (IntPtr)(long)size, IntPtr.Zero);
            Marshal.FreeHGlobal(textPtr);
            sharedMemory.Dispose();
        }

        // Reads the text placed in shared memory by another process.
        public static unsafe string ReadSharedMemoryText(string SharedFile, int size)
        {
            string text = string.Empty;
            // size should be the wParam value sent by SendTextBetweenProcesses, so both sides use
            // the same byte count under the same name.
            SharedMemory sharedMemory = new SharedMemory(size, SharedFile);
            // The text is first copied into a private buffer, so the returned string does not
            // depend on the shared block, which is disposed before returning.
            IntPtr buffer = Marshal.AllocHGlobal(size);
            Win32.CopyMemory((byte*)buffer.ToPointer(), sharedMemory.Address, size);
            // PtrToStringUni reads up to the first null character, so padding after the terminator
            // is dropped.
            text = Marshal.PtrToStringUni(buffer);
            Marshal.FreeHGlobal(buffer);
            sharedMemory.Dispose();
            return text;
        }


        public MainForm()
        {
            // Created before anything else, because the using block below takes its suspender.
            _undoManager = new RhinoUndoManager();

            // Every step in this block, including creating the first label, runs while the undo
            // manager's suspender is held; the suspender is disposed when the block ends.
            using (UndoManager.GetSuspender())
            {
                InitializeComponent();

                // Preferences are loaded before RestoreFormSettings and before CreateNewLabel,
                // which reads Preferences.Instance.DefaultLabel.
                Preferences.Instance.Load();
                RestoreFormSettings();

                // The framework must exist before previewView.Framework, the printer and library
                // menus and dataGrid.SymbolManager read it below.
                _framework = new RhinoFramework(); // create framework instance

                LoadLibrary();
                LoadSymbols();

                previewView.Framework = Framework;

                // Both combiners are built before the first label, because CreateNewAdapter clears
                // and refills _propertyAdapterCombiner.adapterList and adds _cellAdapterCombiner
                // to it.
                _cellAdapterCombiner = new CommonTypeAdapterCombiner(typeof(DataLabelCellAdapter));
                _propertyAdapterCombiner = new AdapterCombiner();

                UpdatePrintersMenu();               // create list of printers

                UpdateLibraryMenu();                // create library menu's

                UpdateRecentFilesMenu();            // create more recent list

                dataGrid.SymbolManager = Framework.SymbolManager;

                CreateNewLabel(Preferences.Instance.DefaultLabel, true);
                UpdateZoomRulers();

                InitPrinterMonitoring();            // read printers statuses

                // register as clipboard viewer
                _nextClipboardViewer = (IntPtr)Win32.SetClipboardViewer((int)this.Handle);

                // Toolbars, the data grid toolbar, the status bar and the property grid are
                // refreshed last, once the first label and the printer state exist.
                UpdateToolbarFontList();
                UpdateToolbarFontSizesList();
                UpdateToolbarZoomList();
                UpdateToolbarFontStyles();
                UpdateToolBarUndoButton();
                UpdateDataGridToolBar();
                UpdateStatusBar();
                UpdatePropertyGrid();

            }

            // Observers are added after the setup block, so notifications raised while the form is
            // being built do not reach these handlers.
            NotificationManager.DefaultManager.AddObserver(this, OnBeforePropertyChanged, "AdapterCombinerPropertyDescriptor.BeforeSetValueNotification", null);
            NotificationManager.DefaultManager.AddObserver(this, OnAfterPropertyChanged, "AdapterCombinerPropertyDescriptor.AfterSetValueNotification", null);
            NotificationManager.DefaultManager.AddObserver(this, OnModuleCountChangedNotification, "ModuleLabelAdapter.ModuleCountChangedNotification", null);
            NotificationManager.DefaultManager.AddObserver(this, OnLibraryManagerChangedNotification, "DeviceManagerForm.SymbolManagerChanged", null);
            NotificationManager.DefaultManager.AddObserver(this, OnSymbolManagerChangedNotification, "DeviceManagerForm.SymbolManagerChanged", null);
            NotificationManager.DefaultManager.AddObserver(this, LabelManager_BeforeUpdateColumnNames, "BeforeUpdateColumnNamesNotification", null);
            NotificationManager.DefaultManager.AddObserver(this, LabelManager_AfterUpdateColumnNames, "AfterUpdateColumnNamesNotification", null);
            NotificationManager.DefaultManager.AddObserver(this, OnUndoBufferChanged, "UndoBufferChanged", null);
            NotificationManager.DefaultManager.AddObserver(this, OnPreviewTabChanged, "PreviewTabChanged", null);
            NotificationManager.DefaultManager.AddObserver(this, OnPreviewMouseClick, "PreviewMouseClick", null);
            NotificationManager.DefaultManager.AddObserver(this, OnPreviewMouseLeave, "PreviewMouseLeave", null);
        }

        private void LabelManager_BeforeUpdateColumnNames(Notification n)
        {
            // Only column renames from this framework's LabelManager are handled; the same
            // notification from any other sender is ignored.
            if (n.Sender != this.Framework.LabelManager)
                return;

            // CurrentCellAddress is (-1, -1) when no cell is current; the after-rename handler
            // clamps that to (0, 0).
            _savedCurrentCellAddress = dataGrid.CurrentCellAddress;
            // Detaching the data source here is paired with UpdateDataSource in
            // LabelManager_AfterUpdateColumnNames, which rebinds the grid after the names change.
            dataGrid.LabelDataSource = null;
        }

        private void LabelManager_AfterUpdateColumnNames(Notification n)
        {
            if (n.Sender != this.Framework.LabelManager)
                return;

            UpdateDataSource();
            // The saved cell is clamped to the new grid size. For example, a saved cell (5, 10) in
            // a grid of 3 columns and 4 rows becomes (2, 3). If a count is zero, there is no cell
            // and the current cell is not set.
            if (dataGrid.ColumnCount > 0 && dataGrid.RowCount > 0)
                dataGrid.CurrentCell = dataGrid[
                    Math.Max(0, Math.Min(dataGrid.ColumnCount - 1, _savedCurrentCellAddress.X)),
                    Math.Max(0, Math.Min(dataGrid.RowCount - 1, _savedCurrentCellAddress.Y))];
            // Called after the current cell is set, so it reads the restored position.
            UpdateLabelSelectedCells();
        }

        private void OnLibraryManagerChangedNotification(Notification n)
        {
            // The library is saved before the menus are rebuilt from Framework.LibraryManager.
            SaveLibrary();
            UpdateLibraryMenu();
        }

        private void OnSymbolManagerChangedNotification(Notification n)
        {
            SaveSymbols();
        }

        private void InitPrinterMonitoring()
        {
            _spoolerMonitor = Framework.Printers.CreateSpoolerMonitor();
            _spoolerMonitor.Run(new SpoolerEvents(this));
            // Application.Idle runs on the UI thread, so the printer switching and menu updates in
            // OnPrinterStatusChanged happen there.
            Application.Idle += OnIdle;
        }

        public void OnPrinterStatusChanged()
        {
            // Acts only when the current printer is not active; otherwise nothing changes.
            if (Framework.CurrentPrinter.Status == DYMOPrintingSupportLib.PrinterStatus.PrinterStatus_NotActive)
            {
                // The count is read once into i, and the first printer in index order whose status
                // is Ready becomes current. For example, if A is current and not active, B is not
                // ready and C is Ready, then C is chosen, saved as LastUsedPrinter and checked in
                // the menu. If no printer is Ready, nothing changes.
                for (uint i = Framework.Printers.Count, k = 0; k < i; k++)
                {
                    // search for Ready status of another printer
                    DYMOPrintingSupportLib.IPrinter prn = Framework.Printers[k];

                    if (prn.Status == DYMOPrintingSupportLib.PrinterStatus.PrinterStatus_Ready)
                    {
                        // found a ready printer, change the current printer
                        Framework.CurrentPrinterName = prn.Name;
                        Preferences.Instance.LastUsedPrinter = Framework.CurrentPrinterName;
                        UpdatePrintersMenu();

                        UpdateControls();

                        break;
                    }
                }
            }
        }


        private void OnIdle(Object sender, EventArgs e)
        {
            // The unlocked read keeps idle ticks cheap when nothing has changed; the flag is read
            // again under the lock before acting.
            if (!_printerStatusChanged)
                return;

            lock (_printerStatusChangedLock)
            {
                if (!_printerStatusChanged)
                    return;

                OnPrinterStatusChanged();
                // The flag is cleared only after OnPrinterStatusChanged returns, so if that call
                // throws, the flag stays set and the check runs again on the next idle.
                _printerStatusChanged = false;
            }
        }

        private void RestoreLastUsedPrinter()
        {
            // The saved name is applied first. OnPrinterStatusChanged may then replace it with a
            // Ready printer if it is not active, and the menu is rebuilt afterwards so its check
            // mark shows the final choice.
            Framework.CurrentPrinterName = Preferences.Instance.LastUsedPrinter;
            OnPrinterStatusChanged();
            UpdatePrintersMenu();
            UpdateLabelAdapterAttributes();
        }

        public void UpdatePrintersMenu()
        {
            // The menu is rebuilt from scratch on each call. The item whose text exactly equals
            // CurrentPrinterName gets the check mark, and no item is checked if no name matches.
            miFilePrinters.DropDownItems.Clear();

            for (uint i = 0; i < Framework.Printers.Count; ++i)
            {
                string name = Framework.Printers.PrinterName[i];
                ToolStripMenuItem mi = new ToolStripMenuItem(name, null, new EventHandler(this.miFileChangePrinter_Click));
                // Each item's Name is its printer name, and every item shares
                // miFileChangePrinter_Click.
                mi.Name = name;

                miFilePrinters.DropDownItems.Add(mi);

                if (name == Framework.CurrentPrinterName)
                {
                    mi.Checked = true;
                }
            }
        }

        private void AddLibraryGroup(ToolStripMenuItem parent, List<string> libraryGroup)
        {
            ToolStripMenuItem mi;
            foreach (string label in libraryGroup)
            {
                mi = new ToolStripMenuItem(label, null, new EventHandler(this.miLibraryItem_Click));
                mi.Name = "auto";
                parent.DropDownItems.Add(mi);
            }
        }

        private void AddLibraryGroup(ToolStripDropDown parent, List<string> libraryGroup)
        {
            ToolStripMenuItem mi;
            foreach (string label in libraryGroup)
            {
                mi = new ToolStripMenuItem(label, null, new EventHandler(this.miLibraryItem_Click));
                mi.Tag = "auto";
                parent.Items.Add(mi);
            }
        }

        private int CalcMenuDropDownExpand(ToolStripDropDown dropdown)
        {
            int height = 0;
            // Every item is cast to ToolStripMenuItem; this holds for the drop-downs filled by
            // AddLibraryGroup, which add only menu items.
            foreach (ToolStripMenuItem mi in dropdown.Items)
                height += mi.Size.Height;

            return height;
        }

        internal void RemoveTaggedItems(ToolStripItemCollection itemsColl, string tag)
        {
            // Walks backwards so that RemoveAt does not shift items not yet visited. Items whose
            // Tag is null are kept, so the menu's fixed entries survive.
            for (int i = itemsColl.Count - 1; i >= 0; --i)
            {
                if (itemsColl[i].Tag != null && itemsColl[i].Tag.ToString() == tag)
                    itemsColl.RemoveAt(i);
            }
        }

        public void UpdateLibraryMenu()
        {
            // Every group item this method adds is tagged "auto", so removing those first makes
            // repeated calls replace the groups instead of duplicating them.
            RemoveTaggedItems(miLibrary.DropDownItems, "auto");
            RemoveTaggedItems(tbLibrary.DropDownItems, "auto");

            foreach (KeyValuePair<string, List<string>> groupPair in Framework.LibraryManager.BuiltInGroups)
            {
                ToolStripMenuItem groupMenu = new ToolStripMenuItem(groupPair.Key, null);
                groupMenu.Tag = "auto";

                // Each group gets its own drop-down with one item per label; each item is tagged
                // "auto" and handled by miLibraryItem_Click.
                ToolStripDropDown groupDropDown = new ToolStripDropDown();
                AddLibraryGroup(groupDropDown, groupPair.Value);
                int groupSize = CalcMenuDropDownExpand(groupDropDown);
                // A group that reaches two thirds of the working area's height is laid out as a
                // table with extra columns. With a 900-pixel working area the limit is 900 / 3 * 2
                // = 600, and a group 1300 pixels tall gets 1 + 1300 / 600 = 3 columns. The integer
                // division happens before the multiplication.
                if (groupSize >= Screen.PrimaryScreen.WorkingArea.Size.Height / 3 * 2)
                {
                    groupDropDown.LayoutStyle = ToolStripLayoutStyle.Table;
                    ((TableLayoutSettings)groupDropDown.LayoutSettings).ColumnCount = 1 + groupSize / (Screen.PrimaryScreen.WorkingArea.Size.Height / 3 * 2);
                }

                groupMenu.DropDown = groupDropDown;
                miLibrary.DropDownItems.Add(groupMenu);

                ToolStripMenuItem tbGroup = new ToolStripMenuItem(groupPair.Key, null);
                tbGroup.Tag = "auto";

                ToolStripDropDown groupDropDownForTB = new ToolStripDropDown();
                groupDropDownForTB = groupDropDown;
                tbGroup.DropDown = groupDropDownForTB;
                tbLibrary.DropDownItems.Add(tbGroup);
            }

            // The user-defined group appears only when it has at least one entry, and it follows
            // the same two-thirds layout rule as the built-in groups.
            if (Framework.LibraryManager.UserGroup.Count > 0)
            {
                ToolStripMenuItem groupMenu = new ToolStripMenuItem(Strings.UserDefinedLibraryGroup, null);
                groupMenu.Tag = "auto";

                ToolStripDropDown groupDropDown = new ToolStripDropDown();

                AddLibraryGroup(groupDropDown, Framework.LibraryManager.UserGroup);
                int groupSize = CalcMenuDropDownExpand(groupDropDown);
                if (groupSize >= Screen.PrimaryScreen.WorkingArea.Size.Height / 3 * 2)
                {
                    groupDropDown.LayoutStyle = ToolStripLayoutStyle.Table;
                    ((TableLayoutSettings)groupDropDown.LayoutSettings).ColumnCount = 1 + groupSize / (Screen.PrimaryScreen.WorkingArea.Size.Height / 3 * 2);
                }

                groupMenu.DropDown = groupDropDown;
                miLibrary.DropDownItems.Add(groupMenu);

                ToolStripMenuItem tbGroup = new ToolStripMenuItem(Strings.UserDefinedLibraryGroup, null);
                tbGroup.Tag = "auto";

                ToolStripDropDown groupDropDownForTB = new ToolStripDropDown();
                groupDropDownForTB = groupDropDown;
                tbGroup.DropDown = groupDropDownForTB;
                tbLibrary.DropDownItems.Add(tbGroup);
            }
        }

        public void UpdateRecentFilesMenu()
        {
            // Cleared first so that repeated calls do not duplicate entries.
            miFileRecent.DropDownItems.Clear();

            // update the "Recent Files" menu item
            if (Preferences.Instance.RecentFilesCount > 0)
            {
                for (int i = 1; i <= Preferences.Instance.RecentFilesCount; ++i)
                {
                    // Menu numbers are the stored index plus one, and empty entries are skipped
                    // without renumbering: stored names "a.lbl", "" and "c.lbl" give "&1 a.lbl"
                    // and "&3 c.lbl". The "&" makes the digit the item's keyboard mnemonic.
                    string strFileName = Preferences.Instance.GetRecentFileName(i - 1);
                    if (strFileName != null && strFileName.Length > 0)
                    {
                        string strMenuItem = "&" + i.ToString() + " " + strFileName;
                        ToolStripMenuItem item = new ToolStripMenuItem(strMenuItem, null, new EventHandler(this.miFileOpenRecent_Click));
                        // The full file name is kept in Tag for the shared click handler.
                        item.Tag = strFileName;
                        miFileRecent.DropDownItems.Add(item);
                    }
                }
            }
        }

        // Creates the new LabelTemplateAdapter according to the passed label template.
        public void CreateNewAdapter(LabelTemplate labelTemplate)
        {
            // The template's runtime type, not the declared parameter type, decides which adapter
            // matches.
            Type type = labelTemplate.GetType();

            // Get all possible types (some of them could match).
            Type[] allTypes = typeof(LabelTemplateAdapter).Assembly.GetTypes();

            // Loop through all found types.
            foreach (Type t in allTypes)
            {
                // Check if the type is not abstract and inherits LabelTemplateAdapter.
                if (!t.IsAbstract && t.IsSubclassOf(typeof(LabelTemplateAdapter)))
                {
                    // Get constructor which takes current template type and other needed parameters.
                    Type[] constructorTypes =
                            new Type[] {
                                type,
                                typeof(RhinoFramework),
                                typeof(float), // DPI X
                                typeof(float), // DPI Y
                                typeof(int)
                            };

                    // Finds a public constructor that accepts these five types. The parameter
                    // check below then requires one parameter to be declared exactly as the
                    // template's runtime type.
                    ConstructorInfo constructor =
                        t.GetConstructor(constructorTypes);

                    // If matching constructor is found.
                    if (constructor != null)
                    {
                        // Get constructor parameters.
                        ParameterInfo[] parameters =
                            constructor.GetParameters();

                        // Loop through all parameters.
                        foreach (ParameterInfo parameter in parameters)
                        {
                            // Check if parameter type matches.
                            if (parameter.ParameterType == type)
                            {
                                // Get label dpi
                                Graphics g = this.CreateGraphics();

                                // DPI comes from a Graphics of this form, for example 96 by 96 at
                                // 100% display scaling. It is passed along with the current row
                                // index, which is -1 when the grid has no current cell.
                                try
                                {
                                    // Create adapter.
                                    Object[] parameterValues =
                                            new Object[] {
                                                labelTemplate,
                                                _framework,
                                                g.DpiX,
                                                g.DpiY,
                                                dataGrid.CurrentCellAddress.Y
                                            };

                                    LabelTemplateAdapter inst = TypeDescriptor.CreateInstance(null, t, constructorTypes, parameterValues) as LabelTemplateAdapter;
                                    inst.UpdatePropertyAttributes();

                                    // Reset adapters.
                                    _propertyAdapterCombiner.adapterList.Clear();
                                    // Clearing first removes the previous template's adapter, so
                                    // the combiner never holds adapters for two templates at once.
                                    _propertyAdapterCombiner.adapterList.Add(inst);
                                    _propertyAdapterCombiner.adapterList.Add(_cellAdapterCombiner);

                                    // Set new adapter.
                                    _labelTemplateAdapter = (LabelTemplateAdapter)inst;
                                }
                                finally
                                {
                                    // The Graphics is disposed even when adapter construction
                                    // throws.
                                    if (g != null)
                                        g.Dispose();
                                }

                                // This break leaves only the parameter loop; the type scan goes
                                // on. If several adapter types qualify, each is built in turn and
                                // the last one found replaces the earlier ones. If none qualifies,
                                // _labelTemplateAdapter and the combiner keep their previous
                                // contents.
                                break;
                            }
                        }
                    }
                }

            }
        }
    }
}
