/*
 * Lays out a flag label as three cells in a fixed order: a left data cell, a 38 mm separator cell
 * with its borders off, and a right data cell. Both data cells show the same first data column.
 * The fixed-length setters copy each value to both data cells, while the separator keeps its own
 * length. When printing, the trailer spacer is added on the first page, and on later pages only
 * when auto-cut is supported and cutting is on. The leader spacer never prints cut marks, and
 * persistence adds the shared cell length and its on/off flag to the base label properties.
 */
using System;
using DYMO.Common;

namespace DYMO.RhinoPro.SDK
{
    public class FlagLabel : LabelTemplate
    {
        #region persistence
        private const string ImageSymmetryKey = "ImageSymmetry";
        private const string FixedCellLengthKey = "FixedCellLength";
        private const string HasFixedCellLengthKey = "HasFixedCellLength";
        #endregion

        private float _fixedCellLength;
        private bool _hasFixedCellLength;
        private bool _imageSymmetry;

        /// <summary>
        /// Page 1 of a print always gets 567. A later page gets 567 only with auto-cut support and
        /// a cut mode other than NoCut, and it gets 0 otherwise. When IsPrinting is false the
        /// result is 0.
        /// </summary>
        public override float GetTrailerSpacerCellLength(RenderParams p)
        {
            if (!p.IsPrinting)
                return 0;
            if (p.PageNo == 1)
                return 567;
            else if (!p.IsAutoCutSupported || CutMode == TapeCutMode.NoCut)
                return 0;
            return 567;
        }
        public override bool GetLeaderSpacerCellPrintCutMarks(RenderParams p) { return false; }

        /// <summary>
        /// Converts the inch and millimeter defaults to twips and keeps the larger one, so a length
        /// allowed under either unit passes the setter check. MinCellLength keeps the smaller for
        /// the same effect.
        /// </summary>
        public float MaxCellLength
        {
            get
            {
                return Math.Max(Tools.UnitsToTwips(RhinoDefaults.GetMaxFlagCellLength(MeasureUnits.Inches), MeasureUnits.Inches),
                            Tools.UnitsToTwips(RhinoDefaults.GetMaxFlagCellLength(MeasureUnits.Millimeters), MeasureUnits.Millimeters));
            }
        }

        public float MinCellLength
        {
            get {
                return Math.Min(Tools.UnitsToTwips(RhinoDefaults.GetMinFlagCellLength(MeasureUnits.Inches), MeasureUnits.Inches),
                                Tools.UnitsToTwips(RhinoDefaults.GetMinFlagCellLength(MeasureUnits.Millimeters), MeasureUnits.Millimeters));
            }
        }

        public float FixedCellLength
        {
            get { return _fixedCellLength; }
            set
            {
                // An out-of-range value throws before any state changes, so the field and both
                // data cells stay in step. Loading also goes through this setter, so it applies to
                // stored values as well.
                if (value < MinCellLength || value > MaxCellLength)
                    throw new ArgumentException(string.Format(Resource.InvalidLabelLengthValue, MinCellLength, MaxCellLength));
                _fixedCellLength = value;
                Cell1.FixedLength = value;
                Cell2.FixedLength = value;
            }
        }
        public bool HasFixedCellLength
        {
            get { return _hasFixedCellLength; }
            set
            {
                _hasFixedCellLength = value;
                Cell1.HasFixedLength = value;
                Cell2.HasFixedLength = value;
            }
        }

        /// <summary>
        /// Setting this calls UpdateImages, which reassigns only Cell1's four graphics and leaves
        /// Cell2 untouched.
        /// </summary>
        internal bool ImageSymmetry
        {
            get { return _imageSymmetry; }
            set
            {
                _imageSymmetry = value;
                UpdateImages();
            }
        }

        private void UpdateImages()
        {
            // Invoke update images by replacing images (if any)
            Cell1.LeftGraphic = Cell1.LeftGraphic;
            Cell1.RightGraphic = Cell1.RightGraphic;

            Cell1.TopGraphic = Cell1.TopGraphic;
            Cell1.BottomGraphic = Cell1.BottomGraphic;
        }

        /// <summary>
        /// These accessors index Cells by position, so they depend on the add order in the
        /// constructor: 0 is the left data cell, 1 the separator, 2 the right data cell.
        /// </summary>
        public SeparatorLabelCell CableCell
        {
            get { return Cells[1] as SeparatorLabelCell; }
        }
        public DataLabelCell Cell1
        {
            get { return Cells[0] as DataLabelCell; }
        }
        public DataLabelCell Cell2
        {
            get { return Cells[2] as DataLabelCell; }
        }

        public FlagLabel()
        {
            Cells.Add(new FlagLeftDataCell(this));
            Cells.Add(new SeparatorLabelCell());
            Cells.Add(new DataLabelCell());

            // Both data cells are made fixed here and then switched to variable by the
            // HasFixedCellLength assignment below, so they stay variable until a caller turns the
            // flag on. The separator stays fixed at 38 mm.
            Cell1.HasFixedLength = true;
            Cell2.HasFixedLength = true;
            CableCell.HasFixedLength = true;
            CableCell.FixedLength = Tools.UnitsToTwips(38, MeasureUnits.Millimeters);
            CableCell.HasSeparator = true;
            CableCell.Borders = LabelCell.Border.None;
            // 2160 twips is 1.5 inches, and the setter checks it against MinCellLength and
            // MaxCellLength. This must run after the cells are added, because the setter writes to
            // Cell1 and Cell2.
            FixedCellLength = 2160;
            HasFixedCellLength = false;
        }

        public override void SetCellsData(System.Data.DataRow dataRow)
        {
            if (dataRow != null)
            {
                // Both sides of the flag get column 0 of the row, so the same data appears twice,
                // which matches DataColumnCount being 1.
                Cell1.CellData = dataRow[0] as CellData;
                Cell2.CellData = dataRow[0] as CellData;
            }
            else
            {
                Cell1.CellData = null;
                Cell2.CellData = null;
            }
        }

        public override DataLabelCell[] GetLabelCellForDataCell(int dataCellIndex)
        {
            // Only Cell1 is reported as the target of data column 0, even though Cell2 shows the
            // same data. Any other index returns null.
            if (dataCellIndex == 0)
                return new DataLabelCell[] { Cell1 };
            return null;
        }

        public override int DataColumnCount
        {
            get { return 1; }
        }

        #region persistence
        protected override void SaveLabelPropertiesToDict(DYMO.Common.TDictionary dict)
        {
            base.SaveLabelPropertiesToDict(dict);
            dict.Add(FixedCellLengthKey, FixedCellLength);
            dict.Add(HasFixedCellLengthKey, HasFixedCellLength);
        }

        protected override void LoadLabelPropertiesFromDict(DYMO.Common.TDictionary dict)
        {
            base.LoadLabelPropertiesFromDict(dict);
            // FixedCellLength is loaded first and checked by its setter, so a stored value outside
            // the min/max range throws before the flag is read.
            FixedCellLength = dict.AsFloat(FixedCellLengthKey);
            HasFixedCellLength = dict.AsBool(HasFixedCellLengthKey);
        }
        #endregion
    }
}
