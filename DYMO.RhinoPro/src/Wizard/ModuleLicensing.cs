/*
 * Three wizard page collections each build an ordered list of pages and turn the saved state of
 * those pages into settings on one type of label template. Page states are looked up by position,
 * so the indices used in UpdateLabelParameters have to follow the order in which each constructor
 * adds its pages. Each UpdateLabelParameters sets the tape width, checks the exact template type,
 * copies its own page values, and then hands the remaining pages to ProcessGraphicPage or
 * ProcessDataSourcePage, combining their results into one resize flag. DownlodableLabels reads an
 * optional flag from the first page's state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DYMO.Common;
using DYMO.Controls;
using DYMO.RhinoPro.SDK;

namespace DYMO.RhinoPro.Wizard
{
    public class WizardModule : WizardPageCollection
    {
        public WizardModule()
        {
            // The list starts empty, so the pages take indices 0 to 3 in the order added: module,
            // fuses, graphics, data source.
            _pages.Clear();

            // creating Module page
            WizardItem_Module pageModule = new WizardItem_Module();
            _pages.Add(pageModule);

            // creating Module Fuses page
            WizardItem_ModuleFuses pageModuleFuses = new WizardItem_ModuleFuses();
            // The module page holds a reference to the fuses page it is paired with.
            pageModule.MultipliersPage = pageModuleFuses;
            _pages.Add(pageModuleFuses);

            // creating Graphic page
            _pages.Add(new WizardItem_GraphicsPage(typeof(ModuleLabel)));

            // creating Data Source page
            _pages.Add(new WizardItem_DataSourcePage());
        }

        public override Type GetLabelType()
        {
            return typeof(ModuleLabel);
        }

        public override bool UpdateLabelParameters(LabelTemplate tTemplate)
        {
            TDictionary tModuleState = GetPageState(0);
            TDictionary tFusesState = GetPageState(1);

            // A missing TapeWidth key throws KeyNotFoundException. The width is assigned before
            // the type check below, so a template of the wrong type already has its width changed
            // when the exception is thrown.
            tTemplate.TapeWidth = (TapeWidth)Convert.ToInt32(((Dictionary<string, object>)tModuleState)["TapeWidth"]);

            if (tTemplate.GetType() != typeof(ModuleLabel))
            {
                throw new Exception("Wrong label type. Could not update label parameters");
            }

            ModuleLabel tModuleLabel = (ModuleLabel)tTemplate;
            // The module total sets the size of the multiplier array and the label's cell count.
            int moduleModulesTotal = Convert.ToInt32(((Dictionary<string, object>)tModuleState)["ModuleModulesTotal"]);

            // Uploading multipliers core elem
            int[] multipliersCore = new int[moduleModulesTotal];
            List<float> multipliersCoreOld = (List<float>)((Dictionary<string, object>)tFusesState)["ModuleMultipliers"];
            // The fuses page must supply exactly one multiplier per module, otherwise the update
            // stops here.
            if (multipliersCore.GetLength(0) != multipliersCoreOld.Count)
            {
                throw new Exception("Invalid module multipliers data. Could not update label parameters");
            }

            for (int i = 0; i < multipliersCore.GetLength(0); i++)
            {
                // Each multiplier is scaled by ten and truncated to an integer, so 1.5 becomes 15
                // and 2.25 becomes 22.
                multipliersCore[i] = (int)(multipliersCoreOld[i] * 10);
            }

            // PrintSeparator is optional; when it is absent, HasCellSeparator keeps its current
            // value.
            if (((Dictionary<string, object>)tModuleState).ContainsKey("PrintSeparator"))
            {
                tModuleLabel.HasCellSeparator = (bool)((Dictionary<string, object>)tModuleState)["PrintSeparator"];
            }

            // The fuse length is stored as the cell length exactly as given, with no unit
            // conversion here.
            tModuleLabel.CellLength = Convert.ToSingle(((Dictionary<string, object>)tModuleState)["ModuleFuseLength"]);

            tModuleLabel.CellCount = moduleModulesTotal;

            // One data row is added on every call.
            tModuleLabel.LabelManager.LabelData.AddRow();

            // The scaled multipliers go into the first slot of Factors.
            tModuleLabel.Factors[0] = multipliersCore;

            // processing graphics elements
            bool needResize = ProcessGraphicPage(tTemplate, GetPageState(2));

            // data source page
            needResize |= ProcessDataSourcePage(tTemplate, GetPageState(3));

            // True if either the graphics page or the data source page asks for a resize. The data
            // source page is always processed because it sits on the right of |=, which does not
            // short-circuit.
            return needResize;
        }

        public override bool DownlodableLabels()
        {
            TDictionary tModuleState = GetPageState(0);
            // The && skips the lookup when the key is missing, which gives false. A value that is
            // not a boxed bool throws InvalidCastException.
            return ((Dictionary<string, object>)tModuleState).ContainsKey("DownloadLabel") && (bool)((Dictionary<string, object>)tModuleState)["DownloadLabel"];
        }
    }

    public class WizardTerminalBlock : WizardPageCollection
    {
        public WizardTerminalBlock()
        {
            _pages.Clear();

            // creating Terminal Block page
            _pages.Add(new WizardItem_TerminalBlock());
            // creating Graphic page
            _pages.Add(new WizardItem_GraphicsPage(typeof(TerminalBlockLabel)));
            // creating Data Source page
            _pages.Add(new WizardItem_DataSourcePage());
        }

        public override Type GetLabelType()
        {
            return typeof(TerminalBlockLabel);
        }

        public override bool UpdateLabelParameters(LabelTemplate tTemplate)
        {
            // Page indices here are 0 for the terminal block, 1 for graphics and 2 for data
            // source.
            TDictionary tState = GetPageState(0);
            tTemplate.TapeWidth = (TapeWidth)Convert.ToInt32(((Dictionary<string, object>)tState)["TapeWidth"]);

            // casting to Terminal Block
            if (tTemplate.GetType() != typeof(TerminalBlockLabel))
            {
                throw new Exception("Could not update label parameters. Wrong label type.");
            }

            TerminalBlockLabel tTermblockLabel = (TerminalBlockLabel)tTemplate;

            // refresh number of terminals if necessary
            if (((Dictionary<string, object>)tState).ContainsKey("TerminalBlockTerminals"))
            {
                // The terminal count is optional; when it is absent, the label keeps its current
                // cell count.
                tTermblockLabel.CellCount = Convert.ToInt32(((Dictionary<string, object>)tState)["TerminalBlockTerminals"]);
            }

            // refresh step size if necessary
            if (((Dictionary<string, object>)tState).ContainsKey("TerminalBlockStep"))
            {
                // The step is converted from the units in the user preferences to twips. It must
                // be stored as a boxed float, because a direct unbox of any other numeric type
                // throws.
                tTermblockLabel.CellLength = Tools.UnitsToTwips(
                    (float)((Dictionary<string, object>)tState)["TerminalBlockStep"],
                    Preferences.Instance.Units);
            }

            if (((Dictionary<string, object>)tState).ContainsKey("PrintSeparator"))
            {
                tTermblockLabel.HasCellSeparator = (bool)((Dictionary<string, object>)tState)["PrintSeparator"];
            }

            // processing graphics elements
            bool needResize = ProcessGraphicPage(tTemplate, GetPageState(1));

            // data source page
            needResize |= ProcessDataSourcePage(tTemplate, GetPageState(2));

            return needResize;
        }

        public override bool DownlodableLabels()
        {
            TDictionary tState = GetPageState(0);

            return ((Dictionary<string, object>)tState).ContainsKey("DownloadLabel") && (bool)((Dictionary<string, object>)tState)["DownloadLabel"];
        }
    }

    public class WizardVerticalLabel : WizardPageCollection
    {
        public WizardVerticalLabel()
        {
            _pages.Clear();

            // creating Vertical page
            _pages.Add(new WizardItem_Vertical());
            // creating Data Source page
            _pages.Add(new WizardItem_DataSourcePage());
        }

        public override Type GetLabelType()
        {
            return typeof(VerticalLabel);
        }

        public override bool UpdateLabelParameters(LabelTemplate tTemplate)
        {
            TDictionary tState = GetPageState(0);

            // The tape width is read from _state[0], the stored state of the first page.
            tTemplate.TapeWidth = (TapeWidth)Convert.ToInt32(((Dictionary<string, object>)_state[0])["TapeWidth"]);

            // casting to Vertical Label
            if (tTemplate.GetType() != typeof(VerticalLabel))
            {
                throw new Exception("Expected Vertical Label. Could not update label parameters");
            }

            VerticalLabel tVerticalLabel = (VerticalLabel)tTemplate;

            // updating label length
            tVerticalLabel.HasFixedLength = false;

            // HasFixedLength was reset just above, so the label is auto length unless both keys
            // are present and the mode is Fixed.
            if (((Dictionary<string, object>)tState).ContainsKey("LabelLengthMode") &&
                ((Dictionary<string, object>)tState).ContainsKey("LabelLength") &&
                (LabelLengthMode)((Dictionary<string, object>)tState)["LabelLengthMode"] == LabelLengthMode.Fixed)
            {
                // The length is used as given, with no unit conversion.
                tVerticalLabel.FixedLabelLength = Convert.ToSingle(((Dictionary<string, object>)tState)["LabelLength"]);
                tVerticalLabel.HasFixedLength = true;
            }

            // data source page
            return ProcessDataSourcePage(tTemplate, GetPageState(1));
        }

        public override bool DownlodableLabels()
        {
            TDictionary tState = GetPageState(0);
            return ((Dictionary<string, object>)tState).ContainsKey("DownloadLabel") && (bool)((Dictionary<string, object>)tState)["DownloadLabel"];
        }
    }
}
