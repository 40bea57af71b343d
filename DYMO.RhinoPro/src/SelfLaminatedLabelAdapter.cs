using System.Windows.Forms;
using System.ComponentModel;
using DYMO.Common;
using DYMO.RhinoPro.SDK;

namespace DYMO.RhinoPro
{
    /// <summary>
    /// Adapter class for SelfLaminatedLabelAdapter entities.
    /// </summary>
    public class SelfLaminatedLabelAdapter : OneCellLabelAdapter
    {
        /// <summary>
        /// SelfLaminatedLabelAdapter constructor
        /// </summary>
        public SelfLaminatedLabelAdapter(SelfLaminatedLabel labelTemplate, RhinoFramework framework, float xRes, float yRes, int dataRowIndex)
            : base(labelTemplate, framework, xRes, yRes, dataRowIndex)
        {}

        /// <summary>
        /// Border is not available for the Self-Laminated Label.
        /// </summary>
        [Browsable(false)]
        public override bool Border
        {
            get { return base.Border; }
            set { base.Border = value; }
        }
    }
}
