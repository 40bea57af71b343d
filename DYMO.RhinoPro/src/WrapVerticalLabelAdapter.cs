/*
 * Adapts a vertically wrapped cable label to the property grid, offering either a US wire gauge
 * picker or a plain cable diameter field depending on the current culture.
 * UpdatePropertyAttributes toggles the two properties' browsable attributes so that one of the two
 * is shown. The gauge setter stores only the gauge id, while the diameter setter range-checks its
 * value and stores it in twips.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using DYMO.Common;
using DYMO.RhinoPro.SDK;
using System.Drawing.Design;

namespace DYMO.RhinoPro
{
    /// <summary>
    /// Adapter class for WrapVerticalLabel entities.
    /// </summary>
    public class WrapVerticalLabelAdapter : LabelTemplateAdapter
    {
        /// <summary>
        /// Same template as the base holds, typed as WrapVerticalLabel for the gauge and diameter
        /// fields.
        /// </summary>
        private WrapVerticalLabel _data;

        public WrapVerticalLabelAdapter(WrapVerticalLabel labelTemplate, RhinoFramework framework, float xRes, float yRes, int dataRowIndex)
            : base(labelTemplate, framework, xRes, yRes, dataRowIndex)
        {
            this._data = labelTemplate;
        }

        /// <summary>
        /// The base refresh runs first; the attributes are changed only if both properties carry a
        /// DynamicBrowsableAttribute, and otherwise neither is touched.
        /// </summary>
        public override void UpdatePropertyAttributes()
        {
            base.UpdatePropertyAttributes();

            // USWireGauge, CableDiameter will not always be displayed
            AttributeCollection attrsGauge = TypeDescriptor.GetProperties(GetType())["USWireGauge"].Attributes;
            AttributeCollection attrsDiameter = TypeDescriptor.GetProperties(GetType())["CableDiameter"].Attributes;

            DynamicBrowsableAttribute usWireGaugeDiameter = attrsGauge[typeof(DynamicBrowsableAttribute)] as DynamicBrowsableAttribute;
            DynamicBrowsableAttribute FixedCableDiameterAttr = attrsDiameter[typeof(DynamicBrowsableAttribute)] as DynamicBrowsableAttribute;
            if (usWireGaugeDiameter != null && FixedCableDiameterAttr != null)
            {
                // Show US wire gauge size only in locale US
                usWireGaugeDiameter.IsBrowsable = (System.Globalization.CultureInfo.CurrentCulture.LCID == 1033);
                // The diameter is shown exactly when the gauge is hidden, so one of the two always
                // appears.
                FixedCableDiameterAttr.IsBrowsable = !usWireGaugeDiameter.IsBrowsable;
            }
        }

        [RhinoDescription("WrapVerticalLabelAdapter_USWireGauge_Description")]
        [DynamicBrowsable(true)]
        [RhinoDisplayName("WrapVerticalLabelAdapter_USWireGauge_DisplayName")]
        [RhinoCategory("Category_VerticalWrapSettings")]
        [PropertyOrder(20, 10)]
        [Editor(typeof(WireGaugePropEditor), typeof(UITypeEditor))]
        public WireGaugeProp USWireGauge
        {
            get
            {
                // A new wrapper is built on each read from the stored gauge id and the diameter in
                // the current units.
                return new WireGaugeProp(_data.WireGaugeId, Tools.TwipsToUnits(_data.CableDiameter, Preferences.Instance.Units));
            }
            set
            {
                // Only the gauge id is written; any diameter carried by the value is not stored
                // here.
                _data.WireGaugeId = value.WireGauge.Id;
            }
        }

        [RhinoDescription("WrapVerticalLabelAdapter_CableDiameter_Description")]
        [RhinoDisplayName("WrapVerticalLabelAdapter_CableDiameter_DisplayName")]
        [TypeConverter(typeof(MeasurementUnitConverter))]
        [DynamicBrowsable(true)]
        [PropertyOrder(20, 20)]
        [RhinoCategory("Category_VerticalWrapSettings")]
        public float CableDiameter
        {
            get
            {
                return Tools.TwipsToUnits(_data.CableDiameter, Preferences.Instance.Units);
            }
            set
            {
                float minValue = RhinoDefaults.GetMinCableDiameter(Preferences.Instance.Units);
                float maxValue = RhinoDefaults.GetMaxCableDiameter(Preferences.Instance.Units);

                // Limits are inclusive and in the current units; a rejected diameter leaves the
                // stored value unchanged, and the error uses the cable diameter message.
                if ((value < minValue) || (value > maxValue))
                {
                    string unitName_min = RhinoUtils.GetUnitName(minValue, Preferences.Instance.Units);
                    string unitName_max = RhinoUtils.GetUnitName(maxValue, Preferences.Instance.Units);
                    Exception error = new Exception(string.Format(Strings.sCableDiameterLimitError, minValue, unitName_min, maxValue, unitName_max));
                    error.Source = Strings.Rhino;
                    throw error;
                }
                _data.CableDiameter = Tools.UnitsToTwips(value, Preferences.Instance.Units);
            }
        }
    }
}
