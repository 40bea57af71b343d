/*
 * Holds a list of rows of integer scale factors, one value per cell, where 10 means unscaled and
 * stored values lie in 0–640, rounded to a multiple of 5. Callers read and write whole rows,
 * single factors and row lengths through indexers. Reads past the end return default values rather
 * than throwing, and writes past the end grow the list. Every change to the list ends in
 * UpdateMaxFactorsLength, which recomputes the longest row and, when that length changes, writes
 * it to the owning label's CellCount. ApplyFactor turns a factor into a length multiplier.
 */
using System;
using System.Collections.Generic;
using DYMO.Common;

namespace DYMO.RhinoPro.SDK
{
    public class ModuleLabelFactors
    {
        /// <summary>
        /// A factor equal to this value leaves a length unchanged; it also fills every cell that
        /// has no explicit factor.
        /// </summary>
        public const int DefaultFactorValue = 10;
        private const int MinFactorsLength = 1;
        private const int MinFactorValue = 0;
        private const int MaxFactorValue = 640;

        /// <summary>
        /// Owning label; when null, the cell-count checks and CellCount syncing are skipped.
        /// </summary>
        readonly ModuleLabel _moduleLabel;
        readonly List<int[]> _factorsList;
        private FactorsLengthIndexer _factorsLengthIndexer;
        public FactorsLengthIndexer FactorsLength { get { return _factorsLengthIndexer; } }
        /// <summary>
        /// Set only by SetFactors and SetFactorsLength and cleared only by ResetFactorsUpdatedFlag,
        /// so callers can poll for those edits.
        /// </summary>
        private bool _factorsUpdated;
        /// <summary>
        /// Cached longest row length, starting at 1 before any row exists and refreshed after each
        /// change by UpdateMaxFactorsLength.
        /// </summary>
        private int _maxFactorsLength = MinFactorsLength;

        public ModuleLabelFactors(ModuleLabel moduleLabel)
        {
            _moduleLabel = moduleLabel;
            _factorsList = new List<int[]>();
            _factorsLengthIndexer = new FactorsLengthIndexer(this);
        }

        /// <summary>
        /// The getter returns a copy, so changing the returned array does not alter stored factors;
        /// the setter validates and rounds through SetFactors.
        /// </summary>
        public int[] this[int index]
        {
            get { return GetFactors(index); }
            set { SetFactors(index, value); }
        }

        /// <summary>
        /// Missing rows or columns read as DefaultFactorValue, and writes extend the table as
        /// needed.
        /// </summary>
        public int this[int row, int col]
        {
            get { return GetFactor(row, col); }
            set { SetFactor(row, col, value); }
        }

        public int MaxFactorsLength
        {
            get { return _maxFactorsLength; }
        }

        public bool FactorsUpdated
        {
            get { return _factorsUpdated; }
        }

        public void ResetFactorsUpdatedFlag()
        {
            _factorsUpdated = false;
        }

        /// <summary>
        /// Returns the smallest factor in a column across rows that reach it, or DefaultFactorValue
        /// when no row reaches it.
        /// </summary>
        public int GetMinFactor(int colIndex)
        {
            // Starting at the largest int means any stored factor lowers the result; if none
            // does, no row reaches the column and the default is returned.
            int minFactor = int.MaxValue;

            foreach (int[] factors in _factorsList)
            {
                if (colIndex < factors.Length)
                {
                    minFactor = Math.Min(minFactor, factors[colIndex]);
                }
            }

            if (minFactor == int.MaxValue)
            {
                return DefaultFactorValue;
            }

            return minFactor;
        }

        /// <summary>
        /// Scales by factor / 10: length 20 with factor 15 gives 20 * 15 / 10 = 30, factor 10
        /// returns 20 unchanged, and factor 0 gives 0.
        /// </summary>
        public float ApplyFactor(float length, int factor)
        {
            return length * factor / (float)DefaultFactorValue;
        }

        private int CalcMaxFactorsLength()
        {
            int maxLen = MinFactorsLength;

            foreach (int[] factors in _factorsList)
            {
                maxLen = Math.Max(maxLen, factors.Length);
            }

            return maxLen;
        }

