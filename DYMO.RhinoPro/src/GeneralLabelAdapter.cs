using System.Windows.Forms;
using System.ComponentModel;
using DYMO.Common;
using DYMO.RhinoPro.SDK;

namespace DYMO.RhinoPro
{
    /// <summary>
    /// Adapter class for GeneralLabelAdapter entities.
    /// </summary>
    public class GeneralLabelAdapter : OneCellLabelAdapter
    {
        /// <summary>
        /// GeneralLabelAdapter constructor
        /// </summary>
        public GeneralLabelAdapter(GeneralLabel labelTemplate, RhinoFramework framework, float xRes, float yRes, int dataRowIndex)
            : base(labelTemplate, framework, xRes, yRes, dataRowIndex)
        {}

        /// <summary>
        /// Hidden from the grid; only a getter is overridden here.
        /// </summary>
        [Browsable(false)]
        public override float LabelLength
        {
            get
            {
                return base.LabelLength;
            }
        }

        /// <summary>
        /// LabelMode (fixed or variable) is not supported for the General Label
        /// </summary>
        [Browsable(false)]
        public override bool LengthMode
        {
            get { return base.LengthMode; }
        }
    }
}
