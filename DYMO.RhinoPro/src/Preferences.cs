/*
 * Keeps the application's user preferences in one shared instance that is created on first use.
 * These include window sizes and splitter positions, zoom, measure units, the default font and
 * label type, last-used folders and a most-recent-files list. Load first reads the UI culture from
 * the registry, per-user and then machine-wide. If the preferences file exists, Load then reads it
 * into a key/value dictionary and copies the values into fields through LoadFromDict. Save does
 * the reverse through SaveToDict and then writes the culture to the per-user registry key. Label
 * classes are stored as integers of the private LabelTypes enum and mapped back to Type objects on
 * load.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using Microsoft.Win32;
using System.IO;
using System.Globalization;
using System.Collections.Generic;

namespace DYMO.RhinoPro
{
    public class Preferences
    {
        /// <summary>
        /// Backing field for Instance, filled on first access and then reused for the life of the
        /// process.
        /// </summary>
        private static Preferences _instance;
        /// <summary>
        /// Set by the constructor from the current culture and overwritten by LoadFromDict whenever
        /// a preferences file exists.
        /// </summary>
        private DYMO.Common.MeasureUnits _units;
        /// <summary>
        /// No initializer, so it starts as Fixed (value 0); LoadFromDict also forces Fixed, so
        /// Calculated is never restored from the file.
        /// </summary>
        private ZoomMode _zoomMode;
        /// <summary>
        /// These splitter positions and the form sizes below without initializers start at 0 until
        /// a preferences file supplies them.
        /// </summary>
        private int _mainFormSplitter2PosHorz;
        private int _mainFormSplitter2PosVert;
        private bool _startWithLastSaved;
        private bool _autocutLabels;
        private int _insertSymbolFormWidth;
        private int _insertSymbolFormHeight;
        private int _insertSymbolFormActiveTab;

        private int _addSymbolFromFontFormWidth;
        private int _addSymbolFromFontFormHeight;
        private FormWindowState _mainFormState;
        private Point _mainFormDesktopLocation;

        /// <summary>
        /// Creating the instance does not call Load, so values stay at their defaults until a
        /// caller runs Load on it.
        /// </summary>
        public static Preferences Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new Preferences();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Culture names the UI accepts. IsCultureSupported and CultureForNativeName scan them in
        /// this order, and LoadCurrentCulture falls back to index 0.
        /// </summary>
        private readonly string[] _supportedCultures = {
            "en",
		    "en-GB",
		    "de",
		    "es",
            "fr",
            "fr-CA",
		    "nl"
        };
        /// <summary>
        /// Empty until Load fills it from LoadCurrentCulture; Save writes whatever is here to the
        /// per-user registry value.
        /// </summary>
        private string _currentCulture = "";

		public Preferences()
		{
            // LCID 1033 is US English and selects inches; every other culture, en-GB included,
            // starts in millimetres.
            _units = (Application.CurrentCulture.LCID == 1033)?DYMO.Common.MeasureUnits.Inches:DYMO.Common.MeasureUnits.Millimeters; 
		}

        public IEnumerable<string> SupportedCultures
        {
            get { return _supportedCultures; }
        }

        /// <summary>
        /// Uses exact, case-sensitive string equality, so "EN", "en-US" or an empty string return
        /// false and make LoadCurrentCulture use its fallback.
        /// </summary>
        public bool IsCultureSupported(string culture)
        {
            foreach (string cult in _supportedCultures)
            {
                if (cult == culture)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Maps a culture's native display name back to its culture name. Both sides are
        /// upper-cased with that culture's casing rules before comparing. A culture that
        /// GetCultureInfo rejects is skipped. If nothing matches, the result is an empty string.
        /// nativeName must not be null, because ToUpper is called on it.
        /// </summary>
        public string CultureForNativeName(string nativeName)
        {
            foreach (string cult in _supportedCultures)
            {
                CultureInfo cultInfo = null;
                try
                {
                    cultInfo = CultureInfo.GetCultureInfo(cult);
                }
                catch { }
                if (cultInfo != null && cultInfo.NativeName.ToUpper(cultInfo) == nativeName.ToUpper(cultInfo))
                {
                    return cult;
                }
            }
            return "";
        }

        public string CurrentCulture
        {
            get { return _currentCulture; }
            set { _currentCulture = value; }
        }

        /// <summary>
        /// The same subkey path is used under both the per-user and the machine-wide hive.
        /// </summary>
        private const string CultureKey = @"Software\DYMO\RHINO Connect Software";
        private const string CultureValue = "Culture";

        private void SaveCurrentCulture(string value)
        {
            // CreateSubKey creates the per-user key if it is missing, so the value can be written
            // on a first Save.
            RegistryKey rk = Registry.CurrentUser.CreateSubKey(CultureKey);
            if (rk != null)
            {
                rk.SetValue(CultureValue, value);
            }
        }
        /// <summary>
        /// The per-user value wins, and the machine-wide value is read only when the per-user one
        /// is missing, not a string, or empty. The result is always a member of _supportedCultures.
        /// Example: per-user "fr-CA" is returned as is. Per-user "pt" is not empty, so the machine
        /// value is skipped; "pt" then fails IsCultureSupported and "en" is returned.
        /// </summary>
        public string LoadCurrentCulture()
        {
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(CultureKey);

            string value = "";
            if (rk != null)
            {
                // Passing "" as the default makes a missing value look like an empty string, which
                // triggers the machine-wide lookup below.
                object ovalue = rk.GetValue(CultureValue, "");
                if (ovalue is string)
                {
                    value = ovalue as string;
                }
            }
            
            if (value == "")
            {
                rk = Registry.LocalMachine.OpenSubKey(CultureKey);
                if (rk != null)
                {
                    object ovalue = rk.GetValue(CultureValue, "");
                    if (ovalue is string)
                    {
                        value = ovalue as string;
                    }
                }
            }

            // A registry value outside the supported list is never returned as is, which protects
            // callers that build a CultureInfo from it.
            if (IsCultureSupported(value))
            {
                return value;
            }
            else
            {
                return _supportedCultures[0]; // first one should be the default one
            }       
        }

        public DYMO.Common.MeasureUnits Units
        {
            get { return _units; }
            set { _units = value; }
        }

		/// <summary>
		/// Zoom in percent. LoadFromDict snaps it to one of the steps in FindFixedZoom, but the
		/// setter stores any value unchanged.
		/// </summary>
		private int _zoom = 100;
        public int Zoom
        {
            get { return _zoom; }
            set { _zoom = value; }
        }

		public float ZoomScaleRatio
		{
			// The float cast comes before the division so that, for example, 75 gives 0.75 rather
			// than integer 0; 150 gives 1.5.
			get	{ return ((float)_zoom)/100 ; }
		}

        public ZoomMode ZoomSetting
        {
            get { return _zoomMode; }
            set { _zoomMode = value; }
        }

        /// <summary>
        /// Kept as a Type and persisted through ConvertLabelTypeToLabelEnum. A label class that is
        /// not in LabelTypes is saved as General.
        /// </summary>
        private Type _defaultLabel = typeof(DYMO.RhinoPro.SDK.GeneralLabel);
        public Type DefaultLabel
        {
            get { return _defaultLabel; }
            set { _defaultLabel = value; }
        }

        private EndEditOptions _endEditOption = EndEditOptions.CtrlReturn;
        public EndEditOptions DefaultEndEditOption
        {
            get { return _endEditOption; }
            set { _endEditOption = value; }
        }
        public Keys EndEditKeys
        {
            get
            {
                // Return gives plain Enter. The default CtrlReturn gives the combined flags
                // Control | Enter, which matches only when Ctrl is held.
                return (_endEditOption != EndEditOptions.CtrlReturn) ? Keys.Enter : Keys.Control | Keys.Enter;
            }
        }

        /// <summary>
        /// Both first-splitter positions default to 200 until a preferences file overrides them.
        /// </summary>
        private int _mainFormSplitter1PosHorz = 200;
        public int MainFormSplitter1PosHorz
        {
            get { return _mainFormSplitter1PosHorz; }
            set { _mainFormSplitter1PosHorz = value; }
        }

        private int _mainFormSplitter1PosVert = 200;
        public int MainFormSplitter1PosVert
        {
            get { return _mainFormSplitter1PosVert; }
            set { _mainFormSplitter1PosVert = value; }
        }

        public int MainFormSplitter2PosHorz
        {
            get { return _mainFormSplitter2PosHorz; }
            set { _mainFormSplitter2PosHorz = value; }
        }

        public int MainFormSplitter2PosVert
        {
            get { return _mainFormSplitter2PosVert; }
            set { _mainFormSplitter2PosVert = value; }
        }

        private string _lastUsedPrinter = "";
        public string LastUsedPrinter
        {
            get { return _lastUsedPrinter; }
            set { _lastUsedPrinter = value; }
        }

        private bool _showStartupDialog = true;
        public bool ShowStartupDialog
        {
            get { return _showStartupDialog; }
            set { _showStartupDialog = value; }
        }

        public bool StartWithLastSaved
        {
            get { return _startWithLastSaved; }
            set { _startWithLastSaved = value; }
        }

        public bool AutocutLabels
        {
            get { return _autocutLabels; }
            set { _autocutLabels = value; }
        }

        /// <summary>
        /// LoadFromDict always replaces this with a Font rebuilt from the file's nested dictionary
        /// whenever a file is loaded.
        /// </summary>
        private Font _defaultFont = new Font("Arial", 20f);
        public Font DefaultFont
        {
            get { return _defaultFont; }
            set { _defaultFont = value; }
        }

        /// <summary>
        /// Used as the starting barcode type; LoadFromDict also returns to Barcode128 when the
        /// stored value is NotABarcode.
        /// </summary>
        private DYMO.Common.BarcodeType _barcodeType = DYMO.Common.BarcodeType.Barcode128;
        public DYMO.Common.BarcodeType LastUsedBarcodeType
        {
            get { return _barcodeType; }
            set { _barcodeType = value; }
        }

        public int InsertSymbolFormWidth
        {
            get { return _insertSymbolFormWidth; }
            set { _insertSymbolFormWidth = value; }
        }

        public int InsertSymbolFormHeight
        {
            get { return _insertSymbolFormHeight; }
            set { _insertSymbolFormHeight = value; }
        }

        public int InsertSymbolFormActiveTab
        {
            get { return _insertSymbolFormActiveTab; }
            set { _insertSymbolFormActiveTab = value; }
        }

        private string _insertSymbolFormCategory = "";
        public string InsertSymbolFormCategory
        {
            get { return _insertSymbolFormCategory; }
            set { _insertSymbolFormCategory = value; }
        }

      
        public int AddSymbolFromFontFormWidth
        {
            get { return _addSymbolFromFontFormWidth; }
            set { _addSymbolFromFontFormWidth = value; }
        }

        public int AddSymbolFromFontFormHeight
        {
            get { return _addSymbolFromFontFormHeight; }
            set { _addSymbolFromFontFormHeight = value; }
        }

        private string _addSymbolFromFontFormFont = "";
        public string AddSymbolFromFontFormFont
        {
            get { return _addSymbolFromFontFormFont; }
            set { _addSymbolFromFontFormFont = value; }
        }

        public FormWindowState MainFormState
        {
            get { return _mainFormState; }
            set { _mainFormState = value; }
        }

        /// <summary>
        /// Evaluated once, when the instance is created, as four fifths of the primary screen; for
        /// example, a 1920x1080 screen gives 1536x864.
        /// </summary>
        private Size _mainFormSize = new Size(Screen.PrimaryScreen.Bounds.Width * 4 / 5, Screen.PrimaryScreen.Bounds.Height * 4 / 5);
        public Size MainFormSize
        {
            get { return _mainFormSize; }
            set { _mainFormSize = value; }
        }

        public Point MainFormDesktopLocation
        {
            get { return _mainFormDesktopLocation; }
            set { _mainFormDesktopLocation = value; }
        }

        private string _lastUsedWizardCategory = "";
        public string LastUsedWizardCategory
        {
            get { return _lastUsedWizardCategory; }
            set { _lastUsedWizardCategory = value; }
        }

        private Type _lastUsedWizardWireMarker = typeof(DYMO.RhinoPro.SDK.FlagLabel);
        public Type LastUsedWizardWireMarker
        {
            get { return _lastUsedWizardWireMarker; }
            set { _lastUsedWizardWireMarker = value; }
        }

        private int _propGridLabelColWidth = 150;
        public int PropGridLabelColWidth
        {
            get { return _propGridLabelColWidth; }
            set { _propGridLabelColWidth = value; }
        }

        private DYMO.Common.TapeWidth _lastUsedTapeWidth = DYMO.Common.TapeWidth.TapeWidth12mm;
        public DYMO.Common.TapeWidth LastUsedTapeWidth
        {
            get { return _lastUsedTapeWidth; }
            set { _lastUsedTapeWidth = value; }
        }

        private string _lastUsedDeviceManagerPCLabelsFolder = "";
        public string LastUsedDeviceManagerPCLabelsFolder
        {
            get { return _lastUsedDeviceManagerPCLabelsFolder; }
            set { _lastUsedDeviceManagerPCLabelsFolder = value; }
        }


		/******************************************************************/
		// Last used file browsing paths
		/******************************************************************/
		private string _lastUsedHomeFolder = string.Empty;
		public string LastUsedHomeFolder
		{
			get{ return _lastUsedHomeFolder; }
			set{ _lastUsedHomeFolder = value; }
		}

		private string _lastUsedImportFolder = string.Empty;
		public string LastUsedImportFolder
		{
			get { return _lastUsedImportFolder; }
			set { _lastUsedImportFolder = value; }
		}

		private string _lastUsedExportFolder = string.Empty;
		public string LastUsedExportFolder
		{
			get { return _lastUsedExportFolder; }
			set { _lastUsedExportFolder = value; }
		}

		private string _lastUsedImageFolder = string.Empty;
		public string LastUsedImageFolder
		{
			get { return _lastUsedImageFolder; }
			set { _lastUsedImageFolder = value; }
		}

 
        /// <summary>
        /// The culture is loaded even when no preferences file exists. In that case every other
        /// field keeps its initializer or constructor default. Call this once after taking Instance
        /// and before reading any preference.
        /// </summary>
        public void Load()
		{
            _currentCulture = LoadCurrentCulture();

            string filePath = GetFileName();
            if (File.Exists(filePath) == false)
            {
                return;
            }

            DYMO.Common.XmlSerializer reader = new DYMO.Common.XmlSerializer();

            DYMO.Common.TDictionary d = reader.ReadPropertyList(filePath);

            LoadFromDict(d);

		}

        public string ApplicationPath
        {
            // Resolves the directory of the assembly that contains Preferences, not the current
            // working directory.
            get { return System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(System.Reflection.Assembly.GetAssembly(typeof(Preferences)).Location)); }
        }

        /// <summary>
        /// Both dialog sizes default to 0 by 0; LoadFromDict replaces them only when their keys are
        /// present.
        /// </summary>
        private Size _organizeMyLibraryFormSize = new Size(0,0);
        public Size OrganizeMyLibraryFormSize
        {
            get { return _organizeMyLibraryFormSize; }
            set { _organizeMyLibraryFormSize = value; }
        }

        private Size _deviceManagerFormSize = new Size(0, 0);
        public Size DeviceManagerFormSize
        {
            get { return _deviceManagerFormSize; }
            set { _deviceManagerFormSize = value; }
        }

        /// <summary>
        /// Writes every persisted field under its key constant. Enums are stored as ints, and Font,
        /// Size and Point values become nested dictionaries through XmlUtils. Label Types are
        /// stored as LabelTypes integers. Each key written here must be read back under the same
        /// constant in LoadFromDict.
        /// </summary>
        private void SaveToDict(DYMO.Common.TDictionary d)
        {
            d.Add(ZoomKey, _zoom);
            d.Add(MeasureUnitsKey, (int)_units);
			d.Add(MainFormSplitter1PosHorzKey, MainFormSplitter1PosHorz);
			d.Add(MainFormSplitter1PosVertKey, MainFormSplitter1PosVert);
			d.Add(MainFormSplitter2PosHorzKey, MainFormSplitter2PosHorz);
			d.Add(MainFormSplitter2PosVertKey, MainFormSplitter2PosVert);
			d.Add(LastUsedPrinterKey, LastUsedPrinter);
			d.Add(ShowStartupDialogKey, ShowStartupDialog);
			d.Add(StartWithLastSavedKey, StartWithLastSaved);
            d.Add(AutocutLabelsKey, AutocutLabels);
            d.Add(DefaultFontKey, DYMO.Common.XmlUtils.FontToDictionary(DefaultFont));
            d.Add(LastUsedBarcodeTypeKey, (int)_barcodeType);

            // Adds a nested RecentlyUsedFiles dictionary, but only when the list has at least one
            // non-empty entry.
            SaveRecentlyUsedFilesList(d);
            d.Add(InsertSymbolFormWidthKey, InsertSymbolFormWidth);
            d.Add(InsertSymbolFormHeightKey, InsertSymbolFormHeight);
            d.Add(InsertSymbolFormActiveTabKey, InsertSymbolFormActiveTab);
            d.Add(InsertSymbolFormCategoryKey, InsertSymbolFormCategory);

            d.Add(AddSymbolFromFontFormWidthKey, AddSymbolFromFontFormWidth);
            d.Add(AddSymbolFromFontFormHeightKey, AddSymbolFromFontFormHeight);
            d.Add(AddSymbolFromFontFormFontKey, AddSymbolFromFontFormFont);

            // FormWindowState is stored by its integer value and cast straight back in
            // LoadFromDict.
            d.Add(MainFormWindowStateKey, (int)MainFormState);
            d.Add(MainFormWindowSizeKey, DYMO.Common.XmlUtils.SizeToDictionary(MainFormSize));
            d.Add(MainFormDesktopLocationKey, DYMO.Common.XmlUtils.PointToDictionary(MainFormDesktopLocation));

            //Wizard dialog caches last entered category name
            d.Add(LastUsedWizardCategoryKey, LastUsedWizardCategory);

            //last used wire markers labels type
            d.Add(LastUsedWizardWireMarkerTypeKey, (int)ConvertLabelTypeToLabelEnum(LastUsedWizardWireMarker));

            //last used properties grid column width
            d.Add(PropGridLabelColumnWidthKey, PropGridLabelColWidth);

            //last used tape width
            d.Add(LastUsedTapeWidthKey, (int)LastUsedTapeWidth);

            //default label type
            d.Add(DefaultLabelTypeKey, (int)ConvertLabelTypeToLabelEnum(DefaultLabel));

            //default end edit option
            d.Add(DefaultEndEditOptionKey, (int)DefaultEndEditOption);

            //last folder name, visited by Device Manager form in 'Export to PC' mode
            d.Add(LastUsedDeviceManagerPCLabelsFolderKey, LastUsedDeviceManagerPCLabelsFolder);

            // The two dialog sizes go through the private fields. They are read back only when the
            // key exists, so older files keep the 0 by 0 defaults.
            d.Add(OrganizeMyLibraryFormSizeKey, DYMO.Common.XmlUtils.SizeToDictionary(_organizeMyLibraryFormSize));
            d.Add(DeviceManagerFormSizeKey, DYMO.Common.XmlUtils.SizeToDictionary(_deviceManagerFormSize));

			d.Add(LastUsedHomeFolderKey, LastUsedHomeFolder);
			d.Add(LastUsedImportFolderKey, LastUsedImportFolder);
			d.Add(LastUsedExportFolderKey, LastUsedExportFolder);
			d.Add(LastUsedImageFolderKey, LastUsedImageFolder);
        }

        /// <summary>
        /// Keys up to PropGridLabelColumnWidth are read with no presence check, so whatever
        /// AsInteger, AsString or AsBool return for an absent key becomes the field value. From
        /// LastUsedTapeWidth on, each key is read only if ContainsKey finds it, so the field
        /// initializer survives a file that lacks it.
        /// </summary>
        private void LoadFromDict(DYMO.Common.TDictionary d)
        {
            // The saved percentage is snapped to a fixed step and the mode set to Fixed; for
            // example, a stored 130 becomes 150.
            _zoom = FindFixedZoom(d.AsInteger(ZoomKey));
            _zoomMode = ZoomMode.Fixed;

            // The integer is cast straight to MeasureUnits without any range check, so an
            // out-of-range stored value becomes an unnamed enum value.
            _units = (DYMO.Common.MeasureUnits)d.AsInteger(MeasureUnitsKey);
			MainFormSplitter1PosHorz = d.AsInteger(MainFormSplitter1PosHorzKey);
			MainFormSplitter1PosVert = d.AsInteger(MainFormSplitter1PosVertKey);
			MainFormSplitter2PosHorz = d.AsInteger(MainFormSplitter2PosHorzKey);
			MainFormSplitter2PosVert = d.AsInteger(MainFormSplitter2PosVertKey);
			_lastUsedPrinter = d.AsString(LastUsedPrinterKey);
			_showStartupDialog = d.AsBool(ShowStartupDialogKey);
			_startWithLastSaved = d.AsBool(StartWithLastSavedKey);
            _autocutLabels = d.AsBool(AutocutLabelsKey);
            // Rebuilds the Font from the nested dictionary that FontToDictionary wrote on save.
            _defaultFont = DYMO.Common.XmlUtils.DictionaryToFont(d[DefaultFontKey] as DYMO.Common.TDictionary);
            _barcodeType = (DYMO.Common.BarcodeType)d.AsInteger(LastUsedBarcodeTypeKey);

            if (_barcodeType == DYMO.Common.BarcodeType.NotABarcode)
            {
                _barcodeType = DYMO.Common.BarcodeType.Barcode128; //defult value if not set
            }

            // Clears the current list and replaces it with the saved entries in their saved order.
            LoadRecentlyUsedFilesList(d);

            InsertSymbolFormWidth = d.AsInteger(InsertSymbolFormWidthKey);
            InsertSymbolFormHeight = d.AsInteger(InsertSymbolFormHeightKey);
            InsertSymbolFormActiveTab = d.AsInteger(InsertSymbolFormActiveTabKey);
            InsertSymbolFormCategory = d.AsString(InsertSymbolFormCategoryKey);

            AddSymbolFromFontFormWidth = d.AsInteger(AddSymbolFromFontFormWidthKey);
            AddSymbolFromFontFormHeight = d.AsInteger(AddSymbolFromFontFormHeightKey);
            AddSymbolFromFontFormFont = d.AsString(AddSymbolFromFontFormFontKey);

            // Window state, size and location are restored from their integer and
            // nested-dictionary forms written by SaveToDict.
            MainFormState = (FormWindowState)d.AsInteger(MainFormWindowStateKey);
            MainFormSize = DYMO.Common.XmlUtils.DictionaryToSize(d[MainFormWindowSizeKey] as DYMO.Common.TDictionary);
            MainFormDesktopLocation = DYMO.Common.XmlUtils.DictionaryToPoint(d[MainFormDesktopLocationKey] as DYMO.Common.TDictionary);

            //'Last Used Category' for Wizard dialog
            LastUsedWizardCategory = d.AsString(LastUsedWizardCategoryKey);
            //columnwidth for Properties Grid column
            PropGridLabelColWidth = d.AsInteger(PropGridLabelColumnWidthKey);

            if (d.ContainsKey(LastUsedTapeWidthKey))
            {
                // Cast straight from the stored integer; there is no check that it names a defined
                // TapeWidth.
                LastUsedTapeWidth = (DYMO.Common.TapeWidth)d.AsInteger(LastUsedTapeWidthKey);
            }

            if (d.ContainsKey(DefaultLabelTypeKey))
            {
                // An integer that matches no LabelTypes member falls to the default branch and
                // yields GeneralLabel.
                DefaultLabel = ConvertLabelEnumToLabelType((LabelTypes)d.AsInteger(DefaultLabelTypeKey));
            }

            if (d.ContainsKey(DefaultEndEditOptionKey))
            {
                // 0 means Return and 1 means CtrlReturn, the values written by SaveToDict.
                DefaultEndEditOption = (EndEditOptions)d.AsInteger(DefaultEndEditOptionKey);
            }

            if (d.ContainsKey(LastUsedDeviceManagerPCLabelsFolderKey))
            {
                LastUsedDeviceManagerPCLabelsFolder = d.AsString(LastUsedDeviceManagerPCLabelsFolderKey);
            }

            //last used wire marker type
            if (d.ContainsKey(LastUsedWizardWireMarkerTypeKey))
            {
                // Uses the same mapping as DefaultLabel, so an unknown stored number yields
                // GeneralLabel here as well.
                LastUsedWizardWireMarker = ConvertLabelEnumToLabelType((LabelTypes)d.AsInteger(LastUsedWizardWireMarkerTypeKey));
            }

            if (d.ContainsKey(OrganizeMyLibraryFormSizeKey))
            {
                // The nested dictionary written by SizeToDictionary is converted back into a Size.
                _organizeMyLibraryFormSize = DYMO.Common.XmlUtils.DictionaryToSize(d[OrganizeMyLibraryFormSizeKey] as DYMO.Common.TDictionary);
            }

            if (d.ContainsKey(DeviceManagerFormSizeKey))
            {
                _deviceManagerFormSize = DYMO.Common.XmlUtils.DictionaryToSize(d[DeviceManagerFormSizeKey] as DYMO.Common.TDictionary);
            }

			// The four folder keys are optional, and an absent key leaves the folder as
			// string.Empty.
			if (d.ContainsKey(LastUsedHomeFolderKey))
			{
				this.LastUsedHomeFolder = d.AsString(LastUsedHomeFolderKey);
			}

			if (d.ContainsKey(LastUsedImportFolderKey))
			{
				this.LastUsedImportFolder = d.AsString(LastUsedImportFolderKey);
			}

			if (d.ContainsKey(LastUsedExportFolderKey))
			{
				this.LastUsedExportFolder = d.AsString(LastUsedExportFolderKey);
			}

			if (d.ContainsKey(LastUsedImageFolderKey))
			{
				this.LastUsedImageFolder = d.AsString(LastUsedImageFolderKey);
			}
        }
        /// <summary>
        /// Snaps a saved zoom to the nearest step of 50, 75, 100, 150, 200 or 400, with cut-offs
        /// between neighbours. 0 is treated as unset and gives 100. Examples: 90 gives 100, 87
        /// gives 75, 299 gives 200, 300 gives 400, and 20 or any negative value gives 50.
        /// </summary>
        private int FindFixedZoom(int value)
        {
            if (value == 0)
            {
                return 100;
            }
            if (value >= 300)
            {
                return 400;
            }
            else if (value < 300 && value >= 175)
            {
                return 200;
            }
            else if (value < 175 && value >= 125)
            {
                return 150;
            }
            else if (value < 125 && value >= 88)
            {
                return 100;
            }
            else if (value < 88 && value >= 63)
            {
                return 75;
            }
            else
            {
                return 50;
            }
        }

        private string GetFileName()
        {
            // Application.UserAppDataPath is a per-user folder that includes the company, product
            // and version, so each product version reads and writes its own file.
            return System.IO.Path.Combine(Application.UserAppDataPath, "Rhino.prefs");
        }

		/// <summary>
		/// Builds a fresh dictionary on each call, so nothing from an earlier Save or Load is
		/// carried over. The file is written before the culture registry value.
		/// </summary>
		public void Save()
		{
            DYMO.Common.TDictionary d = new DYMO.Common.TDictionary();
            SaveToDict(d);

            DYMO.Common.XmlSerializer writer = new DYMO.Common.XmlSerializer();

            writer.WritePropertyList(d, GetFileName());
            SaveCurrentCulture(CurrentCulture);
		}

		/******************************************************************/
		// List of recently used files management, used by both 
		// Main form and Device Manager form
		/******************************************************************/
		private ArrayList _recentFilesList = new ArrayList();	// the list of recent open entries
		/// <summary>
		/// The cap on the list length; it has no setter, so it stays at 9.
		/// </summary>
		private int _maxRecentListEntries = 9;					// max number of entries we allow

		/// <summary>
		/// One recent-file record. Only fullPath is read by the list methods here, and the
		/// constructor sets valid to true.
		/// </summary>
		public struct RecentFileEntry
		{
			public string fullPath;
			public bool valid;
			public RecentFileEntry(string fullFileName)
			{
				this.fullPath = fullFileName;
				this.valid = true;
			}
		}

		public int MaxNumberRecentFilesEntries
		{
			get { return this._maxRecentListEntries; }
		}

		public void ClearRecentFilesList()
		{
			_recentFilesList.Clear();
		}

		// Record a file as recently opnened
		public void AddIntoRecentFilesList(string fileName)
		{
			// Empty names are ignored. A path already in the list leaves the order unchanged,
			// because moving it is PushRecentOpenedToTop's job. A new path goes to index 0, and if
			// that makes 10 entries, RemoveAt(9) drops the oldest. Matching is exact and
			// case-sensitive, and fileName must not be null.
			RecentFileEntry entry = new RecentFileEntry(fileName);

			if (fileName.Length == 0) return;

			// Check if entry already exists
			foreach (RecentFileEntry existingEntry in _recentFilesList)
			{
				if (existingEntry.fullPath == fileName) return;
			}
			// Insert entry at beginning of list
			_recentFilesList.Insert(0, entry);

			if(_recentFilesList.Count > this.MaxNumberRecentFilesEntries) 
				_recentFilesList.RemoveAt(this.MaxNumberRecentFilesEntries);
		}
		
		// Gets the number of entries in list
		public int RecentFilesCount
		{
			// Count of entries now held, at most MaxNumberRecentFilesEntries.
			get { return _recentFilesList.Count; }
		}

		// Get the name of file at index 'index' of list
		public string GetRecentFileName(int index)
		{
			// Out-of-range indexes return null rather than throwing; index 0 is the most recent
			// file.
			if (index >= this._recentFilesList.Count || index < 0) return null;

			return ((RecentFileEntry)this._recentFilesList[index]).fullPath;
		}

		// Remove entry with given filename from the recent list
		public void RemoveRecentFileEntry(string fileName)
		{
			// Entries enter only through AddIntoRecentFilesList, which rejects duplicates, so at
			// most one entry can match here.
			for (int i = 0; i < _recentFilesList.Count; i++)
			{
				if (((RecentFileEntry)_recentFilesList[i]).fullPath == fileName)
				{
					_recentFilesList.RemoveAt(i);
				}
			}
		}

		// Move 'fileName' recently opened entry to list top
		public void PushRecentOpenedToTop(string fileName)
		{
			// Removing first is what moves an existing path to index 0. Adding alone would leave
			// an already-listed path where it was.
			this.RemoveRecentFileEntry(fileName);
			this.AddIntoRecentFilesList(fileName);
		}

		// serializer support
		protected void SaveRecentlyUsedFilesList(DYMO.Common.TDictionary d)
		{
			// Store the list of recently used files
			DYMO.Common.TDictionary recentFilesList;
			// First we need to check and see if there is anything to store
			if (this.RecentFilesCount == 0) return;

			// Entries are stored under the keys "0", "1" and so on in list order, with the most
			// recent at "0". Empty names are skipped, and validCount keeps the keys consecutive.
			// With an empty list the key is not written at all.
			recentFilesList = new DYMO.Common.TDictionary();

			// Get number of Recent entries and store all by their index
			int validCount = 0;
			for (int i = 0; i < this._recentFilesList.Count; i++)
			{
				string item = GetRecentFileName(i);
				if (item != null && item.Length > 0)
				{
					recentFilesList.Add(validCount.ToString(), item);
					++validCount;
				}
			}
			// Store list
			if (validCount > 0) d.Add(RecentlyUsedFilesKey, recentFilesList);
		}

		// serializer support
		protected void LoadRecentlyUsedFilesList(DYMO.Common.TDictionary d)
		{
			// Cleared first so that a repeated Load replaces the list instead of merging into it.
			this._recentFilesList.Clear();

			if (d.ContainsKey(RecentlyUsedFilesKey))
			{
				DYMO.Common.TDictionary recentFilesList = 
					d[RecentlyUsedFilesKey] as DYMO.Common.TDictionary;
				// Add these files into list
				for (int i = MaxNumberRecentFilesEntries; i >= 0; i--)
				{
					string file = recentFilesList.AsString(i.ToString());
					if (file != null && file.Length > 0)
					{
						this.AddIntoRecentFilesList(file);
					}
				}
			}
		}

        /******************************************************************/
        // General settings keys
        /******************************************************************/
        private const string ZoomKey = "Zoom";
        /// <summary>
        /// Each constant is the key text used in the preferences file. Changing a string means
        /// values saved under the old text are no longer found and fall back to defaults.
        /// </summary>
        private const string MeasureUnitsKey = "MeasureUnits";
        private const string MainFormSplitter1PosHorzKey = "MainFormSplitter1PosHorz";
        private const string MainFormSplitter1PosVertKey = "MainFormSplitter1PosVert";
        private const string MainFormSplitter2PosHorzKey = "MainFormSplitter2PosHorz";
        private const string MainFormSplitter2PosVertKey = "MainFormSplitter2PosVert";
        private const string LastUsedPrinterKey = "LastUsedPrinter";
        private const string ShowStartupDialogKey = "ShowStartupDialog";
        private const string StartWithLastSavedKey = "StartWithLastSaved";
        private const string AutocutLabelsKey = "AutocutLabels";
        private const string DefaultFontKey = "DefaultFont";
        private const string LastUsedBarcodeTypeKey = "LastUsedBarcodeType";
        private const string RecentlyUsedFilesKey = "RecentlyUsedFiles";
        private const string InsertSymbolFormWidthKey = "InsertSymbolFormWidth";
        private const string InsertSymbolFormHeightKey = "InsertSymbolFormHeight";
        private const string InsertSymbolFormActiveTabKey = "InsertSymbolFormActiveTab";
        private const string InsertSymbolFormCategoryKey = "InsertSymbolFormCategory";
        private const string AddSymbolFromFontFormWidthKey = "AddSymbolFromFontFormWidth";
        private const string AddSymbolFromFontFormHeightKey = "AddSymbolFromFontFormHeight";
        private const string AddSymbolFromFontFormFontKey = "AddSymbolFromFontFormFont";
        private const string MainFormWindowStateKey = "MainFormWindowState";
        private const string MainFormWindowSizeKey = "MainFormWindowSize";
        private const string MainFormDesktopLocationKey = "MainFormDesktopLocation";
        private const string LastUsedWizardCategoryKey = "LastUsedWizardCategory";
        private const string LastUsedWizardWireMarkerTypeKey = "LastUsedWizardWireMarkerType";
        private const string DefaultEndEditOptionKey = "DefaultEndEditOption";
        private const string LastUsedDeviceManagerPCLabelsFolderKey = "LastUsedDeviceManagerPCLabelsFolder";
        private const string OrganizeMyLibraryFormSizeKey = "OrganizeMyLibraryFormSize";
        private const string DeviceManagerFormSizeKey = "DeviceManagerFormSize";
        private const string LastUsedHomeFolderKey = "LastUsedHomeFolder";
        private const string LastUsedImportFolderKey = "LastUsedImportFolder";
        private const string LastUsedExportFolderKey = "LastUsedExportFolder";
        private const string LastUsedImageFolderKey = "LastUsedImageFolder";
        
        /******************************************************************/
        // Properties Grid
        // keys for storing last column width (for both Label & value columns)
        /******************************************************************/
        private const string PropGridLabelColumnWidthKey = "PropGridLabelColumnWidth";

        /****************************************************************/
        // Wizard Dialog- 
        // keys for storing last used values
        /***************************************************************/
        private const string LastUsedTapeWidthKey = "LastUsedTapeWidth";

        /****************************************************************/
        // Default label type
        /***************************************************************/
        private const string DefaultLabelTypeKey = "DefaultLabelType";
        /// <summary>
        /// The integer values are what the file stores. General is 0, Fixed is 1, and so on up to
        /// Vertical at 9. Inserting or reordering members would make existing files map to
        /// different label classes.
        /// </summary>
        private enum LabelTypes
        {
            General = 0,
            Fixed,
            WrapVertical,
            WrapHorizontal,
            Flag,
            SelfLaminated,
            PatchPanel,
            Module,
            TerminalBlock,
            Vertical
        }

        /// <summary>
        /// Stored in the file as its integer value, 0 or 1.
        /// </summary>
        public enum EndEditOptions
        {
            Return = 0,
            CtrlReturn = 1
        }

        /// <summary>
        /// Only Fixed is ever restored by LoadFromDict; Calculated exists only while the program
        /// runs.
        /// </summary>
        public enum ZoomMode
        {
            Calculated = -1,
            Fixed = 0
        }

        private Type ConvertLabelEnumToLabelType(LabelTypes et)
        {
            // General shares the default branch, so any integer outside 0 to 9 read from a file
            // also yields GeneralLabel.
            switch (et)
            {
                case LabelTypes.General: 
                default:
                    return typeof(DYMO.RhinoPro.SDK.GeneralLabel);
                case LabelTypes.Fixed : 
                    return typeof(DYMO.RhinoPro.SDK.FixedLabel);
                case LabelTypes.WrapVertical : 
                    return typeof(DYMO.RhinoPro.SDK.WrapVerticalLabel);
                case LabelTypes.WrapHorizontal: 
                    return typeof(DYMO.RhinoPro.SDK.WrapHorizontalLabel);
                case LabelTypes.Flag : 
                    return typeof(DYMO.RhinoPro.SDK.FlagLabel);
                case LabelTypes.SelfLaminated : 
                    return typeof(DYMO.RhinoPro.SDK.SelfLaminatedLabel);
                case LabelTypes.PatchPanel : 
                    return typeof(DYMO.RhinoPro.SDK.PatchPanelLabel);
                case LabelTypes.Module : 
                    return typeof(DYMO.RhinoPro.SDK.ModuleLabel);
                case LabelTypes.TerminalBlock : 
                    return typeof(DYMO.RhinoPro.SDK.TerminalBlockLabel);
                case LabelTypes.Vertical:
                    return typeof(DYMO.RhinoPro.SDK.VerticalLabel);
            }
        }

        /// <summary>
        /// Reverse of ConvertLabelEnumToLabelType using exact Type equality. Null or any class not
        /// listed here, including subclasses, maps to General, so such a type comes back as
        /// GeneralLabel after a save and load.
        /// </summary>
        private LabelTypes ConvertLabelTypeToLabelEnum(Type type)
        {
            if (type == typeof(DYMO.RhinoPro.SDK.GeneralLabel))
            {
                return LabelTypes.General;
            }
            if (type == typeof(DYMO.RhinoPro.SDK.FixedLabel))
            {
                return LabelTypes.Fixed;
            }
            if (type == typeof(DYMO.RhinoPro.SDK.WrapVerticalLabel))
            {
                return LabelTypes.WrapVertical;
            }
            if (type == typeof(DYMO.RhinoPro.SDK.WrapHorizontalLabel))
            {
                return LabelTypes.WrapHorizontal;
            }
            if (type == typeof(DYMO.RhinoPro.SDK.FlagLabel))
            {
                return LabelTypes.Flag;
            }
            if (type == typeof(DYMO.RhinoPro.SDK.SelfLaminatedLabel))
            {
                return LabelTypes.SelfLaminated;
            }
            if (type == typeof(DYMO.RhinoPro.SDK.PatchPanelLabel))
            {
                return LabelTypes.PatchPanel;
            }
            if (type == typeof(DYMO.RhinoPro.SDK.ModuleLabel))
            {
                return LabelTypes.Module;
            }
            if (type == typeof(DYMO.RhinoPro.SDK.TerminalBlockLabel))
            {
                return LabelTypes.TerminalBlock;
            }
            if (type == typeof(DYMO.RhinoPro.SDK.VerticalLabel))
            {
                return LabelTypes.Vertical;
            }
            return LabelTypes.General;
        }
	}
}
