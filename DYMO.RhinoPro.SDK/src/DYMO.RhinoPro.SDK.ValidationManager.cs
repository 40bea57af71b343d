/*
 * Runs the validation rules over label data and can apply their fixes. Construction finds every
 * concrete IValidationRule subclass in this assembly by reflection and keeps those matching the
 * manager's mode. Validate walks either the label already held by the LabelManager or each listed
 * file loaded into it in turn; for each it builds render parameters, applies file rules once,
 * label rules per data row, and cell rules per column and per label cell bound to it. The current
 * file, row, column and label cell sit in fields that rules read back through properties, so rules
 * give meaningful results only while these loops run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using DYMO.RhinoPro.SDK.CommLibrary;
using DYMO.RhinoPro.SDK.Properties;
using DYMOPrintingSupportLib;

namespace DYMO.RhinoPro.SDK {
    public class ValidationManager
    {
        private readonly ValidationType _validationMode;

        private LabelManager _labelManager;
        private readonly ITapePrinter _printer;
        private readonly SymbolManager _symbolManager;
        /// <summary>
        /// Rules used by the current pass; ValidateFile and Fix set it to the caller's list or,
        /// when that is null, to _allRules.
        /// </summary>
        private List<IValidationRule> _rules;
        /// <summary>
        /// Every discovered rule whose mode matches this manager, built once by CreateRules.
        /// </summary>
        private List<IValidationRule> _allRules;
        private readonly ICommunicationLibraryAdapter _commLibrary;
        /// <summary>
        /// Position of the current pass: _fileName, _labelIndex, _cellIndex and _dataLabelCell are
        /// advanced by the loops and read by rules and the Create*Error helpers.
        /// </summary>
        private string _fileName;
        private int _labelIndex;
        private int _cellIndex;
        private DataLabelCell _dataLabelCell;
        /// <summary>
        /// Null means the label already in the LabelManager is validated instead of files.
        /// </summary>
        private List<string> _fileNames;
        private LabelTemplate.RenderParams _labelRenderParams;
        private LabelCell.RenderParams _cellRenderParams;

        public ValidationType ValidationMode
        {
            get { return _validationMode; }
        }

        internal LabelManager LabelManager
        {
            get { return _labelManager; }
        }

        internal ITapePrinter Printer
        {
            get { return _printer; }
        }

        internal SymbolManager SymbolManager
        {
            get { return _symbolManager; }
        }

        internal ICommunicationLibraryAdapter CommLibrary
        {
            get { return _commLibrary; }
        }

        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        public int LabelIndex
        {
            get { return _labelIndex; }
            set { _labelIndex = value; }
        }

        public int CellIndex
        {
            get { return _cellIndex; }
            set { _cellIndex = value; }
        }

        public DataLabelCell DataLabelCell
        {
            get { return _dataLabelCell; }
            set { _dataLabelCell = value; }
        }

        internal LabelTemplate.RenderParams LabelRenderParams
        {
            get { return _labelRenderParams; }
        }

        internal LabelCell.RenderParams CellRenderParams
        {
            get { return _cellRenderParams; }
        }

        /// <summary>
        /// Reads the cell at the current row and column, so it is only valid once both indexes
        /// point inside LabelData.
        /// </summary>
        internal CellData CellData
        {
            get { return _labelManager.LabelData[LabelIndex, CellIndex]; }
        }

        /// <summary>
        /// Validates the given LabelManager as it stands; nothing is loaded from disk.
        /// </summary>
        public ValidationManager(ValidationType validationMode, ICommunicationLibraryAdapter commLibrary, LabelManager lm,
                                 ITapePrinter printer, SymbolManager symbolManager)
        {
            _validationMode = validationMode;
            _labelManager = lm;
            _printer = printer;
            _symbolManager = symbolManager;
            _fileNames = null;
            _commLibrary = commLibrary;
            _rules = new List<IValidationRule>();
            CreateRules();
        }

        public ValidationManager(ValidationType validationMode, ICommunicationLibraryAdapter commLibrary, List<string> fileNames,
                                 ITapePrinter printer, SymbolManager symbolManager)
        {
            _validationMode = validationMode;
            // A fresh LabelManager that each listed file is loaded into in turn.
            _labelManager = new LabelManager();
            _fileNames = fileNames;
            _printer = printer;
            _symbolManager = symbolManager;
            _commLibrary = commLibrary;
            _rules = new List<IValidationRule>();
            CreateRules();
        }

        /// <summary>
        /// Builds the label render parameters for the loaded template and derives the cell ones
        /// from them, so every label setting, including the shrink-to-fit device font, must be in
        /// place first. The Graphics it opens on the printer's layout device context serves as both
        /// G and LayoutG and must be released with DisposeRenderParams.
        /// </summary>
        public void CreateRenderParams()
        {
            _labelRenderParams = new LabelTemplate.RenderParams();
            _labelRenderParams.IsPrinting = true;
            _labelRenderParams.SymbolManager = _symbolManager;
            _labelRenderParams.DeviceMetrics = new DeviceMetrics(_printer, _commLibrary, _labelManager.LabelTemplate);

            Graphics g = Graphics.FromHdc(new IntPtr(_printer.LayoutDC.DC));
            // Measurements are taken in device pixels.
            g.PageUnit = GraphicsUnit.Pixel;

            _labelRenderParams.G = g;
            _labelRenderParams.LayoutG = g;

            // Device mode renders with device metrics and the communication library; Printer mode
            // turns both off; any other mode throws.
            switch (ValidationMode)
            {
                case ValidationType.Device:
                    _labelRenderParams.IsDeviceMode = true;
                    _labelRenderParams.UseDeviceMetrics = true;
                    _labelRenderParams.CommLibrary = _commLibrary;
                    break;
                case ValidationType.Printer:
                    _labelRenderParams.IsDeviceMode = false;
                    _labelRenderParams.UseDeviceMetrics = false;
                    break;
                default:
                    throw new Exception(string.Format(Resource.UnexpectedValidationMode, ValidationMode));
            }

            TapeMetrics tapeMetrics = new TapeMetrics(_printer, _labelManager.LabelTemplate.TapeWidth, _labelManager.LabelTemplate.Alignment);
            _labelRenderParams.TapeMetrics = tapeMetrics;

            if (_labelRenderParams.IsDeviceMode && _labelManager.LabelTemplate.ShrinkToFit)
            {
                // The shrunk device font is computed once over the whole LabelData, not per cell.
                _labelRenderParams.DeviceFont = _labelManager.LabelTemplate.CalcDeviceFontForDeviceShrinkToFitMode(_labelManager.LabelData, _labelRenderParams);
            }

            _labelRenderParams.IsAutoCutSupported = _printer.IsAutoCutSupported;

            // cell rendeParams
            _cellRenderParams = _labelManager.LabelTemplate.CreateCellRenderParams(_labelRenderParams);
        }

        /// <summary>
        /// Filters the active rules by context and mode; the mode test matters for a
        /// caller-supplied list, since _allRules already matches the mode.
        /// </summary>
        private IEnumerable<IValidationRule> Rules(ValidationContext context)
        {
            foreach (IValidationRule r in _rules)
            {
                if (r.ValidationContext == context && r.ValidationMode == ValidationMode)
                {
                    yield return r;
                }
            }
        }

        /// <summary>
        /// Lazy: no file is loaded and no rule runs until the result is enumerated, and each file
        /// is processed only when enumeration reaches it. Passing null runs all rules.
        /// </summary>
        public IEnumerable<ValidationError> Validate(List<IValidationRule> rules)
        {
            if(_fileNames==null)
            {
                foreach (ValidationError error in ValidateFile("", rules))
                {
                    yield return error;
                }
            }
            else
            {
                foreach (string fileName in _fileNames)
                {
                    foreach (ValidationError error in ValidateFile(fileName, rules))
                    {
                        yield return error;
                    }
                }
            }
        }

        private IEnumerable<ValidationError> ValidateFile(string fileName, List<IValidationRule> rules)
        {
            if (rules != null)
            {
                _rules = rules;
            }
            else
            {
                _rules = _allRules;
            }

            _fileName = fileName;

            // With the LabelManager constructor the name is "", so the label already held is used.
            if (_fileName != "")
            {
                _labelManager.LoadFromFile(_fileName);
            }
            CreateRenderParams();

            // Because this is an iterator, the finally block runs when enumeration ends or the
            // enumerator is disposed, e.g. after a break in the caller's foreach.
            try
            {
                foreach (IValidationRule rule in Rules(ValidationContext.File))
                {
                    ValidationError error = rule.Apply(this);
                    if (error != null)
                    {
                        yield return error;
                    }
                }

                _labelIndex = 0;
                while (_labelIndex < _labelManager.LabelData.RowsCount)
                {
                    // Row data goes into the render parameters and the template's cells before
                    // label rules run, so they see the current row.
                    _labelRenderParams.DataRow = _labelManager.LabelData[_labelIndex];
                    _labelRenderParams.DataRowIndex = _labelIndex;
                    _labelManager.LabelTemplate.SetCellsData(_labelRenderParams.DataRow);

                    foreach (IValidationRule rule in Rules(ValidationContext.Label))
                    {
                        ValidationError error = rule.Apply(this);
                        if (error != null)
                        {
                            yield return error;
                        }
                    }
                    
                    _cellIndex = 0;
                    while (_cellIndex < _labelManager.LabelData.DataTable.Columns.Count)
                    {
                        // One data column can be bound to several label cells; cell rules run once
                        // per bound cell, so one column can yield several errors.
                        DataLabelCell[] dlcs = _labelManager.LabelTemplate.GetLabelCellForDataCell(_cellIndex);
                        foreach (DataLabelCell dlc in dlcs)
                        {
                            _dataLabelCell = dlc;

                            foreach (IValidationRule rule in Rules(ValidationContext.Cell))
                            {
                                ValidationError error = rule.Apply(this);
                                if (error != null)
                                {
                                    yield return error;
                                }
                            }

                        }

                        _cellIndex++;
                    }

                    _labelIndex++;
                }
            }
            finally
            {
                DisposeRenderParams();
            }
        }

        /// <summary>
        /// Applies fixes to the label currently held by the LabelManager, with the same file, row
        /// and cell traversal as ValidateFile; it does not walk the file list. Passing null runs
        /// all rules.
        /// </summary>
        public void Fix(List<IValidationRule> rules)
        {
            if (rules != null)
            {
                _rules = rules;
            }
            else
            {
                _rules = _allRules;
            }

            CreateRenderParams();

            try
            {
                foreach (IValidationRule rule in Rules(ValidationContext.File))
                {
                    rule.Fix(this);
                }

                _labelIndex = 0;
                while (_labelIndex < _labelManager.LabelData.RowsCount)
                {
                    _labelManager.LabelTemplate.SetCellsData(_labelManager.LabelData[_labelIndex]);

                    foreach (IValidationRule rule in Rules(ValidationContext.Label))
                    {
                        rule.Fix(this);
                    }
                    
                    _cellIndex = 0;
                    while (_cellIndex < _labelManager.LabelData.DataTable.Columns.Count)
                    {
                        DataLabelCell[] dlcs = _labelManager.LabelTemplate.GetLabelCellForDataCell(_cellIndex);
                        foreach (DataLabelCell dlc in dlcs)
                        {
                            _dataLabelCell = dlc;

                            foreach (IValidationRule rule in Rules(ValidationContext.Cell))
                            {
                                // A cell rule may replace this cell's CellData in LabelData, and
                                // later rules in the same loop read the replacement through
                                // CellData.
                                rule.Fix(this);
                            }
                        }

                        _cellIndex++;
                    }

                    _labelIndex++;
                }
            }
            finally
            {
                DisposeRenderParams();
            }
        }
        /// <summary>
        /// Releases the Graphics opened by CreateRenderParams.
        /// </summary>
        private void DisposeRenderParams()
        {
            if (_labelRenderParams.G != null)
            {
                _labelRenderParams.G.Dispose();
            }
        }

        private void CreateRules()
        {
            _allRules = new List<IValidationRule>();

            _allRules.Clear();

            Type ivr = typeof(IValidationRule);

            // Each concrete subclass is created through its parameterless constructor just to read
            // its mode; instances of other modes are dropped.
            foreach (Type type in GetType().Assembly.GetTypes())
            {
                if (type.IsSubclassOf(ivr) && !type.IsAbstract)
                {
                    IValidationRule rule = TypeDescriptor.CreateInstance(null, type, null, null) as IValidationRule;

                    if (rule.ValidationMode == ValidationMode)
                    {
                        _allRules.Add(rule);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a cell error from the current position, so it must be called while the loops
        /// point at that cell.
        /// </summary>
        internal ValidationError CreateCellError(string message)
        {
            return new ValidationError(FileName, LabelIndex, CellIndex, DataLabelCell, message);
        }

        internal ValidationError CreateLabelError(string message)
        {
            return new ValidationError(FileName, LabelIndex, message);
        }

        /// <summary>
        /// File-level errors carry only the file name; their indexes stay -1.
        /// </summary>
        internal ValidationError CreateFileError(string message)
        {
            return new ValidationError(FileName, message);
        }
    }
}
