using System.Windows.Forms;
using DYMO.RhinoPro.SDK;
using DYMO.Common;

namespace DYMO.RhinoPro
{
    /// <summary>
    /// Adapter class for VerticalLabelAdapter entities.
    /// </summary>
    public class VerticalLabelAdapter : OneCellLabelAdapter
    {
        /// <summary>
        /// VerticalLabelAdapter constructor
        /// </summary>
        public VerticalLabelAdapter(VerticalLabel labelTemplate, RhinoFramework framework, float xRes, float yRes, int dataRowIndex)
            : base(labelTemplate, framework, xRes, yRes, dataRowIndex)
        {}
    }
}
