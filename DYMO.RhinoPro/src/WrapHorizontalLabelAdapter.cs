using System.Windows.Forms;
using DYMO.Common;
using DYMO.RhinoPro.SDK;

namespace DYMO.RhinoPro
{
    /// <summary>
    /// Adapter class for WrapHorizontalLabelAdapter entities.
    /// </summary>
    public class WrapHorizontalLabelAdapter : OneCellLabelAdapter
    {
        /// <summary>
        /// WrapHorizontalLabelAdapter constructor
        /// </summary>
         public WrapHorizontalLabelAdapter(WrapHorizontalLabel labelTemplate, RhinoFramework framework, float xRes, float yRes, int dataRowIndex)
            : base(labelTemplate, framework, xRes, yRes, dataRowIndex)
        { }
    }
}