        /// <summary>
        /// Order matters: the longest row is found first, then replaced by the label's CellCount
        /// when no rows exist, and only a change from the previous cached value is written back to
        /// the label. Example: rows of length 3 and 5 give 5; deleting the 5-long row drops it to 3
        /// and sets CellCount to 3.
        /// </summary>
        private void UpdateMaxFactorsLength()
        {
            int prevLen = _maxFactorsLength;
            _maxFactorsLength = CalcMaxFactorsLength();
            if (_factorsList.Count == 0 && _moduleLabel != null)
            {
                _maxFactorsLength = _moduleLabel.CellCount;
            }
            if (prevLen != _maxFactorsLength && _moduleLabel != null)
            {
                _moduleLabel.CellCount = _maxFactorsLength;
            }
        }

        /// <summary>
        /// Keeps the existing prefix and pads new cells with DefaultFactorValue; a length below 1
        /// becomes 1, and an unchanged length returns the same array. Example: [20, 5] resized to 4
        /// gives [20, 5, 10, 10].
        /// </summary>
        private int[] ResizeFactors(int[] factors, int length)
        {
            length = Math.Max(MinFactorsLength, length);
            if (factors.Length == length)
            {
                return factors;
            }
            int[] newFactors = new int[length];
            for (int i = 0; i < newFactors.Length; i++)
            {
                if (i < factors.Length)
                {
                    newFactors[i] = factors[i];
                }
                else
                {
                    newFactors[i] = DefaultFactorValue;
                }
            }
            return newFactors;
        }

        public int Count
        {
            get { return _factorsList.Count; }
        }

        private int[] GetFactors(int index)
        {
            if (index < _factorsList.Count)
            {
                return _factorsList[index].Clone() as int[];
            }
            // No such row: a fresh row of MaxFactorsLength default values is returned, and nothing
            // is stored.
            int[] newFactors = new int[MaxFactorsLength];
            for (int i = 0; i < newFactors.Length; i++)
            {
                newFactors[i] = DefaultFactorValue;
            }
            return newFactors;
        }

        private int GetFactor(int row, int col)
        {
            if (row >= _factorsList.Count)
            {
                return DefaultFactorValue;
            }
            if (col >= _factorsList[row].Length)
            {
                return DefaultFactorValue;
            }
            return _factorsList[row][col];
        }

        /// <summary>
        /// Exposed through FactorsLength so callers can write FactorsLength[i] to read or set a
        /// row's cell count; both accessors forward to private methods of the owner.
        /// </summary>
        public class FactorsLengthIndexer
        {
            private ModuleLabelFactors _f;

            internal FactorsLengthIndexer(ModuleLabelFactors f)
            {
                _f = f;
            }

            public int this[int index]
            {
                get { return _f.GetFactorsLength(index); }
                set { _f.SetFactorsLength(index, value); }
            }
        };
        /// <summary>
        /// A missing row reports the current longest length, matching the length of the row
        /// GetFactors returns for it.
        /// </summary>
        private int GetFactorsLength(int index)
        {
            if (index < _factorsList.Count)
            {
                return _factorsList[index].Length;
            }
            return MaxFactorsLength;
        }

        private void SetFactorsLength(int index, int value)
        {
            if (_moduleLabel != null)
            {
                // Checked against the label's limits before clamping to 1, so an out-of-range
                // count throws and nothing changes.
                if (value < _moduleLabel.MinCellCount || value > _moduleLabel.MaxCellCount)
                {
                    throw new ArgumentException(_moduleLabel.InvalidCellCountMessage);
                }
            }
            value = Math.Max(MinFactorsLength, value);
            if (index >= _factorsList.Count)
            {
                // Rows created to fill a gap take the longer of the current maximum and the
                // requested length, so they match existing rows before the target row is resized.
                int oldMaxLen = Math.Max(MaxFactorsLength, value);
                for (int i = _factorsList.Count; i <= index; i++)
                {
                    _factorsList.Add(CreateFactors(oldMaxLen));
                }
            }
            _factorsList[index] = ResizeFactors(_factorsList[index], value);
            _factorsUpdated = true;
            UpdateMaxFactorsLength();
        }

