/*
 * Collects tape width, label length and a download flag for a fixed-length label. The constructor
 * fits the length spinner to the current measure units, and GetPageProperties hands the length to
 * the wizard converted to twips.
 */
using System;
using System.Windows.Forms;
using DYMO.Common;
using DYMO.RhinoPro.SDK;

namespace DYMO.RhinoPro.Wizard
{
    public partial class WizardItem_FixedLengthLabel : UserControl, IWizardPage
    {
        private TDictionary _values = new TDictionary();

        public WizardItem_FixedLengthLabel()
        {
            InitializeComponent();
            MeasureUnits units = Preferences.Instance.Units;
            // Twips show two decimals; every other unit shows whole numbers.
            if (units == MeasureUnits.Twips)
            {
                labelLength.DecimalPlaces = 2;
            }
            else
            {
                labelLength.DecimalPlaces = 0;
            }            
            this.labelLength.Minimum = (decimal)RhinoDefaults.GetMinLabelLength(units);
            this.labelLength.Maximum = (decimal)RhinoDefaults.GetMaxLabelLength(units);
            this.labelLength.Increment = (decimal)RhinoDefaults.GetLengthIncrement(units);
            this.labelLength.Value = (decimal)RhinoDefaults.GetDefaultLength(units);
            this.cbTapeWidth.UpdateTapeWidthList(typeof(FixedLabel));
        }

        #region IWizardPage Members

        public int HelpTopicID
        {
            get
            {
                return 1027;
            }
        }

        public TDictionary GetPageProperties()
        {
            _values.Clear();
            _values.Add("TapeWidth", this.cbTapeWidth.SelectedTapeWidth);
            _values.Add("LabelLength", LabelLengthTwips);
            _values.Add("DownloadLabel", DownloadCheck.Checked);
            return _values;
        }

        public void SetPageProperties(TDictionary values)
        {
            _values = values;
        }

        public bool ValidateProperties()
        {
            return labelLength.ValidateContent();
        }

        public void SerializeProperties()
        {
            // Only the tape width is remembered between runs; the length and download flag are not
            // saved.
            Preferences.Instance.LastUsedTapeWidth = this.cbTapeWidth.SelectedTapeWidth;
        }
        #endregion

        /// <summary>
        /// Rounds the shown value to two decimals with banker's rounding, so 12.345 becomes 12.34,
        /// then converts it from the current preference units to twips. If the conversion to float
        /// throws, the default length for those units is used instead. Units are read on each call,
        /// not fixed at construction.
        /// </summary>
        public float LabelLengthTwips
        {
            get 
            {
                float value;
                try
                {
                    value = Convert.ToSingle(Math.Round(labelLength.Value, 2));
                }
                catch
                {
                    value = RhinoDefaults.GetDefaultLength(Preferences.Instance.Units);
                }
                return Tools.UnitsToTwips(value,Preferences.Instance.Units);
            }
        }
    }
}
