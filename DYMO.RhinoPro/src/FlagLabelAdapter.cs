/*
 * Exposes a flag label's length settings to a property grid, converting between the user's
 * preferred units and the twips stored on the label. LengthMode and LabelLength are coupled:
 * switching the mode flips HasFixedCellLength and then refreshes attributes, so LabelLength is
 * editable only for fixed-length labels. Out-of-range lengths are rejected with an exception
 * before anything is stored.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using DYMO.Common;
using DYMO.RhinoPro.SDK;
using System.Drawing.Design;
using VisualHint.SmartPropertyGrid;

namespace DYMO.RhinoPro
{
    /// <summary>
    /// Adapter class for FlagLabelAdapter entities.
    /// </summary>
    public class FlagLabelAdapter : LabelTemplateAdapter
    {
        /// <summary>
        /// Same object passed to the base constructor, kept here with its concrete type for the
        /// flag-specific members.
        /// </summary>
        private FlagLabel _data;

        /// <summary>
        /// FlagLabelAdapter constructor
        /// </summary>
        public FlagLabelAdapter(FlagLabel labelTemplate, RhinoFramework framework, float xRes, float yRes, int dataRowIndex)
            : base(labelTemplate, framework, xRes, yRes, dataRowIndex)
        {
            this._data = labelTemplate;
        }

        [PropertyOrder(10, 11)]
        [RhinoDisplayName("FlagLabelAdapter_LabelLength_DisplayName")]
        [RhinoDescription("FlagLabelAdapter_LabelLength_Description")]
        [TypeConverter(typeof(MeasurementUnitConverter))]
        [DynamicReadOnly(false)]
        [RhinoCategory("Category_LabelSettings")]
        public float LabelLength
        {
            // Reads twips and converts them to the Preferences units on every get, so a change of
            // units shows at once.
            get { return Tools.TwipsToUnits(_data.FixedCellLength, Preferences.Instance.Units); }
            set
            {
                float minValue = RhinoDefaults.GetMinLabelLength(Preferences.Instance.Units);
                float maxValue = RhinoDefaults.GetMaxLabelLength(Preferences.Instance.Units);

                // Bounds are inclusive and in the current units; a rejected value leaves
                // FixedCellLength unchanged.
                if ((value < minValue) || (value > maxValue))
                {
                    string unitName_min = RhinoUtils.GetUnitName(minValue, Preferences.Instance.Units);
                    string unitName_max = RhinoUtils.GetUnitName(maxValue, Preferences.Instance.Units);
                    Exception error = new Exception(string.Format(Strings.sLengthLimitError, minValue, unitName_min, maxValue, unitName_max));
                    error.Source = Strings.Rhino;
                    throw error;
                }
                _data.FixedCellLength = Tools.UnitsToTwips(value, Preferences.Instance.Units);
            }
        }

        [PropertyOrder(10, 23)]
        [RhinoDisplayName("FlagLabelAdapter_LengthMode_DisplayName")]
        [RhinoDescription("FlagLabelAdapter_LengthMode_Description")]
        [VisualHint.SmartPropertyGrid.PropertyValueDisplayedAsAttribute("", "")]
        [RhinoCategory("Category_LabelSettings")]
        public bool LengthMode
        {
            // Inverted: true means variable length, so a label with HasFixedCellLength false
            // reports true.
            get { return !_data.HasFixedCellLength; }
            set
            {
                _data.HasFixedCellLength = !value;  // true=Fixed length, false=Variable length

                // refresh DynamicReadOnlyAttribute for LabelLength
                UpdatePropertyAttributes();
            }
        }

        /// <summary>
        /// Runs the base refresh first, then marks LabelLength read-only whenever the label is not
        /// fixed length; if the property carries no DynamicReadOnlyAttribute, nothing changes.
        /// </summary>
        public override void UpdatePropertyAttributes()
        {
            base.UpdatePropertyAttributes();

            AttributeCollection attrsLen = TypeDescriptor.GetProperties(GetType())["LabelLength"].Attributes;
            DynamicReadOnlyAttribute lenAttr = attrsLen[typeof(DynamicReadOnlyAttribute)] as DynamicReadOnlyAttribute;
            if (lenAttr != null)
            {
                lenAttr.IsReadOnly = !_data.HasFixedCellLength;
            }
        }
    }
}
