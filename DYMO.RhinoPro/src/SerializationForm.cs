/*
 * Builds a list of serialized label texts from a pattern string in which the user marks one or two
 * variable parts, on three tabs: one variable (simple), two variables sharing one increment and
 * count (simultaneous), or two variables each with its own increment and counter (advanced).
 * Selecting text in a tab's pattern control enables its select buttons; a click stores the
 * selection range and shows the selected text. Each later edit of a selection, increment, counter,
 * barcode option or pattern calls UpdateResult, which splits the pattern around the stored ranges,
 * hands the pieces to SerializationManager, validates the barcode and shows the lines in that
 * tab's result box. OK is enabled only while the result list holds lines, and switching tabs
 * carries the pattern of the tab being left into the new one.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DYMO.RhinoPro.SDK;
using DYMO.Controls;
using DYMOBarcodeLib;
using DYMO.Common;

namespace DYMO.RhinoPro
{
    public partial class SerializationForm : Form
    {
        /// <summary>
        /// Mirrors the selected page of tabControl1: 0 simple, 1 simultaneous, 2 advanced; read by
        /// CurrentSerializationType, Barcode, Pattern and OnHelp.
        /// </summary>
        private int _curTabIndex = 0;

        /// <summary>
        /// Stays null until the simple select button is clicked; UpdateResult reads it only once
        /// tbVariable1 holds text, and only that button sets the label together with this range.
        /// </summary>
        private Range _simpleSelRange = null;

        /// <summary>
        /// Each of the two simultaneous ranges is set by its own select button; a pattern change
        /// clears the labels but keeps these, so an old range is not used again until both labels
        /// are refilled.
        /// </summary>
        private Range _simFirstSelRange = null;
        private Range _simSecondSelRange = null;

        /// <summary>
        /// The advanced ranges follow the same rules as the simultaneous ones, set by
        /// selectButtonAdv1 and selectButtonAdv2.
        /// </summary>
        private Range _advFirstSelRange = null;
        private Range _advSecondSelRange = null;

        /// <summary>
        /// Order matters: the variable labels are emptied before the numeric controls get their
        /// text, because setting that text can raise the TextChanged handlers wired in
        /// InitializeComponent, and UpdateResult must then find no chosen variable.
        /// </summary>
        public SerializationForm()
        {
            InitializeComponent();

            // Setting up the tab control
            tabControl1.SelectedIndex = _curTabIndex;

            // Setting up empty controls
            tbVariable1.Text = string.Empty;
            // Empty variable labels are what ValidateControls tests to decide that no variable has
            // been chosen yet, so they must start empty whatever text the resources applied.
            tbFirstVariable2.Text = string.Empty;
            tbSecondVariable2.Text = string.Empty;
            tbFirstVariable3.Text = string.Empty;
            tbSecondVariable3.Text = string.Empty;

            // Init the controls
            InitIncrementControl(cbIncrement1);
            InitIncrementControl(cbIncrement2);
            InitIncrementControl(cbFirstIncrement3);
            InitIncrementControl(cbSecondIncrement3);

            InitCounterControl(tbCounter1);
            InitCounterControl(tbCounter2);
            // The advanced counters are capped at 100, the other counters at 1000 by the overload
            // without a maximum.
            InitCounterControl(tbFirstCounter3, 100);
            InitCounterControl(tbSecondCounter3, 100);

            // Each list is filled in RhinoCommon.SupportedBarcodeTypes order, which
            // GetBarcodeType(ComboBox) relies on to map SelectedIndex back to a type.
            CreateBarcodeSymbologyList(cbBarcode1);
            CreateBarcodeSymbologyList(cbBarcode2);
            CreateBarcodeSymbologyList(cbBarcode3);

            // Barcodes start switched off, and the symbology lists are disabled to match the
            // unchecked boxes.
            barcodeCheck1.Checked = barcodeCheck2.Checked = barcodeCheck3.Checked = false;
            UpdateBarcodeSelector(cbBarcode1, barcodeCheck1.Checked);
            UpdateBarcodeSelector(cbBarcode2, barcodeCheck2.Checked);
            UpdateBarcodeSelector(cbBarcode3, barcodeCheck3.Checked);

            // A select button is usable only while its pattern control reports a selection.
            UpdateSelectButtons(selectButtonSimple, ucPattern1);
            UpdateSelectButtons(selectButtonSim1, selectButtonSim2, ucPattern2);
            UpdateSelectButtons(selectButtonAdv1, selectButtonAdv2, ucPattern3);

            // _result is empty here, since every UpdateResult run during construction failed
            // ValidateControls, so OK starts disabled.
            UpdateOKButton();
        }

        /// <summary>
        /// UpdateResult replaces this list with the output of Serialize or clears it; Result
        /// returns the list object itself.
        /// </summary>
        private List<string> _result = new List<string>();

        public List<string> Result
        {
            get { return _result; }
        } 

        /// <summary>
        /// Any index other than 1 or 2 reads as Simple.
        /// </summary>
        public SerializationType CurrentSerializationType
        {
            get
            {
                if (_curTabIndex == 1)
                    return SerializationType.Simultaneous;
                if (_curTabIndex == 2)
                    return SerializationType.Advanced;
                return SerializationType.Simple;

            }
            // _curTabIndex is updated before SelectedIndex is assigned, so tabControl_TabChanged,
            // raised only when the index actually changes, already sees the new index. The pattern
            // of the tab being left is read first and carried into the new tab here.
            set
            {
                string pattern = GetCurrentPattern(_curTabIndex);
                if (value == SerializationType.Simple)
                    _curTabIndex = 0;
                if (value == SerializationType.Simultaneous)
                    _curTabIndex = 1;
                if (value == SerializationType.Advanced)
                    _curTabIndex = 2;
                tabControl1.SelectedIndex = _curTabIndex;
                SetPattern(_curTabIndex, pattern);
            }
        }

        /// <summary>
        /// Write-only: it places the text in the current tab's pattern control, or recomputes that
        /// tab if the text is already there.
        /// </summary>
        public string Pattern
        {
            set
            {
                SetPattern(_curTabIndex, value);
            }
        }

        /// <summary>
        /// Yields BarcodeType.None when the current tab's barcode box is unchecked or no symbology
        /// is selected.
        /// </summary>
        public BarcodeType Barcode
        {
            get
            {
                return GetBarcodeType(_curTabIndex);
            }
        }

        #region Controls Initialization

        /// <summary>
        /// Increments range from 1 to maxValue and start at 1; the same maxValue is formatted into
        /// the out-of-range message shown through errorProvider1.
        /// </summary>
        private void InitIncrementControl(NumericComboBox ctrl)
        {
            int maxValue = 2147483;
            ctrl.MIN = 1;
            ctrl.MAX = maxValue;
            ctrl.Text = "1";
            ctrl.SetErrorProviderControl(errorProvider1);
            ctrl.ErrorMessageIfOutOfRange = string.Format(Strings.sErrorValidationError01, maxValue);
        }

        /// <summary>
        /// Counters range from 1 to 1000 and start at 1; this overload also sets IsEmptyOK, which
        /// the overload with maxValue leaves as it was.
        /// </summary>
        private void InitCounterControl(NumericTextBox ctrl)
        {
            ctrl.MIN = 1;
            ctrl.MAX = 1000;
            ctrl.Text = "1";

            // Setting up the error provider
            ctrl.SetErrorProviderControl(errorProvider1);
            ctrl.ErrorMessageIfOutOfRange = string.Format(Strings.sErrorValidationError01, ctrl.MAX);

            ctrl.IsEmptyOK = true;
        }

        private void InitCounterControl(NumericTextBox ctrl, int maxValue)
        {
            ctrl.MIN = 1;
            ctrl.MAX = maxValue;
            ctrl.Text = "1";

            // Setting up the error provider
            ctrl.SetErrorProviderControl(errorProvider1);
            ctrl.ErrorMessageIfOutOfRange = string.Format(Strings.sErrorValidationError01, maxValue);
        }

        /// <summary>
        /// Code128 is preselected wherever it appears in the supported list; if it is absent,
        /// resultIndex stays 0 and the first entry is chosen. For example, with Code128 third in
        /// the array, SelectedIndex becomes 2.
        /// </summary>
        private void CreateBarcodeSymbologyList(ComboBox ctrl)
        {
            ctrl.Items.Clear();
            int resultIndex = 0;
            for (int i = 0; i < RhinoCommon.SupportedBarcodeTypes.Length; i++)
            {
                int index = ctrl.Items.Add(BarcodeHelper.UserFriendlyName(RhinoCommon.SupportedBarcodeTypes[i]));
                if (RhinoCommon.SupportedBarcodeTypes[i] == BarcodeType.Code128)
                    resultIndex = index;
            }
            ctrl.SelectedIndex = resultIndex;
        }

        #endregion

        #region Checks

        private BarcodeType GetBarcodeType(CheckBox checkBox, ComboBox ctrl)
        {
            return checkBox.Checked ? GetBarcodeType(ctrl) : BarcodeType.None;
        }

        /// <summary>
        /// Tab indices other than 1 and 2 fall back to the simple tab's barcode controls.
        /// </summary>
        private BarcodeType GetBarcodeType(int tabIndex)
        {
            if (tabIndex == 1)
                return GetBarcodeType(barcodeCheck2, cbBarcode2);
            if (tabIndex == 2)
                return GetBarcodeType(barcodeCheck3, cbBarcode3);
            return GetBarcodeType(barcodeCheck1, cbBarcode1);
        }

        /// <summary>
        /// Returns false at the first control whose trimmed text is empty and true for an empty
        /// list; numeric ranges are not checked here, since OnIncrementTextChanged and
        /// OnCounterTextChanged test IsValidValue and a bad number fails Convert.ToInt32 inside
        /// UpdateResult's try block.
        /// </summary>
        private bool ValidateControls(List<Control> ctrlsList)
        {
            foreach (Control ctrl in ctrlsList)
            {
                string varText = ctrl.Text.Trim();
                if (varText == string.Empty)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Passes when the barcode is off or no symbology is chosen; otherwise any entry in the
        /// dictionary returned by SerializationManager.ValidateBarcode fails it, and the entries
        /// themselves are not used.
        /// </summary>
        private bool ValidateBarcode(CheckBox barcodeCheck, ComboBox symbology, SerializationManager serialManager)
        {
            if (barcodeCheck.Checked)
            {
                BarcodeType type = GetBarcodeType(symbology);
                if (type != BarcodeType.None)
                {
                    Dictionary<string, BarcodeError> errorDictionary = serialManager.ValidateBarcode(type);
                    if (errorDictionary.Count > 0)
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The message replaces the result text and the box is locked; _result was already cleared
        /// by ClearResult at the start of UpdateResult, so UpdateOKButton disables OK.
        /// </summary>
        private void ShowBarcodeError(TextBox tbCtrl)
        {
            tbCtrl.Text = Strings.sErrorSerializationBarcode;
            tbCtrl.ReadOnly = true;
            UpdateOKButton();
        }

        /// <summary>
        /// The exception message from UpdateResult's catch, such as the overlap error from
        /// NormalizeSelections, is formatted into the general serialization error.
        /// </summary>
        private void ShowSequenceError(TextBox tbCtrl, string description)
        {
            tbCtrl.Text = string.Format(Strings.sErrorSerializationGeneral, description);
            tbCtrl.ReadOnly = true;
            UpdateOKButton();
        }

        #endregion

        #region UI Update

        private void UpdateSelectButtons(Button ctrl, SerializationFormPattern pattern)
        {
            ctrl.Enabled = pattern.IsAnythingSelected();
        }

        private void UpdateSelectButtons(Button ctrl1, Button ctrl2, SerializationFormPattern pattern)
        {
            ctrl1.Enabled = pattern.IsAnythingSelected();
            ctrl2.Enabled = pattern.IsAnythingSelected();
        }

        private void UpdateBarcodeSelector(ComboBox cbCtrl, bool status)
        {
            cbCtrl.Enabled =  status;
        }

        /// <summary>
        /// OK is enabled exactly when _result holds at least one line.
        /// </summary>
        private void UpdateOKButton()
        {
            okButton.Enabled = _result.Count != 0;
        }

        /// <summary>
        /// Also unlocks the box that ShowBarcodeError or ShowSequenceError left read-only; it does
        /// not update the OK button, so callers that stop after it call UpdateOKButton themselves.
        /// </summary>
        private void ClearResult(TextBox tbCtrl)
        {
            _result.Clear();
            tbCtrl.Clear();
            tbCtrl.ReadOnly = false;
        }

        #endregion

        #region Selections update

        /// <summary>
        /// Puts two ranges in text order and trims partial overlap by ref; callers pass copies so
        /// the stored selections stay as clicked. Returns 0 if left in order, 1 if swapped, and
        /// throws if one range contains the other, identical ranges included.
        /// </summary>
        private int NormalizeSelections(ref Range firstSelRange, ref Range secondSelRange)
        {
            // Touching counts as ordered: first 2..5 and second 5..8 return 0 unchanged.
            if (firstSelRange.End <= secondSelRange.Start)
                return 0;

            // Wholly after: first 6..9 and second 1..4 swap to first 1..4 and second 6..9,
            // returning 1.
            if (firstSelRange.Start >= secondSelRange.End)
            {
                Range tmp = secondSelRange;
                secondSelRange = firstSelRange;
                firstSelRange = tmp;
                return 1;
            }

            // First starts earlier and overlaps: first 2..6 and second 4..9 trim the second to
            // 6..9, returning 0.
            if (firstSelRange.Start < secondSelRange.Start
                && firstSelRange.End < secondSelRange.End
                && firstSelRange.End > secondSelRange.Start)
            {
                secondSelRange.Start = firstSelRange.End;
                return 0;
            }

            // Second starts earlier and overlaps: first 5..9 and second 2..7 swap to first 2..7
            // and second 5..9, then the second is trimmed to 7..9, returning 1.
            if (firstSelRange.Start > secondSelRange.Start
                && firstSelRange.End > secondSelRange.End
                && firstSelRange.Start < secondSelRange.End)
            {
                Range tmp = secondSelRange;
                secondSelRange = firstSelRange;
                firstSelRange = tmp;
                secondSelRange.Start = firstSelRange.End;
                return 1;
            }

            if (firstSelRange.Start <= secondSelRange.Start && firstSelRange.End >= secondSelRange.End)
                throw new Exception(string.Format(Strings.sErrorSerializationOverlapped));

            if (secondSelRange.Start <= firstSelRange.Start && secondSelRange.End >= firstSelRange.End)
                throw new Exception(string.Format(Strings.sErrorSerializationOverlapped));

            // Reached only when no case above matches; UpdateResult handles -1 as it handles 0.
            return -1;
        }

        #endregion
        
        #region Serialization Calculations

        /// <summary>
        /// Works on the page selected in tabControl1 and writes into the box the caller passes. The
        /// pattern list alternates literal text and VariableInfo entries: before, variable, after
        /// for one variable, or before, first, between, second, after for two.
        /// </summary>
        private void UpdateResult(TextBox tbCtrl)
        {
            // Clearing first means every early return below leaves no stale lines and a disabled
            // OK button.
            ClearResult(tbCtrl);

            // Validate variables on the control depending to the selected tab
            List<Control> varList = new List<Control>();
            List<object> parsedPatternList = new List<object>();

            if (tabControl1.SelectedIndex == 0)
            {
                varList.AddRange(new Control[] { tbVariable1, cbIncrement1, tbCounter1 });

                if (ValidateControls(varList))
                {
                    // Create a parsed pattern list
                    try
                    {
                        // Conversion failures and errors from the pattern control land in the
                        // catch below and are shown as a sequence error instead of lines.
                        SerializationManager.VariableInfo pattern =
                            new SerializationManager.VariableInfo(tbVariable1.Text,
                                                                  Convert.ToInt32(cbIncrement1.Text),
                                                                  Convert.ToInt32(tbCounter1.Text));
                        parsedPatternList.Add(ucPattern1.GetPatternSubstring(0, _simpleSelRange.Start));
                        parsedPatternList.Add(pattern);
                        parsedPatternList.Add(ucPattern1.GetPatternSubstring(_simpleSelRange.End, -1));
                    }
                    catch (Exception ex)
                    {
                        ShowSequenceError(tbCtrl, ex.Message);
                        return;
                    }

                    // Validate barcode
                    SerializationManager serialManager = new SerializationManager(SerializationType.Simple, parsedPatternList, false);
                    if (!ValidateBarcode(barcodeCheck1, cbBarcode1, serialManager))
                    {
                        ShowBarcodeError(tbCtrl);
                        return;
                    }

                    // Calculate the sequence and update form controls
                    _result = serialManager.Serialize(Convert.ToInt32(tbCounter1.Text));
                }
            }

            // Simultaneous serialize
            if (tabControl1.SelectedIndex == 1)
            {
                varList.AddRange(new Control[] { tbFirstVariable2, tbSecondVariable2, cbIncrement2, tbCounter2 });

                if (ValidateControls(varList))
                {
                    // Create a parsed pattern list
                    try
                    {
                        // Copies keep NormalizeSelections from swapping or trimming the stored
                        // ranges, which are reused on every later recompute.
                        Range firstSelRange = new Range(_simFirstSelRange);
                        Range secondSelRange = new Range(_simSecondSelRange);
                        // The return value is ignored because both variables take the same
                        // increment and counter, so their order changes nothing but their
                        // position; the variable text is read from the normalized ranges, so a
                        // trimmed overlap shows in the result though not in the labels.
                        NormalizeSelections(ref firstSelRange, ref secondSelRange);

                        SerializationManager.VariableInfo pattern1 = new SerializationManager.VariableInfo(ucPattern2.GetPatternSelection(firstSelRange), Convert.ToInt32(cbIncrement2.Text),
                                                                                                 Convert.ToInt32(tbCounter2.Text));
                        SerializationManager.VariableInfo pattern2 = new SerializationManager.VariableInfo(ucPattern2.GetPatternSelection(secondSelRange), Convert.ToInt32(cbIncrement2.Text),
                                                                                                 Convert.ToInt32(tbCounter2.Text));

                        parsedPatternList.Add(ucPattern2.GetPatternSubstring(0, firstSelRange.Start));
                        parsedPatternList.Add(pattern1);
                        parsedPatternList.Add(ucPattern2.GetPatternSubstring(firstSelRange.End, secondSelRange.Start));
                        parsedPatternList.Add(pattern2);
                        parsedPatternList.Add(ucPattern2.GetPatternSubstring(secondSelRange.End, -1));
                    }
                    catch (Exception ex)
                    {
                        ShowSequenceError(tbCtrl, ex.Message);
                        return;
                    }

                    // Validate barcode
                    SerializationManager serialManager = new SerializationManager(SerializationType.Simultaneous, parsedPatternList, false);
                    if (!ValidateBarcode(barcodeCheck2, cbBarcode2, serialManager))
                    {
                        ShowBarcodeError(tbCtrl);
                        return;
                    }

                    // Calculate the sequence and update form controls  
                    _result = serialManager.Serialize(Convert.ToInt32(tbCounter2.Text));
                }
            }

            // Advanced serialize
            if (tabControl1.SelectedIndex == 2)
            {
                varList.AddRange(new Control[] {
                    tbFirstVariable3, tbSecondVariable3, cbFirstIncrement3, cbSecondIncrement3,
                    tbFirstCounter3, tbSecondCounter3});

                bool reverted = false;
                if (ValidateControls(varList))
                {
                    try
                    {
                        Range firstSelRange = new Range(_advFirstSelRange);
                        Range secondSelRange = new Range(_advSecondSelRange);
                        // A swap means the second selection lies before the first in the text; the
                        // increments and counters are swapped with it so each stays with the
                        // variable picked by its own button.
                        reverted = NormalizeSelections(ref firstSelRange, ref secondSelRange) == 1;

                        SerializationManager.VariableInfo pattern1 = new SerializationManager.VariableInfo(ucPattern3.GetPatternSelection(firstSelRange),
                                                            reverted ? Convert.ToInt32(cbSecondIncrement3.Text) : Convert.ToInt32(cbFirstIncrement3.Text),
                                                            reverted ? Convert.ToInt32(tbSecondCounter3.Text) : Convert.ToInt32(tbFirstCounter3.Text));
                        SerializationManager.VariableInfo pattern2 = new SerializationManager.VariableInfo(ucPattern3.GetPatternSelection(secondSelRange),
                                                            reverted ? Convert.ToInt32(cbFirstIncrement3.Text) : Convert.ToInt32(cbSecondIncrement3.Text),
                                                            reverted ? Convert.ToInt32(tbFirstCounter3.Text) : Convert.ToInt32(tbSecondCounter3.Text));

                        parsedPatternList.Add(ucPattern3.GetPatternSubstring(0, firstSelRange.Start));
                        parsedPatternList.Add(pattern1);
                        parsedPatternList.Add(ucPattern3.GetPatternSubstring(firstSelRange.End, secondSelRange.Start));
                        parsedPatternList.Add(pattern2);
                        parsedPatternList.Add(ucPattern3.GetPatternSubstring(secondSelRange.End, -1));
                    }
                    catch (Exception ex)
                    {
                        ShowSequenceError(tbCtrl, ex.Message);
                        return;
                    }

                    // Validate barcode
                    SerializationManager serialManager = new SerializationManager(SerializationType.Advanced, parsedPatternList, reverted);
                    if (!ValidateBarcode(barcodeCheck3, cbBarcode3, serialManager))
                    {
                        ShowBarcodeError(tbCtrl);
                        return;
                    }
                    // Calculate the sequence and update form controls
                    _result = serialManager.Serialize(-1);
                }
            }

            // show that application is not not responding
            if (_result.Count > 1000)
            {
                Cursor = Cursors.WaitCursor;
            }
            // Every line, the last included, is followed by CRLF, which a TextBox needs to show
            // separate lines.
            string resultString = "";
            foreach (string resultLine in _result)
            {
                resultString += resultLine + "\r\n";
            }
            tbCtrl.Text = resultString;
            if (!Cursor.Equals(Cursors.Default)) Cursor = Cursors.Default;

            UpdateOKButton();
        }

        #endregion

        #region Pattern Management methods

        /// <summary>
        /// Indices other than 0 to 2 give an empty pattern.
        /// </summary>
        private string GetCurrentPattern(int tabIndex)
        {
            if (tabIndex == 0)
                return ucPattern1.Pattern;
            if (tabIndex == 1)
                return ucPattern2.Pattern;
            if (tabIndex == 2)
                return ucPattern3.Pattern;
            return "";
        }

        /// <summary>
        /// Returns false when the control already shows this exact text, so the caller knows
        /// nothing changed.
        /// </summary>
        private bool SetPattern(SerializationFormPattern ctrl, string pattern)
        {
            if (ctrl.Pattern == pattern)
                return false;
            ctrl.Pattern = pattern;
            return true;
        }

        /// <summary>
        /// An unchanged pattern is recomputed here directly; a changed one is not, because the
        /// PatternChanged handlers below clear the variable labels and call UpdateResult.
        /// </summary>
        private void SetPattern(int tabIndex, string pattern)
        {
            if (tabIndex == 0 && !SetPattern(ucPattern1, pattern))
            {
                UpdateResult(tbResult1);
            }
            if (tabIndex == 1 && !SetPattern(ucPattern2, pattern))
            {
                UpdateResult(tbResult2);
            }
            if (tabIndex == 2 && !SetPattern(ucPattern3, pattern))
            {
                UpdateResult(tbResult3);
            }
        }

        #endregion

        /// <summary>
        /// No selection gives None; otherwise the index is read straight into
        /// RhinoCommon.SupportedBarcodeTypes, valid as long as the list was built by
        /// CreateBarcodeSymbologyList.
        /// </summary>
        private BarcodeType GetBarcodeType(ComboBox cbCtrl)
        {
            if (cbCtrl.SelectedIndex < 0)
                return BarcodeType.None;
            return RhinoCommon.SupportedBarcodeTypes[cbCtrl.SelectedIndex];
        }

        #region Tab Control

        /// <summary>
        /// The pattern is read with the old index before _curTabIndex moves. For example, moving
        /// from tab 0 with pattern X to tab 2 reads X from ucPattern1 and writes it into
        /// ucPattern3.
        /// </summary>
        private void tabControl_TabChanged(object sender, EventArgs e)
        {
            System.Windows.Forms.TabControl ctrl = (System.Windows.Forms.TabControl)sender;

            string pattern = GetCurrentPattern(_curTabIndex);
            _curTabIndex = ctrl.SelectedIndex;
            SetPattern(_curTabIndex, pattern);
        }

        #endregion

        #region UCPattern

        private void ucPattern1_SelectionChanged(object sender, EventArgs e)
        {
            UpdateSelectButtons(selectButtonSimple, ucPattern1);
        }

        /// <summary>
        /// Emptying the label makes ValidateControls fail, so UpdateResult clears the result until
        /// a new selection is captured.
        /// </summary>
        private void ucPattern1_PatternChanged(object sender, EventArgs e)
        {
            tbVariable1.Text = string.Empty;
            UpdateResult(tbResult1);
        }

        private void ucPattern2_SelectionChanged(object sender, EventArgs e)
        {
            UpdateSelectButtons(selectButtonSim1, selectButtonSim2, ucPattern2);
        }

        private void ucPattern2_PatternChanged(object sender, EventArgs e)
        {
            tbFirstVariable2.Text = string.Empty;
            tbSecondVariable2.Text = string.Empty;
            UpdateResult(tbResult2);
        }

        private void ucPattern3_SelectionChanged(object sender, EventArgs e)
        {
            UpdateSelectButtons(selectButtonAdv1, selectButtonAdv2, ucPattern3);
        }

        private void ucPattern3_PatternChanged(object sender, EventArgs e)
        {
            tbFirstVariable3.Text = string.Empty;
            tbSecondVariable3.Text = string.Empty;
            UpdateResult(tbResult3);
        }

        #endregion

        #region Tab 1 - Simple Serialize

        /// <summary>
        /// The range is copied so later selection changes in the pattern control do not move the
        /// stored variable.
        /// </summary>
        private void selectButton_Click(object sender, EventArgs e)
        {
            _simpleSelRange = new Range(ucPattern1.SelectionRange);
            tbVariable1.Text = ucPattern1.GetPatternSelection();
            UpdateResult(tbResult1);
        }

        private void tbVariable1_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A value outside the control's MIN..MAX clears the result and disables OK instead of
        /// recomputing.
        /// </summary>
        internal void OnIncrementTextChanged(NumericComboBox ctrl, TextBox ctrlResult)
        {
            if (ctrl.IsValidValue())
                UpdateResult(ctrlResult);
            else
            {
                ClearResult(ctrlResult);
                UpdateOKButton();
            }
        }

        /// <summary>
        /// Same handling as OnIncrementTextChanged, for counter controls.
        /// </summary>
        internal void OnCounterTextChanged(NumericTextBox ctrl, TextBox ctrlResult)
        {
            if (ctrl.IsValidValue())
                UpdateResult(ctrlResult);
            else
            {
                ClearResult(ctrlResult);
                UpdateOKButton();
            }
        }

        /// <summary>
        /// The simple tab's increment and counter handlers both route to tbResult1.
        /// </summary>
        private void cbIncrement_TextChanged(object sender, EventArgs e)
        {
            OnIncrementTextChanged((NumericComboBox)sender, tbResult1);
        }

        private void tbCounter_TextChanged(object sender, EventArgs e)
        {
            OnCounterTextChanged((NumericTextBox)sender, tbResult1);
        }

        #endregion

        #region Tab 1 - Barcode controls

        /// <summary>
        /// Toggling the barcode enables or disables the symbology list and recomputes, since
        /// barcode validation can now pass or fail.
        /// </summary>
        private void barcodeCheck1_Changed(object sender, EventArgs e)
        {
            UpdateBarcodeSelector(cbBarcode1, ((CheckBox)sender).Checked);
            UpdateResult(tbResult1);
        }

        private void cbBarcode1_Changed(object sender, EventArgs e)
        {
            UpdateResult(tbResult1);
        }

        #endregion

        #region Tab 2 - Simultaneous Serialize

        /// <summary>
        /// The first and second simultaneous buttons each store a copy of the current selection and
        /// its text, then recompute tbResult2.
        /// </summary>
        private void selectButtonSim1_Click(object sender, EventArgs e)
        {
            _simFirstSelRange = new Range(ucPattern2.SelectionRange);
            tbFirstVariable2.Text = ucPattern2.GetPatternSelection();
            UpdateResult(tbResult2);
        }

        private void selectButtonSim2_Click(object sender, EventArgs e)
        {
            _simSecondSelRange = new Range(ucPattern2.SelectionRange);
            tbSecondVariable2.Text = ucPattern2.GetPatternSelection();
            UpdateResult(tbResult2);
        }

        private void tbFirstVariable2_TextChanged(object sender, EventArgs e)
        {

        }

        private void tbSecondVariable2_TextChanged(object sender, EventArgs e)
        {

        }

        private void cbIncrement2_TextChanged(object sender, EventArgs e)
        {
            OnIncrementTextChanged((NumericComboBox)sender, tbResult2);
        }

        private void tbCounter2_TextChanged(object sender, EventArgs e)
        {
            OnCounterTextChanged((NumericTextBox)sender, tbResult2);
        }

        #endregion

        #region Tab 2 - Barcode controls

        private void barcodeCheck2_Changed(object sender, EventArgs e)
        {
            UpdateBarcodeSelector(cbBarcode2, ((CheckBox)sender).Checked);
            UpdateResult(tbResult2);
        }

        private void cbBarcode2_Changed(object sender, EventArgs e)
        {
            UpdateResult(tbResult2);
        }

        #endregion

        #region Tab 3 - Advanced Serialize

        /// <summary>
        /// The advanced buttons behave like the simultaneous ones but feed tbResult3, where each
        /// variable keeps its own increment and counter.
        /// </summary>
        private void selectButtonAdv1_Click(object sender, EventArgs e)
        {
            _advFirstSelRange = new Range(ucPattern3.SelectionRange);
            tbFirstVariable3.Text = ucPattern3.GetPatternSelection();
            UpdateResult(tbResult3);
        }

        private void selectButtonAdv2_Click(object sender, System.EventArgs e)
        {
            _advSecondSelRange = new Range(ucPattern3.SelectionRange);
            tbSecondVariable3.Text = ucPattern3.GetPatternSelection();
            UpdateResult(tbResult3);
        }

        private void tbFirstVariable3_TextChanged(object sender, EventArgs e)
        {

        }

        private void tbSecondVariable3_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Both advanced increments and both counters report to the same result box, so any one
        /// going out of range clears the whole result.
        /// </summary>
        private void cbFirstIncrement3_TextChanged(object sender, EventArgs e)
        {
            OnIncrementTextChanged((NumericComboBox)sender, tbResult3);
        }

        private void cbSecondIncrement3_TextChanged(object sender, EventArgs e)
        {
            OnIncrementTextChanged((NumericComboBox)sender, tbResult3);
        }

        private void tbFirstCounter3_TextChanged(object sender, EventArgs e)
        {
            OnCounterTextChanged((NumericTextBox)sender, tbResult3);
        }

        private void tbSecondCounter3_TextChanged(object sender, EventArgs e)
        {
            OnCounterTextChanged((NumericTextBox)sender, tbResult3);
        }

        #endregion

        #region Tab 3 - Barcode controls

        private void barcodeCheck3_Changed(object sender, EventArgs e)
        {
            UpdateBarcodeSelector(cbBarcode3, ((CheckBox)sender).Checked);
            UpdateResult(tbResult3);
        }

        private void cbBarcode3_Changed(object sender, EventArgs e)
        {
            UpdateResult(tbResult3);
        }

        #endregion        
     
        #region Help

        #region Help controls
 
        /// <summary>
        /// Picks the help topic for the current tab; an unexpected index falls back to the simple
        /// tab's topic.
        /// </summary>
        private void OnHelp()
        {
            int topicID;
            switch (_curTabIndex)
            {
                case 0:
                    topicID = 1001;
                    break;
                case 1:
                    topicID = 1002;
                    break;
                case 2:
                    topicID = 1000;
                    break;
                default:
                    topicID = 1001;
                    break;
            }
            Help.ShowHelp(this, RhinoHelp.HelpFile, HelpNavigator.TopicId, topicID.ToString());
        }

        /// <summary>
        /// The title-bar help button, the help key request and the form's own help button all open
        /// the same tab-dependent topic.
        /// </summary>
        private void SerializationForm_HelpClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            OnHelp();
        }
        
        private void SerializationForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            OnHelp();
        }

        private void helpButton_Click(object sender, System.EventArgs e)
        {
            OnHelp();
        }

        #endregion

        #region Individual help

        /// <summary>
        /// Each link label opens the extended help topic for its own tab's serialization mode.
        /// </summary>
        private void Serialization_ShowMe_Simple(object sender, LinkLabelLinkClickedEventArgs e)
        {
            RhinoHelp.Show(1028); // HIP_SIMPLE_MORE
        }
        private void Serialization_ShowMe_Simultaneous(object sender, LinkLabelLinkClickedEventArgs e)
        {
            RhinoHelp.Show(1030); // HIP_REVERTED_MORE
        }
        private void Serialization_ShowMe_Advanced(object sender, LinkLabelLinkClickedEventArgs e)
        {
            RhinoHelp.Show(1029); // HIP_ADVANCED_MORE
        }

        #endregion

        #endregion
    }
}
