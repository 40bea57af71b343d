/*
 * Builds labels with exactly one data cell, created from a given type at construction, which
 * receives the first data column of each row. The label owns the fixed length: its setters check
 * the value and copy it and the on/off flag to the cell, and persistence adds both to the base
 * properties. FixedLabel pins the flag to true, and its cell type rejects being made variable.
 */
using System;
using System.ComponentModel;
using DYMO.Common;

namespace DYMO.RhinoPro.SDK
{
    public abstract class OneCellLabel : LabelTemplate
    {
        #region persistence
        private const string LabelLengthKey = "FixedLabelLength";
        private const string HasFixedLengthKey = "HasFixedLength";
        #endregion

        private float _fixedLabelLength;

        /// <summary>
        /// Like the maximum below, this converts the inch and millimeter defaults to twips and
        /// keeps the more permissive of the two.
        /// </summary>
        public virtual float MinLabelLength
        {
            get { 
                return Math.Min(Tools.UnitsToTwips(RhinoDefaults.GetMinLabelLength(MeasureUnits.Inches), MeasureUnits.Inches),
                                Tools.UnitsToTwips(RhinoDefaults.GetMinLabelLength(MeasureUnits.Millimeters), MeasureUnits.Millimeters));
            }
        }
        public virtual float MaxLabelLength 
        {
            get
            {
                return Math.Max(Tools.UnitsToTwips(RhinoDefaults.GetMaxLabelLength(MeasureUnits.Inches), MeasureUnits.Inches),
                                Tools.UnitsToTwips(RhinoDefaults.GetMaxLabelLength(MeasureUnits.Millimeters), MeasureUnits.Millimeters));
            }
        }

        public virtual string InvalidLabelLengthMessage
        {
            get
            {
                // Dividing by 1440 twips per inch shows the limits in inches, so 5040 twips reads
                // as 3.5.
                float minLength = MinLabelLength / 1440;
                float maxLength = MaxLabelLength / 1440;
                return string.Format(Resource.InvalidLabelLengthValue, minLength, maxLength);
            }
        }

        public virtual float FixedLabelLength
        {
            get { return _fixedLabelLength; }
            set
            {
                // A rejected value throws before either the field or the cell changes.
                if (value < MinLabelLength || value > MaxLabelLength)
                    throw new ArgumentException(InvalidLabelLengthMessage);
                _fixedLabelLength = value;
                Cell.FixedLength = value;
            }
        }

        private bool _hasFixedLength = true;
        public virtual bool HasFixedLength
        {
            get { return _hasFixedLength; }
            set
            {
                _hasFixedLength = value;
                Cell.HasFixedLength = value;
            }
        }

        public OneCellLabel(Type cellType)
        {
            // A type that does not derive from OneCellLabelCell gives null from the cast, and the
            // next line then throws NullReferenceException.
            OneCellLabelCell cell = TypeDescriptor.CreateInstance(null, cellType, null, null) as OneCellLabelCell;
            cell.Label = this;
            Cells.Add(cell);
            // 5040 twips (3.5 inches) goes through the checking setter. The cell's own constructor
            // has already made it fixed, which matches _hasFixedLength.
            FixedLabelLength = 5040;
        }

        public DataLabelCell Cell
        {
            get { return Cells[0] as DataLabelCell; }
        }

        public override void SetCellsData(System.Data.DataRow dataRow)
        {
            if (dataRow != null)
                Cell.CellData = dataRow[0] as CellData;
            else
                Cell.CellData = null;
        }

        public override DataLabelCell[] GetLabelCellForDataCell(int dataCellIndex)
        {
            if (dataCellIndex == 0)
                return new DataLabelCell[]{ Cell };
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
            // Saves the field directly, but loading goes through the setter, so an out-of-range
            // stored value throws on load.
            dict.Add(LabelLengthKey, _fixedLabelLength);
            dict.Add(HasFixedLengthKey, HasFixedLength);
        }
        protected override void LoadLabelPropertiesFromDict(DYMO.Common.TDictionary dict)
        {
            base.LoadLabelPropertiesFromDict(dict);
            FixedLabelLength = dict.AsFloat(LabelLengthKey);
            HasFixedLength = dict.AsBool(HasFixedLengthKey);
        }
        #endregion
    }

    public class OneCellLabelCell : DataLabelCell
    {

        public OneCellLabelCell()
            : base()
        {
            // Sets the inherited field rather than the virtual property, so no override such as
            // FixedLabelCell's is involved at construction.
            _hasFixedLength = true;
        }
        private OneCellLabel _label;
        public OneCellLabel Label
        {
            get { return _label; }
            set { _label = value; }
        }
    }

    public class FixedLabelCell : OneCellLabelCell
    {
        public override bool HasFixedLength
        {
            set
            {
                // Only false is rejected, and true passes through to the base property.
                if (!value)
                    throw new RhinoException(string.Format(Resource.FixedLabelCell_UnableToSetHasFixedLength));
                base.HasFixedLength = value;
            }
        }
    }

    public class FixedLabel : OneCellLabel
    {
        public FixedLabel():
            base(typeof(FixedLabelCell))
        {

        }
        /// <summary>
        /// Always returns true and ignores assignments, so neither loading nor setting the flag
        /// reaches Cell.HasFixedLength. The FixedLabelCell check is therefore never triggered
        /// through this label.
        /// </summary>
        public override bool HasFixedLength
        {
            get
            {
                return true;
            }
            set
            {
            }
        }
    }
}
