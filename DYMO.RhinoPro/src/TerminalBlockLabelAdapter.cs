/*
 * Adapts a terminal block label to the property grid. It overrides the multi-cell block count,
 * block length and separator to add limits and to place them under the terminal block settings.
 * Out-of-range values raise an exception with Source set to Strings.Rhino and leave the label
 * unchanged.
 */
using System;
using System.Windows.Forms;
using DYMO.Common;
using DYMO.RhinoPro.SDK;

namespace DYMO.RhinoPro
{
    /// <summary>
    /// Adapter class for TerminalBlockLabel entities.
    /// </summary>
    public class TerminalBlockLabelAdapter : MultiCellLabelAdapter
    {
        #region private members
        /// <summary>
        /// The template also held by the base, typed as TerminalBlockLabel.
        /// </summary>
        private TerminalBlockLabel _data;
        #endregion

        #region constructors
        /// <summary>
        /// TerminalBlockLabelAdapter constructor
        /// </summary>
        public TerminalBlockLabelAdapter(TerminalBlockLabel labelTemplate, RhinoFramework framework, float xRes, float yRes, int dataRowIndex)
            : base(labelTemplate, framework, xRes, yRes, dataRowIndex)
        {
            this._data = labelTemplate;
        }
        #endregion

        [PropertyOrder(20, 10)]
        [RhinoDescription("TerminalBlockLabelAdapter_CellCount_Description")]
        [RhinoDisplayName("TerminalBlockLabelAdapter_CellCount_DisplayName")]
        [RhinoCategory("Category_TerminalBlockSettings")]
        public override int CellCount
        {
            // Reads through the base, which returns the label's CellCount, the same field the
            // setter writes.
            get { return base.CellCount; }
            set
            {
                float minValue = 1;
                float maxValue = 99;
                // With bounds 1 and 99 compared as floats, values 1 through 99 are stored; 0 or
                // 100 throw using the block count message.
                if ((value < minValue) || (value > maxValue))
                {
                    string message = String.Format(Strings.sBlockCountRangeError, minValue, maxValue);
                    throw new Exception(message) { Source = Strings.Rhino };
                }
                // No notification or cache refresh follows, unlike the module count.
                _data.CellCount = value;
            }
        }

        [PropertyOrder(20, 20)]
        [RhinoCategory("Category_TerminalBlockSettings")]
        [RhinoDescription("TerminalBlockLabelAdapter_CellLength_Description")]
        [RhinoDisplayName("TerminalBlockLabelAdapter_CellLength_DisplayName")]
        public override float CellLength
        {
            get { return base.CellLength; }
            set
            {
                // Limits use the terminal block port defaults in the current units and are
                // inclusive.
                float minValue = RhinoDefaults.GetMinTerminalBlockPortLength(Preferences.Instance.Units);
                float maxValue = RhinoDefaults.GetMaxTerminalBlockPortLength(Preferences.Instance.Units);

                if ((value < minValue) || (value > maxValue))
                {
                    string unitName_min = RhinoUtils.GetUnitName(minValue, Preferences.Instance.Units);
                    string unitName_max = RhinoUtils.GetUnitName(maxValue, Preferences.Instance.Units);
                    Exception error = new Exception(string.Format(Strings.sLengthLimitError, minValue, unitName_min, maxValue, unitName_max));
                    error.Source = Strings.Rhino;
                    throw error;
                }
                // Valid values are converted to twips before they are stored; the getter converts
                // back to the current units through the base.
                _data.CellLength = Tools.UnitsToTwips(value, Preferences.Instance.Units);
            }
        }

        /// <summary>
        /// Redeclared only to move the separator into the terminal block category; its behaviour is
        /// the base's.
        /// </summary>
        [PropertyOrder(20, 30)]
        [RhinoCategory("Category_TerminalBlockSettings")]
        [RhinoDisplayName("TerminalBlockLabelAdapter_CellSeparator_DisplayName")]
        [RhinoDescription("TerminalBlockLabelAdapter_CellSeparator_Description")]
        [VisualHint.SmartPropertyGrid.PropertyValueDisplayedAsAttribute("", "")]
        public override bool CellSeparator
        {
            get { return base.CellSeparator; }
            set { base.CellSeparator = value; }
        }
    }
}
