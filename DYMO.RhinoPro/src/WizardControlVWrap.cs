/*
 * Collects a wire or cable size for the wizard. Under the en-US culture (LCID 1033) it builds a
 * wire gauge drop-down. Under any other culture it builds a numeric diameter box in the preferred
 * units, with a unit label and an error provider. Only one of _cbWireSize and _tbDiameter is
 * created, and every member checks which one is non-null. CableDiameter turns either source into
 * twips after clamping it to a minimum. The Validating handler cancels validation when the
 * diameter box holds an invalid value.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DYMO.RhinoPro.SDK;
using DYMO.Common;
using DYMO.RhinoPro.Wizard;
using System.ComponentModel;
using DYMO.Controls;

namespace DYMO.RhinoPro
{
    /// <summary>
    /// WizardControlVWrap
    /// </summary>
    public class WizardControlVWrap : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Created only for the 1033 culture; null otherwise.
        /// </summary>
        private WireGaugeControl _cbWireSize;
        private System.Windows.Forms.Label _labelUnits;
        /// <summary>
        /// Created only for cultures other than 1033; null under 1033.
        /// </summary>
        private DYMO.Controls.NumericTextBox _tbDiameter;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelWireSelectionType;        
        private ErrorProvider errorProvider1;

        public WizardControlVWrap()
        {
            InitializeComponent();

            System.Globalization.CultureInfo ci = 
                System.Windows.Forms.Application.CurrentCulture;

            if (ci.LCID == 1033)
            {
                _cbWireSize = new WireGaugeControl();
                labelWireSelectionType.Text = Strings.sWizard_WireGaugeLabel;
                _cbWireSize.FormattingEnabled = true;
                _cbWireSize.Location = new System.Drawing.Point(20, 34);
                _cbWireSize.Name = "_cbWireSize";
                _cbWireSize.Size = new System.Drawing.Size(110, 21);                
                this.Controls.Add(_cbWireSize);                
                _cbWireSize.LoadFromResource("");
            }
            else
            {
                _tbDiameter = new DYMO.Controls.NumericTextBox();
                _labelUnits = new System.Windows.Forms.Label();
                labelWireSelectionType.Text = Strings.sWizard_CableDiamLabel;
                _tbDiameter.Name = "_tbDiameter";
                _tbDiameter.Location = new System.Drawing.Point(18, 34);
                _tbDiameter.Size = new System.Drawing.Size(70, 21);
                // Set to true while the box is configured, then turned off again before the
                // default text is assigned.
                _tbDiameter.IsEmptyOK = true;
                _tbDiameter.AllowZeroWhileEditing = true;
                _labelUnits.Name = "_labelUnits";
                _labelUnits.Location = new System.Drawing.Point(92, 36);
                _labelUnits.Size = new System.Drawing.Size(58, 18);

                if (Preferences.Instance.Units == MeasureUnits.Inches)
                    _labelUnits.Text = Strings.sInch;
                else
                    _labelUnits.Text = Strings.sMm;

                // Uses the culture's decimal separator, which matches the culture-sensitive
                // Convert.ToSingle used to parse the text.
                _tbDiameter.NumberSeparator = ci.NumberFormat.NumberDecimalSeparator;

                _tbDiameter.MIN = RhinoDefaults.GetMinCableDiameter(Preferences.Instance.Units);
                _tbDiameter.MAX = RhinoDefaults.GetMaxCableDiameter(Preferences.Instance.Units);
                _tbDiameter.SetErrorProviderControl(errorProvider1, ErrorIconAlignment.MiddleLeft);
                // Built after MIN and MAX are assigned, so the message shows the real limits.
                _tbDiameter.ErrorMessageIfOutOfRange = 
                    String.Format(Strings.sErrorWizard_InvalidRange, _tbDiameter.MIN, _tbDiameter.MAX);
                _tbDiameter.IsEmptyOK = false;
                _tbDiameter.InternalValidate = false;
                // The handler is attached before the default text is assigned, so that assignment
                // already refreshes the unit label.
                _tbDiameter.TextChanged += 
                    new System.EventHandler(this._tbDiameter_TextChanged);
                _tbDiameter.Text = RhinoDefaults.GetDefaultCableDiameter(Preferences.Instance.Units).ToString();
                this.Controls.Add(_tbDiameter);
                this.Controls.Add(_labelUnits);

            }
        }

        /// <summary>
        /// Replaces the unit text with a name chosen by RhinoUtils for this value and unit.
        /// </summary>
        private void UpdateLabel(float value)
        {
            _labelUnits.Text = RhinoUtils.GetUnitName(value, Preferences.Instance.Units);
        }

        /// <summary>
        /// Only valid values update the label; a parse failure leaves the previous unit text in
        /// place.
        /// </summary>
        private void _tbDiameter_TextChanged(object sender, System.EventArgs e)
        {
            // update label
            if (IsValidCableDiameter())
            {
                try
                {
                    UpdateLabel(Convert.ToSingle(_tbDiameter.Text));                    
                }                
                catch
                {
                }
            }
        }

        /// <summary>
        /// Always null in diameter-box mode.
        /// </summary>
        public WireGauge SelectedWireGauge
        {
            get
            {
                if (_cbWireSize != null)
                {
                    return _cbWireSize.GetSelectedWireGauge();
                }
                return null;
            }
        }

        public float CableDiameter
        {
            get
            {
                // The box's text is parsed in the preferred units; in gauge mode the gauge's
                // Diameter is used as is. Unparseable text leaves 0.
                float DiameterInMildes = 0f;

                if (_tbDiameter != null)
                {
                    try
                    {
                        DiameterInMildes = Convert.ToSingle(_tbDiameter.Text);                        
                    }
                    catch
                    {
                    }
                }
                else if (_cbWireSize != null)
                {
                    WireGauge gauge = _cbWireSize.GetSelectedWireGauge();                    
                    DiameterInMildes = gauge.Diameter;
                }

                if (Preferences.Instance.Units == MeasureUnits.Inches)
                {
                    // Clamped to at least 0.04 inches, so an empty or zero entry becomes 0.04
                    // before conversion to twips.
                    DiameterInMildes = Math.Max(0.04f, DiameterInMildes);
                    return Tools.UnitsToTwips(DiameterInMildes, MeasureUnits.Inches);
                }
                else
                {
                    // Clamped to at least 1 mm, so 0.5 becomes 1.0 before conversion to twips.
                    DiameterInMildes = Math.Max(1.0f, DiameterInMildes);
                    return Tools.UnitsToTwips(DiameterInMildes, MeasureUnits.Millimeters);                   
                }
            }
        }

        public bool IsValidCableDiameter()
        {
            // Gauge mode has nothing to validate and always reports valid.
            return (_tbDiameter == null) ? true : _tbDiameter.IsValidValue();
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
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelWireSelectionType = new System.Windows.Forms.Label();
            this.errorProvider1 = new ErrorProvider(components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            this.labelWireSelectionType.AutoSize = true;
            this.labelWireSelectionType.Location = new System.Drawing.Point(16, 14);
            this.labelWireSelectionType.Name = "labelWireSelectionType";
            this.labelWireSelectionType.Size = new System.Drawing.Size(0, 13);
            this.labelWireSelectionType.TabIndex = 0;            
            this.errorProvider1.ContainerControl = this;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelWireSelectionType);
            this.Name = "WizardControlVWrap";
            this.Size = new System.Drawing.Size(152, 92);
            this.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidating);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Does nothing in gauge mode. In diameter mode, a failed check cancels validation so focus
        /// stays, and the error provider shows the message.
        /// </summary>
        private void OnValidating(object sender, CancelEventArgs e)
        {
            if (_tbDiameter == null)
                return;

            if (!_tbDiameter.ValidateValue())
            {
                e.Cancel = true;
                _tbDiameter.ReportError();
            }
        }
    }
}