        private void SetFactors(int index, int[] factors)
        {
            int[] checkedFactors = CheckFactors(factors);
            if (index < _factorsList.Count)
            {
                _factorsList[index] = checkedFactors;
            }
            else
            {
                // Writing past the end appends a separate copy of the given row for every missing
                // index up to and including it, so gap rows repeat the same values.
                for (int i = _factorsList.Count; i <= index; i++)
                {
                    _factorsList.Add(checkedFactors.Clone() as int[]);
                }
            }
            _factorsUpdated = true;
            UpdateMaxFactorsLength();
        }

        private void SetFactor(int row, int col, int value)
        {
            int checkedValue = CheckFactor(value);
            // Any column above 98 is written to column 98.
            col = Math.Min(col, 98);
            if (row < _factorsList.Count)
            {
                if(col >= _factorsList[row].Length)
                {
                    _factorsList[row] = ResizeFactors(_factorsList[row], col + 1);
                }
            }
            else
            {
                // New rows take the longer of the current maximum and col + 1, so the column
                // exists in the target row before the write.
                int oldMaxLen = Math.Max(MaxFactorsLength, col + 1);
                for (int i = _factorsList.Count; i <= row; i++)
                {
                    _factorsList.Add(CreateFactors(oldMaxLen));
                }
            }
            _factorsList[row][col] = checkedValue;
            UpdateMaxFactorsLength();
        }

        /// <summary>
        /// Length is raised to at least 1, so 0 or a negative length yields a single-element row.
        /// </summary>
        public static int[] CreateFactors(int length, int defaultValue)
        {
            length = Math.Max(MinFactorsLength, length);
            int[] newFactors = new int[length];
            for (int i = 0; i < length; i++)
            {
                newFactors[i] = defaultValue;
            }
            return newFactors;
        }

        public static int[] CreateFactors(int length)
        {
            return CreateFactors(length, DefaultFactorValue);
        }

        /// <summary>
        /// An index past the end removes nothing but still refreshes the cached length.
        /// </summary>
        public void DeleteFactors(int index)
        {
            if (index < _factorsList.Count)
            {
                _factorsList.RemoveAt(index);
            }
            UpdateMaxFactorsLength();
        }

        public void AppendFactors(int[] factors)
        {
            int[] checkedFactors = CheckFactors(factors);
            _factorsList.Add(checkedFactors);
            UpdateMaxFactorsLength();
        }

        public void InsertFactors(int index, int[] factors)
        {
            int[] checkedFactors = CheckFactors(factors);
            if (index < _factorsList.Count)
            {
                _factorsList.Insert(index, checkedFactors);
            }
            else
            {
                // Inserting past the end behaves like SetFactors: copies of the row are appended
                // until the index is filled.
                for (int i = _factorsList.Count; i <= index; i++)
                {
                    _factorsList.Add(checkedFactors.Clone() as int[]);
                }
            }
            UpdateMaxFactorsLength();
        }

        public void Clear()
        {
            _factorsList.Clear();
            UpdateMaxFactorsLength();
        }

        /// <summary>
        /// Throws ArgumentException outside 0–640; otherwise rounds to the nearest multiple of 5,
        /// with remainders 1–2 going down and 3–4 going up: 12 becomes 10, 13 becomes 15, 639
        /// becomes 640.
        /// </summary>
        private int CheckFactor(int value)
        {
            if(value < MinFactorValue || value > MaxFactorValue)
                throw new ArgumentException(string.Format(Resource.InvalidCellFactorValue, MinFactorValue, MaxFactorValue));
                
            if (value % 5 == 0)
                return value;

            if (value % DefaultFactorValue == 0)
                return value;

            var c = value % 5;
            if (c <= 2) return value - c;
            return value - c + 5;
        }

        /// <summary>
        /// An empty array becomes one default cell; otherwise a copy is checked, so the caller's
        /// array is neither stored nor modified before CheckFactor is applied.
        /// </summary>
        private int[] CheckFactors(int[] factors)
        {
            int[] checkedFactors;
            if (factors.Length < MinFactorsLength)
            {
                checkedFactors = CreateFactors(MinFactorsLength);
            }
            else
            {
                checkedFactors = factors.Clone() as int[];
            }
            int maxFactors = Math.Min(checkedFactors.Length, 99);
            for (int i = 0; i < maxFactors; i++)
            {
                checkedFactors[i] = CheckFactor(checkedFactors[i]);
            }
            return checkedFactors;
        }
    }
}
