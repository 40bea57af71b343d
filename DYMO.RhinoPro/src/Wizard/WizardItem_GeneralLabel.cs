/*
 * Provides the wizard page for a general label, offering a tape width list filled for GeneralLabel
 * and a download checkbox. GetPageProperties clears one dictionary, refills it with "TapeWidth"
 * and "DownloadLabel", and returns that same instance. SetPageProperties replaces the stored
 * reference, so the next Get clears whatever dictionary the caller passed in. SerializeProperties
 * keeps only the tape width as the last-used preference.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using DYMO.Common;
using DYMO.RhinoPro.SDK;
using DYMO.Controls;

namespace DYMO.RhinoPro.Wizard
{
    public class WizardItem_GeneralLabel : System.Windows.Forms.UserControl, IWizardPage
    {
        private System.ComponentModel.IContainer components;
        
        private WizardControlTapeWidth cbTapeWidth;
        private CheckBox DownloadCheck;
        
        public WizardItem_GeneralLabel()
        {
            InitializeComponent();

            cbTapeWidth.UpdateTapeWidthList(typeof(GeneralLabel));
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

        # region IWizardPage Members

        /// <summary>
        /// Fixed help topic number for this page.
        /// </summary>
        public int HelpTopicID
        {
            get { return 1013; }
        }

        public TDictionary GetPageProperties()
        {
            _values.Clear();
            _values.Add("TapeWidth", cbTapeWidth.SelectedTapeWidth);
            _values.Add("DownloadLabel", DownloadCheck.Checked);
            return _values;
        }
        /// <summary>
        /// Handed out by reference, so anyone holding it sees it cleared and refilled on each
        /// GetPageProperties call.
        /// </summary>
        TDictionary _values = new TDictionary();

        public void SetPageProperties(TDictionary values)
        {
            _values = values;
        }

        /// <summary>
        /// This page never rejects its input.
        /// </summary>
        public bool ValidateProperties()
        {
            return true;
        }

        public void SerializeProperties()
        {
            // Only the tape width is stored; the download choice is not saved here.
            Preferences.Instance.LastUsedTapeWidth = cbTapeWidth.SelectedTapeWidth;
        }

        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.GroupBox groupBox1;
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(
                typeof(WizardItem_GeneralLabel));
            this.DownloadCheck = new System.Windows.Forms.CheckBox();
            this.cbTapeWidth = new WizardControlTapeWidth();
            groupBox1 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.GroupBox groupBox3 = new System.Windows.Forms.GroupBox();
            groupBox1.SuspendLayout();
            groupBox3.SuspendLayout();
            this.SuspendLayout();
            groupBox1.AccessibleDescription = null;
            groupBox1.AccessibleName = null;
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.BackgroundImage = null;
            groupBox1.Controls.Add(this.cbTapeWidth);
            groupBox1.Font = null;
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            groupBox3.AccessibleDescription = null;
            groupBox3.AccessibleName = null;
            resources.ApplyResources(groupBox3, "groupBox3");
            groupBox3.BackgroundImage = null;
            groupBox3.Controls.Add(this.DownloadCheck);
            groupBox3.Font = null;
            groupBox3.Name = "groupBox3";
            groupBox3.TabStop = false;
            this.DownloadCheck.AccessibleDescription = null;
            this.DownloadCheck.AccessibleName = null;
            resources.ApplyResources(this.DownloadCheck, "DownloadCheck");
            this.DownloadCheck.BackgroundImage = null;
            this.DownloadCheck.Font = null;
            this.DownloadCheck.Name = "DownloadCheck";
            this.DownloadCheck.UseVisualStyleBackColor = true;
            this.cbTapeWidth.AccessibleDescription = null;
            this.cbTapeWidth.AccessibleName = null;
            resources.ApplyResources(this.cbTapeWidth, "cbTapeWidth");
            this.cbTapeWidth.BackgroundImage = null;
            this.cbTapeWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTapeWidth.Font = null;
            this.cbTapeWidth.FormattingEnabled = true;
            this.cbTapeWidth.Name = "cbTapeWidth";
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(groupBox3);
            this.Controls.Add(groupBox1);
            this.Font = null;
            this.Name = "WizardItem_GeneralLabel";
            groupBox1.ResumeLayout(false);
            groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion        
    }
}
