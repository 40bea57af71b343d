/*
 * Adds length settings for single-cell labels on top of the template adapter. LabelLength reads
 * and writes the template's fixed length, stored in twips, converting to and from the user's
 * preferred units, and throws with a formatted message when a value falls outside the default
 * min/max. LengthMode is the inverse of HasFixedLength. Both the constructor and the LengthMode
 * setter toggle LabelLength's read-only attribute, so the length is editable only while a fixed
 * length is in use.
 */
using System;
using System.Drawing.Design;

using DYMO.RhinoPro.SDK;
using System.ComponentModel;

using VisualHint.SmartPropertyGrid;

using DYMO.Common;

namespace DYMO.RhinoPro
{
    public abstract class OneCellLabelAdapter : LabelTemplateAdapter
    {
		/// <summary>
		/// Typed reference to the same template the base class wraps, giving access to the length
		/// members.
		/// </summary>
		private OneCellLabel _data;
		public OneCellLabelAdapter(OneCellLabel labelTemplate, RhinoFramework framework, float xRes, float yRes, int dataRowIndex) : base(labelTemplate, framework, xRes, yRes, dataRowIndex)
		{
			_data = labelTemplate;

			// Sets the initial read-only state to match the template, since the attribute is
			// declared as editable.
			AttributeCollection attr = TypeDescriptor.GetProperties(this.GetType())[nameof(LabelLength)].Attributes;
			DynamicReadOnlyAttribute dynamicReadOnlyAttribute = attr[typeof(DynamicReadOnlyAttribute)] as DynamicReadOnlyAttribute;
			if (dynamicReadOnlyAttribute != null)
				dynamicReadOnlyAttribute.IsReadOnly = !_data.HasFixedLength;
        }
        
        [PropertyOrder(10, 11)]
		[DynamicReadOnly(false)]
        [RhinoCategory("Category_LabelSettings")]
        [RhinoDescription("OneCellLabelAdapter_LabelLength_Description")]
        [RhinoDisplayName("OneCellLabelAdapter_LabelLength_DisplayName")]
        [TypeConverter(typeof(MeasurementUnitConverter))]
        public virtual float LabelLength
        {
            get
            {
                return _data.FixedLabelLength.TwipsToUnits(Preferences.Instance.Units);
            }
            set
            {
                // The limits are fetched in the current units so they compare directly with the
                // entered value.
                float minLength = RhinoDefaults.GetMinLabelLength(Preferences.Instance.Units);
                float maxLength = RhinoDefaults.GetMaxLabelLength(Preferences.Instance.Units);

                // Both bounds are inclusive; out-of-range values throw before anything is stored.
                if (value < minLength || value > maxLength)
                {
                    string minUnitName, maxUnitName;

                    minUnitName = RhinoUtils.GetUnitName(minLength, Preferences.Instance.Units);
                    maxUnitName = RhinoUtils.GetUnitName(maxLength, Preferences.Instance.Units);

                    Exception ex = new Exception(string.Format(Strings.sLengthLimitError, minLength, minUnitName, maxLength, maxUnitName));
                    // The exception's Source is set to a string from the Strings resources.
                    ex.Source = Strings.Rhino;
                    throw ex;
                }

                // Stored in twips regardless of display units, and read back through the same
                // conversion.
                _data.FixedLabelLength = value.UnitsToTwips(Preferences.Instance.Units);
			}
		}
        
        [PropertyOrder(10, 23)]
		[PropertyValueDisplayedAs("", "")]
		[RhinoCategory("Category_LabelSettings")]
        [RhinoDescription("OneCellLabelAdapter_LengthMode_Description")]
		[RhinoDisplayName("OneCellLabelAdapter_LengthMode_DisplayName")]
		public virtual bool LengthMode
		{
			// True means the length follows the content; false means the fixed LabelLength
			// applies.
			get { return !_data.HasFixedLength; }
			set 
			{
				_data.HasFixedLength = !value;

				// Re-evaluated after the change so LabelLength becomes editable exactly when a
				// fixed length is on.
				AttributeCollection attr = TypeDescriptor.GetProperties(this.GetType())[nameof(LabelLength)].Attributes;
				DynamicReadOnlyAttribute dynamicReadOnlyAttribute = attr[typeof(DynamicReadOnlyAttribute)] as DynamicReadOnlyAttribute;
				if (dynamicReadOnlyAttribute != null)
					dynamicReadOnlyAttribute.IsReadOnly = !_data.HasFixedLength;
            }
		}
    }
}
