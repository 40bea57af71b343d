/*
 * Adapts a patch panel label to the property grid, adding a range-checked port count and port
 * length on top of the multi-cell base and exposing the reversed-text flag. Both setters throw an
 * exception with Source set to Strings.Rhino and change nothing when the value is out of range;
 * valid lengths are converted from Preferences units to twips before they are stored.
 */
using System;
using System.Windows.Forms;
using DYMO.Common;
using DYMO.RhinoPro.SDK;

namespace DYMO.RhinoPro
{
    /// <summary>
    /// Adapter class for PatchPanelLabel entities.
    /// </summary>
    public class PatchPanelLabelAdapter : MultiCellLabelAdapter
    {
        /// <summary>
        /// The same template the base holds, typed as PatchPanelLabel for the port settings and
        /// IsReversed.
        /// </summary>
        private PatchPanelLabel _data;

        /// <summary>
        /// PatchPanelLabelAdapter constructor
        /// </summary>
        public PatchPanelLabelAdapter(PatchPanelLabel labelTemplate, RhinoFramework framework, float xRes, float yRes, int dataRowIndex)
            : base(labelTemplate, framework, xRes, yRes, dataRowIndex)
        {
            this._data = labelTemplate;
        }

        /// <summary>
        /// Gets/sets Number of Ports per PatchPanel Label
        /// </summary>
        [PropertyOrder(20, 10)]
        [RhinoCategory("Category_PatchPanelSettings")]
        [RhinoDisplayName("PatchPanelLabelAdapter_CellCount_DisplayName")]
        [RhinoDescription("PatchPanelLabelAdapter_CellCount_Description")]
        public override int CellCount
        {
            get { return _data.CellCount; }
            set
            {
                // Float bounds are compared with an int value, so 1 to 99 inclusive are accepted.
                // Unlike the module adapter, no notification is sent after the change.
                float minValue = 1;
                float maxValue = 99;
                if ((value < minValue) || (value > maxValue))
                {
                    string message = string.Format(Strings.sPortCountRangeError, minValue, maxValue);
                    throw new Exception(message) { Source = Strings.Rhino };
                }
                _data.CellCount = value;
            }
        }

        [PropertyOrder(20, 20)]
        [RhinoCategory("Category_PatchPanelSettings")]
        [RhinoDisplayName("PatchPanelLabelAdapter_CellLength_DisplayName")]
        [RhinoDescription("PatchPanelLabelAdapter_CellLength_Description")]
        public override float CellLength
        {
            get { return base.CellLength; }
            set
            {
                // Limits come from the patch panel port defaults in the current units and are
                // inclusive at both ends.
                float minValue = RhinoDefaults.GetMinPPanelPortLength(Preferences.Instance.Units);
                float maxValue = RhinoDefaults.GetMaxPPanelPortLength(Preferences.Instance.Units);
                if ((value < minValue) || (value > maxValue))
                {
                    string unitName_min = RhinoUtils.GetUnitName(minValue, Preferences.Instance.Units);
                    string unitName_max = RhinoUtils.GetUnitName(maxValue, Preferences.Instance.Units);
                    // The message is filled with the limits and their unit names, so the user sees
                    // both bounds in the units they work in.
                    Exception error = new Exception(string.Format(Strings.sLengthLimitError, minValue, unitName_min, maxValue, unitName_max));
                    error.Source = Strings.Rhino;
                    throw error;
                }
                // Storing in twips keeps the label independent of the unit setting; the getter
                // converts back through the base.
                _data.CellLength = Tools.UnitsToTwips(value, Preferences.Instance.Units);
            }
        }

        /// <summary>
        /// Redeclared only to place the separator among the patch panel settings; get and set go
        /// straight to the base.
        /// </summary>
        [PropertyOrder(20, 30)]
        [RhinoCategory("Category_PatchPanelSettings")]
        [RhinoDisplayName("PatchPanelLabelAdapter_CellSeparator_DisplayName")]
        [RhinoDescription("PatchPanelLabelAdapter_CellSeparator_Description")]
        [VisualHint.SmartPropertyGrid.PropertyValueDisplayedAsAttribute("", "")]
        public override bool CellSeparator
        {
            get { return base.CellSeparator; }
            set { base.CellSeparator = value; }
        }

        /// <summary>
        /// Gets/sets Flag to set reverse text for the PatchPanel Label  
        /// </summary>
        [PropertyOrder(20, 40)]
        [RhinoCategory("Category_PatchPanelSettings")]
        [RhinoDisplayName("PatchPanelLabelAdapter_IsReversed_DisplayName")]
        [RhinoDescription("PatchPanelLabelAdapter_IsReversed_Description")]
        [VisualHint.SmartPropertyGrid.PropertyValueDisplayedAsAttribute("", "")]
        public bool IsReversed
        {
            // Passes straight through to the label with no validation.
            get { return _data.IsReversed; }
            set { _data.IsReversed = value; }
        }
    }
}
