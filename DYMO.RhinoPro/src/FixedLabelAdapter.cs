using System.Windows.Forms;
using System.ComponentModel;
using DYMO.Common;
using DYMO.RhinoPro.SDK;

namespace DYMO.RhinoPro
{
    /// <summary>
    /// Adapter class for FixedLabelAdapter entities.
    /// </summary>
    public class FixedLabelAdapter : OneCellLabelAdapter
    {
        /// <summary>
        /// FixedLabelAdapter constructor
        /// </summary>
        public FixedLabelAdapter(FixedLabel labelTemplate, RhinoFramework framework, float xRes, float yRes, int dataRowIndex)
            : base(labelTemplate, framework, xRes, yRes, dataRowIndex)
        {}

        /// <summary>
        /// LabelMode (fixed or variable) is not supported for the Fixed Label
        /// </summary>
        [Browsable(false)]
        public override bool LengthMode
        {
            get { return base.LengthMode; }
        }
    }
}
