/*
 * Collects the settings for a terminal block label: tape width, terminal count, port length and
 * two print flags. The terminal count is validated against a 1 to 99 range through the page's
 * error provider. Measure units are read once when the page is created and fix the step spinner's
 * range, increment and decimals.
 */
using System;
using System.Windows.Forms;
using DYMO.Common;
using DYMO.RhinoPro.SDK;

namespace DYMO.RhinoPro.Wizard
{
    public partial class WizardItem_TerminalBlock : UserControl, IWizardPage
    {
        private TDictionary _values = new TDictionary();
        private MeasureUnits _units = Preferences.Instance.Units;

        public WizardItem_TerminalBlock()
        {
            InitializeComponent();
            // MAX is set before the error message is formatted because the message embeds it, so
            // it reads 99.
            this.cbTerminals.MAX = 99;
            this.cbTerminals.MIN = 1;
            this.cbTerminals.SetErrorProviderControl(this.errorProvider1);
            this.cbTerminals.ErrorMessageIfOutOfRange = String.Format(Strings.sWizard_TerminalPortsValidation, this.cbTerminals.MAX);
            this.cbTerminals.IsEmptyOK = false;
            this.cbTapeWidth.UpdateTapeWidthList(typeof(TerminalBlockLabel));
            // Starts with the list entry found for the text 8 as the default terminal count.
            int index = this.cbTerminals.FindString((8).ToString());
            this.cbTerminals.SelectedIndex = index;
            if (_units == MeasureUnits.Twips)
            {
                this.tbTerminalStep.DecimalPlaces = 2;
            }
            else
            {
                this.tbTerminalStep.DecimalPlaces = 1;
            }
            this.tbTerminalStep.Minimum = (decimal)RhinoDefaults.GetMinTerminalBlockPortLength(_units);
            this.tbTerminalStep.Maximum = (decimal)RhinoDefaults.GetMaxTerminalBlockPortLength(_units);
            this.tbTerminalStep.Increment = (decimal)RhinoDefaults.GetLengthIncrement(_units);
            this.tbTerminalStep.Value = (decimal)RhinoDefaults.GetDefaultTerminalBlockPortLength(_units);
            this.DownloadCheck.Checked = false;
            this.printSeparatorsCheck.Checked = false;
        }

        #region IWizardPage Members

        public int HelpTopicID
        {
            get
            {
                return 1019;
            }
        }

        public TDictionary GetPageProperties()
        {
            _values.Clear();
            _values.Add("LabelType", typeof(TerminalBlockLabel));
            _values.Add("TapeWidth", this.cbTapeWidth.SelectedTapeWidth);
            // Convert.ToInt32 throws on empty or non-numeric text in the terminal box. The step
            // stays in the page's units, rounded to two decimals, unlike the fixed-length page,
            // which converts to twips.
            _values.Add("TerminalBlockTerminals", Convert.ToInt32(this.cbTerminals.Text));
            _values.Add("TerminalBlockStep", Convert.ToSingle(Math.Round(tbTerminalStep.Value, 2)));
            _values.Add("DownloadLabel", DownloadCheck.Checked);
            _values.Add("PrintSeparator", printSeparatorsCheck.Checked);
            return _values;
        }

        public void SetPageProperties(TDictionary values)
        {
            _values = values;
        }

        public bool ValidateProperties()
        {
            // Checks the terminal count first and stops there, so the step field is validated only
            // once the count is valid.
            if (!this.cbTerminals.IsValidValue())
            {
                return false;
            }
            return tbTerminalStep.ValidateContent();
        }

        public void SerializeProperties()
        {
            Preferences.Instance.LastUsedTapeWidth = this.cbTapeWidth.SelectedTapeWidth;
        } 
        #endregion
    }
}
