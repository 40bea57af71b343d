/*
 * Adapts a module label to a property grid for one data row: the constructor clamps the row index,
 * and the module count and factors are read and written in that row of the label's Factors.
 * Changing the count stores it, rebuilds the cached CellFactors, then broadcasts
 * ModuleCountChangedNotification with the old and new counts in a dictionary. A handler may put a
 * read-only flag under CellImageReadOnlyKey into that same dictionary, and the flag is applied to
 * DataLabelCellAdapter's CellImage after sending. Length and count are range-checked, and bad
 * values are rejected with an exception before any change.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using DYMO.Common;
using DYMO.RhinoPro.SDK;

namespace DYMO.RhinoPro
{
    /// <summary>
    /// Adapter class for ModuleLabel entities.
    /// </summary>
    public class ModuleLabelAdapter : MultiCellLabelAdapter
    {
        /// <summary>
        /// Notification for Module Count changing
        /// </summary>
        public const string ModuleCountChangedNotification = "ModuleLabelAdapter.ModuleCountChangedNotification";
        /// <summary>
        /// Old Module Count
        /// Used in ModuleCountChangedNotification
        /// </summary>
        public const string OldModuleCountKey = "ModuleLabelAdapter.OldModuleCount";
        /// <summary>
        /// Dictionary key for the requested count in ModuleCountChangedNotification.
        /// </summary>
        public const string NewModuleCountKey = "ModuleLabelAdapter.NewModuleCount";
        /// <summary>
        /// CellImage must be ReadOnly
        /// Used in ModuleCountChangedNotification
        /// </summary>
        public const string CellImageReadOnlyKey = "ModuleLabelAdapter.CellImageReadOnlyKey";

        /// <summary>
        /// Same template given to the base, kept with its concrete type; it is public, so other
        /// code can reach the module label directly.
        /// </summary>
        public ModuleLabel _data;
        /// <summary>
        /// Cached wrapper over the current row's factors; rebuilt after count changes and on each
        /// Factors read.
        /// </summary>
        private CellFactors _Factors;

        /// <summary>
        /// ModuleLabelAdapter constructor
        /// </summary>
        public ModuleLabelAdapter(ModuleLabel labelTemplate, RhinoFramework framework, float xRes, float yRes, int dataRowIndex)
            : base(labelTemplate, framework, xRes, yRes, dataRowIndex)
        {
            this._data = labelTemplate;
            // A negative row index becomes 0 (for example -1 gives 0), so the Factors lookup below
            // uses a non-negative index; the clamp must come before that lookup.
            this._dataRowIndex = System.Math.Max(0, dataRowIndex);
            this._Factors = new CellFactors(_data.Factors[_dataRowIndex]);
        }

        /// <summary>
        /// Gets/sets Module Fuse Length
        /// </summary>
        [PropertyOrder(20, 10)]
        [RhinoCategory("Category_ModuleSettings")]
        [RhinoDisplayName("ModuleLabelAdapter_CellLength_DisplayName")]
        [RhinoDescription("ModuleLabelAdapter_CellLength_Description")]
        public override float CellLength
        {
            get { return base.CellLength; }
            set
            {
                // Limits come from the module fuse defaults in the current units and are
                // inclusive; on failure CellLength is left as it is.
                float minValue = RhinoDefaults.GetMinModuleFuseLength(Preferences.Instance.Units);
                float maxValue = RhinoDefaults.GetMaxModuleFuseLength(Preferences.Instance.Units);
                if ((value < minValue) || (value > maxValue))
                {
                    string unitName_min = RhinoUtils.GetUnitName(minValue, Preferences.Instance.Units);
                    string unitName_max = RhinoUtils.GetUnitName(maxValue, Preferences.Instance.Units);
                    Exception error = new Exception(string.Format(Strings.sLengthLimitError, minValue, unitName_min, maxValue, unitName_max));
                    error.Source = Strings.Rhino;
                    throw error;
                }
                _data.CellLength = Tools.UnitsToTwips(value, Preferences.Instance.Units);
            }
        }

        /// <summary>
        /// Gets/sets Number of Modules per Label
        /// </summary>
        [PropertyOrder(20, 20)]
        [RhinoDisplayName("ModuleLabelAdapter_CellCount_DisplayName")]
        [RhinoCategory("Category_ModuleSettings")]
        [RhinoDescription("ModuleLabelAdapter_CellCount_Description")]
        public override int CellCount
        {
            // The count is per row and is taken from FactorsLength rather than from the base
            // CellCount.
            get { return _data.Factors.FactorsLength[_dataRowIndex]; }
            set
            {
                float minValue = 1;
                float maxValue = 99;
                // The int is compared against float bounds, so 1 through 99 pass and 0 or 100
                // throw.
                if ((value < minValue) || (value > maxValue))
                {
                    string message = string.Format(Strings.sModuleCountRangeError, minValue, maxValue);
                    throw new Exception(message) { Source = Strings.Rhino };
                }
                {
                    // The old count is taken from the current row's length before it is updated, so
                    // listeners receive both values.
                    TDictionary argsInfo = new TDictionary();
                    argsInfo.Add(NewModuleCountKey, value);
                    argsInfo.Add(OldModuleCountKey, _data.Factors.FactorsLength[_dataRowIndex]);

                    _data.Factors.FactorsLength[_dataRowIndex] = value;
                    // Rebuilt after the length change so the cache matches the new count.
                    _Factors = new CellFactors(_data.Factors[_dataRowIndex]);

                    // Sent after the model is updated, so handlers see the new count on the label
                    // and the old one only in argsInfo.
                    NotificationManager.DefaultManager.SendNotification(ModuleCountChangedNotification, this, argsInfo);

                    // Cell image must be read-only
                    {
                        PropertyDescriptor prop = TypeDescriptor.GetProperties(typeof(DataLabelCellAdapter))["CellImage"];
                        AttributeCollection attrs = prop.Attributes;
                        {
                            DynamicReadOnlyAttribute imageReadOnly = attrs[typeof(DynamicReadOnlyAttribute)] as DynamicReadOnlyAttribute;
                            // Nothing in this method adds CellImageReadOnlyKey, so the attribute
                            // changes only when a handler of the notification put the key into
                            // argsInfo; the attribute belongs to DataLabelCellAdapter's type
                            // descriptor, not to this adapter's.
                            if (imageReadOnly != null && argsInfo.ContainsKey(CellImageReadOnlyKey))
                            {
                                imageReadOnly.IsReadOnly = (bool)argsInfo[CellImageReadOnlyKey];
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Redeclared only to give the separator module-specific order and category; it passes
        /// straight through to the base.
        /// </summary>
        [PropertyOrder(20, 25)]
        [RhinoCategory("Category_ModuleSettings")]
        [RhinoDisplayName("ModuleLabelAdapter_CellSeparator_DisplayName")]
        [RhinoDescription("ModuleLabelAdapter_CellSeparator_Description")]
        [VisualHint.SmartPropertyGrid.PropertyValueDisplayedAsAttribute("", "")]
        public override bool CellSeparator
        {
            get { return base.CellSeparator; }
            set { base.CellSeparator = value; }
        }

        /// <summary>
        /// Gets/sets Module Factors of the current row
        /// </summary>
        [PropertyOrder(20, 30)]
        [RhinoCategory("Category_ModuleSettings")]
        [RhinoDisplayName("ModuleLabelAdapter_Factors_DisplayName")]
        [RhinoDescription("ModuleLabelAdapter_Factors_Description")]
        [TypeConverter(typeof(CellFactorsObjectConverter))]
        public CellFactors Factors
        {
            get
            {
                // Each read rebuilds the wrapper from the label, so edits made elsewhere to this
                // row's factors show up.
                _Factors = new CellFactors(_data.Factors[_dataRowIndex]);
                return _Factors;
            }
            set
            {
                _Factors = value;
                // Only the current row is replaced; other rows keep their factors.
                _data.Factors[_dataRowIndex] = value.Factors;
            }
        }

        /// <summary>
        /// Gets/sets Option to Print Empty Modules
        /// </summary>
        [PropertyOrder(20, 40)]
        [RhinoCategory("Category_ModuleSettings")]
        [RhinoDisplayName("ModuleLabelAdapter_PrintEmptyModule_DisplayName")]
        [RhinoDescription("ModuleLabelAdapter_PrintEmptyModule_Description")]
        [VisualHint.SmartPropertyGrid.PropertyValueDisplayedAsAttribute("", "")]
        public bool PrintEmptyModule
        {
            get { return _data.PrintEmptyModules; }
            set { _data.PrintEmptyModules = value; }
        }
    }
}
