/*
 * Lets the user choose a fixed or automatic label length, with a numeric box that is enabled only
 * in fixed mode. The measure unit is read once, when the control is built, and sets the box's
 * decimal places, range, increment and default. _fixed and the two radio buttons are kept in step
 * by calling UpdateControls with the result of each assignment to _fixed. LabelLengthTwips
 * converts the entered value from those units into twips.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DYMO.RhinoPro.SDK;
using DYMO.Common;
using System.ComponentModel;
using DYMO.RhinoPro.Wizard;

namespace DYMO.RhinoPro
{
    /// <summary>
    /// WizardControlHWrap
    /// </summary>
    public class WizardControlHWrap : System.Windows.Forms.UserControl
    {
        System.ComponentModel.IContainer components = null;
        bool _fixed;
        /// <summary>
        /// Read once when the field is initialized; a later change of preference does not affect an
        /// existing instance.
        /// </summary>
        MeasureUnits _units = Preferences.Instance.Units;

        #region Construction/Destruction

        public WizardControlHWrap()
        {
            InitializeComponent();

            // Starts in fixed mode, with the length box enabled.
            UpdateControls(_fixed = true);

            // set proper decimal output
            if (MeasureUnits.Inches == _units)
                labelLength.DecimalPlaces = 2;
            else
                labelLength.DecimalPlaces = 0;

            // setting up ranges
            labelLength.Minimum = (decimal)RhinoDefaults.GetMinLabelLength(_units);
            labelLength.Maximum = (decimal)RhinoDefaults.GetMaxLabelLength(_units);
            labelLength.Increment = (decimal)RhinoDefaults.GetLengthIncrement(_units);
            // Assigned after the unit-specific Minimum and Maximum replace the designer's 0 to 100
            // range.
            labelLength.Value = (decimal)RhinoDefaults.GetDefaultLength(_units);
        }

        #endregion

        /// <summary>
        /// Value is in the units captured in _units, not in twips.
        /// </summary>
        public float LabelLength 
        {
            set 
            { labelLength.Value = (decimal)value; }
        }

        public LabelLengthMode LabelLengthMode 
        {
            get 
            { return (! _fixed) ? LabelLengthMode.Auto : LabelLengthMode.Fixed; }
            // Assigns _fixed and refreshes the radio buttons and box in one step.
            set 
            { UpdateControls(_fixed = (value == LabelLengthMode.Fixed) ? true : false); }
        }

        public override bool ValidateChildren()
        {
            // Auto mode is always valid; only a fixed length has its content checked.
            return !_fixed || labelLength.ValidateContent();
        }

        public float LabelLengthTwips
        {
            get
            {
                float value;
                try
                {
                    // Rounded to two decimals with the to-even rule, so 2.345 becomes 2.34 before
                    // conversion. If conversion fails, the result is 0 twips.
                    value = Convert.ToSingle(Decimal.Round(labelLength.Value, 2));
                }
                catch
                {
                    value = 0;
                }

                return Tools.UnitsToTwips(value, _units);
            }
        }

        /// <summary>
        /// Sets both radio buttons explicitly and enables the length box only when bFixed is true.
        /// </summary>
        internal void UpdateControls(bool bFixed)
        {
            rbFixed.Checked = bFixed;
            rbAuto.Checked = !bFixed;
            labelLength.Enabled = bFixed;
        }

        private void rbFixed_Click(object sender, System.EventArgs e)
        {
            // Checked is read after the click, so _fixed follows the button's new state.
            UpdateControls(_fixed = rbFixed.Checked);
        }

        private void rbAuto_Click(object sender, System.EventArgs e)
        {
            UpdateControls(_fixed = !rbAuto.Checked);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (null != components)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private WizardControlNumericLabel labelLength;
        private System.Windows.Forms.RadioButton rbFixed;
        private System.Windows.Forms.RadioButton rbAuto;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(
                typeof(WizardControlHWrap));
            this.labelLength = new WizardControlNumericLabel();
            this.rbFixed = new System.Windows.Forms.RadioButton();
            this.rbAuto = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            this.labelLength.DecimalPlaces = 0;
            this.labelLength.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            resources.ApplyResources(this.labelLength, "labelLength");
            this.labelLength.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.labelLength.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.labelLength.Name = "labelLength";
            this.labelLength.Value = new decimal(new int[] { 0, 0, 0, 0 });
            resources.ApplyResources(this.rbFixed, "rbFixed");
            this.rbFixed.Name = "rbFixed";
            this.rbFixed.TabStop = true;
            this.rbFixed.UseVisualStyleBackColor = true;
            this.rbFixed.Click += new System.EventHandler(this.rbFixed_Click);
            resources.ApplyResources(this.rbAuto, "rbAuto");
            this.rbAuto.Name = "rbAuto";
            this.rbAuto.TabStop = true;
            this.rbAuto.UseVisualStyleBackColor = true;
            this.rbAuto.Click += new System.EventHandler(this.rbAuto_Click);
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rbAuto);
            this.Controls.Add(this.rbFixed);
            this.Controls.Add(this.labelLength);
            this.Name = "WizardControlHWrap";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
