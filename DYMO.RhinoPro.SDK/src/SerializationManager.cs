/*
 * Expands a serialization description, made of literal strings mixed with up to two VariableInfo
 * counters, into a list of strings or into cells of a label's data table. The constructor
 * validates the pieces, and each Serialize, SerializeBarcode or ValidateBarcode call builds a
 * fresh Pattern through CreatePattern, so calls do not share progress. SerializationType decides
 * how variables combine: Simple allows one, Advanced nests two with the product of their repeat
 * counts, and Simultaneous steps them together for the smaller count. For barcodes, every
 * generated value is checked with the barcode library first, and nothing is written if any value
 * fails.
 */
using System;
using System.Collections.Generic;
using DYMO.RhinoPro.SDK.Serialization;
using System.Data;
using DYMO.Common;
using DYMOBarcodeLib;

namespace DYMO.RhinoPro.SDK
{
    public class SerializationManager
    {
        /// <summary>
        /// Describes one counter: its starting text, how far it moves per step, and how many values
        /// it yields. The constructor validates before storing, so an instance always holds values
        /// that passed Validate.
        /// </summary>
        public class VariableInfo
        {
            private const int MaxInitialValueLength = 6;

            private string _initialValue;
            private int _step;
            private int _repeatCount;

            public string InitialValue
            {
                get { return _initialValue; }
            }
            public int Step
            {
                get { return _step; }
            }

            public int RepeatCount
            {
                get { return _repeatCount; }
            }

            /// <summary>
            /// Decided by the first character alone; validation guarantees the string is non-empty
            /// and that the remaining characters match its kind.
            /// </summary>
            public bool IsNumericVariable
            {
                get { return VariableInfo.IsDigit(_initialValue[0]); }
            }

            private enum CharCase
            {
                Upper,
                Lower,
                Unknown
            }
            public static bool IsDigit(char c)
            {
                return c >= '0' && c <= '9';
            }
            public static bool IsCR(char c)
            {
                return c == '\r';
            }
            public static bool IsLatinLetter(char c)
            {
                return (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z');
            }
            public static bool IsUpperLatinLetter(char c)
            {
                return (c >= 'A' && c <= 'Z');
            }
            public static bool IsLowerLatinLetter(char c)
            {
                return (c >= 'a' && c <= 'z');
            }

            public VariableInfo(string initialValue, int step, int repeatCount)
            {
                this.Validate(initialValue, step, repeatCount);
                _initialValue = initialValue;
                _step = step;
                _repeatCount = repeatCount;
            }
            /// <summary>
            /// Rejects "" and strings over 6 characters, then requires either all digits or all
            /// Latin letters of one case. "0a" fails as mixed, and "aB" fails as mixed case. A
            /// carriage return gives the multiline message, and any other character gives the
            /// digits-and-letters message.
            /// </summary>
            private void ValidateInitialValue(string value)
            {
                if (value == "")
                {
                    throw new ArgumentException(Resource.SerializationManagerValidation_InvalidInitialValueLengthMin);
                }
                if (value.Length > MaxInitialValueLength)
                {
                    throw new ArgumentException(String.Format(Resource.SerializationManagerValidation_InvalidInitialValueLengthMax,
                                                              MaxInitialValueLength));
                }
                bool isDigit = VariableInfo.IsDigit(value[0]);
                CharCase charCase = CharCase.Unknown;
                foreach (char c in value)
                {
                    if (IsDigit(c))
                    {
                        if (!isDigit)
                        {
                            throw new ArgumentException(Resource.SerializationManagerValidation_InvalidInitialValue_BothDigitsAndLetters);
                        }
                    }
                    else if (IsLatinLetter(c))
                    {
                        if (isDigit)
                        {
                            throw new ArgumentException(Resource.SerializationManagerValidation_InvalidInitialValue_BothDigitsAndLetters);
                        }
                        CharCase cc = Char.IsUpper(c) ? CharCase.Upper : CharCase.Lower;
                        if (charCase != CharCase.Unknown && cc != charCase)
                        {
                            throw new ArgumentException(Resource.SerializationManagerValidation_InvalidInitialValue_AllLettersInOneCase);
                        }
                        charCase = cc;
                    }
                    else
                    {
                        if (IsCR(c))
                        {
                            throw new ArgumentException(Resource.SerializationManagerValidation_InvalidInitialValue_Multiline);
                        }
                        else
                        {
                            throw new ArgumentException(Resource.SerializationManagerValidation_InvalidInitialValue_DigitsAndLettersOnly);
                        }
                    }
                }
            }

            private void Validate(string initialValue, int step, int repeatCount)
            {
                // Step and repeat count must both be at least 1; they are checked before the
                // initial value.
                if (step <= 0)
                {
                    throw new ArgumentException(String.Format(Resource.SerializationManagerValidation_InvalidStep, step));
                }
                if (repeatCount <= 0)
                {
                    throw new ArgumentException(String.Format(Resource.SerializationManagerValidation_InvalidRepeatCount, repeatCount));
                }
                this.ValidateInitialValue(initialValue);
            }
        }

