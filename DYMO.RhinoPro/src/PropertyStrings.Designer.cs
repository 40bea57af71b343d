namespace DYMO.RhinoPro {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class PropertyStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal PropertyStrings() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DYMO.RhinoPro.PropertyStrings", typeof(PropertyStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string Category_ImageSettings {
            get {
                return ResourceManager.GetString("Category_ImageSettings", resourceCulture);
            }
        }

        internal static string Category_LabelSettings {
            get {
                return ResourceManager.GetString("Category_LabelSettings", resourceCulture);
            }
        }

        internal static string Category_ModuleSettings {
            get {
                return ResourceManager.GetString("Category_ModuleSettings", resourceCulture);
            }
        }

        internal static string Category_PatchPanelSettings {
            get {
                return ResourceManager.GetString("Category_PatchPanelSettings", resourceCulture);
            }
        }

        internal static string Category_TerminalBlockSettings {
            get {
                return ResourceManager.GetString("Category_TerminalBlockSettings", resourceCulture);
            }
        }

        internal static string Category_VerticalWrapSettings {
            get {
                return ResourceManager.GetString("Category_VerticalWrapSettings", resourceCulture);
            }
        }

        internal static string DataLabelCellAdapter_CellImages_Description {
            get {
                return ResourceManager.GetString("DataLabelCellAdapter_CellImages_Description", resourceCulture);
            }
        }

        internal static string DataLabelCellAdapter_CellImages_DisplayName {
            get {
                return ResourceManager.GetString("DataLabelCellAdapter_CellImages_DisplayName", resourceCulture);
            }
        }

        internal static string FlagLabelAdapter_LabelLength_Description {
            get {
                return ResourceManager.GetString("FlagLabelAdapter_LabelLength_Description", resourceCulture);
            }
        }

        internal static string FlagLabelAdapter_LabelLength_DisplayName {
            get {
                return ResourceManager.GetString("FlagLabelAdapter_LabelLength_DisplayName", resourceCulture);
            }
        }

        internal static string FlagLabelAdapter_LengthMode_Description {
            get {
                return ResourceManager.GetString("FlagLabelAdapter_LengthMode_Description", resourceCulture);
            }
        }

        internal static string FlagLabelAdapter_LengthMode_DisplayName {
            get {
                return ResourceManager.GetString("FlagLabelAdapter_LengthMode_DisplayName", resourceCulture);
            }
        }

        internal static string LabelTemplateAdapter_Border_Description {
            get {
                return ResourceManager.GetString("LabelTemplateAdapter_Border_Description", resourceCulture);
            }
        }

        internal static string LabelTemplateAdapter_Border_DisplayName {
            get {
                return ResourceManager.GetString("LabelTemplateAdapter_Border_DisplayName", resourceCulture);
            }
        }

        internal static string LabelTemplateAdapter_CutMode_Description {
            get {
                return ResourceManager.GetString("LabelTemplateAdapter_CutMode_Description", resourceCulture);
            }
        }

        internal static string LabelTemplateAdapter_CutMode_DisplayName {
            get {
                return ResourceManager.GetString("LabelTemplateAdapter_CutMode_DisplayName", resourceCulture);
            }
        }

        internal static string LabelTemplateAdapter_DeviceFont_Description {
            get {
                return ResourceManager.GetString("LabelTemplateAdapter_DeviceFont_Description", resourceCulture);
            }
        }

        internal static string LabelTemplateAdapter_DeviceFont_DisplayName {
            get {
                return ResourceManager.GetString("LabelTemplateAdapter_DeviceFont_DisplayName", resourceCulture);
            }
        }

        internal static string LabelTemplateAdapter_Font_Description {
            get {
                return ResourceManager.GetString("LabelTemplateAdapter_Font_Description", resourceCulture);
            }
        }

        internal static string LabelTemplateAdapter_Font_DisplayName {
            get {
                return ResourceManager.GetString("LabelTemplateAdapter_Font_DisplayName", resourceCulture);
            }
        }

        internal static string LabelTemplateAdapter_HasBarcodeText_Description {
            get {
                return ResourceManager.GetString("LabelTemplateAdapter_HasBarcodeText_Description", resourceCulture);
            }
        }

        internal static string LabelTemplateAdapter_HasBarcodeText_DisplayName {
            get {
                return ResourceManager.GetString("LabelTemplateAdapter_HasBarcodeText_DisplayName", resourceCulture);
            }
        }

        internal static string LabelTemplateAdapter_ShrinkToFit_Description {
            get {
                return ResourceManager.GetString("LabelTemplateAdapter_ShrinkToFit_Description", resourceCulture);
            }
        }

        internal static string LabelTemplateAdapter_ShrinkToFit_DisplayName {
            get {
                return ResourceManager.GetString("LabelTemplateAdapter_ShrinkToFit_DisplayName", resourceCulture);
            }
        }

        internal static string LabelTemplateAdapter_TapeWidth_Description {
            get {
                return ResourceManager.GetString("LabelTemplateAdapter_TapeWidth_Description", resourceCulture);
            }
        }

        internal static string LabelTemplateAdapter_TapeWidth_DisplayName {
            get {
                return ResourceManager.GetString("LabelTemplateAdapter_TapeWidth_DisplayName", resourceCulture);
            }
        }

        internal static string ModuleLabelAdapter_CellCount_Description {
            get {
                return ResourceManager.GetString("ModuleLabelAdapter_CellCount_Description", resourceCulture);
            }
        }

        internal static string ModuleLabelAdapter_CellCount_DisplayName {
            get {
                return ResourceManager.GetString("ModuleLabelAdapter_CellCount_DisplayName", resourceCulture);
            }
        }

        internal static string ModuleLabelAdapter_CellLength_Description {
            get {
                return ResourceManager.GetString("ModuleLabelAdapter_CellLength_Description", resourceCulture);
            }
        }

        internal static string ModuleLabelAdapter_CellLength_DisplayName {
            get {
                return ResourceManager.GetString("ModuleLabelAdapter_CellLength_DisplayName", resourceCulture);
            }
        }

        internal static string ModuleLabelAdapter_CellSeparator_Description {
            get {
                return ResourceManager.GetString("ModuleLabelAdapter_CellSeparator_Description", resourceCulture);
            }
        }

        internal static string ModuleLabelAdapter_CellSeparator_DisplayName {
            get {
                return ResourceManager.GetString("ModuleLabelAdapter_CellSeparator_DisplayName", resourceCulture);
            }
        }

        internal static string ModuleLabelAdapter_Factors_Description {
            get {
                return ResourceManager.GetString("ModuleLabelAdapter_Factors_Description", resourceCulture);
            }
        }

        internal static string ModuleLabelAdapter_Factors_DisplayName {
            get {
                return ResourceManager.GetString("ModuleLabelAdapter_Factors_DisplayName", resourceCulture);
            }
        }

        internal static string ModuleLabelAdapter_PrintEmptyModule_Description {
            get {
                return ResourceManager.GetString("ModuleLabelAdapter_PrintEmptyModule_Description", resourceCulture);
            }
        }

        internal static string ModuleLabelAdapter_PrintEmptyModule_DisplayName {
            get {
                return ResourceManager.GetString("ModuleLabelAdapter_PrintEmptyModule_DisplayName", resourceCulture);
            }
        }

        internal static string MultiCellLabelAdapter_CellCount_Description {
            get {
                return ResourceManager.GetString("MultiCellLabelAdapter_CellCount_Description", resourceCulture);
            }
        }

        internal static string MultiCellLabelAdapter_CellCount_DisplayName {
            get {
                return ResourceManager.GetString("MultiCellLabelAdapter_CellCount_DisplayName", resourceCulture);
            }
        }

        internal static string MultiCellLabelAdapter_CellLength_Description {
            get {
                return ResourceManager.GetString("MultiCellLabelAdapter_CellLength_Description", resourceCulture);
            }
        }

        internal static string MultiCellLabelAdapter_CellLength_DisplayName {
            get {
                return ResourceManager.GetString("MultiCellLabelAdapter_CellLength_DisplayName", resourceCulture);
            }
        }

        internal static string MultiCellLabelAdapter_CellSeparator_Description {
            get {
                return ResourceManager.GetString("MultiCellLabelAdapter_CellSeparator_Description", resourceCulture);
            }
        }

        internal static string MultiCellLabelAdapter_CellSeparator_DisplayName {
            get {
                return ResourceManager.GetString("MultiCellLabelAdapter_CellSeparator_DisplayName", resourceCulture);
            }
        }

        internal static string MultiCellLabelAdapter_LeaderImage_Description {
            get {
                return ResourceManager.GetString("MultiCellLabelAdapter_LeaderImage_Description", resourceCulture);
            }
        }

        internal static string MultiCellLabelAdapter_LeaderImage_DisplayName {
            get {
                return ResourceManager.GetString("MultiCellLabelAdapter_LeaderImage_DisplayName", resourceCulture);
            }
        }

        internal static string MultiCellLabelAdapter_TrailerImage_Description {
            get {
                return ResourceManager.GetString("MultiCellLabelAdapter_TrailerImage_Description", resourceCulture);
            }
        }

        internal static string MultiCellLabelAdapter_TrailerImage_DisplayName {
            get {
                return ResourceManager.GetString("MultiCellLabelAdapter_TrailerImage_DisplayName", resourceCulture);
            }
        }

        internal static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }

        internal static string OneCellLabelAdapter_LabelLength_Description {
            get {
                return ResourceManager.GetString("OneCellLabelAdapter_LabelLength_Description", resourceCulture);
            }
        }

        internal static string OneCellLabelAdapter_LabelLength_DisplayName {
            get {
                return ResourceManager.GetString("OneCellLabelAdapter_LabelLength_DisplayName", resourceCulture);
            }
        }

        internal static string OneCellLabelAdapter_LengthMode_Description {
            get {
                return ResourceManager.GetString("OneCellLabelAdapter_LengthMode_Description", resourceCulture);
            }
        }

        internal static string OneCellLabelAdapter_LengthMode_DisplayName {
            get {
                return ResourceManager.GetString("OneCellLabelAdapter_LengthMode_DisplayName", resourceCulture);
            }
        }

        internal static string PatchPanelLabelAdapter_CellCount_Description {
            get {
                return ResourceManager.GetString("PatchPanelLabelAdapter_CellCount_Description", resourceCulture);
            }
        }

        internal static string PatchPanelLabelAdapter_CellCount_DisplayName {
            get {
                return ResourceManager.GetString("PatchPanelLabelAdapter_CellCount_DisplayName", resourceCulture);
            }
        }

        internal static string PatchPanelLabelAdapter_CellLength_Description {
            get {
                return ResourceManager.GetString("PatchPanelLabelAdapter_CellLength_Description", resourceCulture);
            }
        }

        internal static string PatchPanelLabelAdapter_CellLength_DisplayName {
            get {
                return ResourceManager.GetString("PatchPanelLabelAdapter_CellLength_DisplayName", resourceCulture);
            }
        }

        internal static string PatchPanelLabelAdapter_CellSeparator_Description {
            get {
                return ResourceManager.GetString("PatchPanelLabelAdapter_CellSeparator_Description", resourceCulture);
            }
        }

        internal static string PatchPanelLabelAdapter_CellSeparator_DisplayName {
            get {
                return ResourceManager.GetString("PatchPanelLabelAdapter_CellSeparator_DisplayName", resourceCulture);
            }
        }

        internal static string PatchPanelLabelAdapter_IsReversed_Description {
            get {
                return ResourceManager.GetString("PatchPanelLabelAdapter_IsReversed_Description", resourceCulture);
            }
        }

        internal static string PatchPanelLabelAdapter_IsReversed_DisplayName {
            get {
                return ResourceManager.GetString("PatchPanelLabelAdapter_IsReversed_DisplayName", resourceCulture);
            }
        }

        internal static string TerminalBlockLabelAdapter_CellCount_Description {
            get {
                return ResourceManager.GetString("TerminalBlockLabelAdapter_CellCount_Description", resourceCulture);
            }
        }

        internal static string TerminalBlockLabelAdapter_CellCount_DisplayName {
            get {
                return ResourceManager.GetString("TerminalBlockLabelAdapter_CellCount_DisplayName", resourceCulture);
            }
        }

        internal static string TerminalBlockLabelAdapter_CellLength_Description {
            get {
                return ResourceManager.GetString("TerminalBlockLabelAdapter_CellLength_Description", resourceCulture);
            }
        }

        internal static string TerminalBlockLabelAdapter_CellLength_DisplayName {
            get {
                return ResourceManager.GetString("TerminalBlockLabelAdapter_CellLength_DisplayName", resourceCulture);
            }
        }

        internal static string TerminalBlockLabelAdapter_CellSeparator_Description {
            get {
                return ResourceManager.GetString("TerminalBlockLabelAdapter_CellSeparator_Description", resourceCulture);
            }
        }

        internal static string TerminalBlockLabelAdapter_CellSeparator_DisplayName {
            get {
                return ResourceManager.GetString("TerminalBlockLabelAdapter_CellSeparator_DisplayName", resourceCulture);
            }
        }

        internal static string WrapVerticalLabelAdapter_CableDiameter_Description {
            get {
                return ResourceManager.GetString("WrapVerticalLabelAdapter_CableDiameter_Description", resourceCulture);
            }
        }

        internal static string WrapVerticalLabelAdapter_CableDiameter_DisplayName {
            get {
                return ResourceManager.GetString("WrapVerticalLabelAdapter_CableDiameter_DisplayName", resourceCulture);
            }
        }

        internal static string WrapVerticalLabelAdapter_USWireGauge_Description {
            get {
                return ResourceManager.GetString("WrapVerticalLabelAdapter_USWireGauge_Description", resourceCulture);
            }
        }

        internal static string WrapVerticalLabelAdapter_USWireGauge_DisplayName {
            get {
                return ResourceManager.GetString("WrapVerticalLabelAdapter_USWireGauge_DisplayName", resourceCulture);
            }
        }

        internal static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
    }
}
