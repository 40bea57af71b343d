/*
 * Keeps in-memory copies of a connected tape printer's labels, phrase library and user symbols,
 * and writes each change back through the device adapter. The constructor rejects network and
 * disconnected printers, creates the adapter and starts with empty lists. PerformUpload has the
 * adapter pull content from the printer, then Load fills the lists from it; PerformDownload pushes
 * the adapter's state to the printer. Library and symbol edits change the list and then rewrite
 * the whole set on the device through a temporary XML file. Labels added from PC files are
 * repaired, converted to the device's template and bitmap form, and remembered with their source
 * file. The _modified flag records unsent changes and is reset only in the constructor and
 * PerformDownload.
 */
namespace DYMO.RhinoPro.SDK
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using DYMOPrintingSupportLib;

    using DYMO.Common;
    using DYMO.RhinoPro.SDK.CommLibrary;
    using DYMO.RhinoPro.SDK.CommLibrary.LibraryConverter;
    using DYMO.RhinoPro.SDK.CommLibrary.SymbolConverter;

    using RhinoComLibrary;
    using System.IO;
    using System.Data;

    /// <summary>
    /// Owns the device adapter created in the constructor, and Dispose releases it, so a
    /// DeviceManager should be disposed when it is no longer needed.
    /// </summary>
    public class DeviceManager :
        IDisposable
    {
        /// <summary>
        /// A label entry that also records which PC file it came from. An empty PCFileName means
        /// the label was read from the device by LoadLabels. GetValidatationErrors validates only
        /// labels that have a PC file, and UploadLabel copies that file instead of converting the
        /// device data.
        /// </summary>
        public class LabelFileTransitInfo : LabelFileInfo
        {
            private readonly string _pcFileName = "";

            public LabelFileTransitInfo(string name, string templateName, string pcFileName) :
                base(name, templateName)
            {
                _pcFileName = pcFileName;
            }

            public LabelFileTransitInfo(LabelFileInfo li, string pcFileName) :
                base(li)
            {
                _pcFileName = pcFileName;
            }

            /// <summary>
            /// Copy constructor that also carries the source file name over from the other entry.
            /// </summary>
            public LabelFileTransitInfo(LabelFileTransitInfo li) :
                base(li)
            {
                _pcFileName = li._pcFileName;
            }

            public string PCFileName
            {
                get
                {
                    return _pcFileName;
                }
            }
        }

        /// <summary>
        /// The adapter also serves as the context for character filtering, symbol conversion and
        /// validation, besides creating the device.
        /// </summary>
        private readonly ICommunicationLibraryAdapter _commLibrary;
        private readonly IDeviceAdapter _device;
        private readonly ITapePrinter _printer;
        private readonly SymbolManager _symbolManager;
        private readonly MeasureUnits _units;
        private bool _modified;
        /// <summary>
        /// Keeps the device's label order: LoadLabels adds entries in the adapter's order, and
        /// SwapLabels swaps the same positions here and on the device.
        /// </summary>
        private List<LabelFileTransitInfo> _labels;
        private List<DeviceSymbol> _symbols;
        /// <summary>
        /// LoadMyLibrary and LoadUserSymbols replace this list and _symbols with new instances, so
        /// a reference taken earlier can go stale.
        /// </summary>
        private List<string> _myLibrary;
        /// <summary>
        /// Taken from the printer's first resolution entry and used for label conversion in both
        /// directions.
        /// </summary>
        private readonly int _resX;
        private readonly int _resY;

        /// <summary>
        /// Set by the caller through UploadCancelled and cleared at the start of PerformUpload.
        /// </summary>
        private bool _uploadCancelled; 

        /// <summary>
        /// Both printer checks run before any field is assigned or the device is created, so a
        /// rejected printer leaves no adapter to dispose. Nothing is read from the device here, so
        /// the getters return empty results until PerformUpload has run.
        /// </summary>
        public DeviceManager(ICommunicationLibraryAdapter commLibrary, ITapePrinter printer,
            _IDeviceEvents_ProgressEventHandler progressHandler,
            SymbolManager symbolManager, MeasureUnits units)
        {
            if (printer.Connection == PrinterConnection.Network)
            {
                throw new RhinoException(Resource.DeviceManager_UnableToUseNetworkPrinter);
            }
            if (printer.Status == PrinterStatus.Disconnected)
            {
                throw new RhinoException(Resource.DeviceManager_UnableToUseDisconnectedPrinter);
            }
            _commLibrary = commLibrary;
            _printer = printer;
            _symbolManager = symbolManager;
            _units = units;
            _modified = false;
            IResolution resolution = _printer.Resolutions.get_Resolution(0);
            _resX = (int)resolution.ResX;
            _resY = (int)resolution.ResY;

            _device = commLibrary.CreateDevice(printer.Name, progressHandler);
            _labels = new List<LabelFileTransitInfo>();
            _myLibrary = new List<string>();
            _symbols = new List<DeviceSymbol>();
        }

        /// <summary>
        /// Labels must be loaded before DeleteUnusedTemplates runs, because it decides which
        /// templates are still in use from _labels.
        /// </summary>
        private void Load()
        {
            LoadLabels();
            LoadMyLibrary();
            LoadUserSymbols();
        }

        /// <summary>
        /// The list is cleared first, so a device without a library leaves it empty. The temp file
        /// is deleted in finally even when reading or converting throws.
        /// </summary>
        private void LoadMyLibrary()
        {
            _myLibrary.Clear();
            if (!_device.HasMyLibrary)
            {
                return;
            }
            string fileName = Path.GetTempFileName();
            try
            {
                _device.GetMyLibrary(fileName);
                _myLibrary = CommLibraryLibraryConverter.ConvertFromCommLibraryXml(fileName);
            }
            finally
            {
                File.Delete(fileName);
            }
        }

        /// <summary>
        /// An empty list deletes the device library instead of writing an empty file. On any
        /// failure the list is reloaded from the device so memory matches the device again, and
        /// then the original exception is rethrown. If the reload also throws, that exception
        /// propagates instead.
        /// </summary>
        private void SaveMyLibrary()
        {
            try
            {
                if (_myLibrary.Count == 0)
                {
                    _device.DeleteMyLibrary();
                    return;
                }

                string fileName = Path.GetTempFileName();
                try
                {
                    CommLibraryLibraryConverter.ConvertToCommLibraryXml(_myLibrary, fileName);
                    _device.CreateMyLibrary(fileName);
                }
                finally
                {
                    File.Delete(fileName);
                }
            }
            catch (Exception)
            {
                LoadMyLibrary();
                throw;
            }
        }

        /// <summary>
        /// Follows the same pattern as SaveMyLibrary. The difference is that a failed reload is
        /// wrapped in a new Exception that carries the reload message, with the save exception as
        /// its inner exception.
        /// </summary>
        private void SaveUserSymbols()
        {
            try
            {
                if (_symbols.Count == 0)
                {
                    _device.DeleteUserSymbols();
                    return;
                }

                string fileName = Path.GetTempFileName();
                try
                {
                    CommLibrarySymbolConverter.ConvertToCommLibraryXml(_symbols, fileName);
                    _device.CreateUserSymbols(fileName);
                }
                finally
                {
                    File.Delete(fileName);
                }
            }
            catch (Exception ex)
            {
                try
                {
                    LoadUserSymbols();
                }
                catch (Exception exLoad)
                {
                    throw new Exception(exLoad.Message, ex);
                }
                throw;
            }
        }

        private void LoadUserSymbols()
        {
            _symbols.Clear();
            if (!_device.HasUserSymbols)
                return;

            string fileName = Path.GetTempFileName();
            try
            {
                _device.GetUserSymbols(fileName);
                _symbols = CommLibrarySymbolConverter.ConvertFromCommLibraryXml(fileName);
            }
            finally
            {
                File.Delete(fileName);
            }
        }

        public void Dispose()
        {
            _device.Dispose();
        }

        /// <summary>
        /// Only whether at least one error exists matters: the first one aborts the download before
        /// anything is sent. _modified is cleared only after Download returns, so a throwing
        /// download leaves it set.
        /// </summary>
        public void PerformDownload(bool validateErrorsBeforeDownloading)
        {
            if (validateErrorsBeforeDownloading)
            {
                IEnumerable<ValidationError> errors = GetValidatationErrors();
                if (errors.GetEnumerator().MoveNext())
                {
                    throw new RhinoException(Resource.FixAllValidationErrorsBeforeDownloading);
                }
            }

            _device.Download();
            _modified = false;
        }

        /// <summary>
        /// The value is passed on to the device adapter so a running transfer can see it.
        /// PerformUpload checks this flag after Upload returns.
        /// </summary>
        public bool UploadCancelled
        {
            get
            {
                return _uploadCancelled;
            }
            set
            {
                _uploadCancelled = value;
                _device.UploadCancelled = value;
            }
        }

        /// <summary>
        /// If the transfer was cancelled, the lists are not reloaded and keep their previous
        /// contents, and no templates are deleted.
        /// </summary>
        public void PerformUpload(bool deleteUnusedTemplates)
        {
            _uploadCancelled = false;
            _device.Upload();

            if (_uploadCancelled)
                return;

            Load();

            if (deleteUnusedTemplates)
            {
                DeleteUnusedTemplates();
            }
        }

        /// <summary>
        /// The device's template names are copied into a new list, so deleting templates does not
        /// affect the loop. Example: the device has templates A, B and C, the labels use A, and the
        /// edit template is C; only B is deleted and _modified is set.
        /// </summary>
        private void DeleteUnusedTemplates()
        {
            List<string> templateFiles = new List<string>(_device.TemplateFiles);
            if (templateFiles.Count == 0)
            {
                return;
            }

            List<string> usedTemplates = GetUsedTemplates();

            foreach (string templateFile in templateFiles)
            {
                if (!usedTemplates.Contains(templateFile))
                {
                    _device.DeleteTemplate(templateFile);
                    _modified = true;
                }
            }
        }

        /// <summary>
        /// The device's current edit template counts as used even though no label entry refers to
        /// it.
        /// </summary>
        private List<string> GetUsedTemplates()
        {
            List<string> result = new List<string>();

            foreach (LabelFileTransitInfo info in _labels)
            {
                AddTemplateToUsedTemplatesList(info.TemplateName, result);
            }
            AddTemplateToUsedTemplatesList(_device.EditLabelTemplate, result);

            return result;
        }

        /// <summary>
        /// Empty names mean "no template" and are skipped. Duplicates are skipped, so each name
        /// appears once.
        /// </summary>
        private static void AddTemplateToUsedTemplatesList(string templateName, List<string> result)
        {
            if (templateName != "" && !result.Contains(templateName))
            {
                result.Add(templateName);
            }
        }

        /// <summary>
        /// Device labels have no PC source file, so each gets an empty PCFileName.
        /// </summary>
        private void LoadLabels()
        {
            _labels.Clear();
            foreach (LabelFileInfo li in _device.LabelFiles)
            {
                _labels.Add(new LabelFileTransitInfo(li, ""));
            }
        }

        /// <summary>
        /// Returns the live list itself, not a copy.
        /// </summary>
        public IEnumerable<string> GetMyLibrary()
        {
            return _myLibrary;
        }

        /// <summary>
        /// Each item is cleaned of unsupported characters before the duplicate check, so "A?" and
        /// "A" can collapse into one entry. SaveMyLibrary runs even when nothing was added.
        /// _modified can only be raised here, never cleared.
        /// </summary>
        public void AddLibrary(IEnumerable<string> library)
        {
            bool changed = false;
            foreach (string item in library)
            {
                string newItem = CommLibraryAdapterHelper.RemoveUnsupportedChars(_commLibrary, item);
                if (_myLibrary.IndexOf(newItem) < 0)
                {
                    _myLibrary.Add(newItem);
                    changed = true;
                }
            }

            SaveMyLibrary();

            _modified = (_modified ? true : changed);
        }

        /// <summary>
        /// Unlike the batch overload, this one does not strip characters. A duplicate returns
        /// before saving and leaves _modified unchanged.
        /// </summary>
        public void AddLibrary(string s)
        {
            if (_myLibrary.IndexOf(s) >= 0)
            {
                return;
            }
            _myLibrary.Add(s);

            SaveMyLibrary();

            _modified = true;
        }

        /// <summary>
        /// Uses the default string comparer; SortLibraryZA below negates CompareTo to reverse the
        /// same order.
        /// </summary>
        public void SortLibraryAZ()
        {
            _myLibrary.Sort();

            SaveMyLibrary();

            _modified = true;
        }

        public void SortLibraryZA()
        {
            _myLibrary.Sort((s1, s2) => -s1.CompareTo(s2));

            SaveMyLibrary();

            _modified = true;
        }

        /// <summary>
        /// Remove drops only the first match for each item, and missing items are ignored. The
        /// library is saved and _modified is set even if nothing was removed.
        /// </summary>
        public void DeleteLibrary(IEnumerable<string> items)
        {
            foreach (string item in items)
            {
                _myLibrary.Remove(item);
            }

            SaveMyLibrary();

            _modified = true;
        }

        public void DeleteLibrary(string s)
        {
            _myLibrary.Remove(s);

            SaveMyLibrary();

            _modified = true;
        }

        /// <summary>
        /// The empty list makes SaveMyLibrary delete the device library.
        /// </summary>
        public void ClearLibrary()
        {
            _myLibrary.Clear();

            SaveMyLibrary();

            _modified = true;
        }

        /// <summary>
        /// Evaluated lazily: each DeviceSymbol is converted only as the caller enumerates.
        /// </summary>
        public IEnumerable<Symbol> GetSymbols()
        {
            foreach (DeviceSymbol s in _symbols)
            {
                yield return s.ToSymbol();
            }
        }

        public IEnumerable<DeviceSymbol> GetDeviceSymbols()
        {
            foreach (DeviceSymbol s in _symbols)
            {
                yield return s;
            }
        }

        /// <summary>
        /// changed becomes true as soon as one symbol is enumerated, so empty input neither writes
        /// to the device nor touches _modified.
        /// </summary>
        public void AddSymbols(IEnumerable<Symbol> symbols)
        {
            bool changed = false;
            foreach (Symbol s in symbols)
            {
                AddSymbolInternal(s);
                changed = true;
            }

            if (changed)
            {
                SaveUserSymbols();
            }

            _modified = (_modified ? true : changed);
        }

        public void AddSymbol(Symbol symbol)
        {
            AddSymbolInternal(symbol);
            SaveUserSymbols();
            _modified = true;
        }

        /// <summary>
        /// Removes any symbol with the same TableIndex before appending, so table indexes stay
        /// unique and a re-added symbol moves to the end.
        /// </summary>
        private void AddSymbolInternal(Symbol symbol)
        {
            DeleteSymbolInternal(symbol.TableIndex);
            _symbols.Add(new DeviceSymbol(symbol, _commLibrary));
        }

        /// <summary>
        /// The symbols are saved and _modified is set even when no index matched.
        /// </summary>
        public void DeleteSymbols(IEnumerable<int> tableIndexes)
        {
            foreach (int s in tableIndexes)
            {
                DeleteSymbolInternal(s);
            }

            SaveUserSymbols();

            _modified = true;
        }

        public void ClearSymbols()
        {
            _symbols.Clear();

            SaveUserSymbols();

            _modified = true;
        }

        public void DeleteSymbol(int tableIndex)
        {
            DeleteSymbolInternal(tableIndex);

            SaveUserSymbols();

            _modified = true;
        }

        private void DeleteSymbolInternal(int tableIndex)
        {
            _symbols.RemoveAll(s => s.TableIndex == tableIndex);
        }

        /// <summary>
        /// Returns a new list, so callers can reorder it without affecting _labels, but the entries
        /// themselves are shared.
        /// </summary>
        public List<LabelFileTransitInfo> GetLabels()
        {
            return new List<LabelFileTransitInfo>(_labels);
        }

        /// <summary>
        /// Templates are deleted along with labels, and the local list is emptied to match.
        /// </summary>
        public void ClearLabels()
        {
            _device.DeleteAllLabels();
            _device.DeleteAllTemplates();
            _labels.Clear();
            _modified = true;
        }

        /// <summary>
        /// _labels is left as it is, so TemplateName values may point to deleted templates;
        /// UploadLabel checks IsTemplateExist for that reason.
        /// </summary>
        public void ClearTemplates()
        {
            _device.DeleteAllTemplates();
            _modified = true;
        }

        /// <summary>
        /// _modified is set once per name, so an empty sequence leaves it unchanged.
        /// </summary>
        public void DeleteLabels(IEnumerable<string> labelNames)
        {
            foreach (string s in labelNames)
            {
                DeleteLabelInternal(s);
                _modified = true;
            }
        }

        public void DeleteLabel(string labelName)
        {
            DeleteLabelInternal(labelName);
            _modified = true;
        }

        /// <summary>
        /// Two files whose derived label names are equal end with only the later one on the device,
        /// because AddLabelInternal deletes the existing label of that name.
        /// </summary>
        public void AddLabels(IEnumerable<string> fileNames)
        {
            foreach (string fileName in fileNames)
            {
                AddLabelInternal(fileName, GetLabelName(fileName));
                _modified = true;
            }
        }

        public void AddLabel(string fileName)
        {
            AddLabel(fileName, GetLabelName(fileName));
        }

        public void AddLabel(string fileName, string labelName)
        {
            AddLabelInternal(fileName, labelName);
            _modified = true;
        }

        /// <summary>
        /// The template name must be looked up before the entry leaves _labels, because the lookup
        /// searches _labels. The template is deleted only if no remaining label and not the edit
        /// template uses it. Every entry with that name is removed.
        /// </summary>
        private void DeleteLabelInternal(string labelName)
        {
            string templateName = GetLabelTemplateName(labelName);
            _device.DeleteLabel(labelName);
            _labels.RemoveAll(info => info.Name == labelName);
            if (templateName != "" && !IsTemplateUsed(templateName))
            {
                DeleteTemplate(templateName);
            }
        }

        /// <summary>
        /// An empty name never counts as used.
        /// </summary>
        private bool IsTemplateUsed(string templateName)
        {
            if (templateName == "")
                return false;
            if (templateName == _device.EditLabelTemplate)
                return true;
            foreach (LabelFileTransitInfo info in _labels)
                if (info.TemplateName == templateName)
                    return true;
            return false;
        }

        /// <summary>
        /// Asks the device's current template list rather than _labels.
        /// </summary>
        private bool IsTemplateExist(string templateName)
        {
            if (templateName == "")
                return false;

            foreach (string s in _device.TemplateFiles)
                if (s == templateName)
                    return true;
            return false;
        }

        private void DeleteTemplate(string templateName)
        {
            _device.DeleteTemplate(templateName);
        }

        /// <summary>
        /// Returns the first match, or "" when the label is unknown or has no template.
        /// </summary>
        private string GetLabelTemplateName(string labelName)
        {
            foreach (LabelFileTransitInfo info in _labels)
            {
                if (info.Name == labelName)
                {
                    return info.TemplateName;
                }
            }
            return "";
        }

        /// <summary>
        /// A pair of file and label name that is already recorded is skipped. Otherwise the old
        /// label of that name and the template named after it are deleted first, since templates
        /// created here take the label's name. The _labels entry is added only after CreateLabel
        /// succeeds; any exception skips it, while finally still removes all three temp files.
        /// </summary>
        private void AddLabelInternal(string fileName, string labelName)
        {
            if (_labels.Exists((LabelFileTransitInfo labelInfo) =>
                labelInfo.PCFileName == fileName && labelInfo.Name == labelName))
            {
                return;
            }

            DeleteLabelInternal(labelName);
            DeleteTemplate(labelName);

            LabelManager lm = new LabelManager();
            lm.LoadFromFile(fileName);
            FixLabel(lm);
            // Any user symbols the label uses are written to the device before the label, through
            // the public AddSymbols, which also sets _modified.
            AddSymbols(GetUserSymbolsInLabel(lm));

            string tempFileNameOfLabel = Path.GetTempFileName();
            string tempFileNameOfTemplate = Path.GetTempFileName();
            string tempFileNameOfBitmap = Path.GetTempFileName();
            string templateName = labelName;
            try
            {
                lm.SaveToFile(tempFileNameOfLabel);
                lm.SaveToCommLibraryFormat(labelName, _units,
                    new TapeMetrics(_printer, lm.LabelTemplate.TapeWidth, lm.LabelTemplate.Alignment), _resX, _resY,
                    tempFileNameOfTemplate, tempFileNameOfBitmap);
                // Only labels with graphics get a bitmap and a tracked template. Text-only labels
                // are recorded with an empty template name, so deleting them never deletes a
                // template.
                if (lm.LabelTemplate.HasGraphics())
                {
                    _device.CreateLabel(labelName, tempFileNameOfTemplate, tempFileNameOfBitmap);
                }
                else
                {
                    _device.CreateLabel(labelName, tempFileNameOfTemplate, "");
                    templateName = "";
                }
            }
            finally
            {
                File.Delete(tempFileNameOfLabel);
                File.Delete(tempFileNameOfTemplate);
                File.Delete(tempFileNameOfBitmap);
            }
            _labels.Add(new LabelFileTransitInfo(labelName, templateName, fileName));
        }

        /// <summary>
        /// Validation fixes run before the data fix.
        /// </summary>
        private void FixLabel(LabelManager lm)
        {
            FixValidationErrors(lm);
            FixData(lm);
        }

        /// <summary>
        /// Ensures the label has at least one data row before conversion.
        /// </summary>
        private void FixData(LabelManager lm)
        {
            if (lm.LabelData.RowsCount == 0)
            {
                lm.AppendNewDataRow();
            }
        }

        private void FixValidationErrors(LabelManager lm)
        {
            ValidationManager vm = new ValidationManager(
                ValidationType.Device, _commLibrary, lm, _printer, _symbolManager);
            vm.Fix(null);
        }

        /// <summary>
        /// The name is the file name without extension, with unsupported characters removed, cut to
        /// at most 20 characters. Example: "ABCDEFGHIJKLMNOPQRSTUVWXY.txt" has 25 characters left
        /// and becomes "ABCDEFGHIJKLMNOPQRST", assuming no character was removed.
        /// </summary>
        public string GetLabelName(string fileName)
        {
            string labelName = Path.GetFileNameWithoutExtension(fileName);
            labelName = CommLibraryAdapterHelper.RemoveUnsupportedChars(_commLibrary, labelName);
            if (labelName.Length > 20)
            {
                labelName = labelName.Remove(20);
            }
            return labelName;
        }

        /// <summary>
        /// Walks every item of every cell in every data row. It collects symbol items whose table
        /// index is among the symbol manager's user symbols, each index once. Symbols not found
        /// there are skipped.
        /// </summary>
        private IEnumerable<Symbol> GetUserSymbolsInLabel(LabelManager lm)
        {
            List<Symbol> userSymbolsInUse = new List<Symbol>();
            foreach (DataRow dr in lm.LabelData.DataTable.Rows)
            {
                foreach (CellData cellData in dr.ItemArray)
                {
                    foreach (ICellDataItem cellDataItem in cellData.Items)
                    {
                        if (cellDataItem is CellDataSymbol)
                        {
                            CellDataSymbol symbolItem = cellDataItem as CellDataSymbol;
                            if (_symbolManager.UserSymbols.ContainsKey(symbolItem.TableIndex) &&
                                !userSymbolsInUse.Exists(s => s.TableIndex == symbolItem.TableIndex))
                            {
                                userSymbolsInUse.Add(_symbolManager.UserSymbols[symbolItem.TableIndex]);
                            }
                        }
                    }
                }
            }
            return userSymbolsInUse;
        }

        /// <summary>
        /// Runs lazily, so validation happens only when enumerated. Labels read from the device,
        /// which have no PC file, are not validated.
        /// </summary>
        public IEnumerable<ValidationError> GetValidatationErrors()
        {
            List<string> fileNames = new List<string>();
            foreach (LabelFileTransitInfo info in _labels)
            {
                if (info.PCFileName != "")
                {
                    fileNames.Add(info.PCFileName);
                }
            }
            ValidationManager vm = new ValidationManager(ValidationType.Device, _commLibrary, fileNames, _printer, _symbolManager);
            foreach (ValidationError ve in vm.Validate(null))
            {
                yield return ve;
            }
        }

        /// <summary>
        /// Passes the label name to Tools.FixFileName with '_' and appends a fixed extension.
        /// UploadLabel uses the result for labels it converts from the device.
        /// </summary>
        public string GetPCFileNameForLabelName(string labelName)
        {
            return Tools.FixFileName(labelName, '_') + ".rhino";
        }

        /// <summary>
        /// Acts on the first label with this name; an unknown name does nothing. A label from a PC
        /// file has that file copied into path, overwriting any existing copy, unless path already
        /// equals its directory by plain string comparison. A device label is read into temp files,
        /// converted and saved under GetPCFileNameForLabelName.
        /// </summary>
        public void UploadLabel(string name, string path)
        {
            foreach (LabelFileTransitInfo info in _labels)
            {
                if (info.Name == name)
                {
                    if (info.PCFileName != "")
                    {
                        if (path != Path.GetDirectoryName(info.PCFileName))
                        {
                            File.Copy(info.PCFileName, Path.Combine(path, Path.GetFileName(info.PCFileName)), true);
                        }
                        break;
                    }

                    string fileNameOfLabel = Path.GetTempFileName();
                    string fileNameOfTemplate = Path.GetTempFileName();
                    try
                    {
                        _device.GetLabelData(name, fileNameOfLabel);
                        LabelManager lm = new LabelManager();
                        // The recorded template may be empty or already deleted, for example after
                        // ClearTemplates, so the label is then converted without one.
                        if (IsTemplateExist(info.TemplateName))
                        {
                            _device.GetTemplateData(info.TemplateName, fileNameOfTemplate);
                            lm.LoadFromCommLibraryFormat(fileNameOfLabel, fileNameOfTemplate, _resX, _resY);
                        }
                        else
                        {
                            lm.LoadFromCommLibraryFormat(fileNameOfLabel, "", _resX, _resY);
                        }
                        lm.SaveToFile(Path.Combine(path, GetPCFileNameForLabelName(name)));
                    }
                    finally
                    {
                        File.Delete(fileNameOfLabel);
                        File.Delete(fileNameOfTemplate);
                    }
                    break;
                }
            }
        }

        public void UploadLabels(IEnumerable<string> labels, string path)
        {
            foreach (string l in labels)
            {
                UploadLabel(l, path);
            }
        }

        /// <summary>
        /// Each device symbol is stored in the given manager's user symbols by table index,
        /// overwriting entries with the same index.
        /// </summary>
        public void UploadSymbols(SymbolManager symbolManager)
        {
            foreach (DeviceSymbol s in _symbols)
            {
                UploadSymbol(s.ToSymbol(), symbolManager);
            }
        }

        public void UploadSymbols(IEnumerable<int> tableIndices, SymbolManager symbolManager)
        {
            FP.Mapply<DeviceSymbol>(_symbols, s => UploadSymbol(s.ToSymbol(), symbolManager), s => FP.Exists<int>(tableIndices, s.TableIndex));
        }

        /// <summary>
        /// The indexer assignment adds the symbol or replaces the one already stored at that index.
        /// </summary>
        public void UploadSymbol(Symbol symbol, SymbolManager symbolManager)
        {
            symbolManager.UserSymbols[symbol.TableIndex] = symbol;
        }

        public void UploadLibrary(LibraryManager libraryManager)
        {
            UploadLibrary(_myLibrary, libraryManager);
        }

        public void UploadLibrary(IEnumerable<string> library, LibraryManager libraryManager)
        {
            foreach (string s in library)
            {
                UploadLibrary(s, libraryManager);
            }
        }

        /// <summary>
        /// The item is added only if the user group does not already contain it.
        /// </summary>
        public void UploadLibrary(string library, LibraryManager libraryManager)
        {
            if (libraryManager.UserGroup.IndexOf(library) < 0)
            {
                libraryManager.UserGroup.Add(library);
            }
        }

        /// <summary>
        /// The device is swapped first, so if that throws, _labels is unchanged. The indexes must
        /// be valid positions in _labels, which holds labels in device order.
        /// </summary>
        public void SwapLabels(int fromIndex, int toIndex)
        {
            _device.SwapLabels(fromIndex, toIndex);
            LabelFileTransitInfo info1 = _labels[fromIndex];
            LabelFileTransitInfo info2 = _labels[toIndex];
            _labels[fromIndex] = info2;
            _labels[toIndex] = info1;
            _modified = true;
        }

        public ICommunicationLibraryAdapter CommLibrary
        {
            get
            {
                return _commLibrary;
            }
        }

        public IDeviceAdapter Device
        {
            get
            {
                return _device;
            }
        }

        public ITapePrinter Printer
        {
            get
            {
                return _printer;
            }
        }

        public SymbolManager SymbolManager
        {
            get
            {
                return _symbolManager;
            }
        }

        public MeasureUnits Units
        {
            get
            {
                return _units;
            }
        }

        /// <summary>
        /// True after any local change that PerformDownload has not yet sent.
        /// </summary>
        public bool Modified
        {
            get
            {
                return _modified;
            }
        }
    }
}