        readonly private SerializationType _type;
        readonly private List<object> _patternInfo;
        /// <summary>
        /// In Advanced mode, true makes the first variable the outer loop and false reverses the
        /// loop order.
        /// </summary>
        readonly private bool _isFirstVarOuter;

        public SerializationManager(SerializationType type, List<object> patternInfo, bool isFirstVarOuter)
        {
            _type = type;
            _patternInfo = patternInfo;
            _isFirstVarOuter = isFirstVarOuter;
            Validate();
        }

        /// <summary>
        /// Only strings and VariableInfo objects are allowed. The variable count is checked as each
        /// variable is met, so a third variable, or a second one in Simple mode, throws at that
        /// point.
        /// </summary>
        private void Validate()
        {
            int varCount = 0;
            foreach (object o in _patternInfo)
            {
                if (o is string)
                {
                }
                else if (o is VariableInfo)
                {
                    ++varCount;
                    ValidateVariableCount(varCount);
                }
                else
                {
                    throw new ArgumentException();
                }
            }
        }

        /// <summary>
        /// The first VariableInfo in list order, or null if there is none.
        /// </summary>
        private VariableInfo FirstVariable
        {
            get
            {
                foreach (object o in _patternInfo)
                {
                    if (o is VariableInfo)
                    {
                        return o as VariableInfo;
                    }
                }
                return null;
            }
        }

        private VariableInfo SecondVariable
        {
            get
            {
                int c = 0;
                foreach (object o in _patternInfo)
                {
                    if (o is VariableInfo)
                    {
                        // The post-increment makes the test false on the first variable met and
                        // true on the second.
                        if (c++ > 0)
                        {
                            return o as VariableInfo;
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Number of strings one pass of the pattern yields: the first variable's count for Simple,
        /// the product for Advanced (3 and 2 give 6), and the smaller count for Simultaneous (3 and
        /// 2 give 2).
        /// </summary>
        private int RepeatCount
        {
            get
            {
                switch (_type)
                {
                    case SerializationType.Simple:
                        return this.FirstVariable.RepeatCount;
                    case SerializationType.Advanced:
                        return this.FirstVariable.RepeatCount * this.SecondVariable.RepeatCount;
                    case SerializationType.Simultaneous:
                        return Math.Min(this.FirstVariable.RepeatCount, this.SecondVariable.RepeatCount);
                    default:
                        return 0;
                }
            }
        }

        private void ValidateVariableCount(int count)
        {
            if (count > 2)
            {
                throw new ArgumentException();
            }
            if (count > 1 && _type == SerializationType.Simple)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// A negative maxCount leaves the repeat count uncapped; otherwise the smaller of the two
        /// is used, so 0 yields an empty list.
        /// </summary>
        public List<string> Serialize(int maxCount)
        {
            int rc = this.RepeatCount;
            if (maxCount >= 0)
            {
                rc = Math.Min(maxCount, rc);
            }
            List<string> result = new List<string>(rc);
            Pattern pattern = this.CreatePattern();
            for (int i = 0; i < rc; ++i)
            {
                result.Add(pattern.Next());
            }
            return result;
        }

        public void Serialize(LabelData labelData, int position)
        {
            this.SerializeBarcode(labelData, position, BarcodeType.NonBarcode);
        }
        public void SerializeBarcode(LabelData labelData, int position, BarcodeType barcodeType)
        {
            // If any generated value fails barcode validation, the call returns without touching
            // the data table; NonBarcode always yields no errors.
            if (ValidateBarcode(barcodeType).Count > 0)
            {
                return;
            }
            int rc = this.RepeatCount;
            Pattern pattern = this.CreatePattern();
            // Starting the column index at the column count forces a new row on the first value.
            // Values then fill each row left to right, and a new row starts whenever the columns
            // run out, so 7 values across 3 columns give 3 rows with one cell filled in the last.
            int c = labelData.DataTable.Columns.Count;
            DataRow row = null;
            int currPosition = position;
            for (int i = 0; i < rc; ++i)
            {
                if (c >= labelData.DataTable.Columns.Count)
                {
                    // A position of -1 appends rows at the end. Otherwise rows are inserted from
                    // position onward, with the index moving down one per new row so the rows keep
                    // their order.
                    if (position == -1)
                    {
                        row = labelData.AddRow();
                    }
                    else
                    {
                        row = labelData.InsertRow(currPosition++);
                    }
                    c = 0;
                }
                List<ICellDataItem> cellItem = new List<ICellDataItem>();
                if(barcodeType == BarcodeType.NonBarcode)
                {
                    // Plain text is split into lines, and each line becomes a separate text item
                    // in the same cell.
                    string value = pattern.Next();
                    List<string> lines = Tools.SeparateStringToLines(value);
                    foreach (string line in lines)
                    {
                        CellData.AddText(cellItem, line);
                    }
                    
                }
                else
                {
                    // A barcode value goes in as a single barcode item of the requested type.
                    CellData.AddBarcode(cellItem, barcodeType, pattern.Next());
                }
                row[c++] = new CellData(cellItem);
            }
        }

        public Dictionary<string, BarcodeError> ValidateBarcode(BarcodeType barcodeType)
        {
            Dictionary<string, BarcodeError> errors = new Dictionary<string, BarcodeError>();
            if (barcodeType == BarcodeType.NonBarcode)
            {
                return errors;
            }
            // Runs the full sequence through one barcode object, recording each failing value with
            // its error, keyed by the value.
            int rc = this.RepeatCount;
            DYMOBarcodeClass barcode = new DYMOBarcodeClass();
            barcode.BarcodeType = barcodeType;
            Pattern pattern = this.CreatePattern();
            for (int i = 0; i < rc; ++i)
            {
                string barcodeValue = pattern.Next();
                barcode.BarcodeText = barcodeValue;
                BarcodeError error = barcode.Validate();
                if (error != BarcodeError.NoError)
                {
                    errors.Add(barcodeValue, error);
                }
            }
            return errors;
        }

        /// <summary>
        /// Turns each string into static text and each VariableInfo into a counter. Digits become
        /// an IntPatternVariable formatted as "D" plus the start length, so leading zeros survive
        /// ("007" is followed by "008"). Letters become a LatinLettersVariable whose case follows
        /// the first letter.
        /// </summary>
        private Pattern CreatePattern()
        {
            Pattern result = new Pattern();

            foreach (object o in _patternInfo)
            {
                if (o is string)
                {
                    result.Vars.Add(new StaticPatternVariable(o as string));
                }
                else
                {
                    VariableInfo vi = o as VariableInfo;
                    if (vi.IsNumericVariable)
                    {
                        IntPatternVariable pv = new IntPatternVariable(int.Parse(vi.InitialValue), vi.Step);
                        pv.Format = "D" + vi.InitialValue.Length;
                        result.Vars.Add(pv);
                        // Advanced mode also wraps the counter in a loop of its repeat count; the
                        // counter stays in Vars so its value still appears in the output.
                        if (_type == SerializationType.Advanced)
                        {
                            result.Loops.Add(new PatternVariableLoop(pv, vi.RepeatCount));
                        }
                    }
                    else
                    {
                        LatinLettersVariable lpv = new LatinLettersVariable(vi.InitialValue, vi.Step, VariableInfo.IsUpperLatinLetter((vi.InitialValue)[0]));
                        result.Vars.Add(lpv);
                        if (_type == SerializationType.Advanced)
                        {
                            result.Loops.Add(new PatternVariableLoop(lpv, vi.RepeatCount));
                        }
                    }
                }
            }
            // Pattern advances its last loop first, so in list order the second variable is inner,
            // and reversing makes the first variable inner. With 1 (count 3) and A (count 2),
            // first-outer order gives 1A, 1B, 2A, 2B, 3A, 3B, while the reversed order gives 1A,
            // 2A, 3A, 1B, 2B, 3B.
            if (!_isFirstVarOuter)
            {
                result.Loops.Reverse();
            }
            return result;
        }
    }
}
